/*
 * Switches the form between Chinese and English. changeFormLanguage rebuilds the message table and
 * sets item 0 of every tone list to the off label. It sets control texts from a flat table of
 * target/Chinese/English triples and gives the VFO page captions by control order. It then has
 * setComboItems fill or rename the index-based lists, converts VFO tones stored with the other
 * language's off label, refreshes bindings and rebuilds the channel grid rows. setItems fills an
 * empty list but renames a filled one in place, so selected indexes survive a language change.
 */
using System.Windows.Forms;
using CPS_NoneDisplay.Tools;

namespace CPS_NoneDisplay
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Shows the form in "Chinese" or "English": the messages, the tone lists' off label and
        /// every visible text.
        /// </summary>
        private void changeFormLanguage(string lang)
        {
            // Any value other than "English", including null, selects Chinese.
            bool chinese = lang != "English";
            // Both arrays hold twenty entries in the same order, so a message sits at the same
            // index in each language; an added or removed entry must keep the two arrays aligned.
            MARKEDWORDS_TABLE = chinese ? new string[]
            {
                "写码成功！",
                "操作失败！",
                "口令错误！",
                "设备未连接或连接状态不稳定！",
                "频率超出范围！",
                "读频成功！",
                "写频成功！",
                "机型不匹配！",
                "至少保留一个信道！",
                "第一个信道不能为空！",
                "写配置成功！",
                "请输入正确的亚音！",
                "提示",
                "请输入正确的频率格式！",
                "保存成功！",
                "文件读取失败！",
                "读配置成功！",
                "操作失败！错误码：0x00000000",
                "错误",
                "设备未连接或未正常安装驱动程序！"
            } : new string[]
            {
                "Write code succeeded!",
                "Operation failed!",
                "Wrong password!",
                "Device not connected or connection unstable!",
                "Frequency out of range!",
                "Read succeeded!",
                "Write succeeded!",
                "Radio model does not match!",
                "At least one channel must remain!",
                "The first channel must not be empty!",
                "Configuration written!",
                "Please enter a valid sub-tone!",
                "Tip",
                "Please enter a valid frequency!",
                "Saved!",
                "The file could not be read!",
                "Configuration read!",
                "Operation failed! Error code: 0x00000000",
                "Error",
                "Device not connected or driver not installed!"
            };
            // This label becomes item 0 of every tone list below.
            string off = chinese ? "关闭" : "Off";
            // The ten boxes are the receive and transmit tone boxes of the five VFO pages.
            foreach (ComboBox toneBox in new ComboBox[] { comboBox_RxCTS, comboBox_TxCTS, comboBox_RxCTS1, comboBox_TxCTS1, comboBox_RxCTS2, comboBox_TxCTS2, comboBox_RxCTS3, comboBox_TxCTS3, comboBox_RxCTS4, comboBox_TxCTS4 })
            {
                // The first call fills each empty list from CommonFunction.Codes; every call then
                // overwrites item 0.
                setToneItems(toneBox.Items, off);
            }
            // The channel grid's two tone columns get the same list and the same off label.
            setToneItems(Column_RxCTS.Items, off);
            setToneItems(Column_TxCTS.Items, off);

            // Every occurrence of the Chinese model name is removed from the title, and the
            // trimmed remainder is appended to both language titles as the version.
            string version = softwareTitle.Replace(g_sFormtextch, "").Trim();
            Text = chinese ? g_sFormtextch + " 写频软件 " + version : g_sFormtexten + " Programming Software " + version;
            // Target, Chinese, English. The main tab labels match tabControl_MainMenu_DrawItem.
            object[] texts =
            {
                tsBtn_New, "新建", "New",
                tsBtn_Open, "打开", "Open",
                tsBtn_Save, "保存", "Save",
                tsBtn_Read, "读频", "Read",
                tsBtn_WriteNet, "写公网", "Write network",
                tsBtn_WriteAna, "写模拟", "Write analog",
                tsBtn_Language, "语言", "Language",
                tsBtn_SysInfo, "系统信息", "System info",
                tsBtn_DTMFInfo, "DTMF信息", "DTMF info",
                tabPage1, "整机设置", "Machine settings",
                tabPage_IntercomSet, "公网设置", "PB-Network settings",
                tabPage_AnaSet, "模拟设置", "Simulation settings",
                tabPage_WriteCode, "写号", "Write sign",
                tabPage_APN, "APN", "APN",
                tabPage_AnaChannelList, "信道列表", "Channel list",
                tabPage_AnaFunc, "模拟功能", "Analog functions",
                tabPage_VFOChannel, "VFO", "VFO",
                tabPage_NewVFOChannel1, "VFO1", "VFO1",
                tabPage_NewVFOChannel2, "VFO2", "VFO2",
                tabPage_NewVFOChannel3, "航空VFO", "Aviation VFO",
                tabPage_NewVFOChannel4, "FM VFO", "FM VFO",
                // left side
                label27, "串口", "Port",
                label57, "平台", "Platform",
                label48, "口令", "Password",
                cb_NewPassword, "新口令", "New password",
                label_ZZDPWD, "账号密码", "Account password",
                label_model, "机型：" + g_sFormtextch, "Model: " + g_sFormtexten,
                label_FreqRange, "频段：136-520MHz", "Band: 136-520 MHz",
                label_Empty, "当前串口：", "Current port:",
                label_SoftWareVersion, "软件版本", "Software version",
                // machine settings
                label2, "背光时间", "Backlight time",
                label3, "自动键锁", "Auto key lock",
                label4, "重置数据", "Reset data",
                label5, "背景主题", "Background theme",
                label6, "菜单语言", "Menu language",
                label46, "按键音", "Key tone",
                label45, "开机语音", "Start-up voice",
                label43, "菜单语音", "Menu voice",
                label11, "省电模式", "Power saving",
                label7, "接收优先", "Receive priority",
                label8, "短讯开关", "Short messages",
                label47, "短讯轮询", "Message polling",
                label44, "GPS开关", "GPS",
                label51, "数模切换", "Analog switch",
                label25, "公网开关", "Network switch",
                label55, "SIM卡切换", "SIM switch",
                checkBox_Auto, "自动切换SIM卡", "Switch SIM automatically",
                label_PttTone, "PTT提示音", "PTT tone",
                label132, "接收启动音", "Rx start tone",
                label134, "发射启动音", "Tx start tone",
                label135, "双守", "Dual watch",
                label131, "来电铃声", "Incoming call tone",
                label133, "接收结束音", "Rx end tone",
                label_TimeZone, "时区", "Time zone",
                // public network
                label15, "单呼通知", "Single call notice",
                label22, "发射声控音量", "Tx VOX level",
                label21, "接收声控", "Rx VOX",
                label_NetworkSet, "对讲网络", "Network mode",
                label16, "对讲切换", "Intercom switching",
                label_ToneQuality, "默认音质", "Sound quality",
                checkBox_VolumeAuto, "音频调谐", "Audio tuning",
                // analog functions and channel list
                label19, "发射超时", "Tx timeout",
                label24, "扰码频率", "Scramble frequency",
                label136, "频点选择", "Frequency select",
                label18, "信道模式", "Channel mode",
                label17, "开机信道", "Start-up channel",
                checkBox_AirborneFreq, "机载频段", "Airborne band",
                label127, "A段信道模式", "A channel mode",
                label129, "A段开机信道", "A start-up channel",
                label128, "B段信道模式", "B channel mode",
                label130, "B段开机信道", "B start-up channel",
                label139, "信道数量(16-128)", "Channels (16-128)",
                Column_ChNum, "序号", "No.",
                Column_RxFreq, "接收频率", "Rx freq",
                Column_TxFreq, "发射频率", "Tx freq",
                Column_RxCTS, "接收亚音", "Rx tone",
                Column_TxCTS, "发射亚音", "Tx tone",
                Column_Tx2ToneStart, "双音起始", "2T start",
                Column_Tx2ToneEnd, "双音结束", "2T end",
                Column_Power, "功率", "Power",
                Column_Sq, "静噪", "SQ",
                Column_BandWide, "带宽", "BW",
                Column_Scramble, "加扰", "Scram.",
                Column_Compander, "压扩", "Comp.",
                Column_FrequencyHopping, "跳频", "Hop",
                Column_MeasureCode, "同调识别", "ID",
                Column_Code, "加密码", "Code",
                Column_ChName, "信道名称", "Name",
                // write code
                label49, "账号", "Account",
                checkBox_en, "启用账号", "Enable account",
                button_WriteCode, "写号", "Write",
                button_ReadCode, "读号", "Read",
                // APN
                grp1, "服务器、账号与APN", "Server, account and APN",
                lbl_URL, "服务器", "Server",
                btn_WriteURL, "写服务器", "Write server",
                lbl_UserName, "用户名", "User name",
                lbl_UserPwd, "用户密码", "User password",
                lbl_Switch, "APN开关", "APN switch",
                lbl_PDPIndex, "PDP索引", "PDP index",
                lbl_IpType, "IP类型", "IP type",
                lbl_Authentication, "鉴权方式", "Authentication",
                lbl_APNName, "APN名称", "APN name",
                btn_ReadAPN, "读取APN", "Read APN",
                btn_WriteAPN, "写入APN", "Write APN",
            };
            // Walks the table three elements at a time: i is the target, i + 1 the Chinese text
            // and i + 2 the English text. For i = 3 that is tsBtn_Open with "打开" or "Open". A
            // dropped element shifts every later triple, and the casts then throw
            // InvalidCastException.
            for (int i = 0; i < texts.Length; i += 3)
            {
                string text = (string)texts[chinese ? i + 1 : i + 2];
                // ToolStripItem and DataGridViewColumn do not derive from Control, so each needs
                // its own branch. A column takes the text as its header, and every other target is
                // cast to Control.
                if (texts[i] is ToolStripItem)
                    ((ToolStripItem)texts[i]).Text = text;
                else if (texts[i] is DataGridViewColumn)
                    ((DataGridViewColumn)texts[i]).HeaderText = text;
                else
                    ((Control)texts[i]).Text = text;
            }

            // VFO pages: their captions and check boxes in the order layoutVfoPage placed them.
            string[] vfoCaptions = (chinese
                ? "信道名称|接收频率(MHz)|发射频率(MHz)|频差方向|频差(MHz)|接收亚音|发射亚音|频率步进|功率|静噪等级|带宽|加密码|加扰|压扩|跳频|同调识别"
                : "Channel name|Rx freq (MHz)|Tx freq (MHz)|Offset direction|Offset (MHz)|Rx tone|Tx tone|Step|Power|Squelch|Bandwidth|Code|Scramble|Compander|Hopping|Sync ID").Split('|');
            // All five VFO pages share one caption list, so they must hold their labels and check
            // boxes in the same order.
            foreach (TabPage page in new TabPage[] { tabPage_VFOChannel, tabPage_NewVFOChannel1, tabPage_NewVFOChannel2, tabPage_NewVFOChannel3, tabPage_NewVFOChannel4 })
            {
                // The caption index restarts at 0 on each page.
                int n = 0;
                foreach (Control control in page.Controls)
                {
                    // Only labels and check boxes take captions, in the order of the page's
                    // Controls collection. Adding one to a page shifts every caption after it, and
                    // a seventeenth one throws IndexOutOfRangeException.
                    if (control is Label || control is CheckBox)
                        control.Text = vfoCaptions[n++];
                }
            }

            // The lists are renamed before the VFO tones are converted and the bindings refreshed,
            // so the refresh reads items already in the new language.
            setComboItems(chinese);
            // A VFO tone holding the other language's off label takes this one's (as CtcssCheck
            // does for the channels); the tone boxes then read it through their Text bindings.
            string otherOff = chinese ? "Off" : "关闭";
            // Covers the properties RxCtsDcs, RxCtsDcs1 to RxCtsDcs4, and the same five for
            // TxCtsDcs.
            foreach (string tone in new string[] { "RxCtsDcs", "TxCtsDcs" })
            {
                // i = 0 uses the bare name; i = 3 reads "RxCtsDcs3", for example.
                for (int i = 0; i <= 4; i++)
                {
                    System.Reflection.PropertyInfo property = dataApplication.vfoChannelInfo.GetType().GetProperty(tone + (i == 0 ? "" : i.ToString()));
                    // Only a value equal to the other language's off label is replaced; any other
                    // tone code is left as it is.
                    if ((string)property.GetValue(dataApplication.vfoChannelInfo, null) == otherOff)
                        property.SetValue(dataApplication.vfoChannelInfo, off, null);
                }
            }
            // Runs after the model has been changed, so bound controls show the converted tone
            // values.
            RefreshBindings(this);
            // The grid cells hold item texts: rebuild the rows so they take the new ones (this also
            // turns the channels' off label into this language's, in CtcssCheck).
            if (dataGridView1.Rows.Count > 0)
            {
                // The rows are cleared before DataGridView1_Init builds them again.
                dataGridView1.Rows.Clear();
                DataGridView1_Init();
            }
            // The region list is built per language; the constructor fills it after this.
            if (cbB_URL.Items.Count > 0)
                InitUrlDec(System.Math.Max(cbB_URL.SelectedIndex, 0));
            // Invalidate repaints the tab control, so its tab labels are drawn again in the new
            // language.
            tabControl_MainMenu.Invalidate();
        }

        /// <summary>
        /// Fills the combo boxes and grid columns that are picked by index, or, once filled,
        /// replaces their texts in place so selections and bindings stay. The number of items is
        /// the range the bound property accepts (see the setters in Data/).
        /// </summary>
        private void setComboItems(bool zh)
        {
            // Item 0 of the off-based lists below, which must match the tone lists' off label.
            string off = zh ? "关闭" : "Off";
            string offOn = zh ? "关闭|开启" : "Off|On";
            string sec = zh ? "秒" : " s";
            // Both boxes get seven items: index 0 is off and index k is 5k seconds, so index 3 is
            // 15 seconds.
            setItems(zh ? "关闭|5秒|10秒|15秒|20秒|25秒|30秒" : "Off|5 s|10 s|15 s|20 s|25 s|30 s", comboBox_BackLightTime, comboBox_AutoKeyLock);
            setItems(zh ? "关闭|恢复设置|恢复全部" : "Off|Reset settings|Reset all", comboBox_ResetData);
            setItems(zh ? "深色|浅色" : "Dark|Light", comboBox_Background);
            setItems(zh ? "英文|中文" : "English|Chinese", comboBox_LanguageMenu);
            setItems(offOn, comboBox_KeyTone, comboBox_StartupVoice, comboBox_MenuVoice, comboBox_GPSSwitch, comboBox_Polling,
                comboBox_RxPrior, comboBox_Transfer, comboBox_AnaSwitch, comboBox_NetSwitch, comboBox_SIMSwitch, comboBox_PttTone,
                comboBox_IncomingTone, comboBox_RxEndTone, comboBox_DoubleGuard, Column_Tx2ToneStart, Column_Tx2ToneEnd);
            setItems(saveBatteryItems(zh), comboBox_Save);
            setItems(zh ? "关闭|提示音1|提示音2|提示音3" : "Off|Tone 1|Tone 2|Tone 3", comboBox_RxStartTone, comboBox_TxStartTone);
            // 0 to 20: UTC-12 to UTC+8 (the default, 20, is UTC+8).
            setItems(numbered(21, i => "UTC" + (i < 12 ? "-" : "+") + System.Math.Abs(i - 12)), comboBox_TimeZone);
            setItems(zh ? "标准|高清" : "Standard|HD", comboBox_ToneQuality);
            // Ten items: i = 0 is off and i = 3 is "3秒" or "3 s". The English unit carries its own
            // leading space.
            setItems(numbered(10, i => i == 0 ? off : i + sec), comboBox_SingleCallTimeOut);
            // Seven items: off, then levels 1 to 6.
            setItems(numbered(7, i => i == 0 ? off : (zh ? i + "级" : "Level " + i)), comboBox_TxVolume);
            setItems(zh ? "关闭|低电平|高电平" : "Off|Low level|High level", comboBox_RxVolume);
            // Item 0 as ReadConfigInfo names it for the configured model.
            setItems((ConfigInfo.Model == "BQ-888" ? (zh ? "5G模式" : "5G mode") : (zh ? "自动模式" : "Auto mode")) + (zh ? "|4G模式" : "|4G mode"), comboBox_NetworkSet);
            setItems(zh ? "非立即|立即" : "Not immediately|Immediately", comboBox_SwitchPlatform);
            // Twenty-one items in steps of 15 seconds: i = 1 is 15 s and i = 20 is 300 s.
            setItems(numbered(21, i => i == 0 ? off : i * 15 + sec), comboBox_TxTimeOut);
            // Stored with an offset of 27: 2700 Hz to 3400 Hz.
            setItems(numbered(8, i => (27 + i) * 100 + "Hz"), comboBox_ScrambleFreq);
            setItems(zh ? "A段|B段" : "A|B", comboBox_SelectFreq);
            // comboBox_ChannelModeA gets all four modes, and comboBox_ChannelModeB gets only the
            // first three.
            string[] modes = (zh ? "频率模式|信道模式|信道名称模式|信道频率模式" : "Frequency|Channel|Channel name|Channel + frequency").Split('|');
            setItems(string.Join("|", modes), comboBox_ChannelModeA);
            setItems(string.Join("|", modes, 0, 3), comboBox_ChannelModeB);
            // ReadConfigInfo lists three modes, or only the last two when FreqMode is off.
            setItems(comboBox_ChannelMode.Items.Count == 2 ? string.Join("|", modes, 1, 2) : string.Join("|", modes, 0, 3), comboBox_ChannelMode);
            // Sixteen items, "1" to "16", so index 0 is channel 1.
            setItems(numbered(16, i => (i + 1).ToString()), comboBox_StartUpCh);
            setItems(zh ? "军品(BND)|军民品(ZZD)|军民通用(SL)" : "Military (BND)|Dual-use (ZZD)|General (SL)", comboBox_PlatformSw);
            setItems(zh ? "无|+|-" : "None|+|-", comboBox_ErrDir, comboBox_ErrDir1, comboBox_ErrDir2, comboBox_ErrDir3, comboBox_ErrDir4);
            // These texts are the same in both languages. They still go through setItems so the
            // first call fills the lists.
            setItems("2.5kHz|5kHz|6.25kHz|10kHz|12.5kHz|25kHz|50kHz", comboBox_FreqStep, comboBox_FreqStep1, comboBox_FreqStep2, comboBox_FreqStep3, comboBox_FreqStep4);
            setItems(zh ? "低|高" : "Low|High", comboBox_Power, comboBox_Power1, comboBox_Power2, comboBox_Power3, comboBox_Power4, Column_Power);
            // Index n shows squelch level n, from 0 to 9.
            setItems(numbered(10, i => i.ToString()), comboBox_Sq, comboBox_Sq1, comboBox_Sq2, comboBox_Sq3, comboBox_Sq4, Column_Sq);
            setItems(zh ? "窄带|宽带" : "Narrow|Wide", comboBox_BandWide, comboBox_BandWide1, comboBox_BandWide2, comboBox_BandWide3, comboBox_BandWide4, Column_BandWide);
            setItems(zh ? "关闭|开启|自动" : "Off|On|Auto", cmb_Switch);
            // Eight items, "1" to "8", so index 0 is PDP index 1.
            setItems(numbered(8, i => (i + 1).ToString()), cmb_PDPIndex);
            setItems("IPV4|IPV6|IPV4V6", cmb_IpType);
            setItems(zh ? "无|PAP|CHAP" : "None|PAP|CHAP", cmb_Authentication);
        }

        /// <summary>
        /// Both setComboItems and the platform handler take the list from here, so the two produce
        /// the same four items.
        /// </summary>
        private static string saveBatteryItems(bool zh)
        {
            return zh ? "高性能|标准|省电|自动" : "High performance|Standard|Power saving|Auto";
        }

        /// <summary>
        /// PlatformSWCtlRefresh refills comboBox_Save in Chinese; this runs after it.
        /// </summary>
        private void comboBox_PlatformSw_Translate(object sender, System.EventArgs e)
        {
            // Uses the same rule as changeFormLanguage: any language other than "English" gives
            // the Chinese texts.
            setItems(saveBatteryItems(language != "English"), comboBox_Save);
        }

        /// <summary>
        /// Calls text for 0 to count - 1 and joins the results with "|". A generated text must not
        /// contain "|", or setItems would split it into two items.
        /// </summary>
        private static string numbered(int count, System.Func<int, string> text)
        {
            string[] texts = new string[count];
            for (int i = 0; i < count; i++)
                texts[i] = text(i);
            return string.Join("|", texts);
        }

        /// <summary>
        /// texts is "a|b|c". An empty list (of a ComboBox or a DataGridViewComboBoxColumn) gets
        /// them all; a filled one has its first items renamed in place.
        /// </summary>
        private static void setItems(string texts, params object[] targets)
        {
            // Each piece between bars becomes one item, in order.
            string[] t = texts.Split('|');
            foreach (object target in targets)
            {
                // Any target that is not a ComboBox is cast to DataGridViewComboBoxColumn, so any
                // other type throws InvalidCastException.
                System.Collections.IList items = target is ComboBox ? (System.Collections.IList)((ComboBox)target).Items : ((DataGridViewComboBoxColumn)target).Items;
                // An empty list is filled on the first call; after that the item count stays
                // fixed.
                if (items.Count == 0)
                {
                    foreach (string s in t)
                        items.Add(s);
                }
                else
                {
                    // Renames only up to the shorter of the two lengths. A filled list of two
                    // items given three texts keeps two items, and extra items already in a list
                    // keep their texts.
                    for (int i = 0; i < items.Count && i < t.Length; i++)
                    {
                        // Only items whose text differs are replaced, so items that already hold
                        // the right text are left as they are.
                        if (!Equals(items[i], t[i]))
                            items[i] = t[i];
                    }
                }
            }
        }

        private static void setToneItems(System.Collections.IList items, string off)
        {
            // Fills an empty list with every tone code from CommonFunction.Codes.
            if (items.Count == 0)
            {
                foreach (string code in CommonFunction.Codes)
                {
                    items.Add(code);
                }
            }
            // Item 0 is always overwritten, so the first code in CommonFunction.Codes is shown as
            // the off label in the current language.
            items[0] = off;
        }
    }
}
