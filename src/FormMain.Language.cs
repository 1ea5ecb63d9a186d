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
            bool chinese = lang != "English";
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
            string off = chinese ? "关闭" : "Off";
            foreach (ComboBox toneBox in new ComboBox[] { comboBox_RxCTS, comboBox_TxCTS, comboBox_RxCTS1, comboBox_TxCTS1, comboBox_RxCTS2, comboBox_TxCTS2, comboBox_RxCTS3, comboBox_TxCTS3, comboBox_RxCTS4, comboBox_TxCTS4 })
            {
                setToneItems(toneBox.Items, off);
            }
            setToneItems(Column_RxCTS.Items, off);
            setToneItems(Column_TxCTS.Items, off);
        }

        private static void setToneItems(System.Collections.IList items, string off)
        {
            if (items.Count == 0)
            {
                foreach (string code in CommonFuncticon.Codes)
                {
                    items.Add(code);
                }
            }
            items[0] = off;
        }
    }
}
