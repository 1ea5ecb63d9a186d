/*
 * Validates text typed into the main form's VFO frequency and shift boxes, the channel-count box,
 * the start-up channel lists and the first channel's tone boxes, and keeps dataApplication in step
 * with what is shown. Frequency and shift entries are parsed, snapped down to a 5 kHz or 6.25 kHz
 * grid and passed to the FreqRange_Check methods. Those methods derive the transmit frequency and
 * either commit all four values to vfoChannelInfo or put back the last stored ones. A
 * channel-count edit resizes dataApplication.channelInfo, keeping the leading entries, and
 * rebuilds the grid. UpdateChannelNum then refills both start-up lists from the resized array and
 * writes the chosen start-up channels to anaBasicInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;
using System.Media;
namespace CPS_NoneDisplay
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// 获取射频频率的一路原始射频频率
        /// </summary>
        /// <param name="freq">原始射频频率</param>
        /// <param name="shiftfreq">偏移频率</param>
        /// <param name="shiftdirection">偏移方向</param>
        /// <returns>加载成功</returns>
        private bool FreqRange_Check4(double freq, double shiftfreq, byte shiftdirection)
        {
            // The direction picks the transmit frequency: 0 gives tx = rx, 1 gives rx + shift, and
            // any other value gives rx − shift. Both rx and tx must lie inside
            // fMMinFreq..fMMaxFreq, ends included. Only then are the four controls and the four
            // vfoChannelInfo fields updated and true returned. For example, direction 1 with rx
            // 145.5 and shift 0.6 gives tx 146.1, and both values are range-checked.
            double rfreq = freq;
            double tfreq = 0;
            if (shiftdirection == 0)
            {
                tfreq = rfreq;
                // With direction 0, tx equals rx, so both halves of the test check the same value
                // and the shift is ignored apart from being stored.
                if ((tfreq < fMMinFreq || tfreq > fMMaxFreq) || (rfreq < fMMinFreq || rfreq > fMMaxFreq))
                {
                    //恢复上次的值
                    this.textBox_RxFreq4.Text = dataApplication.vfoChannelInfo.RxFreq4;
                    this.textBox_TxFreq4.Text = dataApplication.vfoChannelInfo.TxFreq4;
                    // Writing the stored direction back raises SelectedIndexChanged whenever it
                    // differs from the current index. A rejected direction pick can therefore
                    // re-enter the direction handler, if that handler is attached, this time with
                    // the stored direction.
                    this.comboBox_ErrDir4.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr4;
                    this.textBox_ErrFreq4.Text = dataApplication.vfoChannelInfo.FreqErrFrequency4;
                    // On failure the stored fields are not touched, so later checks still start
                    // from the last accepted values. The message appends the allowed range, e.g.
                    // the text of table entry 4 followed by the two limits and "MHz".
                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n" + "   " + fMMinFreq + " - " + fMMaxFreq + "MHz");
                    return false;
                }
                else
                {
                    // The boxes get six-decimal text first and the stored strings are then copied
                    // from the boxes. Stored and shown text therefore always match; rx 145.5 is
                    // kept as "145.500000".
                    this.textBox_RxFreq4.Text = rfreq.ToString("F6");
                    this.textBox_TxFreq4.Text = tfreq.ToString("F6");
                    this.textBox_ErrFreq4.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir4.SelectedIndex = shiftdirection;
                    dataApplication.vfoChannelInfo.RxFreq4 = this.textBox_RxFreq4.Text;
                    dataApplication.vfoChannelInfo.TxFreq4 = this.textBox_TxFreq4.Text;
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr4 = (byte)this.comboBox_ErrDir4.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency4 = this.textBox_ErrFreq4.Text;
                    return true;
                }
            }
            else if (shiftdirection == 1)
            {
                tfreq = rfreq + shiftfreq;
               
                if ((tfreq < fMMinFreq || tfreq > fMMaxFreq) || (rfreq < fMMinFreq || rfreq > fMMaxFreq))
                {
                    this.textBox_RxFreq4.Text = dataApplication.vfoChannelInfo.RxFreq4;
                    this.textBox_TxFreq4.Text = dataApplication.vfoChannelInfo.TxFreq4;
                    this.comboBox_ErrDir4.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr4;
                    this.textBox_ErrFreq4.Text = dataApplication.vfoChannelInfo.FreqErrFrequency4;
                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n" + "   " + fMMinFreq + " - " + fMMaxFreq + "MHz");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq4.Text = rfreq.ToString("F6");
                    this.textBox_TxFreq4.Text = tfreq.ToString("F6");
                    this.textBox_ErrFreq4.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir4.SelectedIndex = shiftdirection;
                    dataApplication.vfoChannelInfo.RxFreq4 = this.textBox_RxFreq4.Text;
                    dataApplication.vfoChannelInfo.TxFreq4 = this.textBox_TxFreq4.Text;
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr4 = (byte)this.comboBox_ErrDir4.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency4 = this.textBox_ErrFreq4.Text;
                    return true;
                }
            }
            else
            {
                // Every direction other than 0 or 1 subtracts. Direction 2 with rx 435.0 and shift
                // 5.0 gives tx 430.0, which must pass the same range test as rx.
                tfreq = rfreq - shiftfreq;
                if ((tfreq < (fMMinFreq) || tfreq > fMMaxFreq) || (rfreq < fMMinFreq || rfreq > fMMaxFreq))
                {
                    this.textBox_RxFreq4.Text = dataApplication.vfoChannelInfo.RxFreq4;
                    this.textBox_TxFreq4.Text = dataApplication.vfoChannelInfo.TxFreq4;
                    this.comboBox_ErrDir4.SelectedIndex = dataApplication.vfoChannelInfo.DirectionOfFreqErr4;
                    this.textBox_ErrFreq4.Text = dataApplication.vfoChannelInfo.FreqErrFrequency4;
                    MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n" + "   " + fMMinFreq + " - " + fMMaxFreq + "MHz");
                    return false;
                }
                else
                {
                    this.textBox_RxFreq4.Text = rfreq.ToString("F6");
                    this.textBox_TxFreq4.Text = tfreq.ToString("F6");
                    this.textBox_ErrFreq4.Text = shiftfreq.ToString("F6");
                    this.comboBox_ErrDir4.SelectedIndex = shiftdirection;
                    dataApplication.vfoChannelInfo.RxFreq4 = this.textBox_RxFreq4.Text;
                    dataApplication.vfoChannelInfo.TxFreq4 = this.textBox_TxFreq4.Text;
                    dataApplication.vfoChannelInfo.DirectionOfFreqErr4 = (byte)this.comboBox_ErrDir4.SelectedIndex;
                    dataApplication.vfoChannelInfo.FreqErrFrequency4 = this.textBox_ErrFreq4.Text;
                    return true;
                }
            }
        }



        /// <summary>
        /// The direction handlers re-run the check using the stored receive frequency and shift
        /// strings, not the current text-box contents, together with the newly picked index.
        /// double.Parse throws if a stored string cannot be parsed.
        /// </summary>
        private void comboBox_ErrDir1_SelectedIndexChanged(object sender, EventArgs e)
        {
            FreqRange_Check1(double.Parse(dataApplication.vfoChannelInfo.RxFreq1), double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency1), (byte)comboBox_ErrDir1.SelectedIndex);
        }

        /// <summary>
        /// Same step as the channel-1 direction handler, using channel 2's stored fields and
        /// FreqRange_Check2.
        /// </summary>
        private void comboBox_ErrDir2_SelectedIndexChanged(object sender, EventArgs e)
        {
            FreqRange_Check2(double.Parse(dataApplication.vfoChannelInfo.RxFreq2), double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency2), (byte)comboBox_ErrDir2.SelectedIndex);
        }

        /// <summary>
        /// Same step as the channel-1 direction handler, using channel 3's stored fields and
        /// FreqRange_Check3.
        /// </summary>
        private void comboBox_ErrDir3_SelectedIndexChanged(object sender, EventArgs e)
        {
            FreqRange_Check3(double.Parse(dataApplication.vfoChannelInfo.RxFreq3), double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency3), (byte)comboBox_ErrDir3.SelectedIndex);
        }

        /// <summary>
        /// Here a rejected combination makes FreqRange_Check4 put back channel 4's stored rx, tx,
        /// shift and direction.
        /// </summary>
        private void comboBox_ErrDir4_SelectedIndexChanged(object sender, EventArgs e)
        {
            FreqRange_Check4(double.Parse(dataApplication.vfoChannelInfo.RxFreq4), double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency4), (byte)comboBox_ErrDir4.SelectedIndex);
        }

        /// <summary>
        /// Runs after the receive-frequency box has been validated. Empty text leaves legit false,
        /// so nothing happens: the box stays empty and the stored RxFreq1 is unchanged.
        /// </summary>
        private void textBox_RxFreq1_Validated(object sender, EventArgs e)
        {
            String str = textBox_RxFreq1.Text;
            decimal tempValue = 0;
            bool hasPoint = false;
            bool legit = false; 
            if (str != null && str != "")
            {
                // The loop only looks for a second '.', which clears the box. Every other
                // character is left for decimal.Parse to accept or reject.
                foreach(char item in str)
                {
                    if (item == '.')
                    {
                        if (hasPoint == false)
                        {
                            hasPoint = true;
                        }
                        else
                        {
                            //小数点超过1个为不合法
                            MessageBox.Show(MARKEDWORDS_TABLE[13]);
                            textBox_RxFreq1.Text = "";
                            legit = false;
                            return;
                        }
                    }
                }
                legit = true;
            }
            if (legit == true) 
            {
                try
                {
                    // Text that decimal.Parse rejects, such as letters, clears the box and stops
                    // the handler. The stored value is not changed.
                    tempValue = decimal.Parse(str);
                }
                catch
                {
                    MessageBox.Show(MARKEDWORDS_TABLE[13]);
                    textBox_RxFreq1.Text = "";
                    legit = false;
                    return;
                }

                // Scaling by 100000 turns MHz into units of 10 Hz, so 625 is a 6.25 kHz step and
                // 500 is a 5 kHz step. A value already on either grid passes through unchanged.
                decimal tmpValue = decimal.Parse(str) * 100000;
                if (tmpValue % 625 != 0 && tmpValue % 500 != 0)
                {
                    // Both remainders are below 625, so they fit in a short. Any fraction left
                    // over from more than five typed decimals is dropped by the cast.
                    short remainder625 = (short)(tmpValue % 625);
                    short remainder500 = (short)(tmpValue % 500);
                    short stepSize = 0;
                    // The grid with the smaller remainder wins, and a tie goes to 500. The value
                    // is then truncated down to that grid, not rounded to the nearest step. For
                    // example, 145.0068 becomes 14500680, with remainders 55 and 180, so the step
                    // is 625. That gives 23201 steps and 14500625, which is 145.00625 MHz.
                    if (remainder625 < remainder500)
                        stepSize = 625;
                    else
                        stepSize = 500;
                    int steps = (int)(tmpValue / stepSize);
                    tmpValue = steps * stepSize;
                }
                // Dividing by 100000 turns the value back into MHz, e.g. 14500625 becomes
                // 145.00625, which the check then shows as "145.006250".
                tmpValue /= 100000;
                str = tmpValue.ToString("F6");

                // The snapped receive frequency is paired with the stored shift and direction, and
                // FreqRange_Check1 decides whether the new value is kept.
                FreqRange_Check1((double)tmpValue,
                               double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency1),
                               dataApplication.vfoChannelInfo.DirectionOfFreqErr1);
            }
        }

        /// <summary>
        /// Same parsing and snapping as the channel-1 handler, for channel 2's box, ending in
        /// FreqRange_Check2.
        /// </summary>
        private void textBox_RxFreq2_Validated(object sender, EventArgs e)
        {
            String str = textBox_RxFreq2.Text;
            decimal tempValue = 0;
            bool hasPoint = false;
            bool legit = false;
            if (str != null && str != "")
            {
                foreach (char item in str)
                {
                    if (item == '.')
                    {
                        if (hasPoint == false)
                        {
                            hasPoint = true;
                        }
                        else
                        {
                            //小数点超过1个为不合法
                            MessageBox.Show(MARKEDWORDS_TABLE[13]);
                            textBox_RxFreq2.Text = "";
                            legit = false;
                            return;
                        }
                    }
                }
                legit = true;
            }
            if (legit == true)
            {
                try
                {
                    tempValue = decimal.Parse(str);
                }
                catch
                {
                    MessageBox.Show(MARKEDWORDS_TABLE[13]);
                    textBox_RxFreq2.Text = "";
                    legit = false;
                    return;
                }

                decimal tmpValue = decimal.Parse(str) * 100000;
                if (tmpValue % 625 != 0 && tmpValue % 500 != 0)
                {
                    short remainder625 = (short)(tmpValue % 625);
                    short remainder500 = (short)(tmpValue % 500);
                    short stepSize = 0;
                    if (remainder625 < remainder500)
                        stepSize = 625;
                    else
                        stepSize = 500;
                    int steps = (int)(tmpValue / stepSize);
                    tmpValue = steps * stepSize;
                }
                tmpValue /= 100000;
                str = tmpValue.ToString("F6");

                FreqRange_Check2((double)tmpValue,
                                 double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency2),
                                 dataApplication.vfoChannelInfo.DirectionOfFreqErr2);
            }
        }

        /// <summary>
        /// Same parsing and snapping as the channel-1 handler, for channel 3's box, ending in
        /// FreqRange_Check3.
        /// </summary>
        private void textBox_RxFreq3_Validated(object sender, EventArgs e)
        {
            String str = textBox_RxFreq3.Text;
            decimal tempValue = 0;
            bool hasPoint = false;
            bool legit = false;
            if (str != null && str != "")
            {
                foreach (char item in str)
                {
                    if (item == '.')
                    {
                        if (hasPoint == false)
                        {
                            hasPoint = true;
                        }
                        else
                        {
                            //小数点超过1个为不合法
                            MessageBox.Show(MARKEDWORDS_TABLE[13]);
                            textBox_RxFreq3.Text = "";
                            legit = false;
                            return;
                        }
                    }
                }
                legit = true;
            }
            if (legit == true)
            {
                try
                {
                    tempValue = decimal.Parse(str);
                }
                catch
                {
                    MessageBox.Show(MARKEDWORDS_TABLE[13]);
                    textBox_RxFreq3.Text = "";
                    legit = false;
                    return;
                }

                decimal tmpValue = decimal.Parse(str) * 100000;
                if (tmpValue % 625 != 0 && tmpValue % 500 != 0)
                {
                    short remainder625 = (short)(tmpValue % 625);
                    short remainder500 = (short)(tmpValue % 500);
                    short stepSize = 0;
                    if (remainder625 < remainder500)
                        stepSize = 625;
                    else
                        stepSize = 500;
                    int steps = (int)(tmpValue / stepSize);
                    tmpValue = steps * stepSize;
                }
                tmpValue /= 100000;
                str = tmpValue.ToString("F6");

                FreqRange_Check3((double)tmpValue,
                                 double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency3),
                                 dataApplication.vfoChannelInfo.DirectionOfFreqErr3);
            }
        }

        /// <summary>
        /// Same parsing and snapping as the channel-1 handler. The snapped value goes to
        /// FreqRange_Check4, which puts back channel 4's stored values if rx or the derived tx
        /// leaves the allowed range.
        /// </summary>
        private void textBox_RxFreq4_Validated(object sender, EventArgs e)
        {
             String str = textBox_RxFreq4.Text;
            decimal tempValue = 0;
            bool hasPoint = false;
            bool legit = false;
            if (str != null && str != "")
            {
                foreach (char item in str)
                {
                    if (item == '.')
                    {
                        if (hasPoint == false)
                        {
                            hasPoint = true;
                        }
                        else
                        {
                            //小数点超过1个为不合法
                            MessageBox.Show(MARKEDWORDS_TABLE[13]);
                            textBox_RxFreq4.Text = "";
                            legit = false;
                            return;
                        }
                    }
                }
                legit = true;
            }
            if (legit == true)
            {
                try
                {
                    tempValue = decimal.Parse(str);
                }
                catch
                {
                    MessageBox.Show(MARKEDWORDS_TABLE[13]);
                    textBox_RxFreq4.Text = "";
                    legit = false;
                    return;
                }

                decimal tmpValue = decimal.Parse(str) * 100000;
                if (tmpValue % 625 != 0 && tmpValue % 500 != 0)
                {
                    short remainder625 = (short)(tmpValue % 625);
                    short remainder500 = (short)(tmpValue % 500);
                    short stepSize = 0;
                    if (remainder625 < remainder500)
                        stepSize = 625;
                    else
                        stepSize = 500;
                    int steps = (int)(tmpValue / stepSize);
                    tmpValue = steps * stepSize;
                }
                tmpValue /= 100000;
                str = tmpValue.ToString("F6");

                FreqRange_Check4((double)tmpValue,
                                 double.Parse(dataApplication.vfoChannelInfo.FreqErrFrequency4),
                                 dataApplication.vfoChannelInfo.DirectionOfFreqErr4);
            }
        }

        /// <summary>
        /// An argument of 0 hides seven controls, and any other value shows thirteen. label132,
        /// comboBox_RxStartTone, label134, comboBox_TxStartTone, label135 and comboBox_DoubleGuard
        /// are only ever set visible here and keep their state when 0 is passed.
        /// </summary>
        private void changeControlState(int i)
        {
            if (i == 0)
            {
                checkBox_AirborneFreq.Visible = false;
                label131.Visible = false;
                comboBox_IncomingTone.Visible = false;
                label133.Visible = false;
                comboBox_RxEndTone.Visible = false;
                label_TimeZone.Visible = false;
                comboBox_TimeZone.Visible = false;
            }
            else
            {
                checkBox_AirborneFreq.Visible = true;
                label131.Visible = true;
                comboBox_IncomingTone.Visible = true;
                label133.Visible = true;
                comboBox_RxEndTone.Visible = true;
                label132.Visible = true;
                comboBox_RxStartTone.Visible = true;
                label_TimeZone.Visible = true;
                comboBox_TimeZone.Visible = true;
                label134.Visible = true;
                comboBox_TxStartTone.Visible = true;
                label135.Visible = true;
                comboBox_DoubleGuard.Visible = true;
            }
        }

        /// <summary>
        /// Same parsing and snapping as the receive-frequency handlers, applied to channel 2's
        /// shift. The snapped shift is paired with the stored receive frequency and direction for
        /// FreqRange_Check2.
        /// </summary>
        private void textBox_ErrFreq2_Validated(object sender, EventArgs e)
        {
            String str = textBox_ErrFreq2.Text;
            decimal tempValue = 0;
            bool hasPoint = false;
            bool legit = false;
            if (str != null && str != "")
            {
                foreach (char item in str)
                {
                    if (item == '.')
                    {
                        if (hasPoint == false)
                        {
                            hasPoint = true;
                        }
                        else
                        {
                            //小数点超过1个为不合法
                            MessageBox.Show(MARKEDWORDS_TABLE[13]);
                            textBox_ErrFreq2.Text = "";
                            legit = false;
                            return;
                        }
                    }
                }
                legit = true;
            }
            if (legit == true)
            {
                try
                {
                    tempValue = decimal.Parse(str);
                    // The 0–70 MHz limit is tested on the typed value before snapping. 70.004 is
                    // therefore rejected even though snapping would turn it into 70.0. A rejected
                    // value puts back the stored shift text and skips the frequency check.
                    if (tempValue < 0 || tempValue > 70)
                    {
                        MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n" + "   " + 0 + " - " + 70 + "MHz");
                        textBox_ErrFreq2.Text = dataApplication.vfoChannelInfo.FreqErrFrequency2;
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(MARKEDWORDS_TABLE[13]);
                    textBox_ErrFreq2.Text = "";
                    legit = false;
                    return;
                }

                decimal tmpValue = decimal.Parse(str) * 100000;
                if (tmpValue % 625 != 0 && tmpValue % 500 != 0)
                {
                    short remainder625 = (short)(tmpValue % 625);
                    short remainder500 = (short)(tmpValue % 500);
                    short stepSize = 0;
                    if (remainder625 < remainder500)
                        stepSize = 625;
                    else
                        stepSize = 500;
                    int steps = (int)(tmpValue / stepSize);
                    tmpValue = steps * stepSize;
                }
                tmpValue /= 100000;
                str = tmpValue.ToString("F6");

                FreqRange_Check2(double.Parse(dataApplication.vfoChannelInfo.RxFreq2),
                                 (double)tmpValue,
                                 dataApplication.vfoChannelInfo.DirectionOfFreqErr2);
            }
        }

        /// <summary>
        /// Same steps as the channel-2 shift handler, including the 0–70 MHz limit, for channel 3's
        /// shift and FreqRange_Check3.
        /// </summary>
        private void textBox_ErrFreq3_Validated(object sender, EventArgs e)
        {
            String str = textBox_ErrFreq3.Text;
            decimal tempValue = 0;
            bool hasPoint = false;
            bool legit = false;
            if (str != null && str != "")
            {
                foreach (char item in str)
                {
                    if (item == '.')
                    {
                        if (hasPoint == false)
                        {
                            hasPoint = true;
                        }
                        else
                        {
                            //小数点超过1个为不合法
                            MessageBox.Show(MARKEDWORDS_TABLE[13]);
                            textBox_ErrFreq3.Text = "";
                            legit = false;
                            return;
                        }
                    }
                }
                legit = true;
            }
            if (legit == true)
            {
                try
                {
                    tempValue = decimal.Parse(str);
                    if (tempValue < 0 || tempValue > 70)
                    {
                        MessageBox.Show(MARKEDWORDS_TABLE[4] + "\n" + "   " + 0 + " - " + 70 + "MHz");
                        textBox_ErrFreq3.Text = dataApplication.vfoChannelInfo.FreqErrFrequency3;
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(MARKEDWORDS_TABLE[13]);
                    textBox_ErrFreq3.Text = "";
                    legit = false;
                    return;
                }

                decimal tmpValue = decimal.Parse(str) * 100000;
                if (tmpValue % 625 != 0 && tmpValue % 500 != 0)
                {
                    short remainder625 = (short)(tmpValue % 625);
                    short remainder500 = (short)(tmpValue % 500);
                    short stepSize = 0;
                    if (remainder625 < remainder500)
                        stepSize = 625;
                    else
                        stepSize = 500;
                    int steps = (int)(tmpValue / stepSize);
                    tmpValue = steps * stepSize;
                }
                tmpValue /= 100000;
                str = tmpValue.ToString("F6");

                FreqRange_Check3(double.Parse(dataApplication.vfoChannelInfo.RxFreq3),
                                 (double)tmpValue,
                                 dataApplication.vfoChannelInfo.DirectionOfFreqErr3);
            }
        }

        /// <summary>
        /// Returns true when freq falls outside the bands 108–180, 200–260 and 350–520, ends
        /// included, so true marks a value that lies outside them. For example, 190 gives true,
        /// while 145 and 180 give false.
        /// </summary>
        public bool CheckFreqLegitimacy(double freq)
        {
            if (freq < 108 || freq > 520 || (freq < 200 && freq > 180) || (freq < 350 && freq > 260))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same bands as the double overload, except the lowest band starts at 136. So 120 gives
        /// true here but false from the double overload.
        /// </summary>
        public bool CheckFreqLegitimacy(decimal freq)
        {
            if (freq < 136 || freq > 520 || (freq < 200 && freq > 180) || (freq < 350 && freq > 260))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the digits 0–9 and backspace (char 8) reach the box; every other key is swallowed
        /// by Handled = true. Pasted text does not pass through KeyPress, and Leave checks the text
        /// again with TryParse.
        /// </summary>
        private void txt_ChannelNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            //判断是否能输入数字
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txt_ChannelNum_Leave(object sender, EventArgs e)
        {
            //此处判断是否符合通道数的条件
            int temp = 0;
            // The count is clamped to 16..128 and clamped values are written back to the box, so 5
            // becomes 16 and 200 becomes 128. If TryParse fails, for example on empty text,
            // channelNum keeps its old value, but the resize and list refresh still run with it.
            if (Int32.TryParse(txt_ChannelNum.Text, out temp))
            {
                if (temp < 16)
                {
                    channelNum = 16;
                    txt_ChannelNum.Text = 16.ToString();
                }
                else if (temp > 128)
                {
                    channelNum = 128;
                    txt_ChannelNum.Text = 128.ToString();
                }
                else
                {
                    channelNum = temp;
                }
            }
            // The array and grid are resized first so that UpdateChannelNum builds the start-up
            // lists from the new array length.
            RefreshDataGridViewNum();
            UpdateChannelNum();
        }

        /// <summary>
        /// The channel array is resized to channelNum while the leading entries are kept. Growing
        /// from 16 to 20 keeps the 16 old entries and adds 4 new ChannelInfo objects, while
        /// shrinking from 20 to 16 drops the last 4.
        /// </summary>
        private void RefreshDataGridViewNum()
        {
            // The entries are copied field by field into new objects before the array is replaced.
            // Only the fields listed here carry over; everything else in a ChannelInfo is what its
            // constructor gives.
            ChannelInfo[] temp = new ChannelInfo[dataApplication.channelInfo.Length];
            for (int i = 0; i < dataApplication.channelInfo.Length; i++)
            {
                temp[i] = new ChannelInfo();
                temp[i].TxFreq = dataApplication.channelInfo[i].TxFreq;
                temp[i].RxFreq = dataApplication.channelInfo[i].RxFreq;
                temp[i].TxCtsDcs = dataApplication.channelInfo[i].TxCtsDcs;
                temp[i].RxCtsDcs = dataApplication.channelInfo[i].RxCtsDcs;
                temp[i].TxDoubleToneStart = dataApplication.channelInfo[i].TxDoubleToneStart;
                temp[i].TxDoubleToneEnd = dataApplication.channelInfo[i].TxDoubleToneEnd;
                temp[i].PowerMode = dataApplication.channelInfo[i].PowerMode;
                temp[i].DirectionOfFreqErr = dataApplication.channelInfo[i].DirectionOfFreqErr;
                temp[i].FrequencyStep = dataApplication.channelInfo[i].FrequencyStep;
                temp[i].Sq = dataApplication.channelInfo[i].Sq;
                temp[i].BandWide = dataApplication.channelInfo[i].BandWide;
                temp[i].Scramble = dataApplication.channelInfo[i].Scramble;
                temp[i].Compander = dataApplication.channelInfo[i].Compander;
                temp[i].FrequencyHopping = dataApplication.channelInfo[i].FrequencyHopping;
                temp[i].MeasureFreq = dataApplication.channelInfo[i].MeasureFreq;
                temp[i].Code = dataApplication.channelInfo[i].Code;
                temp[i].ChName = dataApplication.channelInfo[i].ChName;
            }
            // Every slot gets a new ChannelInfo before the copy-back, so slots beyond the old
            // length are never null. UpdateChannelNum reads RxFreq from every slot and would fail
            // on a null entry.
            dataApplication.channelInfo = new ChannelInfo[channelNum];
            for (int i = 0; i < channelNum; i++)
            {
                dataApplication.channelInfo[i] = new ChannelInfo();
            }
            if (temp.Length <= channelNum)
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    dataApplication.channelInfo[i] = temp[i];
                }
            }
            else
            {
                for (int i = 0; i < channelNum; i++)
                {
                    dataApplication.channelInfo[i] = temp[i];
                }
            }
            dataGridView1.Rows.Clear();
            DataGridView1_Init();
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //判断是否是指定单元格
            if (dataGridView1.CurrentCell.ColumnIndex == (int)DGV_ANA_IDX.CHANNELNAME)
            {
            }
        }

        /// <summary>
        /// In the channel-name column, characters from U+4E00 to U+9FBB, the CJK Unified Ideographs
        /// range, are swallowed and never reach the cell. Other columns and characters pass
        /// through.
        /// </summary>
        private void TextBoxDec_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (dataGridView1.CurrentCell.ColumnIndex == (int)DGV_ANA_IDX.CHANNELNAME)
            {
                if (e.KeyChar >= 0x4e00 && e.KeyChar <= 0x9fbb)
                    e.Handled = true;
            }
        }

        private void txt_ChannelNum_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lists the 1-based numbers of the channels that have a receive frequency and refills both
        /// start-up lists with them. It then selects the stored start-up channel, or the next
        /// listed number above it.
        /// </summary>
        private void UpdateChannelNum()
        {
            List<string> list = new List<string>();
            int j = 0;
            for (j = 0; j < dataApplication.channelInfo.Length; j++)
            {
                // Only the empty string counts as unset, so a null RxFreq still lists that
                // channel.
                if (dataApplication.channelInfo[j].RxFreq != "")
                {
                    list.Add((j + 1).ToString());
                }
            }
            // The stored numbers are read before the lists are cleared and reselected. Selection
            // changes can overwrite StartUpChNumA and StartUpChNumB through the
            // SelectedIndexChanged handlers further down.
            string str = dataApplication.anaBasicInfo.StartUpChNumA.ToString();
            string strB = dataApplication.anaBasicInfo.StartUpChNumB.ToString();
            comboBox_StartUpChA.Items.Clear();
            comboBox_StartUpChB.Items.Clear();
            comboBox_StartUpChA.Items.AddRange(list.ToArray());
            comboBox_StartUpChB.Items.AddRange(list.ToArray());
            int chA = Int32.Parse(str);
            int chB = Int32.Parse(strB);
            // IndexOf matches whole item strings. With listed items "1", "2" and "5" and a stored
            // number of 3, the search tries "3", "4" and "5" and selects "5". A stored number of 6
            // tries "6", "7" and "8", finds none and falls back to the first item. The search only
            // goes upward and tries at most list.Count numbers.
            for ( j = 0; j < list.Count; j++)
            {


                if (comboBox_StartUpChA.Items.IndexOf((chA + j).ToString()) >= 0)
                {
                    comboBox_StartUpChA.SelectedIndex = (comboBox_StartUpChA.Items.IndexOf((chA + j).ToString()));
                    break;
                }
            }
            // j equals list.Count only when the loop ended without a match. Then the first listed
            // channel is used, if any is listed.
            if (j == list.Count && j > 0)
            {
                comboBox_StartUpChA.SelectedIndex = 0;
            }
            for (j = 0; j < list.Count; j++)
            {

                if (comboBox_StartUpChB.Items.IndexOf((chB + j).ToString()) >= 0)
                {
                    comboBox_StartUpChB.SelectedIndex = (comboBox_StartUpChB.Items.IndexOf((chB + j).ToString()));
                    break;
                }
            }
            if (j == list.Count && j > 0)
            {
                comboBox_StartUpChB.SelectedIndex = 0;
            }
            
            // The stored numbers are written back from the selection so they always name a listed
            // channel. Channel numbers are at most 128, so they fit in a byte. With no channel
            // listed nothing is selected and the stored numbers stay.
            if (list.Count > 0)
            {
                dataApplication.anaBasicInfo.StartUpChNumA = Convert.ToByte(comboBox_StartUpChA.Text);
                dataApplication.anaBasicInfo.StartUpChNumB = Convert.ToByte(comboBox_StartUpChB.Text);
            }
            // channelNumCopy records the channel count these lists were built for.
            channelNumCopy = channelNum;
        }
        private void LoadData(AnaBasicInfo data)
        {
            // Selects the stored start-up channel when it is listed, otherwise the first item; an
            // empty list is left with no selection (IndexOf gives -1). Nothing is written back to
            // the data here.
            if (comboBox_StartUpChA.Items.IndexOf(data.StartUpChNumA.ToString()) < 0 && comboBox_StartUpChA.Items.Count > 0)
            {
                comboBox_StartUpChA.SelectedIndex = 0;
            }
            else
            {
                // When the stored number is not listed and the list is empty, IndexOf gives -1,
                // and that -1 is what gets assigned.
                int num = comboBox_StartUpChA.Items.IndexOf(data.StartUpChNumA.ToString());
                comboBox_StartUpChA.SelectedIndex = num;
            }
            if (comboBox_StartUpChB.Items.IndexOf(data.StartUpChNumB.ToString()) < 0 && comboBox_StartUpChB.Items.Count > 0)
            {
                comboBox_StartUpChB.SelectedIndex = 0;
            }
            else
            {
                int num = comboBox_StartUpChB.Items.IndexOf(data.StartUpChNumB.ToString());
                comboBox_StartUpChB.SelectedIndex = num;
            }

        }


        private void comboBox_ChannelModeA_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void comboBox_StartUpChA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected text is a channel number from UpdateChannelNum's list. Those numbers
            // are at most 128, so Convert.ToByte can hold them.
            dataApplication.anaBasicInfo.StartUpChNumA = Convert.ToByte(comboBox_StartUpChA.Text);
        }

        private void comboBox_StartUpChB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as the A-side handler, for the B-side start-up channel.
            dataApplication.anaBasicInfo.StartUpChNumB = Convert.ToByte(comboBox_StartUpChB.Text);
        }

        /// <summary>
        /// Normalises the receive tone text when the box loses focus. The text is uppercased, and
        /// text that matches a list item is kept as it is. Other text is accepted in two forms:
        /// 'D', two digits 0–7, a digit 1–7, then 'I' or 'N' (so "d023n" becomes "D023N"), or a
        /// number from 25 to 260 shown with one decimal. Anything else becomes the first list item,
        /// and empty text is left as it is.
        /// </summary>
        private void comboBox_RxCTS1_Leave(object sender, EventArgs e)
        {
            if (comboBox_RxCTS1.Text != null)
            {
                string strTemp = comboBox_RxCTS1.Text;
            strTemp = strTemp.ToUpper();
                int index = comboBox_RxCTS1.Items.IndexOf(strTemp);
                if (index == -1)  //没包含
                {
                    decimal value = 0;
                    int length = strTemp.Length;
                   if (strTemp != null && length != 0)
                    {
                        //将数据处理成符合条件的数据
                        if (strTemp[0] == 'D' && length >= 5)//DCS数据判定
                        {
                            if (strTemp[1] >= '0' && strTemp[1] <= '7')
                            {
                                if (strTemp[2] >= '0' && strTemp[2] <= '7')
                                {
                                    if (strTemp[3] >= '1' && strTemp[3] <= '7')
                                    {
                                        if (strTemp[4] == 'I' || strTemp[4] == 'N')
                                        {
                                            comboBox_RxCTS1.Text = strTemp;
                                            return;
                                        }
                                    }
                                }
                            }
                            comboBox_RxCTS1.Text = comboBox_RxCTS1.Items[0].ToString();
                        }
                        else
                        {
                            try
                            {
                                // Numbers are cut to one decimal, not rounded. "88" becomes
                                // "88.0", "67.05" becomes "67.0" and "88.50" becomes "88.5",
                                // because decimal keeps the typed trailing zero. Values outside
                                // 25..260, or text that does not parse, become the first item.
                                value = decimal.Parse(strTemp);
                                if (value >= 25 && value <= 260)
                                {
                                    string strT = value.ToString();
                                    int pt = strT.IndexOf('.');
                                    if (pt == -1)
                                    {
                                        strT = strT + ".0";
                                    }
                                    else if (pt == strT.Length - 1)
                                    {
                                        strT = strT + "0";
                                    }
                                    else
                                    {
                                        if (pt != strT.Length - 2)
                                        {
                                            // Remove(pt + 2, Length − pt − 2) keeps exactly one
                                            // digit after the point. For "123.456", pt is 3 and
                                            // the length is 7, so Remove(5, 2) leaves "123.4".
                                            strT = strT.Remove(pt + 2, strT.Length - 1 - (pt + 1));
                                        }
                                    }

                                    comboBox_RxCTS1.Text = strT;
                                }
                                else
                                {
                                    comboBox_RxCTS1.Text = comboBox_RxCTS1.Items[0].ToString();
                                }
                            }
                            catch
                            {
                                comboBox_RxCTS1.Text = comboBox_RxCTS1.Items[0].ToString();
                            }
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    comboBox_RxCTS1.Text = strTemp;
                }
            }
            else
            {
                // Null text shows message 11 with title 12 and then falls back to the first list
                // item.
                MessageBox.Show(MARKEDWORDS_TABLE[11],
                                MARKEDWORDS_TABLE[12],
                                MessageBoxButtons.OK);
                comboBox_RxCTS1.Text = comboBox_RxCTS1.Items[0].ToString();
            }
        }
            
        /// <summary>
        /// Applies the same rules as the receive tone handler to the transmit tone box: listed
        /// items and valid 'D' codes are kept uppercased, numbers from 25 to 260 are cut to one
        /// decimal, and anything else becomes the first item.
        /// </summary>
        private void comboBox_TxCTS1_Leave(object sender, EventArgs e)
        {
            if (comboBox_TxCTS1.Text != null)
            {
                string strTemp = comboBox_TxCTS1.Text;
                strTemp = strTemp.ToUpper();
                int index = comboBox_TxCTS1.Items.IndexOf(strTemp);
                if (index == -1)  //没包含
                {
                    decimal value = 0;
                    int length = strTemp.Length;
                   if (strTemp != null && length != 0)
                    {
                        //将数据处理成符合条件的数据
                        if (strTemp[0] == 'D' && length >= 5)//DCS数据判定
                        {
                            if (strTemp[1] >= '0' && strTemp[1] <= '7')
                            {
                                if (strTemp[2] >= '0' && strTemp[2] <= '7')
                                {
                                    if (strTemp[3] >= '1' && strTemp[3] <= '7')
                                    {
                                        if (strTemp[4] == 'I' || strTemp[4] == 'N')
                                        {
                                            comboBox_TxCTS1.Text = strTemp;
                                            return;
                                        }
                                    }
                                }
                            }
                            comboBox_TxCTS1.Text = comboBox_TxCTS1.Items[0].ToString();
                        }
                        else
                        {
                            try
                            {
                                value = decimal.Parse(strTemp);
                                if (value >= 25 && value <= 260)
                                {
                                    string strT = value.ToString();
                                    int pt = strT.IndexOf('.');
                                    if (pt == -1)
                                    {
                                        strT = strT + ".0";
                                    }
                                    else if (pt == strT.Length - 1)
                                    {
                                        strT = strT + "0";
                                    }
                                    else
                                    {
                                        if (pt != strT.Length - 2)
                                        {
                                            strT = strT.Remove(pt + 2, strT.Length - 1 - (pt + 1));
                                        }
                                    }
                                    comboBox_TxCTS1.Text = strT;
                                }
                                else
                                {
                                    comboBox_TxCTS1.Text = comboBox_TxCTS1.Items[0].ToString();
                                }
                            }
                            catch
                            {
                                comboBox_TxCTS1.Text = comboBox_TxCTS1.Items[0].ToString();
                            }
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    comboBox_TxCTS1.Text = strTemp;
                }
            }
            else
            {
                MessageBox.Show(MARKEDWORDS_TABLE[11],
                                MARKEDWORDS_TABLE[12],
                                MessageBoxButtons.OK);
                comboBox_TxCTS1.Text = comboBox_TxCTS1.Items[0].ToString();
            }
        }

    }
}
