/*
 * Checks and normalizes the tone entries in the receive and transmit combo boxes when focus leaves
 * them, swaps the "Off" tone label between its English and Chinese forms, and formats frequency
 * text into a fixed pattern with the dot after the third digit. Each Leave handler uppercases the
 * text and keeps it if it is a list item. Otherwise it accepts either a D-prefixed code or a
 * number from 25 to 260 shown with one decimal, and falls back to the first list item. The two
 * handlers differ only in which combo box they read and write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;
using System.Security.Cryptography;

using CPS_NoneDisplay.Data;

using System.Management;

namespace CPS_NoneDisplay
{
    public partial class FormMain : Form
    {
        private void comboBox_RxCTS2_Leave(object sender, EventArgs e)
        {
            // If the text is null, the message from entries 11 and 12 of MARKEDWORDS_TABLE is
            // shown and the box is reset to its first item.
            if (comboBox_RxCTS2.Text != null)
            {
                string strCts = comboBox_RxCTS2.Text;
                strCts = strCts.ToUpper();
                // The uppercased text is looked up in Items, so lowercase input that matches an
                // item is accepted and written back in uppercase.
                int index = comboBox_RxCTS2.Items.IndexOf(strCts);
                if (index == -1)
                {
                    decimal cts;
                    cts = 0;
                    int len = strCts.Length;
                    // Empty text falls through to the empty else branch and is left as it is.
                    if (strCts != null && len != 0)
                    {
                        if (strCts[0] == 'D' && len >= 5)
                        {
                            if (strCts[1] >= '0' && strCts[1] <= '7' &&
                                 strCts[2] >= '0' && strCts[2] <= '7' &&
                                 strCts[3] >= '1' && strCts[3] <= '7' &&
                                 (strCts[4] == 'I' || strCts[4] == 'N'))
                            {
                                // The whole uppercased string is kept, including anything after
                                // the fifth character.
                                comboBox_RxCTS2.Text = strCts;
                                return;
                            }
                            // A D code that fails the character checks is replaced by the first
                            // list item.
                            comboBox_RxCTS2.Text = comboBox_RxCTS2.Items[0].ToString();
                        }
                        else
                        {
                            //strCtsがDcssでない場合
                            try
                            {
                                // Any text that does not parse as a decimal throws and is caught
                                // below, which resets the box to the first item.
                                cts = Decimal.Parse(strCts.ToString());
                                // The range is inclusive, so 25 and 260 are accepted and 24.9 is
                                // rejected.
                                if (cts >= 25 && cts <= 260)
                                {
                                    // The decimal's own text keeps the scale that was typed, so
                                    // "88.50" stays "88.50" here and is trimmed below.
                                    string strctsVal = cts.ToString();
                                    int index_tmp = strctsVal.IndexOf('.');
                                    if (index_tmp == -1)
                                    {
                                        // A whole number gets one decimal place, for example 88
                                        // becomes "88.0".
                                        strctsVal += ".0";
                                    }
                                    else
                                    {
                                        if (index_tmp == strctsVal.Length - 1)
                                        {
                                            strctsVal += "0";
                                        }
                                        else
                                        {
                                            if (index_tmp != strctsVal.Length - 2)
                                            {
                                                // Everything after the first decimal digit is cut
                                                // off without rounding. For "88.57" the dot is at 2,
                                                // so Remove(4, 1) gives "88.5".
                                                strctsVal = strctsVal.Remove(index_tmp + 2, (strctsVal.Length - 1) - (index_tmp + 1));
                                            }
                                        }
                                    }
                                    comboBox_RxCTS2.Text = strctsVal;
                                }
                                else
                                {
                                    comboBox_RxCTS2.Text = comboBox_RxCTS2.Items[0].ToString();
                                }
                            }
                            catch
                            {
                                comboBox_RxCTS2.Text = comboBox_RxCTS2.Items[0].ToString();
                            }
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    comboBox_RxCTS2.Text = strCts;
                }
            }
            else
            {
                // Message text and caption come from entries 11 and 12 of MARKEDWORDS_TABLE.
                MessageBox.Show(MARKEDWORDS_TABLE[11], MARKEDWORDS_TABLE[12], MessageBoxButtons.OK);
                comboBox_RxCTS2.Text = comboBox_RxCTS2.Items[0].ToString();
            }
        }
        /// <summary>
        /// Does the same checks and formatting as the receive handler, but on the transmit combo
        /// box.
        /// </summary>
        private void comboBox_TxCTS2_Leave(object sender, EventArgs e)
        {
            if (comboBox_TxCTS2.Text != null)
            {
                string strCts = comboBox_TxCTS2.Text;
                strCts = strCts.ToUpper();
                int index = comboBox_TxCTS2.Items.IndexOf(strCts);
                if (index == -1)
                {
                    decimal cts;
                    cts = 0;
                    int len = strCts.Length;
                    if (strCts != null && len != 0)
                    {
                        /*strCtsがDcssの場合*/
                        if (strCts[0] == 'D' && len >= 5)
                        {
                            if (strCts[1] >= '0' && strCts[1] <= '7' &&
                                 strCts[2] >= '0' && strCts[2] <= '7' &&
                                 strCts[3] >= '1' && strCts[3] <= '7' &&
                                 (strCts[4] == 'I' || strCts[4] == 'N'))
                            {
                                comboBox_TxCTS2.Text = strCts;
                                return;
                            }
                            comboBox_TxCTS2.Text = comboBox_TxCTS2.Items[0].ToString();
                        }
                        else
                        {
                            //strCtsがDcssでない場合
                            try
                            {
                                // The same inclusive 25 to 260 check and one-decimal trimming as
                                // the receive handler follow.
                                cts = Decimal.Parse(strCts.ToString());
                                if (cts >= 25 && cts <= 260)
                                {
                                    string strctsVal = cts.ToString();
                                    int index_tmp = strctsVal.IndexOf('.');
                                    if (index_tmp == -1)
                                    {
                                        strctsVal += ".0";
                                    }
                                    else
                                    {
                                        if (index_tmp == strctsVal.Length - 1)
                                        {
                                            strctsVal += "0";
                                        }
                                        else
                                        {
                                            if (index_tmp != strctsVal.Length - 2)
                                            {
                                                strctsVal = strctsVal.Remove(index_tmp + 2, (strctsVal.Length - 1) - (index_tmp + 1));
                                            }
                                        }
                                    }
                                    comboBox_TxCTS2.Text = strctsVal;
                                }
                                else
                                {
                                    comboBox_TxCTS2.Text = comboBox_TxCTS2.Items[0].ToString();
                                }
                            }
                            catch
                            {
                                comboBox_TxCTS2.Text = comboBox_TxCTS2.Items[0].ToString();
                            }
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    comboBox_TxCTS2.Text = strCts;
                }
            }
            else
            {
                MessageBox.Show(MARKEDWORDS_TABLE[11], MARKEDWORDS_TABLE[12], MessageBoxButtons.OK);
                comboBox_TxCTS2.Text = comboBox_TxCTS2.Items[0].ToString();
            }
        }

        /// <summary>
        /// Changes the "Off" tone label of both the receive and transmit fields to match the
        /// current language. Any other value, or any other language, leaves the fields unchanged.
        /// </summary>
        private void CtcssCheck(ChannelInfo channelInfo)
        {
            if (language == "English")
            {
                if (channelInfo.RxCtsDcs == "关闭")
                    channelInfo.RxCtsDcs = "Off";
                if (channelInfo.TxCtsDcs == "关闭")
                    channelInfo.TxCtsDcs = "Off";
            }
            else if (language == "Chinese")
            {
                if (channelInfo.RxCtsDcs == "Off")
                    channelInfo.RxCtsDcs = "关闭";
                if (channelInfo.TxCtsDcs == "Off")
                    channelInfo.TxCtsDcs = "关闭";
            }
        }

        /// <summary>
        /// Returns a frequency string with the dot after the third digit, right-padded with zeros
        /// to ten characters. Null or empty input returns an empty string. Longer input is never
        /// cut down.
        /// </summary>
        private string ChannelFrequencyProcessing(string frequency)
        {
            string channelFrequency = "";

            if (string.IsNullOrEmpty(frequency))
            {
                return channelFrequency;
            }

            if (frequency.Length < 3)
            {
                // Fewer than three characters lose any dot and are padded with zeros up to the
                // three-digit whole part, so "43" becomes "430.000000" and "4." "400.000000".
                return frequency.Replace(".", "").PadRight(3, '0').Insert(3, ".").PadRight(10, '0');
            }

            if (frequency.Contains("."))
            {
                // A dot that is not at position 3 is removed and put back at position 3. For
                // example "43.5" becomes "435" and then "435.000000", and "4305.1" becomes
                // "430.510000".
                if (frequency.IndexOf(".") != 3)
                {
                    frequency = frequency.Replace(".", "").PadRight(3, '0');
                    channelFrequency = frequency.Insert(3, ".").PadRight(10, '0');
                }
                else
                {
                    // A dot already at position 3 only gets zero padding, so "438.5" becomes
                    // "438.500000".
                    channelFrequency = frequency.PadRight(10, '0');
                }
                return channelFrequency;
            }

            // Input without a dot gets one inserted after the third digit, so "4385" becomes
            // "438.5" and then "438.500000".
            channelFrequency = frequency.Insert(3, ".").PadRight(10, '0');
            return channelFrequency;
        }

        /// <summary>
        /// Disposes the form's components container when called with disposing true, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
