/*
 * Copies a loaded DataApplication into the form's own dataApplication and shows its channel list
 * and VFO values on the form. reLoadDataApplication copies every setting field into the objects
 * the form already holds, refreshes the VFO text and combo boxes, then calls UpdateChannelNum. It
 * does not touch dataGridView1, so DataGridView1_LoadData must run afterwards to rebuild the grid
 * from channelInfo. DataGridView1_LoadData fills one grid row per channel. Unset channels get a
 * locked row, unnamed channels get a default name, and receive frequencies outside
 * theMinFreq..theMaxFreq are cleared. UpdateCTSCDS writes an edited RxCtsDcs or TxCtsDcs cell back
 * into the channel, copying a receive edit to the transmit side as well.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;
using DevComponents.DotNetBar;

namespace CPS_NoneDisplay
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Updates the form's existing dataApplication objects field by field instead of replacing
		/// the reference, so the same instances stay in place. Fields that are not listed here keep
		/// their previous values. If dat or any of its sub-objects is null, a
		/// NullReferenceException is thrown partway through, and the fields already copied stay
		/// changed.
		/// </summary>
		private void reLoadDataApplication(DataApplication dat)
		{
			// Intercom settings come first; the order of the groups has no effect, because each
			// assignment is independent.
			this.dataApplication.intercomBasicInfo.ToneQuality = dat.intercomBasicInfo.ToneQuality;
			this.dataApplication.intercomBasicInfo.SingleCallTimeOut = dat.intercomBasicInfo.SingleCallTimeOut;
			this.dataApplication.intercomBasicInfo.TxVolume = dat.intercomBasicInfo.TxVolume;
			this.dataApplication.intercomBasicInfo.RxVolume = dat.intercomBasicInfo.RxVolume;
			this.dataApplication.intercomBasicInfo.NetworkSet = dat.intercomBasicInfo.NetworkSet;
			this.dataApplication.intercomBasicInfo.SwitchPlatform = dat.intercomBasicInfo.SwitchPlatform;
			this.dataApplication.intercomBasicInfo.EarphoneVolume = dat.intercomBasicInfo.EarphoneVolume;
			this.dataApplication.intercomBasicInfo.SpkVolume = dat.intercomBasicInfo.SpkVolume;
			this.dataApplication.intercomBasicInfo.VolumeAuto = dat.intercomBasicInfo.VolumeAuto;
			// Analog basic settings, including the A and B channel mode and start-up channel
			// pairs, are copied as plain values.
			this.dataApplication.anaBasicInfo.Scan = dat.anaBasicInfo.Scan;
			this.dataApplication.anaBasicInfo.ChannelMode = dat.anaBasicInfo.ChannelMode;
			this.dataApplication.anaBasicInfo.SingleToneFrequency = dat.anaBasicInfo.SingleToneFrequency;
			this.dataApplication.anaBasicInfo.DoubleToneTime = dat.anaBasicInfo.DoubleToneTime;
			this.dataApplication.anaBasicInfo.DoubleToneGroup = dat.anaBasicInfo.DoubleToneGroup;
			this.dataApplication.anaBasicInfo.TxTimeOut = dat.anaBasicInfo.TxTimeOut;
			this.dataApplication.anaBasicInfo.ScrambleFreq = dat.anaBasicInfo.ScrambleFreq;
			this.dataApplication.anaBasicInfo.StartUpChNum = dat.anaBasicInfo.StartUpChNum;
			this.dataApplication.anaBasicInfo.SelectFreq = dat.anaBasicInfo.SelectFreq;
			this.dataApplication.anaBasicInfo.ChannelModeA = dat.anaBasicInfo.ChannelModeA;
			this.dataApplication.anaBasicInfo.ChannelModeB = dat.anaBasicInfo.ChannelModeB;
			this.dataApplication.anaBasicInfo.StartUpChNumA = dat.anaBasicInfo.StartUpChNumA;
			this.dataApplication.anaBasicInfo.StartUpChNumB = dat.anaBasicInfo.StartUpChNumB;
			this.dataApplication.anaBasicInfo.AirborneFreq = dat.anaBasicInfo.AirborneFreq;
			// Radio basic settings are copied the same way as the groups above, one property at a
			// time.
			this.dataApplication.radioBasicSetInfo.BackLightTime = dat.radioBasicSetInfo.BackLightTime;
			this.dataApplication.radioBasicSetInfo.KeyTone = dat.radioBasicSetInfo.KeyTone;
			this.dataApplication.radioBasicSetInfo.AutoKeyLock = dat.radioBasicSetInfo.AutoKeyLock;
			this.dataApplication.radioBasicSetInfo.ResetData = dat.radioBasicSetInfo.ResetData;
			this.dataApplication.radioBasicSetInfo.BackgroundTheme = dat.radioBasicSetInfo.BackgroundTheme;
			this.dataApplication.radioBasicSetInfo.StartUpVoice = dat.radioBasicSetInfo.StartUpVoice;
			this.dataApplication.radioBasicSetInfo.MenuVoice = dat.radioBasicSetInfo.MenuVoice;
			this.dataApplication.radioBasicSetInfo.LanguageMenu = dat.radioBasicSetInfo.LanguageMenu;
			// Radio function settings are copied in the same way, ending with NowPlatform.
			this.dataApplication.radioFuncSetInfo.IntercomSwitch = dat.radioFuncSetInfo.IntercomSwitch;
			this.dataApplication.radioFuncSetInfo.AnaSwitch = dat.radioFuncSetInfo.AnaSwitch;
			this.dataApplication.radioFuncSetInfo.RxPriority = dat.radioFuncSetInfo.RxPriority;
			this.dataApplication.radioFuncSetInfo.Transfer = dat.radioFuncSetInfo.Transfer;
			this.dataApplication.radioFuncSetInfo.Polling = dat.radioFuncSetInfo.Polling;
			this.dataApplication.radioFuncSetInfo.GpsSwitch = dat.radioFuncSetInfo.GpsSwitch;
			this.dataApplication.radioFuncSetInfo.SB1Select = dat.radioFuncSetInfo.SB1Select;
			this.dataApplication.radioFuncSetInfo.SB2Select = dat.radioFuncSetInfo.SB2Select;
			this.dataApplication.radioFuncSetInfo.SaveBattery = dat.radioFuncSetInfo.SaveBattery;
			this.dataApplication.radioFuncSetInfo.BackLightLv = dat.radioFuncSetInfo.BackLightLv;
			this.dataApplication.radioFuncSetInfo.MainChSelect = dat.radioFuncSetInfo.MainChSelect;
			this.dataApplication.radioFuncSetInfo.SimSwitch = dat.radioFuncSetInfo.SimSwitch;
			this.dataApplication.radioFuncSetInfo.SimSwitchmode = dat.radioFuncSetInfo.SimSwitchmode;
			this.dataApplication.radioFuncSetInfo.PttTone = dat.radioFuncSetInfo.PttTone;
			this.dataApplication.radioFuncSetInfo.TimeZone = dat.radioFuncSetInfo.TimeZone;
			this.dataApplication.radioFuncSetInfo.IncomingTone = dat.radioFuncSetInfo.IncomingTone;
			this.dataApplication.radioFuncSetInfo.RxStartTone = dat.radioFuncSetInfo.RxStartTone;
			this.dataApplication.radioFuncSetInfo.TxStartTone = dat.radioFuncSetInfo.TxStartTone;
			this.dataApplication.radioFuncSetInfo.RxEndTone = dat.radioFuncSetInfo.RxEndTone;
			this.dataApplication.radioFuncSetInfo.DoubleGuard = dat.radioFuncSetInfo.DoubleGuard;
			this.dataApplication.radioFuncSetInfo.NowPlatform = dat.radioFuncSetInfo.NowPlatform;
			// The loop bound is the form's own channel count, so dat.channelInfo must have at
			// least as many entries; a shorter array throws IndexOutOfRangeException partway
			// through. Any extra entries in dat are ignored.
			for (int i = 0; i < this.dataApplication.channelInfo.Length; i++)
			{
				// Each channel's properties are copied into the existing channel object at the
				// same index, so channel i in dat becomes channel i here.
				this.dataApplication.channelInfo[i].ChName = dat.channelInfo[i].ChName;
				this.dataApplication.channelInfo[i].RxFreq = dat.channelInfo[i].RxFreq;
				this.dataApplication.channelInfo[i].TxFreq = dat.channelInfo[i].TxFreq;
				this.dataApplication.channelInfo[i].FreqErrFrequency = dat.channelInfo[i].FreqErrFrequency;
				this.dataApplication.channelInfo[i].RxCtsDcs = dat.channelInfo[i].RxCtsDcs;
				this.dataApplication.channelInfo[i].TxCtsDcs = dat.channelInfo[i].TxCtsDcs;
				this.dataApplication.channelInfo[i].TxDoubleToneStart = dat.channelInfo[i].TxDoubleToneStart;
				this.dataApplication.channelInfo[i].TxDoubleToneEnd = dat.channelInfo[i].TxDoubleToneEnd;
				this.dataApplication.channelInfo[i].PowerMode = dat.channelInfo[i].PowerMode;
				this.dataApplication.channelInfo[i].DirectionOfFreqErr = dat.channelInfo[i].DirectionOfFreqErr;
				this.dataApplication.channelInfo[i].FrequencyStep = dat.channelInfo[i].FrequencyStep;
				this.dataApplication.channelInfo[i].Sq = dat.channelInfo[i].Sq;
				this.dataApplication.channelInfo[i].BandWide = dat.channelInfo[i].BandWide;
				this.dataApplication.channelInfo[i].Scramble = dat.channelInfo[i].Scramble;
				this.dataApplication.channelInfo[i].MeasureFreq = dat.channelInfo[i].MeasureFreq;
				this.dataApplication.channelInfo[i].FrequencyHopping = dat.channelInfo[i].FrequencyHopping;
				this.dataApplication.channelInfo[i].Compander = dat.channelInfo[i].Compander;
				this.dataApplication.channelInfo[i].Code = dat.channelInfo[i].Code;
			}
			// The VFO record holds five parallel sets of each property: one with no suffix and
			// four suffixed 1 to 4. Each set is copied name for name, so for example RxFreq3 goes
			// only to RxFreq3.
			this.dataApplication.vfoChannelInfo.ChName = dat.vfoChannelInfo.ChName;
			this.dataApplication.vfoChannelInfo.ChName1 = dat.vfoChannelInfo.ChName1;
			this.dataApplication.vfoChannelInfo.ChName2 = dat.vfoChannelInfo.ChName2;
			this.dataApplication.vfoChannelInfo.ChName3 = dat.vfoChannelInfo.ChName3;
			this.dataApplication.vfoChannelInfo.ChName4 = dat.vfoChannelInfo.ChName4;
			this.dataApplication.vfoChannelInfo.RxFreq = dat.vfoChannelInfo.RxFreq;
			this.dataApplication.vfoChannelInfo.RxFreq1 = dat.vfoChannelInfo.RxFreq1;
			this.dataApplication.vfoChannelInfo.RxFreq2 = dat.vfoChannelInfo.RxFreq2;
			this.dataApplication.vfoChannelInfo.RxFreq3 = dat.vfoChannelInfo.RxFreq3;
			this.dataApplication.vfoChannelInfo.RxFreq4 = dat.vfoChannelInfo.RxFreq4;
			this.dataApplication.vfoChannelInfo.TxFreq = dat.vfoChannelInfo.TxFreq;
			this.dataApplication.vfoChannelInfo.TxFreq1 = dat.vfoChannelInfo.TxFreq1;
			this.dataApplication.vfoChannelInfo.TxFreq2 = dat.vfoChannelInfo.TxFreq2;
			this.dataApplication.vfoChannelInfo.TxFreq3 = dat.vfoChannelInfo.TxFreq3;
			this.dataApplication.vfoChannelInfo.TxFreq4 = dat.vfoChannelInfo.TxFreq4;
			this.dataApplication.vfoChannelInfo.FreqErrFrequency = dat.vfoChannelInfo.FreqErrFrequency;
			this.dataApplication.vfoChannelInfo.FreqErrFrequency1 = dat.vfoChannelInfo.FreqErrFrequency1;
			this.dataApplication.vfoChannelInfo.FreqErrFrequency2 = dat.vfoChannelInfo.FreqErrFrequency2;
			this.dataApplication.vfoChannelInfo.FreqErrFrequency3 = dat.vfoChannelInfo.FreqErrFrequency3;
			this.dataApplication.vfoChannelInfo.FreqErrFrequency4 = dat.vfoChannelInfo.FreqErrFrequency4;
			this.dataApplication.vfoChannelInfo.RxCtsDcs = dat.vfoChannelInfo.RxCtsDcs;
			this.dataApplication.vfoChannelInfo.RxCtsDcs1 = dat.vfoChannelInfo.RxCtsDcs1;
			this.dataApplication.vfoChannelInfo.RxCtsDcs2 = dat.vfoChannelInfo.RxCtsDcs2;
			this.dataApplication.vfoChannelInfo.RxCtsDcs3 = dat.vfoChannelInfo.RxCtsDcs3;
			this.dataApplication.vfoChannelInfo.RxCtsDcs4 = dat.vfoChannelInfo.RxCtsDcs4;
			this.dataApplication.vfoChannelInfo.TxCtsDcs = dat.vfoChannelInfo.TxCtsDcs;
			this.dataApplication.vfoChannelInfo.TxCtsDcs1 = dat.vfoChannelInfo.TxCtsDcs1;
			this.dataApplication.vfoChannelInfo.TxCtsDcs2 = dat.vfoChannelInfo.TxCtsDcs2;
			this.dataApplication.vfoChannelInfo.TxCtsDcs3 = dat.vfoChannelInfo.TxCtsDcs3;
			this.dataApplication.vfoChannelInfo.TxCtsDcs4 = dat.vfoChannelInfo.TxCtsDcs4;
			this.dataApplication.vfoChannelInfo.TxDoubleToneStart = dat.vfoChannelInfo.TxDoubleToneStart;
			this.dataApplication.vfoChannelInfo.TxDoubleToneStart1 = dat.vfoChannelInfo.TxDoubleToneStart1;
			this.dataApplication.vfoChannelInfo.TxDoubleToneStart2 = dat.vfoChannelInfo.TxDoubleToneStart2;
			this.dataApplication.vfoChannelInfo.TxDoubleToneStart3 = dat.vfoChannelInfo.TxDoubleToneStart3;
			this.dataApplication.vfoChannelInfo.TxDoubleToneStart4 = dat.vfoChannelInfo.TxDoubleToneStart4;
			this.dataApplication.vfoChannelInfo.TxDoubleToneEnd = dat.vfoChannelInfo.TxDoubleToneEnd;
			this.dataApplication.vfoChannelInfo.TxDoubleToneEnd1 = dat.vfoChannelInfo.TxDoubleToneEnd1;
			this.dataApplication.vfoChannelInfo.TxDoubleToneEnd2 = dat.vfoChannelInfo.TxDoubleToneEnd2;
			this.dataApplication.vfoChannelInfo.TxDoubleToneEnd3 = dat.vfoChannelInfo.TxDoubleToneEnd3;
			this.dataApplication.vfoChannelInfo.TxDoubleToneEnd4 = dat.vfoChannelInfo.TxDoubleToneEnd4;
			this.dataApplication.vfoChannelInfo.PowerMode = dat.vfoChannelInfo.PowerMode;
			this.dataApplication.vfoChannelInfo.PowerMode1 = dat.vfoChannelInfo.PowerMode1;
			this.dataApplication.vfoChannelInfo.PowerMode2 = dat.vfoChannelInfo.PowerMode2;
			this.dataApplication.vfoChannelInfo.PowerMode3 = dat.vfoChannelInfo.PowerMode3;
			this.dataApplication.vfoChannelInfo.PowerMode4 = dat.vfoChannelInfo.PowerMode4;
			this.dataApplication.vfoChannelInfo.DirectionOfFreqErr = dat.vfoChannelInfo.DirectionOfFreqErr;
			this.dataApplication.vfoChannelInfo.DirectionOfFreqErr1 = dat.vfoChannelInfo.DirectionOfFreqErr1;
			this.dataApplication.vfoChannelInfo.DirectionOfFreqErr2 = dat.vfoChannelInfo.DirectionOfFreqErr2;
			this.dataApplication.vfoChannelInfo.DirectionOfFreqErr3 = dat.vfoChannelInfo.DirectionOfFreqErr3;
			this.dataApplication.vfoChannelInfo.DirectionOfFreqErr4 = dat.vfoChannelInfo.DirectionOfFreqErr4;
			this.dataApplication.vfoChannelInfo.FrequencyStep = dat.vfoChannelInfo.FrequencyStep;
			this.dataApplication.vfoChannelInfo.FrequencyStep1 = dat.vfoChannelInfo.FrequencyStep1;
			this.dataApplication.vfoChannelInfo.FrequencyStep2 = dat.vfoChannelInfo.FrequencyStep2;
			this.dataApplication.vfoChannelInfo.FrequencyStep3 = dat.vfoChannelInfo.FrequencyStep3;
			this.dataApplication.vfoChannelInfo.FrequencyStep4 = dat.vfoChannelInfo.FrequencyStep4;
			this.dataApplication.vfoChannelInfo.Sq = dat.vfoChannelInfo.Sq;
			this.dataApplication.vfoChannelInfo.Sq1 = dat.vfoChannelInfo.Sq1;
			this.dataApplication.vfoChannelInfo.Sq2 = dat.vfoChannelInfo.Sq2;
			this.dataApplication.vfoChannelInfo.Sq3 = dat.vfoChannelInfo.Sq3;
			this.dataApplication.vfoChannelInfo.Sq4 = dat.vfoChannelInfo.Sq4;
			this.dataApplication.vfoChannelInfo.BandWide = dat.vfoChannelInfo.BandWide;
			this.dataApplication.vfoChannelInfo.BandWide1 = dat.vfoChannelInfo.BandWide1;
			this.dataApplication.vfoChannelInfo.BandWide2 = dat.vfoChannelInfo.BandWide2;
			this.dataApplication.vfoChannelInfo.BandWide3 = dat.vfoChannelInfo.BandWide3;
			this.dataApplication.vfoChannelInfo.BandWide4 = dat.vfoChannelInfo.BandWide4;
			this.dataApplication.vfoChannelInfo.Scramble = dat.vfoChannelInfo.Scramble;
			this.dataApplication.vfoChannelInfo.Scramble1 = dat.vfoChannelInfo.Scramble1;
			this.dataApplication.vfoChannelInfo.Scramble2 = dat.vfoChannelInfo.Scramble2;
			this.dataApplication.vfoChannelInfo.Scramble3 = dat.vfoChannelInfo.Scramble3;
			this.dataApplication.vfoChannelInfo.Scramble4 = dat.vfoChannelInfo.Scramble4;
			this.dataApplication.vfoChannelInfo.MeasureFreq = dat.vfoChannelInfo.MeasureFreq;
			this.dataApplication.vfoChannelInfo.MeasureFreq1 = dat.vfoChannelInfo.MeasureFreq1;
			this.dataApplication.vfoChannelInfo.MeasureFreq2 = dat.vfoChannelInfo.MeasureFreq2;
			this.dataApplication.vfoChannelInfo.MeasureFreq3 = dat.vfoChannelInfo.MeasureFreq3;
			this.dataApplication.vfoChannelInfo.MeasureFreq4 = dat.vfoChannelInfo.MeasureFreq4;
			this.dataApplication.vfoChannelInfo.FrequencyHopping = dat.vfoChannelInfo.FrequencyHopping;
			this.dataApplication.vfoChannelInfo.FrequencyHopping1 = dat.vfoChannelInfo.FrequencyHopping1;
			this.dataApplication.vfoChannelInfo.FrequencyHopping2 = dat.vfoChannelInfo.FrequencyHopping2;
			this.dataApplication.vfoChannelInfo.FrequencyHopping3 = dat.vfoChannelInfo.FrequencyHopping3;
			this.dataApplication.vfoChannelInfo.FrequencyHopping4 = dat.vfoChannelInfo.FrequencyHopping4;
			this.dataApplication.vfoChannelInfo.Compander = dat.vfoChannelInfo.Compander;
			this.dataApplication.vfoChannelInfo.Compander1 = dat.vfoChannelInfo.Compander1;
			this.dataApplication.vfoChannelInfo.Compander2 = dat.vfoChannelInfo.Compander2;
			this.dataApplication.vfoChannelInfo.Compander3 = dat.vfoChannelInfo.Compander3;
			this.dataApplication.vfoChannelInfo.Compander4 = dat.vfoChannelInfo.Compander4;
			this.dataApplication.vfoChannelInfo.Code = dat.vfoChannelInfo.Code;
			this.dataApplication.vfoChannelInfo.Code1 = dat.vfoChannelInfo.Code1;
			this.dataApplication.vfoChannelInfo.Code2 = dat.vfoChannelInfo.Code2;
			this.dataApplication.vfoChannelInfo.Code3 = dat.vfoChannelInfo.Code3;
			this.dataApplication.vfoChannelInfo.Code4 = dat.vfoChannelInfo.Code4;
			// The VFO text boxes are refreshed from the values just copied, in the same order and
			// with the same pairing as the block at the end of DataGridView1_LoadData.
			this.textBox_RxFreq.Text = this.dataApplication.vfoChannelInfo.RxFreq;
			this.textBox_RxFreq1.Text = this.dataApplication.vfoChannelInfo.RxFreq1;
			this.textBox_RxFreq2.Text = this.dataApplication.vfoChannelInfo.RxFreq2;
			this.textBox_RxFreq3.Text = this.dataApplication.vfoChannelInfo.RxFreq3;
			this.textBox_RxFreq4.Text = this.dataApplication.vfoChannelInfo.RxFreq4;
			this.textBox_TxFreq.Text = this.dataApplication.vfoChannelInfo.TxFreq;
			this.textBox_TxFreq1.Text = this.dataApplication.vfoChannelInfo.TxFreq1;
			this.textBox_TxFreq2.Text = this.dataApplication.vfoChannelInfo.TxFreq2;
			this.textBox_TxFreq3.Text = this.dataApplication.vfoChannelInfo.TxFreq3;
			this.textBox_TxFreq4.Text = this.dataApplication.vfoChannelInfo.TxFreq4;
			this.textBox_ErrFreq.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency;
			this.textBox_ErrFreq1.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency1;
			this.textBox_ErrFreq2.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency2;
			this.textBox_ErrFreq3.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency3;
			this.textBox_ErrFreq4.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency4;
			// SelectedIndex must lie between -1 and the combo box's item count minus one,
			// otherwise WinForms throws ArgumentOutOfRangeException. Each DirectionOfFreqErr value
			// must therefore be a valid index into its combo box's items.
			this.comboBox_ErrDir.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr;
			this.comboBox_ErrDir1.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr1;
			this.comboBox_ErrDir2.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr2;
			this.comboBox_ErrDir3.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr3;
			this.comboBox_ErrDir4.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr4;
			// Runs only after every field and VFO control above has been updated, so it sees the
			// complete reloaded data.
			this.UpdateChannelNum();
		}

		/// <summary>
		/// Rebuilds every grid row from channelInfo, using row i for channel i. The grid must
		/// already have at least channelInfo.Length rows. Besides updating the display, it also
		/// writes default names and cleared receive frequencies back into the model.
		/// </summary>
		private void DataGridView1_LoadData()
		{
			try
			{
				// Channels are handled independently. An exception on one channel stops the loop,
				// leaving the later rows as they were and skipping the VFO refresh at the end.
				for (int i = 0; i < this.dataApplication.channelInfo.Length; i++)
				{
					// A channel counts as unset when either RxFreq or TxCtsDcs is the empty
					// string. A channel with a frequency but an empty TxCtsDcs is therefore shown
					// as a blank, locked row.
					if (this.dataApplication.channelInfo[i].RxFreq == "" || this.dataApplication.channelInfo[i].TxCtsDcs == "")
					{
						// There must be one value per grid column, sixteen in all. Positions 10 to
						// 13 are false because those cells take the boolean Scramble, Compander,
						// FrequencyHopping and MeasureFreq values.
						object[] value = new object[]
						{
							(i + 1).ToString(),
							"",
							"",
							"",
							"",
							"",
							"",
							"",
							"",
							"",
							false,
							false,
							false,
							false,
							"",
							""
						};
						// SetValues fills the row's cells in column order starting from the first
						// cell, so the array's order must match the column order.
						this.dataGridView1.Rows[i].SetValues(value);
						// Every cell is locked first, and then only the receive-frequency cell is
						// unlocked. Entering a receive frequency is therefore the only edit
						// allowed on an unset channel.
						foreach (DataGridViewCell cell in this.dataGridView1.Rows[i].Cells) cell.ReadOnly = true;
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.RXFREQ].ReadOnly = false;
					}
					else
					{
						// A set channel may have been a locked row on an earlier load, so every
						// cell is unlocked here before the number column is locked again.
						foreach (DataGridViewCell cell in this.dataGridView1.Rows[i].Cells) cell.ReadOnly = false;
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.NUMBER].ReadOnly = true;
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.RXFREQ].Value = this.dataApplication.channelInfo[i].RxFreq;
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.TXFREQ].Value = this.dataApplication.channelInfo[i].TxFreq;
						// CtcssCheck is called before the two RxCtsDcs/TxCtsDcs cells are filled.
						// Any change it makes to this channel's values is therefore what the grid
						// shows.
						this.CtcssCheck(this.dataApplication.channelInfo[i]);
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.RXCTCDCS].Value = this.dataApplication.channelInfo[i].RxCtsDcs;
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.TXCTCDCS].Value = this.dataApplication.channelInfo[i].TxCtsDcs;
						// The channel stores these four settings as indexes into each combo
						// column's Items, and the grid shows the item's text. For example, a
						// PowerMode of 1 shows the text of Column_Power.Items[1]. An index outside
						// Items throws ArgumentOutOfRangeException, and the catch below rethrows
						// it.
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.TX2TONESTART].Value = this.Column_Tx2ToneStart.Items[this.dataApplication.channelInfo[i].TxDoubleToneStart].ToString();
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.TX2TONEEND].Value = this.Column_Tx2ToneEnd.Items[this.dataApplication.channelInfo[i].TxDoubleToneEnd].ToString();
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.POWER].Value = this.Column_Power.Items[this.dataApplication.channelInfo[i].PowerMode].ToString();
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.SQ].Value = this.Column_Sq.Items[this.dataApplication.channelInfo[i].Sq].ToString();
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.BANDWIDE].Value = this.Column_BandWide.Items[this.dataApplication.channelInfo[i].BandWide].ToString();
						// These four check-box columns take the channel's values directly, without
						// any lookup through Items.
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.SCRAMBLE].Value = this.dataApplication.channelInfo[i].Scramble;
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.COMPANDER].Value = this.dataApplication.channelInfo[i].Compander;
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.FREQUENCYHOPPING].Value = this.dataApplication.channelInfo[i].FrequencyHopping;
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.MEASURECODE].Value = this.dataApplication.channelInfo[i].MeasureFreq;
						this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.CODE].Value = this.dataApplication.channelInfo[i].Code;
						// An unnamed channel gets a default name based on its one-based position,
						// zero-padded to three digits. For example, i = 4 gives "CH-005" and i =
						// 122 gives "CH-123". PadLeft never truncates, so i = 999 gives "CH-1000".
						// The name is written to both the cell and the model, so the model no
						// longer holds an empty name after loading.
						if (this.dataApplication.channelInfo[i].ChName == "")
						{
							this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.CHANNELNAME].Value = "CH-" + (i + 1).ToString().PadLeft(3, '0');
							this.dataApplication.channelInfo[i].ChName = "CH-" + (i + 1).ToString().PadLeft(3, '0');
						}
						else
						{
							this.dataGridView1.Rows[i].Cells[(int)DGV_ANA_IDX.CHANNELNAME].Value = this.dataApplication.channelInfo[i].ChName;
						}
						// Only receive frequencies longer than three characters are checked, so a
						// value such as "462" skips the check. The first three characters are read
						// as a UInt16 and compared with theMinFreq and theMaxFreq. For example,
						// "4625625" gives 462, and the row is cleared if 462 is below theMinFreq
						// or above theMaxFreq. Non-digit text in those characters throws
						// FormatException, and a leading minus sign with digits throws
						// OverflowException.
						if (Convert.ToUInt16(this.dataApplication.channelInfo[i].RxFreq.Length) > 3 && (Convert.ToUInt16(this.dataApplication.channelInfo[i].RxFreq.Substring(0, 3)) < this.theMinFreq || Convert.ToUInt16(this.dataApplication.channelInfo[i].RxFreq.Substring(0, 3)) > this.theMaxFreq))
						{
							// The row is blanked with the same sixteen-value layout as the unset
							// row above, with only the channel number kept.
							object[] value2 = new object[]
							{
								(i + 1).ToString(),
								"",
								"",
								"",
								"",
								"",
								"",
								"",
								"",
								"",
								false,
								false,
								false,
								false,
								"",
								""
							};
							// Only RxFreq is cleared in the model, and the channel's other values
							// stay as they were. On the next load, the empty RxFreq sends this
							// channel down the unset branch and its row is locked.
							this.dataApplication.channelInfo[i].RxFreq = "";
							this.dataGridView1.Rows[i].SetValues(value2);
						}
					}
				}
			}
			catch (Exception)
			{
				// The exception is rethrown unchanged. It reaches the caller with its original
				// stack trace, and the VFO refresh below does not run.
				throw;
			}
			// The VFO text boxes are refreshed only after the whole channel loop has finished
			// without an exception. The values are the same ones reLoadDataApplication writes to
			// these controls.
			this.textBox_RxFreq.Text = this.dataApplication.vfoChannelInfo.RxFreq;
			this.textBox_RxFreq1.Text = this.dataApplication.vfoChannelInfo.RxFreq1;
			this.textBox_RxFreq2.Text = this.dataApplication.vfoChannelInfo.RxFreq2;
			this.textBox_RxFreq3.Text = this.dataApplication.vfoChannelInfo.RxFreq3;
			this.textBox_RxFreq4.Text = this.dataApplication.vfoChannelInfo.RxFreq4;
			this.textBox_TxFreq.Text = this.dataApplication.vfoChannelInfo.TxFreq;
			this.textBox_TxFreq1.Text = this.dataApplication.vfoChannelInfo.TxFreq1;
			this.textBox_TxFreq2.Text = this.dataApplication.vfoChannelInfo.TxFreq2;
			this.textBox_TxFreq3.Text = this.dataApplication.vfoChannelInfo.TxFreq3;
			this.textBox_TxFreq4.Text = this.dataApplication.vfoChannelInfo.TxFreq4;
			this.textBox_ErrFreq.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency;
			this.textBox_ErrFreq1.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency1;
			this.textBox_ErrFreq2.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency2;
			this.textBox_ErrFreq3.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency3;
			this.textBox_ErrFreq4.Text = this.dataApplication.vfoChannelInfo.FreqErrFrequency4;
			// As in reLoadDataApplication, each DirectionOfFreqErr value must be a valid
			// SelectedIndex for its combo box, otherwise ArgumentOutOfRangeException is thrown.
			this.comboBox_ErrDir.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr;
			this.comboBox_ErrDir1.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr1;
			this.comboBox_ErrDir2.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr2;
			this.comboBox_ErrDir3.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr3;
			this.comboBox_ErrDir4.SelectedIndex = this.dataApplication.vfoChannelInfo.DirectionOfFreqErr4;
		}

		/// <summary>
		/// Stores an edited RxCtsDcs or TxCtsDcs value for channel rowIndex in both the model and
		/// the grid. The value is finally written to dataGridView1.CurrentCell, so the current cell
		/// must be the edited one at rowIndex and columnIndex. If CurrentCell is null, a
		/// NullReferenceException is thrown after the model has already been updated.
		/// </summary>
		private void UpdateCTSCDS(int rowIndex, int columnIndex, string value)
		{
			// Editing the receive column also sets the transmit value, in both the model and its
			// cell, so the two sides start out equal. For example, entering a value in the
			// RxCtsDcs cell of row 3 writes it to channel 3's RxCtsDcs, TxCtsDcs and TXCTCDCS
			// cell.
			if (columnIndex == (int)DGV_ANA_IDX.RXCTCDCS)
			{
				this.dataApplication.channelInfo[rowIndex].RxCtsDcs = value;
				this.dataApplication.channelInfo[rowIndex].TxCtsDcs = value;
				this.dataGridView1.Rows[rowIndex].Cells[(int)DGV_ANA_IDX.TXCTCDCS].Value = value;
			}
			else
			{
				// Any column other than the receive one is treated as the transmit column, and
				// only TxCtsDcs changes. The receive value is left as it was.
				this.dataApplication.channelInfo[rowIndex].TxCtsDcs = value;
			}
			// The written-back value overwrites whatever the cell held during editing. For a
			// receive edit, this updates the receive cell itself, since the transmit cell was
			// already set above.
			this.dataGridView1.CurrentCell.Value = value;
		}
	}
}
