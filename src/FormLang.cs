/*
 * A small dialog, built in code, for choosing the interface language. It preselects the radio
 * button that matches FormMain.GetLang() and labels its own text in that language. Only the OK
 * click handler writes FormMain.language; Cancel leaves it as it was.
 */
using System;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// Picks the language of the form. OK sets FormMain.language to the chosen one.
    /// </summary>
    public class FormLang : Form
    {
        private RadioButton radioButton_Chinese;
        private RadioButton radioButton_English;
        private Button button_OK;
        private Button button_Cancel;

        public FormLang()
        {
            // Any value other than "English" counts as Chinese, so an unknown setting preselects
            // Chinese.
            bool english = FormMain.GetLang() == "English";
            radioButton_Chinese = new RadioButton { Text = "中文", Left = 30, Top = 20, Checked = !english };
            radioButton_English = new RadioButton { Text = "English", Left = 30, Top = 50, Checked = english };
            button_OK = new Button { Text = english ? "OK" : "确定", Left = 20, Top = 90, DialogResult = DialogResult.OK };
            button_Cancel = new Button { Text = english ? "Cancel" : "取消", Left = 110, Top = 90, DialogResult = DialogResult.Cancel };
            // The Click handler runs before ShowDialog returns OK, so the caller already sees the
            // new language.
            button_OK.Click += new EventHandler(button_OK_Click);
            Controls.AddRange(new Control[] { radioButton_Chinese, radioButton_English, button_OK, button_Cancel });
            Text = english ? "Language" : "语言";
            ClientSize = new System.Drawing.Size(210, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            // Enter presses OK, so it also runs the handler that stores the choice.
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            FormMain.language = radioButton_English.Checked ? "English" : "Chinese";
        }
    }
}
