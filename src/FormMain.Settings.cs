using System.Text;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Setting.ini values: the radio model, whether the network mode combo is shown, and
        /// whether the analog settings offer frequency mode.
        /// </summary>
        public static CONFIGDATA ConfigInfo;
        /// <summary>
        /// Account code, and whether it is written as enabled; the write-code tab edits both.
        /// </summary>
        public static string writeCode = "";
        public static bool loginFlg;
        /// <summary>
        /// Channels in the table (16 to 128), and the index of the last channel a write carries.
        /// </summary>
        public static int channelNum = 16;
        public static int g_EnableChannelNum;
        private int channelNumCopy;
        /// <summary>
        /// Customer password sent before each read or write, and the new one sent after it when
        /// WriteNewPwdFlg is set.
        /// </summary>
        public static bool WriteNewPwdFlg;
        public static string Password = "";
        public static string NewPassword = "";
        /// <summary>
        /// Firmware version text the radio reported.
        /// </summary>
        public static string Version = "";
        /// <summary>
        /// Which part a write carries: the public-network settings or the analog settings.
        /// </summary>
        public static WRITETYPE WriteType;
        /// <summary>
        /// Set while the write-code and APN tabs are to be attached on the next paint.
        /// </summary>
        private bool isWriteCode;
        /// <summary>
        /// Asks the port search thread for a new search; set at start so the port list is filled
        /// once, and again by each device change.
        /// </summary>
        private volatile bool IsSearchPort = true;

        public static string GetLang()
        {
            return language;
        }

        /// <summary>
        /// Reads the Setting.ini values behind ConfigInfo; a missing key keeps its current value.
        /// </summary>
        private void getSettingFile()
        {
            string path = Application.StartupPath + @"\Setting.ini";
            StringBuilder value = new StringBuilder(255);
            GetPrivateProfileString("Config", "Model", ConfigInfo.Model, value, value.Capacity, path);
            ConfigInfo.Model = value.ToString();
            GetPrivateProfileString("Config", "NetWork", ConfigInfo.NetWork ? "1" : "0", value, value.Capacity, path);
            ConfigInfo.NetWork = value.ToString() == "1";
            GetPrivateProfileString("Config", "FreqMode", ConfigInfo.FreqMode ? "1" : "0", value, value.Capacity, path);
            ConfigInfo.FreqMode = value.ToString() == "1";
        }
    }
}
