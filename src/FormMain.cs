/*
 * Main window of a radio programming tool. The constructor first sets ConfigInfo defaults and
 * builds the designer controls. It then makes sure Setting.ini exists and adapts the network-mode
 * and channel-mode lists to the loaded configuration. After that it loads language and code
 * tables, prepares the analog channel grid, and starts a background thread that searches for
 * serial ports. InitUrlDec fills the server-region combo box from a per-language table whose
 * entries line up position by position, so one index picks the same server in either language.
 * ReadConfigInfo and InitUrlDec both change controls, so they only work after InitializeComponent
 * has run.
 */
using CPS_NoneDisplay.Data;
using CPS_NoneDisplay.Tools;
using DevComponents.DotNetBar.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Win32 INI-file functions from kernel32. WritePrivateProfileString stores a key under a
        /// section in the named file, creating the section or key when needed.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// GetPrivateProfileString copies the key's value, or def when the key is absent, into
        /// retVal, cut to size characters. It returns the number of characters copied.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public string user_def_font = "Arial";
        public float user_def_font_size = 9.0F;
        /// <summary>
        /// Runs ThreadSearchPort. It is created and started at the end of constructor setup as a
        /// background thread.
        /// </summary>
        private Thread threadSearchPort;
        private TabPage writecode;
        private TabPage APN;
        // 枚举电脑上所有可用串口
        public const int WM_DEVICE_CHANGE = 0x0219;          // 设备发生变化
        /// <summary>
        /// DBT_DEVICEARRIVAL and DBT_DEVICE_REMOVE_COMPLETE are the wParam values that come with
        /// WM_DEVICE_CHANGE when a device is attached or fully removed.
        /// </summary>
        public const int DBT_DEVICEARRIVAL = 0x8000;  // 可用的新设备or media
        public const int DBT_DEVICE_REMOVE_COMPLETE = 0x8004; // 设备删除
        private MySerialPort sP;
        private bool RadioMain = false;
        DataApplication dataApplication1 = new DataApplication();
        DataApplication dataApplication = new DataApplication();
        RadioBasicSetInfo dataSysInfor = new RadioBasicSetInfo();
        DataInfo dataRadioInfo = new DataInfo();
        private bool initformflag = true;
        private string[] MARKEDWORDS_TABLE = null;
        public int lange = 0;
        /// <summary>
        /// Overall frequency bounds. The FM range (76–108) and the aviation range (108–136)
        /// declared below both fall inside 76–520, and the two bands meet at 108.
        /// </summary>
        private int theMinFreq = 76;
        private int theMaxFreq = 520;
        /// <summary>
        /// Defaults are kept as text with six decimals. 400.475000 lies inside 76–520, and the FM
        /// and aviation defaults (96.4 and 126.8) lie inside their own bands.
        /// </summary>
        private string defaultFreq = "400.475000";
        private string defaultVFOFreq = "400.475000";
        private string defaultAviationFreq = "126.8";
        private string defaultFMFreq = "96.4";
        private int aviationMinFreq = 108;
        private int aviationMaxFreq = 136;
        private int fMMinFreq = 76;
        private int fMMaxFreq = 108;
        /// <summary>
        /// Matches the sixteen grid columns declared further down, from Column_ChNum through
        /// Column_ChName, so a column added or removed there needs this count changed too.
        /// </summary>
        const int DGV_ANA_COLUMN_CNT = 16;
        private string insideSoftVersion = "0001";
        /// <summary>
        /// Maps each region name shown in cbB_URL to a server address template containing a %d
        /// placeholder. InitUrlDec rebuilds it in the current language.
        /// </summary>
        private Dictionary<string, string> urlDct = new Dictionary<string, string>();
        private string filePath = null;
        /// <summary>
        /// Both title constants hold the same text, so the Chinese and English captions read alike.
        /// </summary>
        public const string g_sFormtextch = "TM-7700D";
        public const string g_sFormtexten = "TM-7700D";
        private string softwareTitle = "TM-7700D R3.00.09";

        private IContainer components = null;
        private ToolStrip toolStrip;
        private ToolStripButton tsBtn_Open;
        private ToolStripButton tsBtn_Save;
        private ToolStripButton tsBtn_SysInfo;
        private ToolStripButton tsBtn_DTMFInfo;
        private ToolStripButton tsBtn_Read;
        private System.Windows.Forms.Timer timer1;
        public ToolStripButton tsBtn_New;
        private Label label1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private FullTabControl tabControl_MainMenu;
        private TabPage tabPage_IntercomSet;
        private TabPage tabPage_AnaSet;
        private FullTabControl tabControl_Ana;
        private TabPage tabPage_AnaChannelList;
        private TabPage tabPage_AnaFunc;
        private TabPage tabPage1;
        private ComboBox comboBox_BackLightTime;
        private Label label2;
        private CheckBox checkBox_GPSSwitch;
        private CheckBox checkBox_Polling;
        private CheckBox checkBox_AnaSwitch;
        private CheckBox checkBox_IntercomSwitch;
        private CheckBox checkBox_MenuVoice;
        private CheckBox checkBox_StartUpVoice;
        private ComboBox comboBox12;
        private Label label13;
        private ComboBox comboBox11;
        private Label label12;
        private ComboBox comboBox_Save;
        private Label label11;
        private ComboBox comboBox9;
        private Label label10;
        private ComboBox comboBox8;
        private Label label9;
        private ComboBox comboBox_Transfer;
        private Label label8;
        private ComboBox comboBox_RxPrior;
        private Label label7;
        private ComboBox comboBox_LanguageMenu;
        private Label label6;
        private ComboBox comboBox_Background;
        private Label label5;
        private ComboBox comboBox_ResetData;
        private Label label4;
        private ComboBox comboBox_AutoKeyLock;
        private Label label3;
        private ComboBox comboBox13;
        private Label label14;
        private ComboBox comboBox_SingleCallTimeOut;
        private Label label15;
        private ComboBox comboBox_SwitchPlatform;
        private Label label16;
        private ComboBox comboBox_RxVolume;
        private Label label21;
        private ComboBox comboBox_TxVolume;
        private Label label22;
        private ComboBox comboBox22;
        private Label label23;
        private ComboBox comboBox_NetworkSet;
        private Label label_NetworkSet;
        private ComboBox comboBox_ToneQuality;
        private Label label_ToneQuality;
        private DataGridView dataGridView1;
        /// <summary>
        /// The unsuffixed VFO controls below sit on this page, which the constructor removes from
        /// tabControl_Ana.
        /// </summary>
        private TabPage tabPage_VFOChannel;
        private ComboBox comboBox_BandWide;
        private Label label42;
        private Label label30;
        private ComboBox comboBox_Sq;
        private TextBox textBox_ChannelName;
        private Label label41;
        private Label label31;
        private ComboBox comboBox_FreqStep;
        private TextBox textBox_RxFreq;
        private Label label40;
        private Label label32;
        private ComboBox comboBox_ErrDir;
        private TextBox textBox_TxFreq;
        private Label label39;
        private Label label33;
        private ComboBox comboBox_Power;
        private TextBox textBox_ErrFreq;
        private Label label38;
        private Label label34;
        private ComboBox comboBox32;
        private ComboBox comboBox_RxCTS;
        private Label label37;
        private Label label35;
        private ComboBox comboBox31;
        private ComboBox comboBox_TxCTS;
        private Label label36;
        private ComboBox comboBox_StartUpCh;
        private Label label17;
        private ComboBox comboBox_ChannelMode;
        private Label label18;
        private ComboBox comboBox_TxTimeOut;
        private Label label19;
        private ComboBox comboBox19;
        private Label label20;
        private ComboBox comboBox_SingleToneFreq;
        private Label label26;
        private ComboBox comboBox27;
        private Label label28;
        private ComboBox comboBox28;
        private Label label29;
        private ComboBox comboBox_Com;
        private Label label27;
        private SplitContainer splitContainer3;
        private Label label_model;
        private Label label_Date;
        private Label label_Empty;
        private Label label_FreqRange;
        private Label label_Port;
        private CheckBox checkBox_KeyTone;
        private ComboBox comboBox_StartupVoice;
        private Label label45;
        private ComboBox comboBox_KeyTone;
        private Label label46;
        private ComboBox comboBox_MenuVoice;
        private Label label43;
        private ComboBox comboBox_GPSSwitch;
        private Label label44;
        private ComboBox comboBox_Polling;
        private Label label47;
        private CheckBox cb_NewPassword;
        private TextBox tb_NewPassword;
        private TextBox tb_Password;
        private Label label48;
        private ToolStripButton tsBtn_WriteNet;
        private ToolStripButton tsBtn_WriteAna;
        private TabPage tabPage_WriteCode;
        private Button button_WriteCode;
        private Label label49;
        private TextBox textBox_Code;
        private ComboBox comboBox1;
        private Label label50;
        private CheckBox checkBox_en;
        private ComboBox comboBox_AnaSwitch;
        private Label label51;
        private Button button_ReadCode;
        private Label label54;
        private Label label53;
        private Label label52;
        private ComboBox comboBox_SIMSwitch;
        private Label label55;
        private CheckBox checkBox_Auto;
        private ComboBox comboBox_PlatformSw;
        private Label label57;
        private Label label_ZZDPWD;
        private TextBox textBox_ZZDPWD;
        private CheckBox checkBox_VolumeAuto;
        private Label label_SoftWareVersion;
        private TextBox textBox_SoftWareVersion;
        private ComboBox comboBox_NetSwitch;
        private Label label25;
        private Label label56;
        private TextBox textBox_MeasureCode;
        private CheckBox checkBox_Compander;
        private CheckBox checkBox_MeasureCode;
        private CheckBox checkBox_FrequencyHopping;
        private CheckBox checkBox_Scramble;
        private ComboBox comboBox_ScrambleFreq;
        private Label label24;
        private ToolStripButton tsBtn_Language;
        private TabPage tabPage_APN;
        private GroupBox grp1;
        private ComboBox cbB_URL;
        private Button btn_WriteURL;
        private Button btn_ReadAPN;
        private Button btn_WriteAPN;
        private TextBox txtBox_APNName;
        private ComboBox cmb_Authentication;
        private ComboBox cmb_IpType;
        private ComboBox cmb_PDPIndex;
        private ComboBox cmb_Switch;
        private TextBox txtBox_UserPwd;
        private Label lbl_APNName;
        private Label lbl_Authentication;
        private Label lbl_IpType;
        private Label lbl_PDPIndex;
        private Label lbl_Switch;
        private Label lbl_UserPwd;
        private TextBox txtBox_URL;
        private TextBox txtBox_UserName;
        private Label lbl_URL;
        private Label lbl_UserName;
        private Label lbl_inside;
        private TextBox txt_inside;
        private Label label_PttTone;
        private ComboBox comboBox_PttTone;
        private ComboBox comboBox_TimeZone;
        private Label label_TimeZone;
        /// <summary>
        /// Each numbered VFO page repeats the same kind of controls, most of them carrying the page
        /// number as a suffix. Page 4 is detached by SetControlsState.
        /// </summary>
        private TabPage tabPage_NewVFOChannel1;
        private Label label58;
        private TextBox textBox_MeasureCode1;
        private CheckBox checkBox_Compander1;
        private CheckBox checkBox_MeasureCode1;
        private CheckBox checkBox_FrequencyHopping1;
        private CheckBox checkBox_Scramble1;
        private Label label59;
        private Label label60;
        private Label label61;
        private ComboBox comboBox_BandWide1;
        private Label label62;
        private Label label63;
        private ComboBox comboBox_Sq1;
        private TextBox textBox_ChannelName1;
        private Label label64;
        private Label label65;
        private ComboBox comboBox_FreqStep1;
        private TextBox textBox_RxFreq1;
        private Label label66;
        private Label label67;
        private ComboBox comboBox_ErrDir1;
        private TextBox textBox_TxFreq1;
        private Label label68;
        private Label label69;
        private ComboBox comboBox_Power1;
        private TextBox textBox_ErrFreq1;
        private Label label70;
        private Label label71;
        private ComboBox comboBox7;
        private ComboBox comboBox_RxCTS1;
        private Label label72;
        private Label label73;
        private ComboBox comboBox14;
        private ComboBox comboBox_TxCTS1;
        private Label label74;
        private TabPage tabPage_NewVFOChannel2;
        private Label label75;
        private TextBox textBox_MeasureCode2;
        private CheckBox checkBox_Compander2;
        private CheckBox checkBox_MeasureCode2;
        private CheckBox checkBox_FrequencyHopping2;
        private CheckBox checkBox_Scramble2;
        private Label label76;
        private Label label77;
        private Label label78;
        private ComboBox comboBox_BandWide2;
        private Label label79;
        private Label label80;
        private ComboBox comboBox_Sq2;
        private TextBox textBox_ChannelName2;
        private Label label81;
        private Label label82;
        private ComboBox comboBox_FreqStep2;
        private TextBox textBox_RxFreq2;
        private Label label83;
        private Label label84;
        private ComboBox comboBox_ErrDir2;
        private TextBox textBox_TxFreq2;
        private Label label85;
        private Label label86;
        private ComboBox comboBox_Power2;
        private TextBox textBox_ErrFreq2;
        private Label label87;
        private Label label88;
        private ComboBox comboBox23;
        private ComboBox comboBox_RxCTS2;
        private Label label89;
        private Label label90;
        private ComboBox comboBox25;
        private ComboBox comboBox_TxCTS2;
        private Label label91;
        private TabPage tabPage_NewVFOChannel3;
        private TabPage tabPage_NewVFOChannel4;
        private Label label92;
        private TextBox textBox_MeasureCode3;
        private CheckBox checkBox_Compander3;
        private CheckBox checkBox_MeasureCode3;
        private CheckBox checkBox_FrequencyHopping3;
        private CheckBox checkBox_Scramble3;
        private Label label93;
        private Label label94;
        private Label label95;
        private ComboBox comboBox_BandWide3;
        private Label label96;
        private Label label97;
        private ComboBox comboBox_Sq3;
        private TextBox textBox_ChannelName3;
        private Label label98;
        private Label label99;
        private ComboBox comboBox_FreqStep3;
        private TextBox textBox_RxFreq3;
        private Label label100;
        private Label label101;
        private ComboBox comboBox_ErrDir3;
        private TextBox textBox_TxFreq3;
        private Label label102;
        private Label label103;
        private ComboBox comboBox_Power3;
        private TextBox textBox_ErrFreq3;
        private Label label104;
        private Label label105;
        private ComboBox comboBox36;
        private ComboBox comboBox_RxCTS3;
        private Label label106;
        private Label label107;
        private ComboBox comboBox38;
        private ComboBox comboBox_TxCTS3;
        private Label label108;
        private Label label109;
        private TextBox textBox_MeasureCode4;
        private CheckBox checkBox_Compander4;
        private CheckBox checkBox_MeasureCode4;
        private CheckBox checkBox_FrequencyHopping4;
        private CheckBox checkBox_Scramble4;
        private Label label110;
        private Label label111;
        private Label label112;
        private ComboBox comboBox_BandWide4;
        private Label label113;
        private Label label114;
        private ComboBox comboBox_Sq4;
        private TextBox textBox_ChannelName4;
        private Label label115;
        private Label label116;
        private ComboBox comboBox_FreqStep4;
        private TextBox textBox_RxFreq4;
        private Label label117;
        private Label label118;
        private ComboBox comboBox_ErrDir4;
        private TextBox textBox_TxFreq4;
        private Label label119;
        private Label label120;
        private ComboBox comboBox_Power4;
        private TextBox textBox_ErrFreq4;
        private Label label121;
        private Label label122;
        private ComboBox comboBox45;
        private ComboBox comboBox_RxCTS4;
        private Label label123;
        private Label label124;
        private ComboBox comboBox47;
        private ComboBox comboBox_TxCTS4;
        private Label label125;
        private Label label126;
        private Label label130;
        private Label label129;
        private Label label128;
        private Label label127;
        private ComboBox comboBox_StartUpChB;
        private ComboBox comboBox_StartUpChA;
        private ComboBox comboBox_ChannelModeB;
        private ComboBox comboBox_ChannelModeA;
        private CheckBox checkBox_AirborneFreq;
        private ComboBox comboBox_SelectFreq;
        private ComboBox comboBox_RxStartTone;
        private Label label132;
        private ComboBox comboBox_IncomingTone;
        private Label label131;
        private ComboBox comboBox_RxEndTone;
        private Label label133;
        private ComboBox comboBox_TxStartTone;
        private Label label134;
        private ComboBox comboBox_DoubleGuard;
        private Label label135;
        private Label label138;
        private Label label137;
        private Label label136;
        private TextBox txt_ChannelNum;
        private Label label139;
        private DataGridViewTextBoxColumn Column_ChNum;
        private DataGridViewTextBoxColumn Column_RxFreq;
        private DataGridViewTextBoxColumn Column_TxFreq;
        /// <summary>
        /// The RX and TX CTS columns use the DevComponents extended combo-box column, while the
        /// other list columns use the standard DataGridViewComboBoxColumn.
        /// </summary>
        private DataGridViewComboBoxExColumn Column_RxCTS;
        private DataGridViewComboBoxExColumn Column_TxCTS;
        private DataGridViewComboBoxColumn Column_Tx2ToneStart;
        private DataGridViewComboBoxColumn Column_Tx2ToneEnd;
        private DataGridViewComboBoxColumn Column_Power;
        private DataGridViewComboBoxColumn Column_Sq;
        private DataGridViewComboBoxColumn Column_BandWide;
        private DataGridViewCheckBoxColumn Column_Scramble;
        private DataGridViewCheckBoxColumn Column_Compander;
        private DataGridViewCheckBoxColumn Column_FrequencyHopping;
        private DataGridViewCheckBoxColumn Column_MeasureCode;
        private DataGridViewTextBoxColumn Column_Code;
        private DataGridViewTextBoxColumn Column_ChName;

        /// <summary>
        /// Order matters here. ConfigInfo defaults come first because ReadConfigInfo branches on
        /// Model, NetWork and FreqMode, and every step that touches a control must follow
        /// InitializeComponent.
        /// </summary>
        public FormMain()
        {
            // These are the values ReadConfigInfo sees unless getSettingFile changes them. With
            // Model "Global" the first network entry gets the generic label, NetWork false hides
            // the network-mode controls, and FreqMode true keeps frequency mode in the
            // channel-mode list.
            ConfigInfo.Model = "Global";
            ConfigInfo.NetWork = false;
            ConfigInfo.FreqMode = true;
            InitializeComponent();
            // The handler is empty on purpose. Without a DataError handler the DataGridView shows
            // its own error dialog for each bad cell value, so this silently discards those errors
            // instead.
            dataGridView1.DataError += new DataGridViewDataErrorEventHandler((object sender, DataGridViewDataErrorEventArgs e) => { ; });
            // Must run after InitializeComponent because it rewrites items of comboBox_NetworkSet
            // and comboBox_ChannelMode and toggles the network controls' visibility.
            ReadConfigInfo();
            CommonFunction.InitCodes();
            UpdateChannelNum();
            LanguageTools.LoadSetting();// 加载语言
            DataGridView1_Init();// 模拟信道界面配置
            bindTheControls();// 绑定所有控件
            changeControlState(1);// 禁用或启用所有控件
            // The port search runs off the UI thread so the form opens without waiting for it. Any
            // control updates made from that thread must go through Invoke or BeginInvoke.
            threadSearchPort = new Thread(new ThreadStart(ThreadSearchPort));
            // A background thread, so closing the window ends the process.
            threadSearchPort.IsBackground = true;
            threadSearchPort.Start();
            // Platform is used as a list index here, before the normalisation at the end of the
            // constructor. Its value at this point must therefore be a valid index of
            // comboBox_PlatformSw, or setting SelectedIndex throws.
            comboBox_PlatformSw.SelectedIndex = Platform;
            //初始化界面
            cmb_Switch.SelectedIndex = 2;
            cmb_PDPIndex.SelectedIndex = 0;
            cmb_IpType.SelectedIndex = 0;
            cmb_Authentication.SelectedIndex = 0;
            // Shows channelNum only after UpdateChannelNum has run above.
            txt_ChannelNum.Text = channelNum.ToString();
            this.changeFormLanguage(language);
            // Runs after changeFormLanguage so the region names follow GetLang. Index 0 selects
            // the first region.
            this.InitUrlDec(0);
            checkBox_MeasureCode.Enabled = true;
            // The single VFO page is removed here whatever FreqMode is, not only in the
            // FreqMode-off branch of ReadConfigInfo.
            tabControl_Ana.TabPages.Remove(tabPage_VFOChannel);
            // Second call, now with 0, made after all list defaults and pages are set up.
            changeControlState(0);
            SetControlsState();
            // Any value other than 1 becomes 0, but only after the combo box was set from the raw
            // value above. The stored value and the shown selection can therefore differ until the
            // selection changes again.
            if (Platform != 1)
            {
                Platform = 0;
            }
        }

        /// <summary>
        /// Setting Parent to null detaches the fourth VFO page from its TabControl and hides its
        /// tab. The page and its controls stay alive and can be shown again by giving the page a
        /// parent.
        /// </summary>
        private void SetControlsState()
        {
            tabPage_NewVFOChannel4.Parent = null;
        }

        /// <summary>
        /// 初始化InterCom/Analog中控件中的默认值
        /// </summary>
        public void InitUrlDec(int index)
        {
            // Both the table and the combo items are cleared first, so repeated calls after a
            // language switch don't pile up entries. Dictionary.Add would also throw on a key that
            // is already present.
            urlDct.Clear();
            this.cbB_URL.Items.Clear();
            // Both branches add 21 regions with the same address at each position, then one custom
            // entry. The list therefore always has 22 items, and index 21 means custom in either
            // language.
            if (GetLang() == "Chinese")
            {
                urlDct.Add("中国", "http://blc%d.smart-ptt.com:29999/");
                urlDct.Add("哥斯达黎加", "http://cs%d.realptt.com:29999/");
                urlDct.Add("爱尔兰", "http://ir%d.realptt.com:29999/");
                urlDct.Add("俄国", "http://ru%d.realptt.com:29999/");
                urlDct.Add("加拿大", "http://ca%d.realptt.com:29999/");
                // A key with semicolons groups several regions that share one server address.
                urlDct.Add("香港;迪拜;韩国", "http://hk%d.realptt.com:29999/");
                urlDct.Add("英国", "http://en%d.realptt.com:29999/");
                urlDct.Add("美国", "http://us%d.realptt.com:29999/");
                urlDct.Add("德国", "http://ge%d.realptt.com:29999/");
                urlDct.Add("马来", "http://ma%d.realptt.com:29999/");
                urlDct.Add("印尼", "http://in%d.realptt.com:29999/");
                urlDct.Add("台湾", "http://tw%d.realptt.com:29999/");
                urlDct.Add("菲律宾", "http://ph%d.realptt.com:29999/");
                urlDct.Add("南非", "http://sa%d.realptt.com:29999/");
                urlDct.Add("尼日利亚", "http://ni%d.realptt.com:29999/");
                urlDct.Add("澳大利亚", "http://au%d.realptt.com:29999/");
                urlDct.Add("新家坡;泰国", "http://si%d.realptt.com:29999/");
                urlDct.Add("孟加拉", "http://be%d.realptt.com:29999/");
                urlDct.Add("哈萨克斯坦", "http://ka%d.realptt.com:29999/");
                urlDct.Add("印度", "http://id%d.realptt.com:29999/");
                urlDct.Add("刚果金", "http://co%d.realptt.com:29999/");
                // The combo box lists only the keys. The custom entry added after the loop has no
                // entry in urlDct, so looking it up by its name finds nothing.
                foreach (var item in urlDct)
                {
                    this.cbB_URL.Items.Add(item.Key);
                }
                cbB_URL.Items.Add("自定义");
            }
            else
            {
                urlDct.Clear();
                urlDct.Add("China", "http://blc%d.smart-ptt.com:29999/");
                urlDct.Add("Costa Rica", "http://cs%d.realptt.com:29999/");
                urlDct.Add("Ireland", "http://ir%d.realptt.com:29999/");
                urlDct.Add("Russia", "http://ru%d.realptt.com:29999/");
                urlDct.Add("Canada", "http://ca%d.realptt.com:29999/");
                urlDct.Add("Hong Kong;Dubai;Korean", "http://hk%d.realptt.com:29999/");
                urlDct.Add("England", "http://en%d.realptt.com:29999/");
                urlDct.Add("United States", "http://us%d.realptt.com:29999/");
                urlDct.Add("Germany", "http://ge%d.realptt.com:29999/");
                urlDct.Add("Malay", "http://ma%d.realptt.com:29999/");
                urlDct.Add("Indonesia", "http://in%d.realptt.com:29999/");
                urlDct.Add("Taiwan", "http://tw%d.realptt.com:29999/");
                urlDct.Add("Philippines", "http://ph%d.realptt.com:29999/");
                urlDct.Add("South Africa", "http://sa%d.realptt.com:29999/");
                urlDct.Add("Nigeria", "http://ni%d.realptt.com:29999/");
                urlDct.Add("Australia", "http://au%d.realptt.com:29999/");
                urlDct.Add("Singapore;Thailand", "http://si%d.realptt.com:29999/");
                urlDct.Add("Bangladesh", "http://be%d.realptt.com:29999/");
                urlDct.Add("KZ(Kazakhstan)", "http://ka%d.realptt.com:29999/");
                urlDct.Add("India", "http://id%d.realptt.com:29999/");
                urlDct.Add("DRC", "http://co%d.realptt.com:29999/");
                foreach (var item in urlDct)
                {
                    this.cbB_URL.Items.Add(item.Key);
                }
                cbB_URL.Items.Add("Customization");
            }
            // Setting SelectedIndex raises SelectedIndexChanged, so any handler attached to
            // cbB_URL runs here. A value outside 0–21 throws ArgumentOutOfRangeException.
            cbB_URL.SelectedIndex = index;
        }

        /// <summary>
        /// 读取setting.ini内容，读取related电台型号，限制最大范围频率
        /// </summary>
        private void ReadConfigInfo()
        {
            // OpenOrCreate followed by an immediate close creates an empty Setting.ini beside the
            // executable on first run and leaves an existing file untouched, so getSettingFile
            // always finds a file. If the file is missing and the folder is not writable, the
            // exception leaves the constructor and the form is never built.
            using (FileStream fileStream = File.Open(Application.StartupPath + @"\Setting.ini", FileMode.OpenOrCreate))
            {
                fileStream.Close();
            }
            getSettingFile();
            // Only the first two network-mode items are renamed, so the designer must already have
            // put at least two items into comboBox_NetworkSet.
            if (ConfigInfo.Model == "BQ-888")
            {
                this.comboBox_NetworkSet.Items[0] = "5G模式";
                this.comboBox_NetworkSet.Items[1] = "4G模式";
            }
            else
            {
                this.comboBox_NetworkSet.Items[0] = "自动模式";
                this.comboBox_NetworkSet.Items[1] = "4G模式";
            }
            // The label and the combo box are shown or hidden together.
            this.comboBox_NetworkSet.Visible = ConfigInfo.NetWork;
            this.label_NetworkSet.Visible = ConfigInfo.NetWork;
            // Item order depends on FreqMode. With it off, channel mode is index 0 and
            // channel-name mode is index 1. With it on, frequency mode takes index 0 and the other
            // two shift to 1 and 2, so a stored index must be read against the same FreqMode.
            if (!ConfigInfo.FreqMode)
            {
                // Without frequency mode the single VFO page is not offered.
                this.tabControl_Ana.TabPages.Remove(this.tabPage_VFOChannel);
                this.comboBox_ChannelMode.Items.Clear();
                this.comboBox_ChannelMode.Items.Add("信道模式");
                this.comboBox_ChannelMode.Items.Add("信道名称模式");
            }
            else
            {
                this.comboBox_ChannelMode.Items.Clear();
                this.comboBox_ChannelMode.Items.Add("频率模式");
                this.comboBox_ChannelMode.Items.Add("信道模式");
                this.comboBox_ChannelMode.Items.Add("信道名称模式");
            }
        }
    }
}
