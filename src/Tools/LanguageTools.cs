using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace CPS_NoneDisplay.Tools
{
    /// <summary>
    /// The language of the form, kept under [Config] lang in Setting.ini beside the executable,
    /// where tsBtn_Language_Click writes it.
    /// </summary>
    public static class LanguageTools
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Takes the saved language into FormMain; Chinese when none is saved.
        /// </summary>
        public static void LoadSetting()
        {
            StringBuilder lang = new StringBuilder(64);
            GetPrivateProfileString("Config", "lang", "Chinese", lang, lang.Capacity, Application.StartupPath + @"\Setting.ini");
            FormMain.language = lang.ToString() == "English" ? "English" : "Chinese";
        }
    }
}
