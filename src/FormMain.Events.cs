/*
 * Handles the main form's user events: edits in the channel grid, the VFO frequency boxes, the
 * password and code fields, and the port and platform selectors. Grid edits are checked, snapped
 * to a 6.25 kHz or 5 kHz raster and written both into the cell and into
 * dataApplication.channelInfo, the per-row store the rest of the form reads. The VFO boxes use the
 * same dot check and raster, then FreqRange_Check derives Tx from Rx, offset and direction and
 * stores all four in dataApplication.vfoChannelInfo. WndProc only raises IsSearchPort, and
 * ThreadSearchPort polls that flag and runs SearchPort on the UI thread. The read and write
 * buttons open the chosen serial port, run WriFreq.DoIt3 and close the port afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;
using System.IO.Ports;
using System.Management;
using System.Threading;

namespace CPS_NoneDisplay
{
    public partial class FormMain : Form
    {
        #region mainForm
        #region 事件
        /// <summary>
        /// Validates and stores the value of the cell just edited, with the action chosen by
        /// column. Frequency columns are parsed, range-checked and snapped. Tone columns are
        /// matched against a list or parsed. List and checkbox columns store an index or a bool,
        /// and text columns store their string. A rejected input puts the cell back to the value
        /// held in channelInfo[idx], so the grid and the store stay in step.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            decimal frequency = 0.0m;
            if (this.dataGridView1.CurrentCell != null)
            {
                int idx = this.dataGridView1.CurrentCell.RowIndex;
                int column = this.dataGridView1.CurrentCell.ColumnIndex;
                // Convert.ToString turns a null cell value into an empty string.
                string text = Convert.ToString(this.dataGridView1.CurrentCell.Value);

                switch (column)
                {
                    case (int)DGV_ANA_IDX.RXFREQ: //Rx
                    case (int)DGV_ANA_IDX.TXFREQ:

                        bool hasPoint = false;
                        bool legit = false;
                        text = ChannelFrequencyProcessing(text);
                        if ((text != "") && (text != null))
                        {
                            // A second '.' rejects the entry at once: the cell gets back the
                            // stored Rx or Tx frequency and the method returns, so
                            // UpdateChannelNum is not called.
                            foreach (char c in text)
                            {
                                if (c == '.')
                                {
                                    if (hasPoint == false)
                                        hasPoint = true;
                                    else
                                    {
                                        MessageBox.Show(MARKEDWORDS_TABLE[13]);
                                        if (column == (int)DGV_ANA_IDX.RXFREQ)
                                        {
                                            this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].RxFreq;
                                        }
                                        else
                                        {
                                            this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].TxFreq;
                                        }
                                        legit = false;
                                        return;
                                    }
                                }
                            }
                            // legit is true only for non-empty text with at most one dot; empty
                            // text skips parsing and falls through to the clear-row logic below.
                            legit = true;
                        }

                        if (legit)
                        {
                            try
                            {
                                // Any exception from parsing restores the stored value and
                                // returns, again without UpdateChannelNum.
                                frequency = Decimal.Parse(text);
                            }
                            catch
                            {
                                MessageBox.Show(MARKEDWORDS_TABLE[13]);
                                if (column == (int)DGV_ANA_IDX.RXFREQ)
                                {
                                    this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].RxFreq;
                                }
                                else
                                {
                                    this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].TxFreq;
                                }
                                legit = false;
                                return;
                            }


                            #region frequency 频点范围检查
                            // A true result from CheckFreqLegitimacy rejects the frequency: the
                            // message at index 4 is shown and the stored value is restored.
                            if (CheckFreqLegitimacy(frequency))
                            {
                                MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   ");
                                if (column == (int)DGV_ANA_IDX.RXFREQ)
                                {
                                    this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].RxFreq;
                                }
                                else
                                {
                                    this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].TxFreq;
                                }
                                return;
                            }
#endregion
#region 频道间隔计算与显示
                            // Snaps the frequency to a channel raster. Multiplying MHz by 100000
                            // gives units of 10 Hz, so 625 is 6.25 kHz and 500 is 5 kHz. When
                            // neither step divides the value, the one with the smaller remainder
                            // is chosen, and a tie picks 500. Example: 145.0130 gives 14501300,
                            // with remainders 50 for 625 and 300 for 500, so 625 wins, steps is
                            // 23202 and the result is 14501250, shown as 145.012500.
                            decimal freq = Decimal.Parse(text) * 100000;
                            // Values already on either raster are kept as they are, e.g. 145.0125
                            // gives 14501250, which is 625 × 23202.
                            if ((freq % 625) != 0 && (freq % 500) != 0)
                            {
                                // Remainders are below 625, so they fit in short; any fraction
                                // left by digits finer than 10 Hz is dropped by the cast.
                                short remainder625 = (short)(freq % 625);//625 divide 
                                short remainder500 = (short)(freq % 500);//500 divide
                                short stepSize;
                                if (remainder625 < remainder500) stepSize = 625;
                                else stepSize = 500;
                                // The decimal-to-int cast truncates toward zero, so a positive
                                // value moves down to the lower multiple rather than to the
                                // nearest one.
                                int steps = (int)(freq / stepSize);
                                freq = (steps * stepSize);
                            }
                            freq = freq / 100000;
                            // F6 fixes six decimal places, so the cell and channelInfo hold the
                            // same formatted string, e.g. 145.012500.
                            text = freq.ToString("F6");
                            this.dataGridView1.CurrentCell.Value = text;
                            if (column == (int)DGV_ANA_IDX.RXFREQ)
                            {
                                dataApplication.channelInfo[idx].RxFreq = text;
                            }
                            else
                            {
                                dataApplication.channelInfo[idx].TxFreq = text;
                            }
#endregion
                        }

                        // A read-only Tx cell marks a row that had no channel yet, and entering an
                        // Rx frequency enables it. All cells except the number become editable, Tx
                        // is set equal to Rx, and the rest of the row is filled from the defaults
                        // in channelInfo[idx].
                        if (this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.TXFREQ].ReadOnly == true)
                        {
                            if ((this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.RXFREQ].Value != null) && (this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.RXFREQ].Value.ToString() != ""))
                            {
                                // Unlocking every cell and then relocking NUMBER keeps the row
                                // number uneditable.
                                foreach (DataGridViewCell cell in this.dataGridView1.Rows[idx].Cells) cell.ReadOnly = false;
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.NUMBER].ReadOnly = true;
                                // text is the snapped F6 string at this point, so Rx and Tx start
                                // out identical.
                                dataApplication.channelInfo[idx].RxFreq = text;
                                dataApplication.channelInfo[idx].TxFreq = text;
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.RXFREQ].Value = dataApplication.channelInfo[idx].RxFreq;
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.TXFREQ].Value = dataApplication.channelInfo[idx].TxFreq;
                                // CtcssCheck runs before the tone cells are filled, so those cells
                                // show whatever it leaves in RxCtsDcs and TxCtsDcs.
                                CtcssCheck(dataApplication.channelInfo[idx]);
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.RXCTCDCS].Value = dataApplication.channelInfo[idx].RxCtsDcs;
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.TXCTCDCS].Value = dataApplication.channelInfo[idx].TxCtsDcs;
                                // List cells show Items[index] for the stored index, so the stored
                                // indexes must be valid positions in each column's Items.
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.TX2TONESTART].Value = Column_Tx2ToneStart.Items[dataApplication.channelInfo[idx].TxDoubleToneStart].ToString();
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.TX2TONEEND].Value = Column_Tx2ToneEnd.Items[dataApplication.channelInfo[idx].TxDoubleToneEnd].ToString();
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.POWER].Value = Column_Power.Items[dataApplication.channelInfo[idx].PowerMode].ToString();
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.SQ].Value = Column_Sq.Items[dataApplication.channelInfo[idx].Sq].ToString();
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.BANDWIDE].Value = Column_BandWide.Items[dataApplication.channelInfo[idx].BandWide].ToString();
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.SCRAMBLE].Value = dataApplication.channelInfo[idx].Scramble;
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.COMPANDER].Value = dataApplication.channelInfo[idx].Compander;
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.FREQUENCYHOPPING].Value = dataApplication.channelInfo[idx].FrequencyHopping;
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.MEASURECODE].Value = dataApplication.channelInfo[idx].MeasureFreq;
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.CODE].Value = dataApplication.channelInfo[idx].Code;
                                // The default name is CH- plus the one-based row number padded to
                                // three digits, e.g. row index 4 gives CH-005.
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.CHANNELNAME].Value = ("CH-" + (idx + 1).ToString().PadLeft(3, '0'));
                                dataApplication.channelInfo[idx].ChName = this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.CHANNELNAME].Value.ToString();
                            }
                        }
                        else if ((text == "") || (text == null))
                        {
                            // Clearing a frequency deletes the channel. The count includes the row
                            // being cleared, because channelInfo[idx] still holds its old Rx
                            // value, so more than one means at least one other channel remains.
                            // With one or none left, the old values are restored and message 8 is
                            // shown, so the last channel cannot be deleted.
                            int notNullRow = 0;
                            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                            {
                                if (dataApplication.channelInfo[i].RxFreq != "")
                                {
                                    notNullRow++;
                                }
                            }
                            if (notNullRow > 1)
                            {
                                // The first row must keep both frequencies. If either of its cells
                                // is null, the edit is undone and message 9 is shown. The break
                                // leaves the switch and skips UpdateChannelNum.
                                if ((this.dataGridView1.Rows[0].Cells[(int)DGV_ANA_IDX.RXFREQ].Value == null) || (this.dataGridView1.Rows[0].Cells[(int)DGV_ANA_IDX.TXFREQ].Value == null))
                                {
                                    this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.RXFREQ].Value = dataApplication.channelInfo[idx].RxFreq;
                                    this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.TXFREQ].Value = dataApplication.channelInfo[idx].TxFreq;
                                    MessageBox.Show(MARKEDWORDS_TABLE[9]);
                                    break;
                                }
                                // One value per column in DGV_ANA_IDX order: the row number, empty
                                // strings and four false values. C# requires the length given with
                                // an initializer to be a constant equal to its 16 entries, so a
                                // change to the columns must update both.
                                object[] objs = new object[DGV_ANA_COLUMN_CNT] { (idx + 1).ToString(), "", "", "", "", "", "", "", "", "", false, false, false, false, "", "" };
                                // A fresh ChannelInfo replaces the old entry, so no field of the
                                // deleted channel survives.
                                dataApplication.channelInfo[idx] = new ChannelInfo();
                                this.dataGridView1.Rows[idx].SetValues(objs);
                                // Every cell except Rx becomes read-only, which is the state the
                                // read-only Tx test above uses to re-enable the row when an Rx
                                // frequency is next entered.
                                for (int i = 0; i < DGV_ANA_COLUMN_CNT; i++)
                                {
                                    if (i != (int)DGV_ANA_IDX.RXFREQ)
                                    {
                                        this.dataGridView1.Rows[idx].Cells[i].ReadOnly = true;
                                    }
                                }                               
                            }
                            else
                            {
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.RXFREQ].Value = dataApplication.channelInfo[idx].RxFreq;
                                this.dataGridView1.Rows[idx].Cells[(int)DGV_ANA_IDX.TXFREQ].Value = dataApplication.channelInfo[idx].TxFreq;
                                MessageBox.Show(MARKEDWORDS_TABLE[8]);
                                break;
                            }
                        }
                        // Reached after a frequency is stored, a row is re-enabled or a row is
                        // cleared; the early returns and breaks above skip it.
                        UpdateChannelNum();
                        break;
                    case (int)DGV_ANA_IDX.RXCTCDCS:
                    case (int)DGV_ANA_IDX.TXCTCDCS:
                        // A tone cell accepts an entry of the list, a digital code or a numeric
                        // tone. The Rx column's item list is used for the lookup in both the Rx
                        // and the Tx column.
                        if (this.dataGridView1.CurrentCell.Value != null)
                        {
                            string cts = this.dataGridView1.CurrentCell.Value.ToString();
                            cts = cts.ToUpper();
                            int index = this.Column_RxCTS.Items.IndexOf(this.dataGridView1.CurrentCell.Value);
                            if (index == -1)
                            {
                                decimal ctcss;

                                // The checks below use the upper-cased copy cts, so a lower-case
                                // d, i or n is accepted as well.
                                int len = cts.Length;
                                if ((cts != null) && (len != 0))
                                {
                                    if ((cts[0] == 'D') && (len >= 5))
                                    {
                                        if ((cts[1] >= '0') && (cts[1] <= '7'))
                                        {
                                            if ((cts[2] >= '0') && (cts[2] <= '7'))
                                            {
                                                if ((cts[3] >= '1') && (cts[3] <= '7'))
                                                {
                                                    if ((cts[4] == 'I') || (cts[4] == 'N'))
                                                    {
                                                        UpdateCTSCDS(idx, column, cts);
                                                        // This break leaves the whole switch and skips the
                                                        // restore that follows for codes failing a check.
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        if ((int)DGV_ANA_IDX.RXCTCDCS == column)
                                        {
                                            this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].RxCtsDcs;
                                        }
                                        else
                                        {
                                            this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].TxCtsDcs;
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // The numeric branch parses the cell value itself, not
                                            // the upper-cased copy.
                                            ctcss = decimal.Parse(this.dataGridView1.CurrentCell.Value.ToString());
                                            if ((ctcss >= 25) && (ctcss <= 260))
                                            {
                                                // Numeric tones must lie within 25 to 260 inclusive.
                                                // They are cut to exactly one decimal as text,
                                                // without rounding: 88 becomes 88.0 and 123.456
                                                // becomes 123.4.
                                                string s = ctcss.ToString();
                                                int point = s.IndexOf('.');
                                                if (point == -1)
                                                {
                                                    s += ".0";
                                                }
                                                else
                                                {
                                                    if (point == (s.Length - 1))
                                                    {
                                                        s += "0";
                                                    }
                                                    else
                                                    {
                                                        if (point != (s.Length - 2))
                                                        {
                                                            // Remove keeps the first digit after the point and
                                                            // drops the rest: for 123.456 the point is at 3, so
                                                            // Remove(5, 2) leaves 123.4.
                                                            s = s.Remove(point + 2, s.Length - 1 - (point + 1));
                                                        }
                                                    }
                                                }
                                                UpdateCTSCDS(idx, column, s);
                                            }
                                            else
                                            {
                                                if ((int)DGV_ANA_IDX.RXCTCDCS == column)
                                                {
                                                    this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].RxCtsDcs;
                                                }
                                                else
                                                {
                                                    this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].TxCtsDcs;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            if ((int)DGV_ANA_IDX.RXCTCDCS == column)
                                            {
                                                this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].RxCtsDcs;
                                            }
                                            else
                                            {
                                                this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].TxCtsDcs;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A value found in the list is passed on unchanged.
                                UpdateCTSCDS(idx, column, this.dataGridView1.CurrentCell.Value.ToString());
                            }
                        }
                        else
                        {
                            // A cleared tone cell is refused with message 11 and caption 18, and
                            // then the stored tone is put back.
                            MessageBox.Show(MARKEDWORDS_TABLE[11], MARKEDWORDS_TABLE[18], System.Windows.Forms.MessageBoxButtons.OK);
                            if ((int)DGV_ANA_IDX.RXCTCDCS == column)
                            {
                                this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].RxCtsDcs;
                            }
                            else
                            {
                                this.dataGridView1.CurrentCell.Value = dataApplication.channelInfo[idx].TxCtsDcs;
                            }
                        }
                        break;
                    case (int)DGV_ANA_IDX.POWER:
                        // List columns store the zero-based index of the chosen item in that
                        // column's Items, so the channel keeps an index and not the text.
                        dataApplication.channelInfo[idx].PowerMode = (byte)this.Column_Power.Items.IndexOf(this.dataGridView1.CurrentCell.Value);
                        break;
                    case (int)DGV_ANA_IDX.SQ:
                        dataApplication.channelInfo[idx].Sq = (byte)this.Column_Sq.Items.IndexOf(this.dataGridView1.CurrentCell.Value);
                        break;
                    case (int)DGV_ANA_IDX.BANDWIDE:
                        dataApplication.channelInfo[idx].BandWide = (byte)this.Column_BandWide.Items.IndexOf(this.dataGridView1.CurrentCell.Value);
                        break;
                    case (int)DGV_ANA_IDX.SCRAMBLE:
                        // Checkbox cells hold a bool and are cast directly.
                        dataApplication.channelInfo[idx].Scramble = (Boolean)(this.dataGridView1.CurrentCell.Value);
                        break;
                    case (int)DGV_ANA_IDX.COMPANDER:
                        dataApplication.channelInfo[idx].Compander = (Boolean)(this.dataGridView1.CurrentCell.Value);
                        break;
                    case (int)DGV_ANA_IDX.FREQUENCYHOPPING:
                        dataApplication.channelInfo[idx].FrequencyHopping = (Boolean)(this.dataGridView1.CurrentCell.Value);
                        break;
                    case (int)DGV_ANA_IDX.MEASURECODE:
                        dataApplication.channelInfo[idx].MeasureFreq = (Boolean)(this.dataGridView1.CurrentCell.Value);
                        break;
                    case (int)DGV_ANA_IDX.CODE:
                        // A cleared cell becomes an empty string first, so the stored code is
                        // never null.
                        if (this.dataGridView1.CurrentCell.Value == null)
                        {
                            this.dataGridView1.CurrentCell.Value = "";
                        }
                        dataApplication.channelInfo[idx].Code = this.dataGridView1.CurrentCell.Value.ToString();
                        break;
                    case (int)DGV_ANA_IDX.CHANNELNAME:
                        if (this.dataGridView1.CurrentCell.Value == null)
                        {
                            this.dataGridView1.CurrentCell.Value = "";
                        }
                        dataApplication.channelInfo[idx].ChName = this.dataGridView1.CurrentCell.Value.ToString();
                        // Limits the display width. Characters with codes from 19968 to 40891
                        // count 1.6 and all others count 1, and a name wider than 8 loses its last
                        // character. Only one character is removed per edit: six characters from
                        // that range weigh 9.6 and are cut to five, which weigh 8.0; ten other
                        // characters are cut to nine.
                        double width = 0.0;
                        string name = dataApplication.channelInfo[idx].ChName;
                        for (int j = 0; j < name.Length; j++)
                        {
                            if ((name[j] >= 19968) && (name[j] <= 40891))
                            {
                                width = width + 1.6;
                            }
                            else
                            {
                                width = width + 1;
                            }
                        }
                        if (width > 8)
                        {
                            name = name.Remove(name.Length - 1, 1);
                        }
                        // The trimmed name is written to both the store and the cell so that they
                        // match.
                        dataApplication.channelInfo[idx].ChName = name;
                        this.dataGridView1.CurrentCell.Value = name;
                        break;
                }
            }
        }

        /// <summary>
        /// 串口变化后实现串口自动搜索功能
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Only the flag is set here, and the port search runs later on the polling thread.
            if (m.Msg == WM_DEVICE_CHANGE)
            {
                // Arrival and removal both only raise the flag; other device-change codes are
                // ignored.
                switch (m.WParam.ToInt32())
                {
                    case DBT_DEVICE_REMOVE_COMPLETE:
                        IsSearchPort = true;
                        break;
                    case DBT_DEVICEARRIVAL:
                        IsSearchPort = true;
                        break;
                }
            }
            // Every message, including device changes, still reaches the base handler.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Returns one more than the index of the last channel whose Rx and Tx are both set,
        /// counting any gaps before it; e.g. filled channels 0, 1 and 4 give 5. When no channel
        /// qualifies, g_EnableChannelNum keeps the value it had before the call, so the result
        /// depends on that earlier value.
        /// </summary>
        int GetEnableChannelNum()
        {
            for (int i = 0; i < dataApplication.channelInfo.Length; i++)
            {
                if ((!string.IsNullOrEmpty(dataApplication.channelInfo[i].RxFreq)) && (!string.IsNullOrEmpty(dataApplication.channelInfo[i].TxFreq)))
                {
                    g_EnableChannelNum = i;
                }
            }
            return (g_EnableChannelNum + 1);
        }
        #endregion

        #region 回车键响应,光标跳转到下一格
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only keys pressed while the grid has focus or a cell is being edited are handled
            // here; Enter elsewhere behaves as normal.
            if (dataGridView1.Focused || dataGridView1.IsCurrentCellInEditMode)  //表示是在dataGridView内触发的
            {
                // Enter in the grid moves along the row. From the last column it jumps to the Rx
                // cell of the next row; otherwise a Right arrow is sent. Returning true swallows
                // Enter, so the grid does not also move down. On the last cell of the last row,
                // Enter is swallowed and the cell stays where it is.
                if (keyData == Keys.Enter)
                {
                    //如果当前编辑单元格所在列是列表中最后一列，则转到下一行的第一列
                    if (dataGridView1.CurrentCellAddress.X == dataGridView1.ColumnCount - 1)
                    {
                        if (dataGridView1.CurrentCellAddress.Y < dataGridView1.RowCount - 1)
                            dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y + 1].Cells[(int)DGV_ANA_IDX.RXFREQ];
                    }
                    else
                    {
                        SendKeys.Send("{RIGHT}");
                    }
                    return true;
                } 
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region ErrFreq & RxFreq & Dir
        private void comboBox_Com_SelectedIndexChanged(object sender, EventArgs e)
        {
            // portName is shared with the read and write buttons, which fall back to the first
            // port when this one is not present.
            portName = this.comboBox_Com.Text;
            this.label_Port.Text = portName;
            // A radio on the chosen port shows its platform.
            ReadPlatform();
        }
        #region FreqRange_Check
        /// <summary>
        /// Derives Tx from Rx: direction 0 uses Rx, 1 adds the offset, and any other value
        /// subtracts it. Both values must lie within theMinFreq to theMaxFreq. Otherwise the boxes
        /// are reset from vfoChannelInfo, the range is shown and false is returned. On success the
        /// boxes show six-decimal values. Example: Rx 145.5 with offset 0.6 and direction 2 gives
        /// Tx 144.9, shown as 144.900000.
        /// </summary>
        private Boolean FreqRange_Check(double freq, double shiftfreq, byte shiftdirection)
        {
            //RxFreq not in the right range.
            double freq1 = freq;
            double freq2 = 0;

            if (shiftdirection == 0)
            {
                freq2 = freq1 ;
                // freq2 equals freq1 here, so the four tests reduce to checking Rx alone.
                if ((freq2 < this.theMinFreq) || (freq2 > this.theMaxFreq) || (freq1 < this.theMinFreq) || (freq1 > this.theMaxFreq))
                {
                    //返回
                    textBox_RxFreq.Text = dataApplication.vfoChannelInfo.RxFreq;
                    textBox_TxFreq.Text = dataApplication.vfoChannelInfo.TxFreq;
                    // Restoring SelectedIndex puts back the direction stored before this call, so
                    // a rejected direction change is undone as well.
                    comboBox_ErrDir.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr;
                    textBox_ErrFreq.Text = dataApplication.vfoChannelInfo.FreqErrFrequency;
                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   " + this.theMinFreq.ToString() + " - " + theMaxFreq.ToString() + "MHz");
                    return false;
                }
                else
                {
                    textBox_RxFreq.Text = freq1.ToString("F6");
                    textBox_TxFreq.Text = freq2.ToString("F6");
                    textBox_ErrFreq.Text = shiftfreq.ToString("F6");
                    comboBox_ErrDir.SelectedIndex = shiftdirection;
                    
                    // vfoChannelInfo takes the formatted box texts rather than the doubles, so it
                    // holds the same six-decimal strings the user sees.
                    dataApplication.vfoChannelInfo.RxFreq = textBox_RxFreq.Text;
                    dataApplication.vfoChannelInfo.TxFreq = textBox_TxFreq.Text;
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr = (byte)comboBox_ErrDir.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency = textBox_ErrFreq.Text;
                    return true;
                }
                
            }
            else if (shiftdirection == 1)
            {
                freq2 = freq1 + shiftfreq;
                if ((freq2 < this.theMinFreq) || (freq2 > this.theMaxFreq) || (freq1 < this.theMinFreq) || (freq1 > this.theMaxFreq))
                {
                    //返回
                    textBox_RxFreq.Text = dataApplication.vfoChannelInfo.RxFreq;
                    textBox_TxFreq.Text = dataApplication.vfoChannelInfo.TxFreq;
                    comboBox_ErrDir.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr;
                    textBox_ErrFreq.Text = dataApplication.vfoChannelInfo.FreqErrFrequency;
                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   " + this.theMinFreq.ToString() + " - " + theMaxFreq.ToString() + "MHz");
                    return false;
                }
                else
                {
                    textBox_RxFreq.Text = freq1.ToString("F6");
                    textBox_TxFreq.Text = freq2.ToString("F6");
                    textBox_ErrFreq.Text = shiftfreq.ToString("F6");
                    comboBox_ErrDir.SelectedIndex = shiftdirection;
                    
                    dataApplication.vfoChannelInfo.RxFreq = textBox_RxFreq.Text;
                    textBox_TxFreq.Text = freq2.ToString("F6");
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr = (byte)comboBox_ErrDir.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency = textBox_ErrFreq.Text;
                    return true;
                }
            }
            else
            {
                freq2 = freq1 - shiftfreq;
                if ((freq2 < this.theMinFreq) || (freq2 > this.theMaxFreq) || (freq1 < this.theMinFreq) || (freq1 > this.theMaxFreq))
                {
                    //返回
                    textBox_RxFreq.Text = dataApplication.vfoChannelInfo.RxFreq;
                    textBox_TxFreq.Text = dataApplication.vfoChannelInfo.TxFreq;
                    comboBox_ErrDir.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr;
                    textBox_ErrFreq.Text = dataApplication.vfoChannelInfo.FreqErrFrequency;
                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   " + this.theMinFreq.ToString() + " - " + theMaxFreq.ToString() + "MHz");
                    return false;
                }
                else
                {
                    textBox_RxFreq.Text = freq1.ToString("F6");
                    textBox_TxFreq.Text = freq2.ToString("F6");
                    textBox_ErrFreq.Text = shiftfreq.ToString("F6");
                    comboBox_ErrDir.SelectedIndex = shiftdirection;
                    
                    dataApplication.vfoChannelInfo.RxFreq = textBox_RxFreq.Text;
                    textBox_TxFreq.Text = freq2.ToString("F6");
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr = (byte)comboBox_ErrDir.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency = textBox_ErrFreq.Text;
                    return true;
                }
            }
        #endregion
        }

        private void textBox_TxFreq_TextChanged(object sender, EventArgs e)
        {
            // Copies the Tx box text into vfoChannelInfo.TxFreq as it is, without parsing or a
            // range check.
            dataApplication.vfoChannelInfo.TxFreq = textBox_TxFreq.Text;
        }

        /// <summary>
        /// Runs when focus leaves the Rx box. The text is checked for a single dot, parsed, snapped
        /// to the raster as in the grid, and then passed with the stored offset and direction to
        /// FreqRange_Check, which stores or rejects it. Empty text does nothing, and malformed text
        /// clears the box.
        /// </summary>
        private void textBox_RxFreq_Validated(object sender, EventArgs e)
        {
            string text = textBox_RxFreq.Text;
            decimal freq=0.0m;
            
            bool hasPoint = false;
            bool legit = false;
            if ((text != "") && (text != null))
            {
                // The KeyPress filter lets several dots through, so a second dot is caught here.
                foreach (char c in text)
                {
                    if (c == '.')
                    {
                        if (hasPoint == false)
                            hasPoint = true;
                        else
                        {
                            MessageBox.Show(MARKEDWORDS_TABLE[13]);
                            textBox_RxFreq.Text = "";
                            legit = false;
                            return;
                        }
                    }
                }
                legit = true;
            }
            
            if (legit)
            {
                try
                {
                    freq = Decimal.Parse(text); 
                }
                catch
                {
                    MessageBox.Show(MARKEDWORDS_TABLE[13]);
                    textBox_RxFreq.Text = "";
                    legit = false;
                    return;
                }
 
            #region 频道间隔计算与显示
                // For example, 438.0031 becomes 43800310. The remainders are 310 for both 625 and
                // 500, so the tie picks 500 and the value drops to 438.000000.
                decimal fre = Decimal.Parse(text) * 100000;
                if ((fre % 625) != 0 && (fre % 500) != 0)
                {
                    short remainder625 = (short)(fre % 625);
                    short remainder500 = (short)(fre % 500);
                    short stepSize;
                    if (remainder625 < remainder500)
                        stepSize = 625;
                    else
                        stepSize = 500;
                    int steps = (int)(fre / stepSize);
                    fre = (steps * stepSize);
                }
                fre = fre / 100000;
                text = fre.ToString("F6");

                // The stored offset string is parsed as a double, so
                // vfoChannelInfo.FreqErrFrequency must hold a number when this runs.
                FreqRange_Check(Decimal.ToDouble(fre), Double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency), dataApplication.vfoChannelInfo.DirectionOfFreqErr);  
#endregion
            }
        }

        private void comboBox_ErrDir_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recomputes Tx from the stored Rx and offset under the new direction; if the result
            // leaves the band, FreqRange_Check sets the old direction back.
            FreqRange_Check(Double.Parse(dataApplication.vfoChannelInfo.RxFreq), Double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency), (byte)comboBox_ErrDir.SelectedIndex);
        }

        private void textBox_RxFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, Backspace (8), '.' and Enter pass; Handled = true drops any other key
            // before it reaches the box.
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8) && (e.KeyChar != '.') && (e.KeyChar != '\r'))
            {
                e.Handled = true;
            }
        }

        private void textBox_TxFreq_Validated(object sender, EventArgs e)
        {
        }
#region ERRFREQ
        /// <summary>
        /// The offset must lie between 0 and 70 MHz inclusive. An out-of-range value puts back the
        /// stored offset, while malformed text clears the box. A valid offset is snapped like the
        /// frequencies and checked with the stored Rx and direction by FreqRange_Check, which also
        /// undoes an offset that pushes Tx out of the band.
        /// </summary>
        private void textBox_ErrFreq_Validated(object sender, EventArgs e)
        {
            string text = textBox_ErrFreq.Text;
            decimal freq=0.0m;
            bool hasPoint = false;
            bool legit = false;
            if ((text != "") && (text != null))
            {
                foreach (char c in text)
                {
                    if (c == '.')
                    {
                        if (hasPoint == false)
                            hasPoint = true;
                        else
                        {
                            MessageBox.Show(MARKEDWORDS_TABLE[13]);
                            textBox_ErrFreq.Text = "";
                            legit = false;
                            return;
                        }
                    }
                }
                legit = true;
            }
            
            if (legit)
            {
                try
                {
                    freq = Decimal.Parse(text);

                    if ((freq<0.0m) || (freq > 70.0m))
                    {
                        // The message adds the allowed span, 0 - 70MHz, after the text at index 4.
                        MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n   " + 0.ToString() + " - " + 70.ToString() + "MHz");
                        textBox_ErrFreq.Text = dataApplication.vfoChannelInfo.FreqErrFrequency;
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(MARKEDWORDS_TABLE[13]);
                    textBox_ErrFreq.Text = "";
                    legit = false;
                    return;
                }

                #region 频道间隔计算与显示
                decimal fre = Decimal.Parse(text) * 100000;
                if ((fre % 625) != 0 && (fre % 500) != 0)
                {
                    short remainder625 = (short)(fre % 625);
                    short remainder500 = (short)(fre % 500);
                    short stepSize;
                    if (remainder625 < remainder500)
                        stepSize = 625;
                    else
                        stepSize = 500;
                    int steps = (int)(fre / stepSize);
                    fre = (steps * stepSize);
                }
                fre = fre / 100000;
                text = fre.ToString("F6");

                // Rx comes from the stored vfoChannelInfo value rather than from the box, so the
                // last accepted Rx is used.
                FreqRange_Check(Double.Parse(dataApplication.vfoChannelInfo.RxFreq), Decimal.ToDouble(fre), dataApplication.vfoChannelInfo.DirectionOfFreqErr);
                #endregion
            }
        }

        private void textBox_TxFreq_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void textBox_ErrFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8) && (e.KeyChar != '.') && (e.KeyChar != '\r'))
            {
                e.Handled = true;
            }
        }
#endregion
#endregion

        #region 串口搜索线程
        /// <summary>
        /// Runs forever on its own thread and wakes every 500 ms. When WndProc has raised
        /// IsSearchPort, Invoke runs SearchPort on the UI thread and waits for it. A device change
        /// is therefore handled about half a second later at most, and several changes within one
        /// wait lead to a single search.
        /// </summary>
        private void ThreadSearchPort()
        {
            while (true)
            {
                System.Threading.Thread.Sleep(500);
                if (true == IsSearchPort)
                {
                    Invoke((delegateSearchPort)SearchPort);
                    // The flag is cleared only after SearchPort has returned.
                    IsSearchPort = false;
                }
            }
        }
        #endregion

        #region 密码
        private void cb_NewPassword_CheckedChanged( object sender, EventArgs e )
        {
            WriteNewPwdFlg = cb_NewPassword.Checked;
        }

        private void tb_Password_TextChanged( object sender, EventArgs e )
        {
            Password = tb_Password.Text;
        }

        private void tb_NewPassword_TextChanged( object sender, EventArgs e )
        {
            // The new password is stored in lower case, while Password is kept exactly as typed.
            NewPassword = tb_NewPassword.Text.ToLower();
        }

        /// <summary>
        /// Writes through the saved port, or through the first port present when the saved one is
        /// absent. Each of the three handled results gets its own message, and any other result
        /// shows none.
        /// </summary>
        private void button_WriteCode_Click( object sender, EventArgs e )
        {
            string[] portArray = SerialPort.GetPortNames();
            if ( ( portName != null ) && ( portArray.Length != 0 ) )
            {
                if ( Array.IndexOf( portArray, portName ) == -1 )
                {
                    // The fallback is kept in portName, so later reads and writes use it too.
                    portName = portArray[0];
                }

                MySerialPort com = new MySerialPort();
                WriFreq   writeFreq;

                if( PortClass.ConfigComPort( com, portName ) )
                {
                    writeFreq   = new WriFreq( com, dataApplication, WRIFREQ_DIR.DIR_WRITE );
                    // The call is made on the UI thread and its result is used at once, so the
                    // form waits for the whole exchange.
                    RESULT_STATE result = writeFreq.DoIt3( 1 );
                    if ( result == RESULT_STATE.WRITECODESUCCESS )
                    {
                        MessageBox.Show( MARKEDWORDS_TABLE[0] );
                    }
                    else if ( result == RESULT_STATE.WRITECODEFAIL )
                    {
                        MessageBox.Show( MARKEDWORDS_TABLE[1] );
                    }
                    else if ( result == RESULT_STATE.ILLEAGE_PWD )
                    {
                        MessageBox.Show( MARKEDWORDS_TABLE[2] );
                    }

                    // CloseComPort is called after both a successful and a failed configuration.
                    PortClass.CloseComPort( com );
                }
                else
                {
                    PortClass.CloseComPort( com );
                    MessageBox.Show( MARKEDWORDS_TABLE[1] );
                }
            }
            else
            {
                // A missing saved port name, or no serial port on the machine, gives message 19.
                MessageBox.Show( MARKEDWORDS_TABLE[19] );
            }
        }

        private void textBox_Code_Leave( object sender, EventArgs e )
        {
            // writeCode follows the box only when focus leaves it, not on each keystroke.
            writeCode = textBox_Code.Text;
        }

        private void textBox_Code_KeyPress( object sender, KeyPressEventArgs e )
        {
            // Keys.D0 to D9 and Keys.A to Z have the character codes of '0'–'9' and 'A'–'Z', and
            // Keys.Back is 8, so only ASCII digits, letters of either case and Backspace are
            // allowed.
            if ( ( e.KeyChar >= (char)( Keys.D0 ) && ( e.KeyChar <= (char)( Keys.D9 ) ) || ( (char)( Keys.Back ) == e.KeyChar ) ||
                  ( 'a' <= e.KeyChar && e.KeyChar <= 'z' ) || ( (char)( Keys.A ) <= e.KeyChar && e.KeyChar <= (char)( Keys.Z ) ) ) )
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion

        private void checkBox_en_CheckedChanged( object sender, EventArgs e )
        {
            // loginFlg also enables or disables the code box.
            loginFlg               = checkBox_en.Checked;
            textBox_Code.Enabled   = loginFlg;
        }

        private void button_ReadCode_Click( object sender, EventArgs e )
        {
            // Uses the same port selection and fallback as the write button, but with the read
            // direction.
            string[] portArray = System.IO.Ports.SerialPort.GetPortNames();
            if ( ( portName != null ) && ( portArray.Length != 0 ) )
            { 
                if ( Array.IndexOf( portArray, portName ) == -1 )
                {
                    portName = portArray[0];
                }

                MySerialPort com = new MySerialPort();
                WriFreq   writeFreq;
                
                if ( PortClass.ConfigComPort( com, portName ) )
                {
                    writeFreq   = new WriFreq( com, dataApplication, WRIFREQ_DIR.DIR_READ );
                    RESULT_STATE result = writeFreq.DoIt3( 1 );
                    if ( result == RESULT_STATE.READCODESUCCESS )
                    {
                        MessageBox.Show( MARKEDWORDS_TABLE[16] );
                        // After a successful read, the code box and the checkbox are refreshed
                        // from writeCode and loginFlg; any other result shows message 1 and leaves
                        // them unchanged.
                        textBox_Code.Text           = writeCode;
                        checkBox_en.Checked         = loginFlg;
                    }
                    else
                    {
                        MessageBox.Show( MARKEDWORDS_TABLE[1] );
                    }

                    PortClass.CloseComPort( com );
                }
                else
                {
                    PortClass.CloseComPort( com );
                    MessageBox.Show( MARKEDWORDS_TABLE[1] );
                }
            }
            else
            {
                MessageBox.Show( MARKEDWORDS_TABLE[19] );
            }
        }

        private void textBox_RxFreq_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter becomes Tab, which moves focus on, so the box's Validated handler runs and the
            // value is checked and stored.
            if (e.KeyData == Keys.Enter)
            {
                SendKeys.Send("{Tab}");
            }
        }

        private void textBox_ErrFreq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                SendKeys.Send("{Tab}");
            }
        }

        private void tb_Password_KeyPress( object sender, KeyPressEventArgs e )
        {
            // Same filter of letters, digits and Backspace as the code box.
            if ((e.KeyChar >= (char)(Keys.D0) && (e.KeyChar <= (char)(Keys.D9)) || ((char)(Keys.Back) == e.KeyChar) ||
                  ('a' <= e.KeyChar && e.KeyChar <= 'z') || ((char)(Keys.A) <= e.KeyChar && e.KeyChar <= (char)(Keys.Z))))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void tb_NewPassword_KeyPress( object sender, KeyPressEventArgs e )
        {
            if ((e.KeyChar >= (char)(Keys.D0) && (e.KeyChar <= (char)(Keys.D9)) || ((char)(Keys.Back) == e.KeyChar) ||
                  ('a' <= e.KeyChar && e.KeyChar <= 'z') || ((char)(Keys.A) <= e.KeyChar && e.KeyChar <= (char)(Keys.Z))))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void tabPage1_Click( object sender, EventArgs e )
        {

        }

        private void comboBox_PlatformSw_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The platform index is stored before PlatformSWCtlRefresh, so the refresh sees the
            // new value.
            Platform = comboBox_PlatformSw.SelectedIndex;
            PlatformSWCtlRefresh();
        }
        #endregion
    }
}
