using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;

namespace CPS_NoneDisplay
{
    public partial class FormMain : Form
    {
        #region 工具栏
        private void tsBtn_New_Click(object sender, EventArgs e)
        {
            // A new configuration holds channelNum channels, like the table the form shows.
            reLoadDataApplication(new DataApplication());
            DataGridView1_LoadData();
            RefreshBindings(this);
        }

        private void tsBtn_Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "XML|*.xml|*.*|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK && !OpenFile(openFileDialog.FileName))
            {
                MessageBox.Show(MARKEDWORDS_TABLE[15]);//文件读取失败
            }
        }

        /// <summary>
        /// Shows the configuration in the file: its channel count sizes the table and the grid,
        /// then the form takes its values. False when the file does not read.
        /// </summary>
        private bool OpenFile(string path)
        {
            DataApplication dat = new DataApplication();
            if (!new FileTools().read(path, dat))
            {
                return false;
            }
            filePath = path;
            txt_ChannelNum.Text = channelNum.ToString();
            RefreshDataGridViewNum();
            reLoadDataApplication(dat);
            DataGridView1_LoadData();
            RefreshBindings(this);
            textBox_Code.Text = writeCode;
            checkBox_en.Checked = loginFlg;
            textBox_ZZDPWD.Text = writePWD;
            return true;
        }

        private void tsBtn_Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "XML|*.xml";
            saveFileDialog.FileName = filePath;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show(MARKEDWORDS_TABLE[SaveFile(saveFileDialog.FileName) ? 14 : 1]);//保存成功 / 操作失败
            }
        }

        private bool SaveFile(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                if (!new FileTools().save(stream, dataApplication))
                {
                    return false;
                }
            }
            filePath = path;
            return true;
        }

        private void tsBtn_Read_Click(object sender, EventArgs e)
        {
            MySerialPort serialPort = new MySerialPort();
            if (OpenRadioPort(serialPort))
            {
                WriFreq readFreq = new WriFreq(serialPort, dataApplication, WRIFREQ_DIR.DIR_READ);
                RESULT_STATE result = readFreq.DoIt();
                PortClass.CloseComPort(serialPort);
                if (result == RESULT_STATE.SUCCESS)
                {
                    // The radio's values replace the form's; the platform it reported picks its
                    // controls.
                    reLoadDataApplication(readFreq.bufForData);
                    DataGridView1_LoadData();
                    RefreshBindings(this);
                    LoadData(dataApplication.anaBasicInfo);
                    comboBox_PlatformSw.SelectedIndex = Platform;
                    textBox_Code.Text = writeCode;
                    checkBox_en.Checked = loginFlg;
                }
                ShowRadioResult(result, 5);//读频成功
            }
        }

        private void tsBtn_WriteNet_Click(object sender, EventArgs e)
        {
            WriteType = WRITETYPE.WRITETYPE_NET;
            WriteRadio();
        }

        private void tsBtn_WriteAna_Click(object sender, EventArgs e)
        {
            WriteType = WRITETYPE.WRITETYPE_ANA;
            WriteRadio();
        }

        private void WriteRadio()
        {
            MySerialPort serialPort = new MySerialPort();
            if (OpenRadioPort(serialPort))
            {
                // The write carries the channels up to the last one in use.
                GetEnableChannelNum();
                RESULT_STATE result = new WriFreq(serialPort, dataApplication, WRIFREQ_DIR.DIR_WRITE).DoIt();
                PortClass.CloseComPort(serialPort);
                ShowRadioResult(result, 6);//写频成功
            }
        }

        /// <summary>
        /// Opens the chosen port, or the first one when it has gone, as the code and APN buttons
        /// do; shows why when it cannot.
        /// </summary>
        private bool OpenRadioPort(MySerialPort serialPort)
        {
            string[] ports = SerialPort.GetPortNames();
            if (portName == null || ports.Length == 0)
            {
                MessageBox.Show(MARKEDWORDS_TABLE[19]);//设备未连接或未正常安装驱动程序
                return false;
            }
            if (Array.IndexOf(ports, portName) == -1)
            {
                portName = ports[0];
            }
            if (!PortClass.ConfigComPort(serialPort, portName))
            {
                PortClass.CloseComPort(serialPort);
                MessageBox.Show(MARKEDWORDS_TABLE[1]);//端口打开失败
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the values reLoadDataApplication copied into the bound data objects: Mono's
        /// bindings do not follow INotifyPropertyChanged, so each bound control reads its value.
        /// </summary>
        private static void RefreshBindings(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                foreach (Binding binding in control.DataBindings)
                {
                    binding.ReadValue();
                }
                RefreshBindings(control);
            }
        }

        private void ShowRadioResult(RESULT_STATE result, int successIndex)
        {
            switch (result)
            {
                case RESULT_STATE.SUCCESS:
                    MessageBox.Show(MARKEDWORDS_TABLE[successIndex]);
                    break;
                case RESULT_STATE.ILLEAGE_PWD:
                    MessageBox.Show(MARKEDWORDS_TABLE[2]);//口令错误！
                    break;
                case RESULT_STATE.ILLEAGE_HANDSHAKE:
                    MessageBox.Show(MARKEDWORDS_TABLE[3]);//设备未连接或连接状态不稳定！
                    break;
                case RESULT_STATE.ILLEAGE_MODEL:
                    MessageBox.Show(MARKEDWORDS_TABLE[7]);//机型不匹配！
                    break;
                default:
                    MessageBox.Show(MARKEDWORDS_TABLE[1]);//操作失败
                    break;
            }
        }
        #endregion
    }
}
