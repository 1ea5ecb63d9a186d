using System.Drawing;
using System.Windows.Forms;
using CPS_NoneDisplay.Tools;
using DevComponents.DotNetBar.Controls;

namespace CPS_NoneDisplay
{
    partial class FormMain
    {
        /// <summary>
        /// Builds the window. Texts are left to changeFormLanguage, which the constructor always
        /// runs; the combo box items are filled here (in Chinese, by setComboItems in
        /// FormMain.Language.cs) because the bindings and ReadConfigInfo need them before that.
        /// Fields that nothing in the code reads, binds or handles are created but not placed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);

            // Tool strip
            this.toolStrip = new ToolStrip();
            this.tsBtn_New = new ToolStripButton();
            this.tsBtn_Open = new ToolStripButton();
            this.tsBtn_Save = new ToolStripButton();
            this.tsBtn_Read = new ToolStripButton();
            this.tsBtn_WriteNet = new ToolStripButton();
            this.tsBtn_WriteAna = new ToolStripButton();
            this.tsBtn_Language = new ToolStripButton();
            this.tsBtn_SysInfo = new ToolStripButton();
            this.tsBtn_DTMFInfo = new ToolStripButton();

            // Containers
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.splitContainer3 = new SplitContainer();
            this.tabControl_MainMenu = new FullTabControl();
            this.tabControl_Ana = new FullTabControl();
            this.tabPage1 = new TabPage();
            this.tabPage_IntercomSet = new TabPage();
            this.tabPage_AnaSet = new TabPage();
            this.tabPage_WriteCode = new TabPage();
            this.tabPage_APN = new TabPage();
            this.tabPage_AnaChannelList = new TabPage();
            this.tabPage_AnaFunc = new TabPage();
            this.tabPage_VFOChannel = new TabPage();
            this.tabPage_NewVFOChannel1 = new TabPage();
            this.tabPage_NewVFOChannel2 = new TabPage();
            this.tabPage_NewVFOChannel3 = new TabPage();
            this.tabPage_NewVFOChannel4 = new TabPage();
            this.grp1 = new GroupBox();

            // Left side: port, platform, passwords, radio information
            this.label27 = new Label();
            this.comboBox_Com = new ComboBox();
            this.label57 = new Label();
            this.comboBox_PlatformSw = new ComboBox();
            this.label48 = new Label();
            this.tb_Password = new TextBox();
            this.cb_NewPassword = new CheckBox();
            this.tb_NewPassword = new TextBox();
            this.label_ZZDPWD = new Label();
            this.textBox_ZZDPWD = new TextBox();
            this.label_model = new Label();
            this.label_FreqRange = new Label();
            this.label_Empty = new Label();
            this.label_Port = new Label();
            this.label_SoftWareVersion = new Label();
            this.textBox_SoftWareVersion = new TextBox();
            this.label_Date = new Label();
            this.label1 = new Label();

            // Machine settings
            this.label2 = new Label();
            this.comboBox_BackLightTime = new ComboBox();
            this.label3 = new Label();
            this.comboBox_AutoKeyLock = new ComboBox();
            this.label4 = new Label();
            this.comboBox_ResetData = new ComboBox();
            this.label5 = new Label();
            this.comboBox_Background = new ComboBox();
            this.label6 = new Label();
            this.comboBox_LanguageMenu = new ComboBox();
            this.label46 = new Label();
            this.comboBox_KeyTone = new ComboBox();
            this.label45 = new Label();
            this.comboBox_StartupVoice = new ComboBox();
            this.label43 = new Label();
            this.comboBox_MenuVoice = new ComboBox();
            this.label11 = new Label();
            this.comboBox_Save = new ComboBox();
            this.label7 = new Label();
            this.comboBox_RxPrior = new ComboBox();
            this.label8 = new Label();
            this.comboBox_Transfer = new ComboBox();
            this.label47 = new Label();
            this.comboBox_Polling = new ComboBox();
            this.label44 = new Label();
            this.comboBox_GPSSwitch = new ComboBox();
            this.label51 = new Label();
            this.comboBox_AnaSwitch = new ComboBox();
            this.label25 = new Label();
            this.comboBox_NetSwitch = new ComboBox();
            this.label55 = new Label();
            this.comboBox_SIMSwitch = new ComboBox();
            this.checkBox_Auto = new CheckBox();
            this.label_PttTone = new Label();
            this.comboBox_PttTone = new ComboBox();
            this.label132 = new Label();
            this.comboBox_RxStartTone = new ComboBox();
            this.label134 = new Label();
            this.comboBox_TxStartTone = new ComboBox();
            this.label135 = new Label();
            this.comboBox_DoubleGuard = new ComboBox();
            this.label131 = new Label();
            this.comboBox_IncomingTone = new ComboBox();
            this.label133 = new Label();
            this.comboBox_RxEndTone = new ComboBox();
            this.label_TimeZone = new Label();
            this.comboBox_TimeZone = new ComboBox();

            // Public network
            this.label15 = new Label();
            this.comboBox_SingleCallTimeOut = new ComboBox();
            this.label22 = new Label();
            this.comboBox_TxVolume = new ComboBox();
            this.label21 = new Label();
            this.comboBox_RxVolume = new ComboBox();
            this.label_NetworkSet = new Label();
            this.comboBox_NetworkSet = new ComboBox();
            this.label16 = new Label();
            this.comboBox_SwitchPlatform = new ComboBox();
            this.label_ToneQuality = new Label();
            this.comboBox_ToneQuality = new ComboBox();
            this.checkBox_VolumeAuto = new CheckBox();

            // Analog functions
            this.label19 = new Label();
            this.comboBox_TxTimeOut = new ComboBox();
            this.label24 = new Label();
            this.comboBox_ScrambleFreq = new ComboBox();
            this.label136 = new Label();
            this.comboBox_SelectFreq = new ComboBox();
            this.label127 = new Label();
            this.comboBox_ChannelModeA = new ComboBox();
            this.label128 = new Label();
            this.comboBox_ChannelModeB = new ComboBox();
            this.label129 = new Label();
            this.comboBox_StartUpChA = new ComboBox();
            this.label130 = new Label();
            this.comboBox_StartUpChB = new ComboBox();
            this.checkBox_AirborneFreq = new CheckBox();
            this.label18 = new Label();
            this.comboBox_ChannelMode = new ComboBox();
            this.label17 = new Label();
            this.comboBox_StartUpCh = new ComboBox();

            // Channel list
            this.label139 = new Label();
            this.txt_ChannelNum = new TextBox();
            this.dataGridView1 = new DataGridView();
            this.Column_ChNum = new DataGridViewTextBoxColumn();
            this.Column_RxFreq = new DataGridViewTextBoxColumn();
            this.Column_TxFreq = new DataGridViewTextBoxColumn();
            this.Column_RxCTS = new DataGridViewComboBoxExColumn();
            this.Column_TxCTS = new DataGridViewComboBoxExColumn();
            this.Column_Tx2ToneStart = new DataGridViewComboBoxColumn();
            this.Column_Tx2ToneEnd = new DataGridViewComboBoxColumn();
            this.Column_Power = new DataGridViewComboBoxColumn();
            this.Column_Sq = new DataGridViewComboBoxColumn();
            this.Column_BandWide = new DataGridViewComboBoxColumn();
            this.Column_Scramble = new DataGridViewCheckBoxColumn();
            this.Column_Compander = new DataGridViewCheckBoxColumn();
            this.Column_FrequencyHopping = new DataGridViewCheckBoxColumn();
            this.Column_MeasureCode = new DataGridViewCheckBoxColumn();
            this.Column_Code = new DataGridViewTextBoxColumn();
            this.Column_ChName = new DataGridViewTextBoxColumn();

            // VFO pages: one set per page (no suffix, then 1 to 4)
            this.label30 = new Label(); this.textBox_ChannelName = new TextBox();
            this.label31 = new Label(); this.textBox_RxFreq = new TextBox();
            this.label32 = new Label(); this.textBox_TxFreq = new TextBox();
            this.label33 = new Label(); this.comboBox_ErrDir = new ComboBox();
            this.label34 = new Label(); this.textBox_ErrFreq = new TextBox();
            this.label35 = new Label(); this.comboBox_RxCTS = new ComboBox();
            this.label36 = new Label(); this.comboBox_TxCTS = new ComboBox();
            this.label37 = new Label(); this.comboBox_FreqStep = new ComboBox();
            this.label38 = new Label(); this.comboBox_Power = new ComboBox();
            this.label39 = new Label(); this.comboBox_Sq = new ComboBox();
            this.label40 = new Label(); this.comboBox_BandWide = new ComboBox();
            this.label56 = new Label(); this.textBox_MeasureCode = new TextBox();
            this.checkBox_Scramble = new CheckBox();
            this.checkBox_Compander = new CheckBox();
            this.checkBox_FrequencyHopping = new CheckBox();
            this.checkBox_MeasureCode = new CheckBox();

            this.label59 = new Label(); this.textBox_ChannelName1 = new TextBox();
            this.label60 = new Label(); this.textBox_RxFreq1 = new TextBox();
            this.label61 = new Label(); this.textBox_TxFreq1 = new TextBox();
            this.label62 = new Label(); this.comboBox_ErrDir1 = new ComboBox();
            this.label63 = new Label(); this.textBox_ErrFreq1 = new TextBox();
            this.label64 = new Label(); this.comboBox_RxCTS1 = new ComboBox();
            this.label65 = new Label(); this.comboBox_TxCTS1 = new ComboBox();
            this.label66 = new Label(); this.comboBox_FreqStep1 = new ComboBox();
            this.label67 = new Label(); this.comboBox_Power1 = new ComboBox();
            this.label68 = new Label(); this.comboBox_Sq1 = new ComboBox();
            this.label69 = new Label(); this.comboBox_BandWide1 = new ComboBox();
            this.label58 = new Label(); this.textBox_MeasureCode1 = new TextBox();
            this.checkBox_Scramble1 = new CheckBox();
            this.checkBox_Compander1 = new CheckBox();
            this.checkBox_FrequencyHopping1 = new CheckBox();
            this.checkBox_MeasureCode1 = new CheckBox();

            this.label76 = new Label(); this.textBox_ChannelName2 = new TextBox();
            this.label77 = new Label(); this.textBox_RxFreq2 = new TextBox();
            this.label78 = new Label(); this.textBox_TxFreq2 = new TextBox();
            this.label79 = new Label(); this.comboBox_ErrDir2 = new ComboBox();
            this.label80 = new Label(); this.textBox_ErrFreq2 = new TextBox();
            this.label81 = new Label(); this.comboBox_RxCTS2 = new ComboBox();
            this.label82 = new Label(); this.comboBox_TxCTS2 = new ComboBox();
            this.label83 = new Label(); this.comboBox_FreqStep2 = new ComboBox();
            this.label84 = new Label(); this.comboBox_Power2 = new ComboBox();
            this.label85 = new Label(); this.comboBox_Sq2 = new ComboBox();
            this.label86 = new Label(); this.comboBox_BandWide2 = new ComboBox();
            this.label75 = new Label(); this.textBox_MeasureCode2 = new TextBox();
            this.checkBox_Scramble2 = new CheckBox();
            this.checkBox_Compander2 = new CheckBox();
            this.checkBox_FrequencyHopping2 = new CheckBox();
            this.checkBox_MeasureCode2 = new CheckBox();

            this.label93 = new Label(); this.textBox_ChannelName3 = new TextBox();
            this.label94 = new Label(); this.textBox_RxFreq3 = new TextBox();
            this.label95 = new Label(); this.textBox_TxFreq3 = new TextBox();
            this.label96 = new Label(); this.comboBox_ErrDir3 = new ComboBox();
            this.label97 = new Label(); this.textBox_ErrFreq3 = new TextBox();
            this.label98 = new Label(); this.comboBox_RxCTS3 = new ComboBox();
            this.label99 = new Label(); this.comboBox_TxCTS3 = new ComboBox();
            this.label100 = new Label(); this.comboBox_FreqStep3 = new ComboBox();
            this.label101 = new Label(); this.comboBox_Power3 = new ComboBox();
            this.label102 = new Label(); this.comboBox_Sq3 = new ComboBox();
            this.label103 = new Label(); this.comboBox_BandWide3 = new ComboBox();
            this.label92 = new Label(); this.textBox_MeasureCode3 = new TextBox();
            this.checkBox_Scramble3 = new CheckBox();
            this.checkBox_Compander3 = new CheckBox();
            this.checkBox_FrequencyHopping3 = new CheckBox();
            this.checkBox_MeasureCode3 = new CheckBox();

            this.label110 = new Label(); this.textBox_ChannelName4 = new TextBox();
            this.label111 = new Label(); this.textBox_RxFreq4 = new TextBox();
            this.label112 = new Label(); this.textBox_TxFreq4 = new TextBox();
            this.label113 = new Label(); this.comboBox_ErrDir4 = new ComboBox();
            this.label114 = new Label(); this.textBox_ErrFreq4 = new TextBox();
            this.label115 = new Label(); this.comboBox_RxCTS4 = new ComboBox();
            this.label116 = new Label(); this.comboBox_TxCTS4 = new ComboBox();
            this.label117 = new Label(); this.comboBox_FreqStep4 = new ComboBox();
            this.label118 = new Label(); this.comboBox_Power4 = new ComboBox();
            this.label119 = new Label(); this.comboBox_Sq4 = new ComboBox();
            this.label120 = new Label(); this.comboBox_BandWide4 = new ComboBox();
            this.label109 = new Label(); this.textBox_MeasureCode4 = new TextBox();
            this.checkBox_Scramble4 = new CheckBox();
            this.checkBox_Compander4 = new CheckBox();
            this.checkBox_FrequencyHopping4 = new CheckBox();
            this.checkBox_MeasureCode4 = new CheckBox();

            // Write code
            this.label49 = new Label();
            this.textBox_Code = new TextBox();
            this.checkBox_en = new CheckBox();
            this.button_WriteCode = new Button();
            this.button_ReadCode = new Button();

            // APN
            this.lbl_URL = new Label();
            this.cbB_URL = new ComboBox();
            this.txtBox_URL = new TextBox();
            this.btn_WriteURL = new Button();
            this.lbl_UserName = new Label();
            this.txtBox_UserName = new TextBox();
            this.lbl_UserPwd = new Label();
            this.txtBox_UserPwd = new TextBox();
            this.lbl_Switch = new Label();
            this.cmb_Switch = new ComboBox();
            this.lbl_PDPIndex = new Label();
            this.cmb_PDPIndex = new ComboBox();
            this.lbl_IpType = new Label();
            this.cmb_IpType = new ComboBox();
            this.lbl_Authentication = new Label();
            this.cmb_Authentication = new ComboBox();
            this.lbl_APNName = new Label();
            this.txtBox_APNName = new TextBox();
            this.btn_ReadAPN = new Button();
            this.btn_WriteAPN = new Button();
            this.lbl_inside = new Label();
            this.txt_inside = new TextBox();

            // Not placed: nothing in the code reads, binds or handles these.
            this.checkBox_GPSSwitch = new CheckBox();
            this.checkBox_Polling = new CheckBox();
            this.checkBox_AnaSwitch = new CheckBox();
            this.checkBox_IntercomSwitch = new CheckBox();
            this.checkBox_MenuVoice = new CheckBox();
            this.checkBox_StartUpVoice = new CheckBox();
            this.checkBox_KeyTone = new CheckBox();
            this.comboBox1 = new ComboBox();
            this.comboBox7 = new ComboBox();
            this.comboBox8 = new ComboBox();
            this.comboBox9 = new ComboBox();
            this.comboBox11 = new ComboBox();
            this.comboBox12 = new ComboBox();
            this.comboBox13 = new ComboBox();
            this.comboBox14 = new ComboBox();
            this.comboBox19 = new ComboBox();
            this.comboBox22 = new ComboBox();
            this.comboBox23 = new ComboBox();
            this.comboBox25 = new ComboBox();
            this.comboBox27 = new ComboBox();
            this.comboBox28 = new ComboBox();
            this.comboBox31 = new ComboBox();
            this.comboBox32 = new ComboBox();
            this.comboBox36 = new ComboBox();
            this.comboBox38 = new ComboBox();
            this.comboBox45 = new ComboBox();
            this.comboBox47 = new ComboBox();
            this.comboBox_SingleToneFreq = new ComboBox();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label20 = new Label();
            this.label23 = new Label();
            this.label26 = new Label();
            this.label28 = new Label();
            this.label29 = new Label();
            this.label41 = new Label();
            this.label42 = new Label();
            this.label50 = new Label();
            this.label52 = new Label();
            this.label53 = new Label();
            this.label54 = new Label();
            this.label70 = new Label(); this.label71 = new Label(); this.label72 = new Label(); this.label73 = new Label(); this.label74 = new Label();
            this.label87 = new Label(); this.label88 = new Label(); this.label89 = new Label(); this.label90 = new Label(); this.label91 = new Label();
            this.label104 = new Label(); this.label105 = new Label(); this.label106 = new Label(); this.label107 = new Label(); this.label108 = new Label();
            this.label121 = new Label(); this.label122 = new Label(); this.label123 = new Label(); this.label124 = new Label(); this.label125 = new Label();
            this.label126 = new Label();
            this.label137 = new Label();
            this.label138 = new Label();

            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl_MainMenu.SuspendLayout();
            this.SuspendLayout();

            //
            // toolStrip
            //
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.tsBtn_New, this.tsBtn_Open, this.tsBtn_Save, new ToolStripSeparator(),
                this.tsBtn_Read, this.tsBtn_WriteNet, this.tsBtn_WriteAna, new ToolStripSeparator(),
                this.tsBtn_Language, this.tsBtn_SysInfo, this.tsBtn_DTMFInfo });
            foreach (ToolStripItem button in this.toolStrip.Items)
            {
                button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                button.Padding = new Padding(6, 0, 6, 0);
            }
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            // Nothing in the code gives these two a purpose.
            this.tsBtn_SysInfo.Visible = false;
            this.tsBtn_DTMFInfo.Visible = false;

            //
            // splitContainer1: left the connection side, right the main tab control
            //
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Size = new Size(1024, 635);
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.SplitterDistance = 210;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl_MainMenu);
            // splitContainer2: top port and platform, bottom splitContainer3
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Size = new Size(210, 635);
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            this.splitContainer2.SplitterDistance = 80;
            this.splitContainer2.BorderStyle = BorderStyle.FixedSingle;
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            // splitContainer3: top passwords, bottom radio information
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.splitContainer3.Size = new Size(210, 550);
            this.splitContainer3.FixedPanel = FixedPanel.Panel1;
            this.splitContainer3.SplitterDistance = 156;
            this.splitContainer3.BorderStyle = BorderStyle.FixedSingle;

            placeRows(this.splitContainer2.Panel1, 8, 10, 62, 130,
                new Control[] { this.label27, this.label57 },
                new Control[] { this.comboBox_Com, this.comboBox_PlatformSw });
            // Each caption above its box: the English captions are long for this narrow side.
            Control[] passwordRows = { this.label48, this.tb_Password, this.cb_NewPassword, this.tb_NewPassword, this.label_ZZDPWD, this.textBox_ZZDPWD };
            for (int i = 0; i < passwordRows.Length; i++)
            {
                passwordRows[i].Bounds = new Rectangle(8, 6 + (i / 2) * 50 + (i % 2) * 22, 190, i % 2 == 0 ? 20 : 23);
            }
            this.splitContainer3.Panel1.Controls.AddRange(passwordRows);
            this.label_model.Bounds = new Rectangle(8, 10, 190, 20);
            this.label_FreqRange.Bounds = new Rectangle(8, 34, 190, 20);
            this.label_Empty.Bounds = new Rectangle(8, 58, 82, 20);
            this.label_Port.Bounds = new Rectangle(92, 58, 106, 20);
            this.label_SoftWareVersion.Bounds = new Rectangle(8, 82, 190, 20);
            this.textBox_SoftWareVersion.Bounds = new Rectangle(8, 104, 190, 23);
            this.textBox_SoftWareVersion.ReadOnly = true;
            this.textBox_SoftWareVersion.Text = this.softwareTitle;
            this.splitContainer3.Panel2.Controls.AddRange(new Control[] {
                this.label_model, this.label_FreqRange, this.label_Empty, this.label_Port,
                this.label_SoftWareVersion, this.textBox_SoftWareVersion });

            //
            // tabControl_MainMenu: the tab labels are drawn by tabControl_MainMenu_DrawItem
            //
            this.tabControl_MainMenu.Dock = DockStyle.Fill;
            this.tabControl_MainMenu.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl_MainMenu.SizeMode = TabSizeMode.Fixed;
            this.tabControl_MainMenu.ItemSize = new Size(140, 26);
            this.tabControl_MainMenu.Name = "tabControl_MainMenu";
            this.tabControl_MainMenu.Controls.AddRange(new Control[] {
                this.tabPage1, this.tabPage_IntercomSet, this.tabPage_AnaSet, this.tabPage_WriteCode, this.tabPage_APN });
            this.tabPage_AnaSet.Controls.Add(this.tabControl_Ana);
            this.tabControl_Ana.Dock = DockStyle.Fill;
            this.tabControl_Ana.Name = "tabControl_Ana";
            this.tabControl_Ana.Controls.AddRange(new Control[] {
                this.tabPage_AnaChannelList, this.tabPage_AnaFunc, this.tabPage_VFOChannel,
                this.tabPage_NewVFOChannel1, this.tabPage_NewVFOChannel2, this.tabPage_NewVFOChannel3, this.tabPage_NewVFOChannel4 });
            foreach (TabPage page in new TabPage[] {
                this.tabPage1, this.tabPage_IntercomSet, this.tabPage_AnaSet, this.tabPage_WriteCode, this.tabPage_APN,
                this.tabPage_AnaChannelList, this.tabPage_AnaFunc, this.tabPage_VFOChannel,
                this.tabPage_NewVFOChannel1, this.tabPage_NewVFOChannel2, this.tabPage_NewVFOChannel3, this.tabPage_NewVFOChannel4 })
            {
                page.UseVisualStyleBackColor = true;
            }
            this.tabPage_AnaSet.Padding = new Padding(3);

            //
            // tabPage1: machine settings
            //
            placeRows(this.tabPage1, 14, 16, 112, 130,
                new Control[] { this.label2, this.label3, this.label4, this.label5, this.label6, this.label46, this.label45, this.label43 },
                new Control[] { this.comboBox_BackLightTime, this.comboBox_AutoKeyLock, this.comboBox_ResetData, this.comboBox_Background,
                    this.comboBox_LanguageMenu, this.comboBox_KeyTone, this.comboBox_StartupVoice, this.comboBox_MenuVoice });
            placeRows(this.tabPage1, 278, 16, 112, 130,
                new Control[] { this.label11, this.label7, this.label8, this.label47, this.label44, this.label51, this.label25, this.label55, null },
                new Control[] { this.comboBox_Save, this.comboBox_RxPrior, this.comboBox_Transfer, this.comboBox_Polling,
                    this.comboBox_GPSSwitch, this.comboBox_AnaSwitch, this.comboBox_NetSwitch, this.comboBox_SIMSwitch, this.checkBox_Auto });
            placeRows(this.tabPage1, 542, 16, 112, 130,
                new Control[] { this.label_PttTone, this.label132, this.label134, this.label135, this.label131, this.label133, this.label_TimeZone },
                new Control[] { this.comboBox_PttTone, this.comboBox_RxStartTone, this.comboBox_TxStartTone, this.comboBox_DoubleGuard,
                    this.comboBox_IncomingTone, this.comboBox_RxEndTone, this.comboBox_TimeZone });
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);

            //
            // tabPage_IntercomSet: public network settings (the rows that may be hidden come last)
            //
            placeRows(this.tabPage_IntercomSet, 14, 16, 112, 130,
                new Control[] { this.label15, this.label22, this.label21, this.label16, this.label_NetworkSet, this.label_ToneQuality, null },
                new Control[] { this.comboBox_SingleCallTimeOut, this.comboBox_TxVolume, this.comboBox_RxVolume, this.comboBox_SwitchPlatform,
                    this.comboBox_NetworkSet, this.comboBox_ToneQuality, this.checkBox_VolumeAuto });

            //
            // tabPage_AnaFunc: analog functions. comboBox_ChannelMode and comboBox_StartUpCh are kept
            // hidden: ChannelModeA/B and StartUpChA/B are what a write sends (it overwrites the
            // ChannelMode byte with ChannelModeA and never sends StartUpChNum).
            //
            placeRows(this.tabPage_AnaFunc, 14, 16, 112, 130,
                new Control[] { this.label19, this.label24, this.label136, this.label18, null },
                new Control[] { this.comboBox_TxTimeOut, this.comboBox_ScrambleFreq, this.comboBox_SelectFreq, this.comboBox_ChannelMode, this.checkBox_AirborneFreq });
            placeRows(this.tabPage_AnaFunc, 278, 16, 112, 130,
                new Control[] { this.label127, this.label129, this.label128, this.label130 },
                new Control[] { this.comboBox_ChannelModeA, this.comboBox_StartUpChA, this.comboBox_ChannelModeB, this.comboBox_StartUpChB });
            this.label18.Visible = false;
            this.comboBox_ChannelMode.Visible = false;
            this.checkBox_AirborneFreq.Top = this.comboBox_ChannelMode.Top;
            this.comboBox_StartUpCh.DropDownStyle = ComboBoxStyle.DropDownList;

            //
            // tabPage_AnaChannelList: channel count and the channel grid
            //
            this.tabPage_AnaChannelList.Padding = new Padding(0, 34, 0, 0);
            this.label139.Bounds = new Rectangle(8, 9, 150, 20);
            this.label139.TextAlign = ContentAlignment.MiddleLeft;
            this.txt_ChannelNum.Bounds = new Rectangle(160, 7, 60, 23);
            this.txt_ChannelNum.MaxLength = 3;
            this.txt_ChannelNum.KeyPress += new KeyPressEventHandler(this.txt_ChannelNum_KeyPress);
            this.txt_ChannelNum.Leave += new System.EventHandler(this.txt_ChannelNum_Leave);
            this.txt_ChannelNum.TextChanged += new System.EventHandler(this.txt_ChannelNum_TextChanged);
            this.tabPage_AnaChannelList.Controls.AddRange(new Control[] { this.dataGridView1, this.label139, this.txt_ChannelNum });

            //
            // dataGridView1: the columns in DGV_ANA_IDX order
            //
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.Column_ChNum, this.Column_RxFreq, this.Column_TxFreq, this.Column_RxCTS, this.Column_TxCTS,
                this.Column_Tx2ToneStart, this.Column_Tx2ToneEnd, this.Column_Power, this.Column_Sq, this.Column_BandWide,
                this.Column_Scramble, this.Column_Compander, this.Column_FrequencyHopping, this.Column_MeasureCode,
                this.Column_Code, this.Column_ChName });
            int[] fillWeights = { 35, 86, 86, 58, 58, 56, 56, 45, 38, 48, 44, 44, 44, 50, 58, 62 };
            for (int i = 0; i < fillWeights.Length; i++)
            {
                this.dataGridView1.Columns[i].FillWeight = fillWeights[i];
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.Column_ChNum.Name = "Column_ChNum";
            this.Column_ChNum.ReadOnly = true;
            this.Column_RxFreq.MaxInputLength = 10;
            this.Column_TxFreq.MaxInputLength = 10;
            this.Column_Code.MaxInputLength = 26;
            this.Column_ChName.MaxInputLength = 8;
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);

            //
            // VFO pages
            //
            layoutVfoPage(this.tabPage_VFOChannel,
                new Label[] { this.label30, this.label31, this.label32, this.label33, this.label34, this.label35, this.label36, this.label37, this.label38, this.label39, this.label40, this.label56 },
                new Control[] { this.textBox_ChannelName, this.textBox_RxFreq, this.textBox_TxFreq, this.comboBox_ErrDir, this.textBox_ErrFreq, this.comboBox_RxCTS, this.comboBox_TxCTS,
                    this.comboBox_FreqStep, this.comboBox_Power, this.comboBox_Sq, this.comboBox_BandWide, this.textBox_MeasureCode },
                new CheckBox[] { this.checkBox_Scramble, this.checkBox_Compander, this.checkBox_FrequencyHopping, this.checkBox_MeasureCode });
            layoutVfoPage(this.tabPage_NewVFOChannel1,
                new Label[] { this.label59, this.label60, this.label61, this.label62, this.label63, this.label64, this.label65, this.label66, this.label67, this.label68, this.label69, this.label58 },
                new Control[] { this.textBox_ChannelName1, this.textBox_RxFreq1, this.textBox_TxFreq1, this.comboBox_ErrDir1, this.textBox_ErrFreq1, this.comboBox_RxCTS1, this.comboBox_TxCTS1,
                    this.comboBox_FreqStep1, this.comboBox_Power1, this.comboBox_Sq1, this.comboBox_BandWide1, this.textBox_MeasureCode1 },
                new CheckBox[] { this.checkBox_Scramble1, this.checkBox_Compander1, this.checkBox_FrequencyHopping1, this.checkBox_MeasureCode1 });
            layoutVfoPage(this.tabPage_NewVFOChannel2,
                new Label[] { this.label76, this.label77, this.label78, this.label79, this.label80, this.label81, this.label82, this.label83, this.label84, this.label85, this.label86, this.label75 },
                new Control[] { this.textBox_ChannelName2, this.textBox_RxFreq2, this.textBox_TxFreq2, this.comboBox_ErrDir2, this.textBox_ErrFreq2, this.comboBox_RxCTS2, this.comboBox_TxCTS2,
                    this.comboBox_FreqStep2, this.comboBox_Power2, this.comboBox_Sq2, this.comboBox_BandWide2, this.textBox_MeasureCode2 },
                new CheckBox[] { this.checkBox_Scramble2, this.checkBox_Compander2, this.checkBox_FrequencyHopping2, this.checkBox_MeasureCode2 });
            layoutVfoPage(this.tabPage_NewVFOChannel3,
                new Label[] { this.label93, this.label94, this.label95, this.label96, this.label97, this.label98, this.label99, this.label100, this.label101, this.label102, this.label103, this.label92 },
                new Control[] { this.textBox_ChannelName3, this.textBox_RxFreq3, this.textBox_TxFreq3, this.comboBox_ErrDir3, this.textBox_ErrFreq3, this.comboBox_RxCTS3, this.comboBox_TxCTS3,
                    this.comboBox_FreqStep3, this.comboBox_Power3, this.comboBox_Sq3, this.comboBox_BandWide3, this.textBox_MeasureCode3 },
                new CheckBox[] { this.checkBox_Scramble3, this.checkBox_Compander3, this.checkBox_FrequencyHopping3, this.checkBox_MeasureCode3 });
            layoutVfoPage(this.tabPage_NewVFOChannel4,
                new Label[] { this.label110, this.label111, this.label112, this.label113, this.label114, this.label115, this.label116, this.label117, this.label118, this.label119, this.label120, this.label109 },
                new Control[] { this.textBox_ChannelName4, this.textBox_RxFreq4, this.textBox_TxFreq4, this.comboBox_ErrDir4, this.textBox_ErrFreq4, this.comboBox_RxCTS4, this.comboBox_TxCTS4,
                    this.comboBox_FreqStep4, this.comboBox_Power4, this.comboBox_Sq4, this.comboBox_BandWide4, this.textBox_MeasureCode4 },
                new CheckBox[] { this.checkBox_Scramble4, this.checkBox_Compander4, this.checkBox_FrequencyHopping4, this.checkBox_MeasureCode4 });

            // Receive frequency and offset boxes: digits and '.', Enter moves on; Validated applies.
            foreach (TextBox box in new TextBox[] { this.textBox_RxFreq, this.textBox_RxFreq1, this.textBox_RxFreq2, this.textBox_RxFreq3, this.textBox_RxFreq4 })
            {
                box.KeyPress += new KeyPressEventHandler(this.textBox_RxFreq_KeyPress);
                box.KeyDown += new KeyEventHandler(this.textBox_RxFreq_KeyDown);
            }
            foreach (TextBox box in new TextBox[] { this.textBox_ErrFreq, this.textBox_ErrFreq1, this.textBox_ErrFreq2, this.textBox_ErrFreq3, this.textBox_ErrFreq4 })
            {
                box.KeyPress += new KeyPressEventHandler(this.textBox_ErrFreq_KeyPress);
                box.KeyDown += new KeyEventHandler(this.textBox_ErrFreq_KeyDown);
            }
            foreach (TextBox box in new TextBox[] { this.textBox_MeasureCode, this.textBox_MeasureCode1, this.textBox_MeasureCode2, this.textBox_MeasureCode3, this.textBox_MeasureCode4 })
            {
                box.KeyPress += new KeyPressEventHandler(this.textBox_MeasureCode_KeyPress);
            }
            this.textBox_RxFreq.Validated += new System.EventHandler(this.textBox_RxFreq_Validated);
            this.textBox_RxFreq1.Validated += new System.EventHandler(this.textBox_RxFreq1_Validated);
            this.textBox_RxFreq2.Validated += new System.EventHandler(this.textBox_RxFreq2_Validated);
            this.textBox_RxFreq3.Validated += new System.EventHandler(this.textBox_RxFreq3_Validated);
            this.textBox_RxFreq4.Validated += new System.EventHandler(this.textBox_RxFreq4_Validated);
            this.textBox_ErrFreq.Validated += new System.EventHandler(this.textBox_ErrFreq_Validated);
            this.textBox_ErrFreq1.Validated += new System.EventHandler(this.textBox_ErrFreq1_Validated);
            this.textBox_ErrFreq2.Validated += new System.EventHandler(this.textBox_ErrFreq2_Validated);
            this.textBox_ErrFreq3.Validated += new System.EventHandler(this.textBox_ErrFreq3_Validated);
            this.textBox_TxFreq.TextChanged += new System.EventHandler(this.textBox_TxFreq_TextChanged);
            this.textBox_TxFreq.Validated += new System.EventHandler(this.textBox_TxFreq_Validated);
            this.textBox_TxFreq.KeyPress += new KeyPressEventHandler(this.textBox_TxFreq_KeyPress);
            this.textBox_TxFreq1.TextChanged += new System.EventHandler(this.textBox_TxFreq1_TextChanged);
            this.textBox_TxFreq2.TextChanged += new System.EventHandler(this.textBox_TxFreq2_TextChanged);
            this.textBox_TxFreq3.TextChanged += new System.EventHandler(this.textBox_TxFreq3_TextChanged);
            this.comboBox_ErrDir.SelectedIndexChanged += new System.EventHandler(this.comboBox_ErrDir_SelectedIndexChanged);
            this.comboBox_ErrDir1.SelectedIndexChanged += new System.EventHandler(this.comboBox_ErrDir1_SelectedIndexChanged);
            this.comboBox_ErrDir2.SelectedIndexChanged += new System.EventHandler(this.comboBox_ErrDir2_SelectedIndexChanged);
            this.comboBox_ErrDir3.SelectedIndexChanged += new System.EventHandler(this.comboBox_ErrDir3_SelectedIndexChanged);
            this.comboBox_ErrDir4.SelectedIndexChanged += new System.EventHandler(this.comboBox_ErrDir4_SelectedIndexChanged);
            this.comboBox_RxCTS1.Leave += new System.EventHandler(this.comboBox_RxCTS1_Leave);
            this.comboBox_TxCTS1.Leave += new System.EventHandler(this.comboBox_TxCTS1_Leave);
            this.comboBox_RxCTS2.Leave += new System.EventHandler(this.comboBox_RxCTS2_Leave);
            this.comboBox_TxCTS2.Leave += new System.EventHandler(this.comboBox_TxCTS2_Leave);

            //
            // tabPage_WriteCode
            //
            placeRows(this.tabPage_WriteCode, 20, 20, 80, 200,
                new Control[] { this.label49, null },
                new Control[] { this.textBox_Code, this.checkBox_en });
            this.textBox_Code.MaxLength = 19;
            // The code can only be edited while checkBox_en is checked (checkBox_en_CheckedChanged).
            this.textBox_Code.Enabled = false;
            this.button_WriteCode.Bounds = new Rectangle(20, 92, 100, 28);
            this.button_ReadCode.Bounds = new Rectangle(130, 92, 100, 28);
            this.tabPage_WriteCode.Controls.AddRange(new Control[] { this.button_WriteCode, this.button_ReadCode });
            this.textBox_Code.Leave += new System.EventHandler(this.textBox_Code_Leave);
            this.textBox_Code.KeyPress += new KeyPressEventHandler(this.textBox_Code_KeyPress);
            this.checkBox_en.CheckedChanged += new System.EventHandler(this.checkBox_en_CheckedChanged);
            this.button_WriteCode.Click += new System.EventHandler(this.button_WriteCode_Click);
            this.button_ReadCode.Click += new System.EventHandler(this.button_ReadCode_Click);

            //
            // tabPage_APN: server, account and APN in grp1
            //
            this.grp1.Bounds = new Rectangle(14, 10, 560, 370);
            this.tabPage_APN.Controls.Add(this.grp1);
            placeRows(this.grp1, 16, 26, 110, 200,
                new Control[] { this.lbl_URL, null, this.lbl_UserName, this.lbl_UserPwd, this.lbl_Switch, this.lbl_PDPIndex, this.lbl_IpType, this.lbl_Authentication, this.lbl_APNName },
                new Control[] { this.cbB_URL, this.txtBox_URL, this.txtBox_UserName, this.txtBox_UserPwd, this.cmb_Switch, this.cmb_PDPIndex, this.cmb_IpType, this.cmb_Authentication, this.txtBox_APNName });
            this.txtBox_URL.Left = this.cbB_URL.Left;
            this.txtBox_URL.Width = 290;
            this.txtBox_URL.Enabled = false;
            this.btn_WriteURL.Bounds = new Rectangle(430, 57, 110, 25);
            this.btn_ReadAPN.Bounds = new Rectangle(130, 330, 100, 28);
            this.btn_WriteAPN.Bounds = new Rectangle(240, 330, 100, 28);
            this.grp1.Controls.AddRange(new Control[] { this.btn_WriteURL, this.btn_ReadAPN, this.btn_WriteAPN });
            this.cbB_URL.SelectedIndexChanged += new System.EventHandler(this.cbB_URL_SelectedIndexChanged);
            this.btn_WriteURL.Click += new System.EventHandler(this.btn_WriteURL_Click);
            this.btn_ReadAPN.Click += new System.EventHandler(this.btn_ReadAPN_Click);
            this.btn_WriteAPN.Click += new System.EventHandler(this.btn_WriteAPN_Click);

            // Combo boxes whose text is typed or matched, not picked by index.
            foreach (ComboBox box in new ComboBox[] {
                this.comboBox_RxCTS, this.comboBox_TxCTS, this.comboBox_RxCTS1, this.comboBox_TxCTS1, this.comboBox_RxCTS2, this.comboBox_TxCTS2,
                this.comboBox_RxCTS3, this.comboBox_TxCTS3, this.comboBox_RxCTS4, this.comboBox_TxCTS4, this.cmb_PDPIndex })
            {
                box.DropDownStyle = ComboBoxStyle.DropDown;
            }

            //
            // Left side events
            //
            this.comboBox_Com.SelectedIndexChanged += new System.EventHandler(this.comboBox_Com_SelectedIndexChanged);
            this.comboBox_PlatformSw.SelectedIndexChanged += new System.EventHandler(this.comboBox_PlatformSw_SelectedIndexChanged);
            // Runs after the handler above, which refills comboBox_Save in Chinese.
            this.comboBox_PlatformSw.SelectedIndexChanged += new System.EventHandler(this.comboBox_PlatformSw_Translate);
            this.cb_NewPassword.CheckedChanged += new System.EventHandler(this.cb_NewPassword_CheckedChanged);
            this.tb_Password.TextChanged += new System.EventHandler(this.tb_Password_TextChanged);
            this.tb_Password.KeyPress += new KeyPressEventHandler(this.tb_Password_KeyPress);
            this.tb_NewPassword.TextChanged += new System.EventHandler(this.tb_NewPassword_TextChanged);
            this.tb_NewPassword.KeyPress += new KeyPressEventHandler(this.tb_NewPassword_KeyPress);
            this.textBox_ZZDPWD.Leave += new System.EventHandler(this.textBox_ZZDPWD_Leave);
            this.comboBox_StartUpChA.SelectedIndexChanged += new System.EventHandler(this.comboBox_StartUpChA_SelectedIndexChanged);
            this.comboBox_StartUpChB.SelectedIndexChanged += new System.EventHandler(this.comboBox_StartUpChB_SelectedIndexChanged);
            this.comboBox_ChannelModeA.SelectedIndexChanged += new System.EventHandler(this.comboBox_ChannelModeA_SelectedIndexChanged);
            this.tabControl_MainMenu.DrawItem += new DrawItemEventHandler(this.tabControl_MainMenu_DrawItem);

            //
            // Tool strip events
            //
            this.tsBtn_New.Click += new System.EventHandler(this.tsBtn_New_Click);
            this.tsBtn_Open.Click += new System.EventHandler(this.tsBtn_Open_Click);
            this.tsBtn_Save.Click += new System.EventHandler(this.tsBtn_Save_Click);
            this.tsBtn_Read.Click += new System.EventHandler(this.tsBtn_Read_Click);
            this.tsBtn_WriteNet.Click += new System.EventHandler(this.tsBtn_WriteNet_Click);
            this.tsBtn_WriteAna.Click += new System.EventHandler(this.tsBtn_WriteAna_Click);
            this.tsBtn_Language.Click += new System.EventHandler(this.tsBtn_Language_Click);

            // Items (Chinese; changeFormLanguage replaces their texts in place)
            this.setComboItems(true);

            //
            // FormMain
            //
            this.ClientSize = new Size(1024, 660);
            this.MinimumSize = new Size(900, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FormMain";
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabControl_MainMenu.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Puts captions[i] and fields[i] on row i of a column starting at (x, y), 32 pixels per
        /// row. A null caption lets the field (a check box) start at x. Combo boxes placed here are
        /// picked by index, so they become drop-down lists.
        /// </summary>
        private static void placeRows(Control parent, int x, int y, int captionWidth, int fieldWidth, Control[] captions, Control[] fields)
        {
            for (int i = 0; i < fields.Length; i++, y += 32)
            {
                Control caption = captions[i], field = fields[i];
                if (caption != null)
                {
                    caption.Bounds = new Rectangle(x, y + 1, captionWidth, 22);
                    if (caption is Label)
                    {
                        ((Label)caption).TextAlign = ContentAlignment.MiddleLeft;
                    }
                    parent.Controls.Add(caption);
                }
                field.Location = new Point(caption == null ? x : x + captionWidth + 4, y);
                field.Width = caption == null ? captionWidth + 4 + fieldWidth : fieldWidth;
                if (field is ComboBox)
                {
                    ((ComboBox)field).DropDownStyle = ComboBoxStyle.DropDownList;
                }
                parent.Controls.Add(field);
            }
        }

        /// <summary>
        /// One VFO page: channel name, receive and transmit frequency, offset direction, offset,
        /// receive and transmit tone on the left; step, power, squelch, bandwidth and code on the
        /// right; the four flags in a third column.
        /// </summary>
        private static void layoutVfoPage(TabPage page, Label[] captions, Control[] fields, CheckBox[] flags)
        {
            placeRows(page, 16, 16, 125, 150, captions, fields);
            for (int i = 7; i < fields.Length; i++)
            {
                captions[i].Location = new Point(captions[i].Left + 310, captions[i].Top - 7 * 32);
                fields[i].Location = new Point(fields[i].Left + 310, fields[i].Top - 7 * 32);
            }
            placeRows(page, 640, 16, 130, 0, new Control[flags.Length], flags);
            ((TextBox)fields[0]).MaxLength = 8;
            ((TextBox)fields[1]).MaxLength = 10;
            ((TextBox)fields[2]).MaxLength = 10;
            // The transmit frequency follows from the receive frequency and the offset.
            ((TextBox)fields[2]).ReadOnly = true;
            ((TextBox)fields[4]).MaxLength = 10;
            ((TextBox)fields[11]).MaxLength = 26;
        }
    }
}
