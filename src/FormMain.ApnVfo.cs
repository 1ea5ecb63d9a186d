/*
 * Sets up the platform-dependent controls, reads and writes the APN, login and server URL settings
 * over a serial port, and validates the VFO channel frequencies. The static fields are the
 * exchange area between the controls and the device transfer: the write handlers fill them from
 * the controls before running a WriFreq transfer, and the read handler copies them back into the
 * controls after a successful read. Each device action picks a port the same way, opens it through
 * PortClass, runs one WriFreq call, shows a MARKEDWORDS_TABLE message for the result and closes
 * the port. The VFO handlers keep dataApplication.vfoChannelInfo in step with the text boxes. A
 * VFO1 offset is checked, snapped to a 5 or 6.25 kHz grid, and passed to a range check that either
 * commits the derived receive and transmit frequencies or restores the stored ones.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.IO.Ports;
using System.Collections.Generic;
using System.Management;

using CPS_NoneDisplay.Data;

namespace CPS_NoneDisplay
{
    public partial class FormMain : Form
    {
        //class member
        #region 版本号读写配置常量

        internal static string language;

        //接口参数设置存储成员变量
        public static string portName;
        /// <summary>
        /// Set from textBox_ZZDPWD only when that box loses focus, in textBox_ZZDPWD_Leave, so text
        /// that has been typed but not yet left is not reflected here.
        /// </summary>
        public static string writePWD;
        /// <summary>
        /// Holds the URL without its ".com:29999/" tail. btn_WriteURL_Click cuts the text at ".com"
        /// before storing it, and btn_ReadAPN_Click appends the tail again when showing it.
        /// Example: "abcd.com:29999/" is stored as "abcd".
        /// </summary>
        public static string url;
        public static string userName;
        public static string userPwd;
        /// <summary>
        /// switchIndex, ipType and authentication hold combo-box SelectedIndex values as decimal
        /// strings, while pdpIndex holds the PDP combo's displayed text; all four are joined into
        /// apnData.
        /// </summary>
        public static string switchIndex;
        public static string pdpIndex;
        public static string ipType;
        public static string authentication;
        public static string apnName;
        public static string apnData;

        //军民品方案区分
        public static int Platform;
        #endregion

        #region 军民品通用功能处理
        #region 平台切换显示控制
        /// <summary>
        /// Rebuilds the platform-dependent controls from Platform. Values 0 and 2 get three
        /// power-save items and hide the volume-auto and tone-quality controls, value 1 gets a
        /// fourth item and shows them, and any other value leaves every control as it was. The
        /// saved SaveBattery index is clamped to the new item count before it is applied, because
        /// the item list is cleared and refilled on each call.
        /// </summary>
        private void PlatformSWCtlRefresh()
        {
            if (Platform == 0 || Platform == 2)//军品、军民品共用
            {
                // Items are cleared before being added, so repeated calls do not stack duplicate
                // entries in the list.
                comboBox_Save.Items.Clear();
                comboBox_Save.Items.Add("高性能");
                comboBox_Save.Items.Add("标准");
                comboBox_Save.Items.Add("省电");
                checkBox_VolumeAuto.Visible = false;
                label_ToneQuality.Visible = false;
                comboBox_ToneQuality.Visible = false;
                // This variant lists only three power-save options. A stored value above 2 would
                // be an invalid SelectedIndex, so it is reset before comboBox_Save uses it.
                if (dataApplication.radioFuncSetInfo.SaveBattery > 2)
                {
                    dataApplication.radioFuncSetInfo.SaveBattery = 0;
                }

                //军民品都要显示英文勾选
                checkBox_en.Visible = true;
                // Must run after the clamp above, because assigning an index outside the three
                // items throws ArgumentOutOfRangeException.
                comboBox_Save.SelectedIndex = dataApplication.radioFuncSetInfo.SaveBattery;

                // Platform 0 forces the English check box off and allows a 6-character password;
                // Platform 2 hides the password row altogether.
                if (Platform == 0)//军品
                {
                    checkBox_en.Checked = false;
                    label_ZZDPWD.Visible = true;
                    textBox_ZZDPWD.Visible = true;
                    //兼容历史E0版显示 
                    if (textBox_ZZDPWD.Text.Length > 6)
                    {
                        textBox_ZZDPWD.Text = "";
                    }
                    textBox_ZZDPWD.MaxLength = 6;
                }
                else//军民通用
                {
                    label_ZZDPWD.Visible = false;
                    textBox_ZZDPWD.Visible = false;
                }

            }
            else if (Platform == 1)//军民品
            {
                //军品属于军民品的一种 默认勾选
                checkBox_en.Checked = true;

                //军民品都要显示英文勾选
                comboBox_Save.Items.Clear();
                comboBox_Save.Items.Add("高性能");
                comboBox_Save.Items.Add("标准");
                comboBox_Save.Items.Add("省电");
                comboBox_Save.Items.Add("自动");
                checkBox_VolumeAuto.Visible = true;
                label_ToneQuality.Visible = true;
                comboBox_ToneQuality.Visible = true;
                // With four items the valid indices are 0 to 3, so a stored 3 (the fourth item) is
                // kept here, whereas the three-item branch resets it to 0.
                if (dataApplication.radioFuncSetInfo.SaveBattery > 3)
                {
                    dataApplication.radioFuncSetInfo.SaveBattery = 0;
                }
                label_ZZDPWD.Visible = true;
                textBox_ZZDPWD.Visible = true;
                // This platform accepts up to 31 characters, and unlike the 6-character branch the
                // existing text is left as it is.
                textBox_ZZDPWD.MaxLength = 31;

                // The English check box was set to checked above and is then hidden, so the user
                // cannot change it in this mode.
                checkBox_en.Visible = false;
                comboBox_Save.SelectedIndex = dataApplication.radioFuncSetInfo.SaveBattery;
            }
        }
        #endregion

        #region 密码处理事件
        /// <summary>
        /// Copies the password into the static writePWD when the box loses focus; no check of its
        /// content is made here.
        /// </summary>
        private void textBox_ZZDPWD_Leave(object sender, EventArgs e)
        {
            writePWD = textBox_ZZDPWD.Text;
        }
        #endregion


        //将密码输入限定为0-9，A-F
        private void textBox_MeasureCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts 0-9, A-F and a-f plus backspace (character code 8). Any other key is
            // swallowed by setting Handled, so it never reaches the text box. Example: 'G' or '-'
            // is ignored, while 'c' is inserted.
            if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar >= 'A' && e.KeyChar <= 'F') || (e.KeyChar >= 'a' && e.KeyChar <= 'f')) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void tsBtn_Language_Click(object sender, EventArgs e)
        {
            // The current language is saved before the dialog so that, after OK, the handler can
            // tell whether the static language field changed. The form is relabelled and
            // Setting.ini is written only on a real change, not on Cancel and not on OK with the
            // same choice.
            string language_temp = language;
            string appPath;
            FormLang formLanguageSetting = new FormLang();
            if (formLanguageSetting.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (language_temp != language)
                {
                    this.changeFormLanguage(language);

                    //记录语言配置
                    appPath = System.Windows.Forms.Application.StartupPath + @"\Setting.ini";
                    // WritePrivateProfileString stores the choice as key lang in the [Config]
                    // section of Setting.ini in the application's startup folder, creating the
                    // file if it does not exist yet.
                    WritePrivateProfileString("Config", "lang", language, appPath);
                }
            }
        }

        #endregion

        #region 接口配置
        #region 读、写 APN及关联数据
        /// <summary>
        /// Reads the interface settings from the device and shows them, using the same port choice,
        /// open and close sequence as the two write handlers. On READCODESUCCESS the static fields
        /// url, userName, userPwd, apnData and apnName are copied into the controls, and a parse
        /// failure on any APN part falls back to index 0.
        /// </summary>
        private void btn_ReadAPN_Click(object sender, EventArgs e)
        {
            // If no port was ever chosen (portName null) or no serial port exists, nothing is
            // opened and message 19 is shown. If the remembered port is gone, the first listed
            // port is used instead, and the static portName is updated to it, so later actions use
            // that port as well.
            string[] ports = SerialPort.GetPortNames();
            if (portName != null && ports.Length != 0)
            {
                if (Array.IndexOf(ports, portName) == -1)
                {
                    portName = ports[0];
                }

                MySerialPort serialPort = new MySerialPort();
                WriFreq writeFreq = null;

                // The port object is handed to PortClass.CloseComPort on both paths: after the
                // result message on success, and before the message on failure.
                if (PortClass.ConfigComPort(serialPort, portName))//打开端口成功
                {
                    writeFreq = new WriFreq(serialPort, dataApplication, WRIFREQ_DIR.DIR_READ);
                    RESULT_STATE result = writeFreq.DoIt3(0);

                    if (result == RESULT_STATE.READCODESUCCESS)
                    {
                        MessageBox.Show(MARKEDWORDS_TABLE[16]);//读配置成功！

                        // The ".com:29999/" tail (11 characters) is appended by default. url is
                        // shown unchanged only when it already contains that tail after its first
                        // character and the appended text is longer than 35 characters. Example:
                        // url "abcd" is shown as "abcd.com:29999/".
                        this.txtBox_URL.Text = url + ".com:29999/";
                        if ((url.IndexOf(".com:29999/") > 0) && (this.txtBox_URL.Text.Length > 35))
                            this.txtBox_URL.Text = url;
                        else
                            this.txtBox_URL.Text = url + ".com:29999/";

                        #region [优化，CodePlug 配置界面  URL 下拉选项，只可以选择预定义的URL]
                        // Matches the shown URL against the values of urlDct and selects the key
                        // of the first match. indicator becomes 1 on every mismatch and is reset
                        // on a match, so it ends at 1 only when no value matched, and then the
                        // last cbB_URL item is selected. With an empty urlDct it stays 0 and the
                        // combo is left unchanged.
                        int indicator = 0;
                        foreach (KeyValuePair<string, string> p in urlDct)
                        {
                            if (p.Value == this.txtBox_URL.Text)
                            {
                                this.cbB_URL.Text = p.Key;
                                indicator = 0;
                                break;
                            }
                            else
                                indicator = 1;
                        }
                        if (indicator == 1)
                            this.cbB_URL.SelectedIndex = this.cbB_URL.Items.Count - 1;
                        #endregion

                        this.txtBox_UserName.Text = userName;
                        this.txtBox_UserPwd.Text = userPwd;
                        string[] apnParts = apnData.Split(new char[] { '.' });
                        // int.Parse throws FormatException for non-numeric text, and SelectedIndex
                        // throws ArgumentOutOfRangeException for an index beyond the combo's
                        // items; the catch turns both into index 0.
                        try
                        {
                            cmb_Switch.SelectedIndex = int.Parse(apnParts[0]);
                        }
                        catch (Exception)
                        {
                            this.cmb_Switch.SelectedIndex = 0;
                        }
                        // The PDP field is shown through Text rather than SelectedIndex, so the
                        // value read is displayed as it is. An empty second field falls back to
                        // the first item.
                        if (apnParts[1] != "" && apnParts[1] != null)
                        {
                            this.cmb_PDPIndex.Text = apnParts[1];
                        }
                        else
                        {
                            this.cmb_PDPIndex.SelectedIndex = 0;
                        }
                        try
                        {
                            this.cmb_IpType.SelectedIndex = int.Parse(apnParts[2]);
                        }
                        catch (Exception)
                        {
                            this.cmb_IpType.SelectedIndex = 0;
                        }

                        try
                        {
                            this.cmb_Authentication.SelectedIndex = int.Parse(apnParts[3]);
                        }
                        catch (Exception)
                        {
                            this.cmb_Authentication.SelectedIndex = 0;
                        }

                        this.txtBox_APNName.Text = apnName;
                    }
                    else
                    {
                        // On any result other than READCODESUCCESS the controls keep their current
                        // values.
                        MessageBox.Show(MARKEDWORDS_TABLE[1]);//读取失败
                    }
                    PortClass.CloseComPort(serialPort);
                }
                else
                {
                    PortClass.CloseComPort(serialPort);
                    MessageBox.Show(MARKEDWORDS_TABLE[1]);//端口打开失败
                }
            }
            else
            {
                MessageBox.Show(MARKEDWORDS_TABLE[19]);//设备未连接或未正常安装驱动程序
            }
        }

        /// <summary>
        /// Collects the edited controls into the static fields and apnData before checking for a
        /// port, so those fields keep the edited values even when no device is found. The device
        /// write then follows the same port sequence as the read handler. After WRITECODESUCCESS,
        /// the trailing number of the user name is incremented in the text box.
        /// </summary>
        private void btn_WriteAPN_Click(object sender, EventArgs e)
        {
            userName = txtBox_UserName.Text;
            userPwd = txtBox_UserPwd.Text;
            switchIndex = cmb_Switch.SelectedIndex.ToString();
            pdpIndex = cmb_PDPIndex.Text;
            ipType = cmb_IpType.SelectedIndex.ToString();
            authentication = cmb_Authentication.SelectedIndex.ToString();
            apnName = txtBox_APNName.Text;
            apnData = switchIndex + "." + pdpIndex + "." + ipType + "." + authentication;

            string[] ports = SerialPort.GetPortNames();
            if (portName != null && ports.Length != 0)
            {
                if (Array.IndexOf(ports, portName) == -1)
                {
                    portName = ports[0];
                }

                MySerialPort serialPort = new MySerialPort();
                WriFreq writeFreq = null;

                if (PortClass.ConfigComPort(serialPort, portName))//打开端口成功
                {
                    writeFreq = new WriFreq(serialPort, dataApplication, WRIFREQ_DIR.DIR_WRITE);
                    RESULT_STATE result = writeFreq.DoIt3(0);

                    if (result == RESULT_STATE.WRITECODESUCCESS)
                    {
                        MessageBox.Show(MARKEDWORDS_TABLE[10]);//写配置成功

                        #region string 序列号数字部分自动递增
                        // Finds where the trailing run of digits in the user name starts.
                        // startIndex is set at a digit and reset to -1 at any later non-digit,
                        // after which the next digit starts a new run. It ends at -1 if the name
                        // has no digits or ends with a non-digit, and then the name is left
                        // unchanged. Example: "ab12cd345" ends with startIndex 6.
                        int startIndex = -1;
                        // The source is the text box, not the static userName. The static field
                        // keeps the pre-increment value, and only the text box shows the
                        // incremented one.
                        string oldUserName = txtBox_UserName.Text;
                        for (int i = 0; i < oldUserName.Length; i++)
                        {
                            if ((startIndex < 0 && oldUserName[i] >= '0' && oldUserName[i] <= '9') || (startIndex >= 0))
                            {
                                if (startIndex < 0)
                                {
                                    startIndex = i;
                                }
                                else
                                {
                                    if (oldUserName[i] < '0' || oldUserName[i] > '9')
                                    {
                                        startIndex = -1;
                                    }
                                }
                            }
                        }
                        if (startIndex >= 0)
                        {
                            string str_head = oldUserName.Substring(0, startIndex);
                            // The run is incremented as a number, padded back to its original
                            // width with zeros and cut to its last len characters, so the width
                            // never changes. Example: "user0099" becomes "user0100", while "ab99"
                            // gives "100", whose last two characters make "ab00".
                            long u_seq = Convert.ToInt64(oldUserName.Substring(startIndex)) + 1;
                            int len = oldUserName.Substring(startIndex).Length;
                            string str = u_seq.ToString().PadLeft(len, '0');
                            this.txtBox_UserName.Text = str_head + str.Substring(str.Length - len, len);
                        }
                        #endregion
                    }
                    else if (result == RESULT_STATE.WRITECODEFAIL)
                    {
                        MessageBox.Show(MARKEDWORDS_TABLE[1]);//写码失败
                    }
                    else if (result == RESULT_STATE.ILLEAGE_PWD)
                    {
                        //非法口令
                        MessageBox.Show(MARKEDWORDS_TABLE[2]);//口令错误！
                    }
                    else if (result == RESULT_STATE.ILLEAGE_HANDSHAKE)
                    {
                        //握手失败
                        MessageBox.Show(MARKEDWORDS_TABLE[3]);//设备未连接或连接状态不稳定！
                    }
                    else
                    {
                        // Any result not matched above gets the generic message 17.
                        MessageBox.Show(MARKEDWORDS_TABLE[17]);//操作失败！错误码：0x00000000
                    }
                    PortClass.CloseComPort(serialPort);
                }
                else
                {
                    PortClass.CloseComPort(serialPort);
                    MessageBox.Show(MARKEDWORDS_TABLE[1]);//端口打开失败
                }
            }
            else
            {
                MessageBox.Show(MARKEDWORDS_TABLE[19]);//设备未连接或未正常安装驱动程序
            }
        }
        #endregion

        #region 读、写 URL
        /// <summary>
        /// Either custom label unlocks the text box for a free URL. Any other entry locks the box
        /// and fills it with the urlDct value whose key equals the shown text; if no key matches,
        /// the box keeps its text but is disabled.
        /// </summary>
        private void cbB_URL_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.cbB_URL.Text == "自定义") | (this.cbB_URL.Text == "Customization"))
                this.txtBox_URL.Enabled = true;
            else
            {
                this.txtBox_URL.Enabled = false;
                foreach (KeyValuePair<string, string> p in urlDct)
                {
                    if (this.cbB_URL.Text == p.Key)
                    {
                        this.txtBox_URL.Text = p.Value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cuts the URL at its first ".com", so only the part before it is stored in url; the
        /// ".com:29999/" tail is restored on display by btn_ReadAPN_Click. When ".com" is absent or
        /// at position 0, the whole text is stored. Example: "abcd.com:29999/" stores "abcd". The
        /// write then runs DoItUrl and reports results as the APN write does, without the user-name
        /// increment.
        /// </summary>
        private void btn_WriteURL_Click(object sender, EventArgs e)
        {
            int index = this.txtBox_URL.Text.IndexOf(".com");
            if (index > 0)
                url = this.txtBox_URL.Text.Substring(0, index);
            else
                url = this.txtBox_URL.Text;

            string[] ports = SerialPort.GetPortNames();
            if (portName != null && ports.Length != 0)
            {
                if (Array.IndexOf(ports, portName) == -1)
                {
                    portName = ports[0];
                }

                MySerialPort serialPort = new MySerialPort();
                WriFreq writeFreq = null;

                if (PortClass.ConfigComPort(serialPort, portName))//打开端口成功
                {
                    writeFreq = new WriFreq(serialPort, dataApplication, WRIFREQ_DIR.DIR_WRITE);
                    RESULT_STATE result = writeFreq.DoItUrl();

                    if (result == RESULT_STATE.WRITECODESUCCESS)
                    {
                        MessageBox.Show(MARKEDWORDS_TABLE[10]);//写配置成功
                    }
                    else if (result == RESULT_STATE.WRITECODEFAIL)
                    {
                        MessageBox.Show(MARKEDWORDS_TABLE[1]);//写码失败
                    }
                    else if (result == RESULT_STATE.ILLEAGE_PWD)
                    {
                        //非法口令
                        MessageBox.Show(MARKEDWORDS_TABLE[2]);//口令错误！
                    }
                    else if (result == RESULT_STATE.ILLEAGE_HANDSHAKE)
                    {
                        //握手失败
                        MessageBox.Show(MARKEDWORDS_TABLE[3]);//设备未连接或连接状态不稳定！
                    }
                    else
                    {
                        MessageBox.Show(MARKEDWORDS_TABLE[17]);//操作失败！错误码：0x00000000
                    }
                    PortClass.CloseComPort(serialPort);
                }
                else
                {
                    PortClass.CloseComPort(serialPort);
                    MessageBox.Show(MARKEDWORDS_TABLE[1]);//端口打开失败
                }
            }
            else
            {
                MessageBox.Show(MARKEDWORDS_TABLE[19]);//设备未连接或未正常安装驱动程序
            }
        }

        #endregion

        #endregion

        #region 信道配置——VFO

        //接收频率与偏差值后，判断发射频率是否符合要求,不符合的值替换原始值，符合的值更新dataApplication
        //VFO1
        private void textBox_TxFreq1_TextChanged(object sender, EventArgs e)
        {
            // Copies the raw text on each change without checks, so vfoChannelInfo.TxFreq1 can
            // hold partial or non-numeric input between keystrokes. The shift branches of
            // FreqRange_Check1 set this box's text but update TxFreq1 only through this copy, when
            // the handler is attached to the box.
            this.dataApplication.vfoChannelInfo.TxFreq1 = this.textBox_TxFreq1.Text;
        }

        private void textBox_TxFreq2_TextChanged(object sender, EventArgs e)
        {
            // Same raw copy for VFO2; the shift branches of FreqRange_Check2 likewise set
            // textBox_TxFreq2 without assigning TxFreq2 themselves.
            this.dataApplication.vfoChannelInfo.TxFreq2 = this.textBox_TxFreq2.Text;
        }

        private void textBox_TxFreq3_TextChanged(object sender, EventArgs e)
        {
            // Same raw copy for VFO3; the shift branches of FreqRange_Check3 likewise set
            // textBox_TxFreq3 without assigning TxFreq3 themselves.
            this.dataApplication.vfoChannelInfo.TxFreq3 = this.textBox_TxFreq3.Text;
        }

        /// <summary>
        /// Validates and normalises the VFO1 offset when the box is left. Empty input is ignored, a
        /// second decimal point or unparsable text clears the box, and a value outside 0 to 70 MHz
        /// restores the stored offset. A valid value is snapped to the channel grid and handed to
        /// FreqRange_Check1 with the stored receive frequency and offset direction, which commits
        /// or rolls back all VFO1 fields.
        /// </summary>
        private void textBox_ErrFreq1_Validated(object sender, EventArgs e)
        {
            string freq = this.textBox_ErrFreq1.Text;

            decimal errFreqDec = new decimal(0);
            bool hasDotFlag = false;
            bool convertFlag = false;
            if (freq != "" && freq != null)
            {
                // Counts decimal points, so input such as "1.2.3" is rejected with the format
                // message before parsing; the loop returns at the second dot.
                foreach (char c in freq)
                {
                    if (c == '.')
                    {
                        if (!hasDotFlag)
                            hasDotFlag = true;
                        else
                        {
                            MessageBox.Show(MARKEDWORDS_TABLE[13]);//请输入正确的频率格式!
                            textBox_ErrFreq1.Text = "";

                            convertFlag = false;
                            return;
                        }
                    }
                }
                convertFlag = true;
            }

            if (convertFlag)
            {
                try
                {
                    errFreqDec = decimal.Parse(freq);
                    // Both bounds are inclusive: 0 and 70 pass, while 70.000001 does not.
                    if (errFreqDec < 0 || errFreqDec > 70) //偏差值范围限定
                    {
                        MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   " + 0.ToString() + " - " + 70.ToString() + "MHz");
                        textBox_ErrFreq1.Text = dataApplication.vfoChannelInfo.FreqErrFrequency1;     //请重新输入正确的频率

                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(MARKEDWORDS_TABLE[13]);                                                                 //请输入正确的频率格式！
                    textBox_ErrFreq1.Text = "";

                    convertFlag = false;
                    return;
                }

                // Scales MHz by 100000, giving units of 10 Hz, so 625 units is 6.25 kHz and 500
                // units is 5 kHz. A value on either grid is kept exactly. Example: 0.025 MHz is
                // 2500, a multiple of both, and is not changed.
                decimal freqErrHz = decimal.Parse(freq) * 100000;
                if (freqErrHz % 625 != 0 && freqErrHz % 500 != 0)	// 需要修正
                {
                    short remainder625 = (short)(freqErrHz % 625);
                    short remainder500 = (short)(freqErrHz % 500);
                    // Equal remainders select 500. The cast to short keeps only the integer part
                    // of a remainder. Example: 12340.5 units gives remainders 465.5 and 340.5,
                    // which are compared as 465 and 340.
                    short stepSize = 0;
                    // Picks the grid with the smaller remainder and truncates down onto it.
                    // Example: 0.1234 MHz gives 12340, and the remainders are 465 for 625 and 340
                    // for 500. So stepSize = 500, steps = 24, and the result is 12000, which is
                    // 0.12 MHz.
                    if (remainder625 < remainder500)
                        stepSize = 625;
                    else
                        stepSize = 500;
                    int steps = (int)(freqErrHz / stepSize);
                    freqErrHz = steps * stepSize;
                }

                // Converts back to MHz. The decimal is converted to double for FreqRange_Check1,
                // which shows and stores the value with six decimals (F6).
                freqErrHz = freqErrHz / 100000;
                freq = freqErrHz.ToString("F6");
                // The receive frequency comes from the stored RxFreq1 string, not from
                // textBox_RxFreq1, so the offset is applied to the last committed receive value.
                FreqRange_Check1(double.Parse(dataApplication.vfoChannelInfo.RxFreq1), (double)freqErrHz, dataApplication.vfoChannelInfo.DirectionOfFreqErr1);
            }
        }
        /// <summary>
        /// Derives the transmit frequency from the receive frequency and offset: direction 0 keeps
        /// them equal, 1 adds the offset, and any other value subtracts it. If CheckFreqLegitimacy
        /// returns true for either frequency, all four VFO1 controls are reset from vfoChannelInfo,
        /// message 4 is shown and false is returned. Otherwise the controls get six-decimal values,
        /// these are stored, and true is returned. Example: receive 150.5, direction 1, offset 0.6
        /// gives transmit "151.100000".
        /// </summary>
        private bool FreqRange_Check1(double freq, double shiftfreq, byte shiftdirection)//按频率格式输入的方式
        {
            double freqRx = freq;
            double freqTx = 0;
            if (shiftdirection == 0)
            {
                freqTx = freqRx;
                // A true result from CheckFreqLegitimacy means rejection here, and both ends are
                // tested even when they are equal.
                if (CheckFreqLegitimacy(freqTx) || CheckFreqLegitimacy(freqRx))
                {
                    this.textBox_RxFreq1.Text = dataApplication.vfoChannelInfo.RxFreq1;
                    this.textBox_TxFreq1.Text = dataApplication.vfoChannelInfo.TxFreq1;
                    this.comboBox_ErrDir1.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr1;
                    this.textBox_ErrFreq1.Text = dataApplication.vfoChannelInfo.FreqErrFrequency1;

                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   ");
                    return false;
                }
                else
                {
                    // The text boxes are written first and the stored strings are then read back
                    // from them, so vfoChannelInfo holds exactly the F6 text shown. F6 also rounds
                    // away any small double error from the addition or subtraction.
                    this.textBox_RxFreq1.Text = freqRx.ToString("F6");
                    this.textBox_TxFreq1.Text = freqTx.ToString("F6");
                    this.textBox_ErrFreq1.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir1.SelectedIndex = shiftdirection;

                    dataApplication.vfoChannelInfo.RxFreq1 = this.textBox_RxFreq1.Text;
                    dataApplication.vfoChannelInfo.TxFreq1 = this.textBox_TxFreq1.Text;
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr1 = (byte)this.comboBox_ErrDir1.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency1 = this.textBox_ErrFreq1.Text;

                    return true;
                }
            }
            else if (shiftdirection == 1)
            {
                freqTx = freqRx + shiftfreq;
                if (CheckFreqLegitimacy(freqTx) || CheckFreqLegitimacy(freqRx))
                {
                    this.textBox_RxFreq1.Text = dataApplication.vfoChannelInfo.RxFreq1;
                    this.textBox_TxFreq1.Text = dataApplication.vfoChannelInfo.TxFreq1;
                    this.comboBox_ErrDir1.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr1;
                    this.textBox_ErrFreq1.Text = dataApplication.vfoChannelInfo.FreqErrFrequency1;

                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   ");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq1.Text = freqRx.ToString("F6");
                    this.textBox_TxFreq1.Text = freqTx.ToString("F6");
                    this.textBox_ErrFreq1.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir1.SelectedIndex = shiftdirection;

                    dataApplication.vfoChannelInfo.RxFreq1 = this.textBox_RxFreq1.Text;
                    // TxFreq1 is not assigned directly in this branch. The stored transmit value
                    // changes only through textBox_TxFreq1_TextChanged, and only when the new text
                    // differs from the box's current text.
                    this.textBox_TxFreq1.Text = freqTx.ToString("F6");
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr1 = (byte)this.comboBox_ErrDir1.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency1 = this.textBox_ErrFreq1.Text;

                    return true;
                }
            }
            else
            {
                // Any direction other than 0 or 1 lands here and subtracts, so direction 2 or any
                // larger byte puts transmit below receive.
                freqTx = freqRx - shiftfreq;
                if (CheckFreqLegitimacy(freqTx) || CheckFreqLegitimacy(freqRx))
                {
                    this.textBox_RxFreq1.Text = dataApplication.vfoChannelInfo.RxFreq1;
                    this.textBox_TxFreq1.Text = dataApplication.vfoChannelInfo.TxFreq1;
                    this.comboBox_ErrDir1.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr1;
                    this.textBox_ErrFreq1.Text = dataApplication.vfoChannelInfo.FreqErrFrequency1;

                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   ");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq1.Text = freqRx.ToString("F6");
                    this.textBox_TxFreq1.Text = freqTx.ToString("F6");
                    this.textBox_ErrFreq1.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir1.SelectedIndex = shiftdirection;

                    dataApplication.vfoChannelInfo.RxFreq1 = this.textBox_RxFreq1.Text;
                    this.textBox_TxFreq1.Text = freqTx.ToString("F6");
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr1 = (byte)this.comboBox_ErrDir1.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency1 = this.textBox_ErrFreq1.Text;

                    return true;
                }
            }
        }//频率范围检查

        //VFO2
        private bool FreqRange_Check2(double freq, double shiftfreq, byte shiftdirection)//按频率格式输入的方式
        {
            // Same derivation, legitimacy check, rollback and commit as FreqRange_Check1, applied
            // to the VFO2 controls and the fields of vfoChannelInfo that end in 2.
            double freqRx = freq;
            double freqTx = 0;
            if (shiftdirection == 0)
            {
                freqTx = freqRx;
                if (CheckFreqLegitimacy(freqTx) || CheckFreqLegitimacy(freqRx))
                {
                    this.textBox_RxFreq2.Text = dataApplication.vfoChannelInfo.RxFreq2;
                    this.textBox_TxFreq2.Text = dataApplication.vfoChannelInfo.TxFreq2;
                    this.comboBox_ErrDir2.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr2;
                    this.textBox_ErrFreq2.Text = dataApplication.vfoChannelInfo.FreqErrFrequency2;

                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   ");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq2.Text = freqRx.ToString("F6");
                    this.textBox_TxFreq2.Text = freqTx.ToString("F6");
                    this.textBox_ErrFreq2.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir2.SelectedIndex = shiftdirection;

                    dataApplication.vfoChannelInfo.RxFreq2 = this.textBox_RxFreq2.Text;
                    dataApplication.vfoChannelInfo.TxFreq2 = this.textBox_TxFreq2.Text;
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr2 = (byte)this.comboBox_ErrDir2.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency2 = this.textBox_ErrFreq2.Text;

                    return true;
                }
            }
            else if (shiftdirection == 1)
            {
                freqTx = freqRx + shiftfreq;
                if (CheckFreqLegitimacy(freqTx) || CheckFreqLegitimacy(freqRx))
                {
                    this.textBox_RxFreq2.Text = dataApplication.vfoChannelInfo.RxFreq2;
                    this.textBox_TxFreq2.Text = dataApplication.vfoChannelInfo.TxFreq2;
                    this.comboBox_ErrDir2.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr2;
                    this.textBox_ErrFreq2.Text = dataApplication.vfoChannelInfo.FreqErrFrequency2;

                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   ");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq2.Text = freqRx.ToString("F6");
                    this.textBox_TxFreq2.Text = freqTx.ToString("F6");
                    this.textBox_ErrFreq2.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir2.SelectedIndex = shiftdirection;

                    dataApplication.vfoChannelInfo.RxFreq2 = this.textBox_RxFreq2.Text;
                    // As in the VFO1 shift branches, TxFreq2 is stored only through
                    // textBox_TxFreq2_TextChanged when this text differs from the current one.
                    this.textBox_TxFreq2.Text = freqTx.ToString("F6");
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr2 = (byte)this.comboBox_ErrDir2.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency2 = this.textBox_ErrFreq2.Text;

                    return true;
                }
            }
            else
            {
                freqTx = freqRx - shiftfreq;
                if (CheckFreqLegitimacy(freqTx) || CheckFreqLegitimacy(freqRx))
                {
                    this.textBox_RxFreq2.Text = dataApplication.vfoChannelInfo.RxFreq2;
                    this.textBox_TxFreq2.Text = dataApplication.vfoChannelInfo.TxFreq2;
                    this.comboBox_ErrDir2.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr2;
                    this.textBox_ErrFreq2.Text = dataApplication.vfoChannelInfo.FreqErrFrequency2;

                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   ");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq2.Text = freqRx.ToString("F6");
                    this.textBox_TxFreq2.Text = freqTx.ToString("F6");
                    this.textBox_ErrFreq2.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir2.SelectedIndex = shiftdirection;

                    dataApplication.vfoChannelInfo.RxFreq2 = this.textBox_RxFreq2.Text;
                    this.textBox_TxFreq2.Text = freqTx.ToString("F6");
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr2 = (byte)this.comboBox_ErrDir2.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency2 = this.textBox_ErrFreq2.Text;

                    return true;
                }
            }
        }

        //航空频率段VFO3
        private bool FreqRange_Check3(double freq, double shiftfreq, byte shiftdirection)//按频率格式输入的方式
        {
            // Same structure as FreqRange_Check1 for VFO3, but legality is a fixed window instead
            // of CheckFreqLegitimacy. A frequency passes when aviationMinFreq <= f <
            // aviationMaxFreq, so a value exactly at aviationMaxFreq is rejected, and the failure
            // message lists the window.
            double freqRx = freq;
            double freqTx = 0;
            if (shiftdirection == 0)
            {
                freqTx = freqRx;
                if ((freqTx < aviationMinFreq) || (freqTx >= aviationMaxFreq)
                    || (freqRx < aviationMinFreq) || (freqRx >= aviationMaxFreq))
                {
                    this.textBox_RxFreq3.Text = dataApplication.vfoChannelInfo.RxFreq3;
                    this.textBox_TxFreq3.Text = dataApplication.vfoChannelInfo.TxFreq3;
                    this.comboBox_ErrDir3.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr3;
                    this.textBox_ErrFreq3.Text = dataApplication.vfoChannelInfo.FreqErrFrequency3;

                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   " + aviationMinFreq.ToString() + " - " + (aviationMaxFreq).ToString() + "MHz");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq3.Text = freqRx.ToString("F6");
                    this.textBox_TxFreq3.Text = freqTx.ToString("F6");
                    this.textBox_ErrFreq3.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir3.SelectedIndex = shiftdirection;

                    dataApplication.vfoChannelInfo.RxFreq3 = this.textBox_RxFreq3.Text;
                    dataApplication.vfoChannelInfo.TxFreq3 = this.textBox_TxFreq3.Text;
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr3 = (byte)this.comboBox_ErrDir3.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency3 = this.textBox_ErrFreq3.Text;

                    return true;
                }
            }
            else if (shiftdirection == 1)
            {
                freqTx = freqRx + shiftfreq;
                // Both receive and transmit must fall in the window. A valid receive value is
                // still rejected when adding the offset pushes transmit to aviationMaxFreq or
                // beyond.
                if ((freqTx < aviationMinFreq) || (freqTx >= aviationMaxFreq)
                    || (freqRx < aviationMinFreq) || (freqRx >= aviationMaxFreq))
                {
                    this.textBox_RxFreq3.Text = dataApplication.vfoChannelInfo.RxFreq3;
                    this.textBox_TxFreq3.Text = dataApplication.vfoChannelInfo.TxFreq3;
                    this.comboBox_ErrDir3.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr3;
                    this.textBox_ErrFreq3.Text = dataApplication.vfoChannelInfo.FreqErrFrequency3;

                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   " + aviationMinFreq.ToString() + " - " + (aviationMaxFreq).ToString() + "MHz");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq3.Text = freqRx.ToString("F6");
                    this.textBox_TxFreq3.Text = freqTx.ToString("F6");
                    this.textBox_ErrFreq3.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir3.SelectedIndex = shiftdirection;

                    dataApplication.vfoChannelInfo.RxFreq3 = this.textBox_RxFreq3.Text;
                    // As in the other shift branches, TxFreq3 is stored only through
                    // textBox_TxFreq3_TextChanged when this text differs from the current one.
                    this.textBox_TxFreq3.Text = freqTx.ToString("F6");
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr3 = (byte)this.comboBox_ErrDir3.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency3 = this.textBox_ErrFreq3.Text;

                    return true;
                }
            }
            else
            {
                freqTx = freqRx - shiftfreq;
                // Subtracting the offset can take transmit below aviationMinFreq; this rejects the
                // whole entry and restores the stored VFO3 values.
                if ((freqTx < aviationMinFreq) || (freqTx >= aviationMaxFreq)
                    || (freqRx < aviationMinFreq) || (freqRx >= aviationMaxFreq))
                {
                    this.textBox_RxFreq3.Text = dataApplication.vfoChannelInfo.RxFreq3;
                    this.textBox_TxFreq3.Text = dataApplication.vfoChannelInfo.TxFreq3;
                    this.comboBox_ErrDir3.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr3;
                    this.textBox_ErrFreq3.Text = dataApplication.vfoChannelInfo.FreqErrFrequency3;

                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   " + aviationMinFreq.ToString() + " - " + (aviationMaxFreq).ToString() + "MHz");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq3.Text = freqRx.ToString("F6");
                    this.textBox_TxFreq3.Text = freqTx.ToString("F6");
                    this.textBox_ErrFreq3.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir3.SelectedIndex = shiftdirection;

                    dataApplication.vfoChannelInfo.RxFreq3 = this.textBox_RxFreq3.Text;
                    this.textBox_TxFreq3.Text = freqTx.ToString("F6");
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr3 = (byte)this.comboBox_ErrDir3.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency3 = this.textBox_ErrFreq3.Text;

                    return true;
                }
            }
        }

        #endregion
    }
}
