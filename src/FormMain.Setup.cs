/*
 * Draws the main tab labels in Chinese or English, fills the channel grid, lists serial ports,
 * reads the platform from a connected radio, and binds the settings controls to the objects held
 * in dataApplication. The tab draw handler repaints all tab captions on every call. When
 * isWriteCode is set, it moves the write-code and APN pages into the tab control and then clears
 * the flag, so that move happens only once. ReadPlatform opens the port named by portName, runs a
 * read-direction handshake and model check, and only then changes the platform selector.
 * bindTheControls adds one two-way binding per control, so it is meant to run once per form;
 * WinForms rejects a second binding to the same control property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using System.IO.Ports;

using System.Management;
using CPS_NoneDisplay.Data;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// 窗体应用主窗口类
    /// </summary>
    public partial class FormMain : Form
    {
        #region 自定义控件
        /// <summary>
        /// 设置TableControl->TableItem选项卡颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_MainMenu_DrawItem(object sender, DrawItemEventArgs e)
        {
            //TableControl->TableItem，Tag：0.整机设置；1.公网设置；2.模拟设置；3.写号；4.APN
            Rectangle r1 = tabControl_MainMenu.GetTabRect(0);
            // Drawing uses the Graphics object supplied with the event. Each call paints every tab
            // caption, not only the tab named by e.Index, so any DrawItem event refreshes all
            // labels.
            Graphics g = e.Graphics;

            // The font, format and brush are created fresh on each draw and released at the end of
            // the handler, so no GDI objects outlive a single paint.
            Font normalFont = new Font("Calibri", 9f);
            // Centering on both axes places each caption in the middle of the rectangle that
            // GetTabRect returns for its tab.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            // One black brush serves every caption; there is no separate colour for the selected
            // tab.
            SolidBrush textBrush = new SolidBrush(Color.Black);
            //判断语言
            if (language == "Chinese")
            {
                //TableControl->TableItem1
                g.DrawString("整机设置", normalFont, textBrush, r1, stringFormat);

                // GetTabRect throws ArgumentOutOfRangeException for an index with no tab, so the
                // first three captions assume tabs 0 to 2 are always attached.
                Rectangle r2 = tabControl_MainMenu.GetTabRect(1);
                g.DrawString("公网设置", normalFont, textBrush, r2, stringFormat);

                // Index 2 is the third fixed tab; together with indexes 0 and 1 it is drawn
                // outside the try, so a failure here would not be absorbed.
                Rectangle r3 = tabControl_MainMenu.GetTabRect(2);
                g.DrawString("模拟设置", normalFont, textBrush, r3, stringFormat);

                //当显示模块选项卡：（写号、APN）时，需要合并判断
                try
                {
                    // While the write-code and APN pages are detached, GetTabRect(3) throws. The
                    // empty catch then skips both captions, and the three fixed captions already
                    // drawn stay on screen.
                    Rectangle r4 = tabControl_MainMenu.GetTabRect(3);
                    g.DrawString("写号", normalFont, textBrush, r4, stringFormat);
                    // If only four tabs exist, index 3 is drawn and GetTabRect(4) throws, so the
                    // APN caption alone is skipped.
                    Rectangle r5 = tabControl_MainMenu.GetTabRect(4);
                    g.DrawString("APN", normalFont, textBrush, r5, stringFormat);
                }
                catch (Exception)
                {
                }
                // The pages are reparented before their rectangles are read; without that, indexes
                // 3 and 4 would not exist yet and GetTabRect would throw outside any try.
                if (isWriteCode)
                {
                    //tabPage_WriteCode、tabPage_APN选项卡加入主选项卡
                    tabPage_WriteCode.Parent = tabControl_MainMenu;
                    // Setting Parent adds the page to the control's TabPages after the existing
                    // pages. With the three fixed tabs present, the write-code page lands at index
                    // 3 and APN at index 4, matching the captions below.
                    tabPage_APN.Parent = tabControl_MainMenu;
                    // These captions repeat the try block above so the new tabs get text in the
                    // same paint in which they are attached.
                    Rectangle r4 = tabControl_MainMenu.GetTabRect(3);
                    g.DrawString("写号", normalFont, textBrush, r4, stringFormat);
                    Rectangle r5 = tabControl_MainMenu.GetTabRect(4);
                    g.DrawString("APN", normalFont, textBrush, r5, stringFormat);
                    // Clearing the flag limits the reparenting to the first paint after the flag
                    // is set; later paints draw the captions through the try block instead.
                    this.isWriteCode = false;
                }
            }
            else
            {
                //TableControl->TableItem1
                g.DrawString("Machine settings", normalFont, textBrush, r1, stringFormat);

                // The English branch has the same tab order and the same rules as the Chinese
                // branch; only the caption strings differ.
                Rectangle r2 = tabControl_MainMenu.GetTabRect(1);
                g.DrawString("PB-Network settings", normalFont, textBrush, r2, stringFormat);

                // Index 2 is the last tab drawn without a guard, as in the Chinese branch.
                Rectangle r3 = tabControl_MainMenu.GetTabRect(2);
                g.DrawString("Simulation settings", normalFont, textBrush, r3, stringFormat);

                //当显示模块选项卡：（写号、APN）时，需要合并判断
                try
                {
                    // The same guard as the Chinese branch: when the optional pages are absent,
                    // the out-of-range exception is swallowed and only the fixed captions show.
                    Rectangle r4 = tabControl_MainMenu.GetTabRect(3);
                    g.DrawString("Write sign", normalFont, textBrush, r4, stringFormat);
                    Rectangle r5 = tabControl_MainMenu.GetTabRect(4);
                    g.DrawString("APN", normalFont, textBrush, r5, stringFormat);
                }
                catch (Exception)
                {
                }
                // The same one-time attach of the write-code and APN pages, placed before the
                // rectangles for indexes 3 and 4 are read.
                if (isWriteCode)
                {
                    //tabPage_WriteCode、tabPage_APN选项卡加入主选项卡
                    tabPage_WriteCode.Parent = tabControl_MainMenu;
                    // After this line the control holds at least five tabs, so the GetTabRect
                    // calls that follow can resolve indexes 3 and 4.
                    tabPage_APN.Parent = tabControl_MainMenu;
                    Rectangle r4 = tabControl_MainMenu.GetTabRect(3);
                    g.DrawString("Write sign", normalFont, textBrush, r4, stringFormat);
                    Rectangle r5 = tabControl_MainMenu.GetTabRect(4);
                    g.DrawString("APN", normalFont, textBrush, r5, stringFormat);
                    // Reset here too, so the next paint does not repeat the reparenting.
                    this.isWriteCode = false;
                }
            }
            // These three objects were allocated at the top of this call; disposing them here
            // releases the handles on each repaint.
            normalFont.Dispose();
            stringFormat.Dispose();
            textBrush.Dispose();
        }
        #endregion

        #region 执行——通用数据表

        /// <summary>
        /// DataGridView1表格初始化
        /// </summary>
        private void DataGridView1_Init()
        {
            // One grid row is built per element of channelInfo, so the grid length follows that
            // array. For example, 16 entries produce rows numbered 1 to 16. DataGridView1_LoadData
            // runs after the loop and relies on the rows already existing.
            for (int CntI = 0; CntI < dataApplication.channelInfo.Length; CntI++)
            {
                // A detached row is filled first and added afterwards, so each row gets its cell
                // layout from dataGridView1 through CreateCells.
                DataGridViewRow row = new DataGridViewRow();
                //实例化行数据
                row.CreateCells(dataGridView1);
                // SetValues fills only the first cell, with the 1-based channel number. The other
                // cells stay empty until the load step that follows the loop.
                row.SetValues(new object[] { (CntI + 1) });
                // The receive-frequency column is indexed through DGV_ANA_IDX.RXFREQ and is marked
                // editable on each row, so the user can type in it.
                row.Cells[(int)DGV_ANA_IDX.RXFREQ].ReadOnly = false;
                //添加一行行数据到表格
                dataGridView1.Rows.Add(row);
            }
            //字符串加载
            DataGridView1_LoadData();
        }
        #endregion

        #region 方法——串口地址搜索
        /// <summary>
        /// 搜索可用的串口
        /// </summary>
        private void SearchPort()
        {
            //清除显示串口地址
            comboBox_Com.Items.Clear();
            // 搜索实际记录搜索
            string[] portNames = SerialPort.GetPortNames();
            // With no serial ports the combo box stays empty with no selection, so nothing later
            // can read a port name from it.
            if (portNames.Length != 0)
            {
                // The names go in exactly as GetPortNames returns them, so index i in the combo
                // box matches portNames[i].
                comboBox_Com.Items.AddRange(portNames);
                //下拉框选中最后一个串口地址
                if (portName != null && portName != "")
                {
                    // GetPortNames returns names in no guaranteed order, so "last" is not
                    // necessarily the highest port number.
                    comboBox_Com.SelectedIndex = portNames.Length-1;
                }
                else
                {
                    // Whether or not portName holds a value, the last entry is selected. For
                    // example, three ports give SelectedIndex 2.
                    comboBox_Com.SelectedIndex = portNames.Length - 1;
                }
            }
        }
        #endregion

        #region 方法——读取最新平台
        /// <summary>
        /// 串口连接读取平台
        /// </summary>
        private void ReadPlatform()
        {
            // Every exception is discarded after the port is closed, so a failed read leaves the
            // form as it was and reports nothing to the user.
            MySerialPort serialPort = new MySerialPort();
            // The port object is created before the try so that every exit path, including the
            // catch, can close it.
            try
            {
                //判定串口配置成功，握手并校验机型后显示平台
                WriFreq writeFreq = null;
                // Nothing is sent unless ConfigComPort reports success for portName. A false
                // result skips straight to closing the port.
                if (PortClass.ConfigComPort(serialPort, portName))
                {
                    // The WriFreq instance shares dataApplication and this serial port and is
                    // built in read direction, so this exchange reads from the radio.
                    writeFreq = new WriFreq(serialPort, dataApplication, WRIFREQ_DIR.DIR_READ);
                    // flagTransmitting is raised before the handshake starts.
                    writeFreq.flagTransmitting = true;
                    // The handshake and the model check must both return true, in that order,
                    // before any control is changed.
                    if (writeFreq.handshake() == true)
                    {
                        if (writeFreq.checkModelInfo() == true)
                        {
                            // The selector takes the value held in Platform at this point. If
                            // either check fails, the current selection is kept.
                            comboBox_PlatformSw.SelectedIndex = Platform;
                        }
                    }
                    // The port is closed on the success path whatever the handshake and model
                    // check returned.
                    PortClass.CloseComPort(serialPort);
                }
                else
                {
                    // It is closed on a failed configuration as well, so each normal path ends
                    // with the port released.
                    PortClass.CloseComPort(serialPort);
                }
            }
            catch (Exception)
            {
                // Any exception from configuring, the handshake or the model check ends here, and
                // the only action taken is closing the port.
                PortClass.CloseComPort(serialPort);
            }
        }
        #endregion

        /// <summary>
        /// CPS与机型通讯数据：接收数据与控件交互显示
        /// </summary>
        private void bindTheControls()
        {
            #region ——机器设置数据交互
            // Each Add binds a control property to a named property of a data object. The name
            // must match a public property of that object, or Add throws. OnPropertyChanged writes
            // to the data object as soon as the control changes, not when it loses focus. Binding
            // SelectedIndex stores the list position, so the item order in each combo box must
            // match the stored value.
            comboBox_BackLightTime.DataBindings.Add("SelectedIndex", dataApplication.radioBasicSetInfo, "BackLightTime", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Background.DataBindings.Add("SelectedIndex", dataApplication.radioBasicSetInfo, "BackgroundTheme", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_LanguageMenu.DataBindings.Add("SelectedIndex", dataApplication.radioBasicSetInfo, "LanguageMenu", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_AutoKeyLock.DataBindings.Add("SelectedIndex", dataApplication.radioBasicSetInfo, "AutoKeyLock", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_ResetData.DataBindings.Add("SelectedIndex", dataApplication.radioBasicSetInfo, "ResetData", false, DataSourceUpdateMode.OnPropertyChanged);
            // Function-level settings such as RxPriority come from radioFuncSetInfo, while the
            // neighbouring settings come from radioBasicSetInfo; two separate objects back this
            // one tab.
            comboBox_RxPrior.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "RxPriority", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Transfer.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "Transfer", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_StartupVoice.DataBindings.Add("SelectedIndex", dataApplication.radioBasicSetInfo, "StartUpVoice", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_MenuVoice.DataBindings.Add("SelectedIndex", dataApplication.radioBasicSetInfo, "MenuVoice", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_KeyTone.DataBindings.Add("SelectedIndex", dataApplication.radioBasicSetInfo, "KeyTone", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_GPSSwitch.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "GpsSwitch", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Polling.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "Polling", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Save.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "SaveBattery", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_AnaSwitch.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "AnaSwitch", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_NetSwitch.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "IntercomSwitch", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_SIMSwitch.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "SimSwitch", false, DataSourceUpdateMode.OnPropertyChanged);

            // PttTone and TimeZone are also stored as list positions, so reordering their items
            // would change the values written to the data.
            comboBox_PttTone.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "PttTone", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_TimeZone.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "TimeZone", false, DataSourceUpdateMode.OnPropertyChanged);
            
            // A Checked binding needs a property that converts to bool; SimSwitchmode holds the
            // state of the automatic check box.
            checkBox_Auto.DataBindings.Add("Checked", dataApplication.radioFuncSetInfo, "SimSwitchmode", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_IncomingTone.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "IncomingTone", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_RxEndTone.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "RxEndTone", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_TxStartTone.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "TxStartTone", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_RxStartTone.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "RxStartTone", false, DataSourceUpdateMode.OnPropertyChanged);
            // DoubleGuard closes the machine-settings group; every binding in this group targets
            // either radioBasicSetInfo or radioFuncSetInfo.
            comboBox_DoubleGuard.DataBindings.Add("SelectedIndex", dataApplication.radioFuncSetInfo, "DoubleGuard", false, DataSourceUpdateMode.OnPropertyChanged);
            #endregion

            #region ——公网设置交互
            // Network settings bind to intercomBasicInfo, mostly as SelectedIndex, so each value
            // is the position of the selected item.
            comboBox_ToneQuality.DataBindings.Add("SelectedIndex", dataApplication.intercomBasicInfo, "ToneQuality", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_SingleCallTimeOut.DataBindings.Add("SelectedIndex", dataApplication.intercomBasicInfo, "SingleCallTimeOut", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_TxVolume.DataBindings.Add("SelectedIndex", dataApplication.intercomBasicInfo, "TxVolume", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_RxVolume.DataBindings.Add("SelectedIndex", dataApplication.intercomBasicInfo, "RxVolume", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_NetworkSet.DataBindings.Add("SelectedIndex", dataApplication.intercomBasicInfo, "NetworkSet", false, DataSourceUpdateMode.OnPropertyChanged);
            // SwitchPlatform is stored as a list position in intercomBasicInfo.
            // comboBox_PlatformSw, which ReadPlatform sets, is a different control and does not go
            // through this binding.
            comboBox_SwitchPlatform.DataBindings.Add("SelectedIndex", dataApplication.intercomBasicInfo, "SwitchPlatform", false, DataSourceUpdateMode.OnPropertyChanged);
            // VolumeAuto is the one check box in this group and is bound through Checked.
            checkBox_VolumeAuto.DataBindings.Add("Checked", dataApplication.intercomBasicInfo, "VolumeAuto", false, DataSourceUpdateMode.OnPropertyChanged);
            #endregion

            #region ——VFO数据
            // The VFO controls come in five sets: no suffix, then suffixes 1 to 4. Each set binds
            // to the same vfoChannelInfo object through the matching suffixed property names.
            textBox_ChannelName.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "ChName", false, DataSourceUpdateMode.OnPropertyChanged);
            textBox_ChannelName1.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "ChName1", false, DataSourceUpdateMode.OnPropertyChanged);
            textBox_ChannelName2.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "ChName2", false, DataSourceUpdateMode.OnPropertyChanged);
            textBox_ChannelName3.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "ChName3", false, DataSourceUpdateMode.OnPropertyChanged);
            textBox_ChannelName4.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "ChName4", false, DataSourceUpdateMode.OnPropertyChanged);

            // The code text is stored as free text, with no conversion by the binding, because
            // formatting is disabled.
            textBox_MeasureCode.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "Code", false, DataSourceUpdateMode.OnPropertyChanged);
            textBox_MeasureCode1.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "Code1", false, DataSourceUpdateMode.OnPropertyChanged);
            textBox_MeasureCode2.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "Code2", false, DataSourceUpdateMode.OnPropertyChanged);
            textBox_MeasureCode3.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "Code3", false, DataSourceUpdateMode.OnPropertyChanged);
            textBox_MeasureCode4.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "Code4", false, DataSourceUpdateMode.OnPropertyChanged);

            // The tone combo boxes bind Text, not SelectedIndex, so the stored value is the
            // displayed or typed string and need not be one of the listed items.
            comboBox_RxCTS.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "RxCtsDcs", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_RxCTS1.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "RxCtsDcs1", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_RxCTS2.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "RxCtsDcs2", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_RxCTS3.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "RxCtsDcs3", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_RxCTS4.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "RxCtsDcs4", false, DataSourceUpdateMode.OnPropertyChanged);

            // Transmit tones use the same Text binding as receive tones, one per suffix.
            comboBox_TxCTS.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "TxCtsDcs", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_TxCTS1.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "TxCtsDcs1", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_TxCTS2.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "TxCtsDcs2", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_TxCTS3.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "TxCtsDcs3", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_TxCTS4.DataBindings.Add("Text", dataApplication.vfoChannelInfo, "TxCtsDcs4", false, DataSourceUpdateMode.OnPropertyChanged);

            // The step, power, squelch and bandwidth boxes bind SelectedIndex, so their values are
            // list positions and depend on the item order.
            comboBox_FreqStep.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "FrequencyStep", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_FreqStep1.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "FrequencyStep1", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_FreqStep2.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "FrequencyStep2", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_FreqStep3.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "FrequencyStep3", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_FreqStep4.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "FrequencyStep4", false, DataSourceUpdateMode.OnPropertyChanged);

            // PowerMode values are list positions for each of the five VFO sets.
            comboBox_Power.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "PowerMode", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Power1.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "PowerMode1", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Power2.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "PowerMode2", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Power3.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "PowerMode3", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Power4.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "PowerMode4", false, DataSourceUpdateMode.OnPropertyChanged);

            // Sq is stored as the index of the chosen squelch item.
            comboBox_Sq.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "Sq", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Sq1.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "Sq1", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Sq2.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "Sq2", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Sq3.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "Sq3", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_Sq4.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "Sq4", false, DataSourceUpdateMode.OnPropertyChanged);

            // BandWide is also an index into the combo box items.
            comboBox_BandWide.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "BandWide", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_BandWide1.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "BandWide1", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_BandWide2.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "BandWide2", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_BandWide3.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "BandWide3", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_BandWide4.DataBindings.Add("SelectedIndex", dataApplication.vfoChannelInfo, "BandWide4", false, DataSourceUpdateMode.OnPropertyChanged);

            // The flag options for each VFO set bind Checked, so vfoChannelInfo must expose these
            // as bool-compatible properties.
            checkBox_Scramble.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Scramble", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_Scramble1.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Scramble1", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_Scramble2.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Scramble2", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_Scramble3.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Scramble3", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_Scramble4.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Scramble4", false, DataSourceUpdateMode.OnPropertyChanged);

            // The compander flags follow the same five-set pattern.
            checkBox_Compander.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Compander", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_Compander1.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Compander1", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_Compander2.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Compander2", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_Compander3.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Compander3", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_Compander4.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "Compander4", false, DataSourceUpdateMode.OnPropertyChanged);

            // The check box and the text box named MeasureCode bind different properties,
            // MeasureFreq and Code.
            checkBox_MeasureCode.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "MeasureFreq", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_MeasureCode1.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "MeasureFreq1", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_MeasureCode2.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "MeasureFreq2", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_MeasureCode3.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "MeasureFreq3", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_MeasureCode4.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "MeasureFreq4", false, DataSourceUpdateMode.OnPropertyChanged);

            // The frequency-hopping flags end the VFO group; every binding in it targets
            // vfoChannelInfo.
            checkBox_FrequencyHopping.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "FrequencyHopping", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_FrequencyHopping1.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "FrequencyHopping1", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_FrequencyHopping2.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "FrequencyHopping2", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_FrequencyHopping3.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "FrequencyHopping3", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBox_FrequencyHopping4.DataBindings.Add("Checked", dataApplication.vfoChannelInfo, "FrequencyHopping4", false, DataSourceUpdateMode.OnPropertyChanged);
            #endregion

            #region ——模拟设置
            // Analog settings bind to anaBasicInfo. Channel mode, start-up channel and time-outs
            // are stored as list positions.
            comboBox_ChannelMode.DataBindings.Add("SelectedIndex", dataApplication.anaBasicInfo, "ChannelMode", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_StartUpCh.DataBindings.Add("SelectedIndex", dataApplication.anaBasicInfo, "StartUpChNum", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_TxTimeOut.DataBindings.Add("SelectedIndex", dataApplication.anaBasicInfo, "TxTimeOut", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_ScrambleFreq.DataBindings.Add("SelectedIndex", dataApplication.anaBasicInfo, "ScrambleFreq", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_SelectFreq.DataBindings.Add("SelectedIndex", dataApplication.anaBasicInfo, "SelectFreq", false, DataSourceUpdateMode.OnPropertyChanged);
            // ChannelModeA and ChannelModeB are bound separately from ChannelMode, each to its own
            // property and control.
            comboBox_ChannelModeA.DataBindings.Add("SelectedIndex", dataApplication.anaBasicInfo, "ChannelModeA", false, DataSourceUpdateMode.OnPropertyChanged);
            comboBox_ChannelModeB.DataBindings.Add("SelectedIndex", dataApplication.anaBasicInfo, "ChannelModeB", false, DataSourceUpdateMode.OnPropertyChanged);
            // AirborneFreq is the one Checked binding in the analog group.
            checkBox_AirborneFreq.DataBindings.Add("Checked", dataApplication.anaBasicInfo, "AirborneFreq", false, DataSourceUpdateMode.OnPropertyChanged);
            #endregion
        }
    }
}
