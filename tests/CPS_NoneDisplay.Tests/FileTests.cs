// New / Open / Save through the form's own handlers: SaveFile and OpenFile on a shown FormMain.
using System;
using System.IO;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;
using Xunit;

namespace CPS_NoneDisplay.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor and Dispose wrap every test.
    /// This matters because FormMain keeps the channel count, the platform and the account in
    /// statics that outlive any one form.
    /// </summary>
    public class FileTests : IDisposable
    {
        /// <summary>
        /// Path.GetTempFileName creates both files empty on disk. path takes the saved document and
        /// again takes the re-saved copy it is compared with. Dispose deletes both.
        /// </summary>
        readonly string path = Path.GetTempFileName(), again = Path.GetTempFileName();
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the platform as it
        /// was before the constructor sets it to 0, and Dispose puts that value back.
        /// </summary>
        readonly int platform = FormMain.Platform;

        public FileTests()
        {
            FormMain.Platform = 0;   // takes the login flag from the file
        }

        /// <summary>
        /// Puts the shared statics back to the values the next test expects, since Fill and the
        /// open path change the channel count, the account and the login flag.
        /// </summary>
        public void Dispose()
        {
            // Fill raises the count to 32; 16 is the count a fresh form is expected to start from.
            FormMain.channelNum = 16;
            FormMain.Platform = platform;
            FormMain.writeCode = FormMain.writePWD = "";
            FormMain.loginFlg = false;
            File.Delete(path); File.Delete(again);
        }

        /// <summary>
        /// These helpers reach the form's private members by name through Ui. Renaming a field,
        /// handler or grid in FormMain therefore breaks them at run time, not at build time.
        /// </summary>
        static DataApplication Data(FormMain f) => Ui.Get<DataApplication>(f, "dataApplication");
        static bool Save(FormMain f, string p) => (bool)Ui.Call(f, "SaveFile", p);
        static bool Open(FormMain f, string p) => (bool)Ui.Call(f, "OpenFile", p);
        /// <summary>
        /// Convert.ToString turns a null cell value into an empty string, which is why an unused
        /// channel's cell compares equal to "".
        /// </summary>
        static string Cell(FormMain f, int row, int col) => Convert.ToString(Ui.Get<DataGridView>(f, "dataGridView1").Rows[row].Cells[col].Value);

        /// <summary>
        /// Setting Text alone raises no Leave event, so the Leave handler is invoked directly. That
        /// handler is what resizes the grid and the channel array to the typed count.
        /// </summary>
        static void SetCount(FormMain f, int n)
        {
            Ui.Get<TextBox>(f, "txt_ChannelNum").Text = n.ToString();
            Ui.Call(f, "txt_ChannelNum_Leave", f, EventArgs.Empty);
        }

        // 32 channels, channels 1 and 20 in use, VFO presets 0 and 2, settings, the account.
        static void Fill(FormMain f)
        {
            // The count goes up first because channelInfo[19], used below, exists only once the
            // table has at least 20 channels.
            SetCount(f, 32);
            DataApplication d = Data(f);
            ChannelInfo c = d.channelInfo[0];
            c.RxFreq = "435.125000"; c.TxFreq = "436.125000"; c.RxCtsDcs = "88.5"; c.TxCtsDcs = "D023N";
            c.PowerMode = 0; c.Sq = 3; c.Scramble = true; c.ChName = "Alpha";
            // Index 19 is channel 20, beyond a 16-channel table, so it is readable after Open only
            // if Open applies the saved count of 32.
            c = d.channelInfo[19];
            c.RxFreq = c.TxFreq = "446.006250"; c.ChName = "Twenty"; c.PowerMode = 0;
            VFOChannelInfo v = d.vfoChannelInfo;
            // Fields without a suffix belong to VFO preset 0 and those ending in 2 belong to
            // preset 2. Only some fields of each are set, and those are the ones checked after
            // Open.
            v.RxFreq = "435.500000"; v.TxFreq = "430.500000"; v.PowerMode = 0; v.ChName = "V0";
            v.RxFreq2 = "436.000000"; v.ChName2 = "V2"; v.Sq2 = 7; v.TxCtsDcs2 = "D023N"; v.Scramble2 = true;
            d.intercomBasicInfo.TxVolume = 5; d.intercomBasicInfo.RxVolume = 2;
            // ScrambleFreq 3 is checked after Open both as data and as the index of
            // comboBox_ScrambleFreq. BackLightTime 5 is checked the same way in
            // comboBox_BackLightTime.
            d.anaBasicInfo.TxTimeOut = 7; d.anaBasicInfo.AirborneFreq = false; d.anaBasicInfo.ScrambleFreq = 3;
            d.radioBasicSetInfo.BackLightTime = 5; d.radioBasicSetInfo.KeyTone = 0;
            d.radioFuncSetInfo.GpsSwitch = 1; d.radioFuncSetInfo.DoubleGuard = 0; d.radioFuncSetInfo.TxStartTone = 1;
            // The login flag is saved as false here, and the test sets it to true before opening,
            // so a false after Open can only come from the file.
            FormMain.writeCode = "ABC123"; FormMain.writePWD = "pw9"; FormMain.loginFlg = false;
        }

        [Fact]
        public void SaveThenOpenGivesBackChannelsVfoSettingsAndAccount()
        {
            // The saving form is disposed before the opening form is made, so the second form
            // starts from its own defaults and not from Fill's edits.
            using (FormMain saved = Ui.NewForm())
            {
                Fill(saved);
                Assert.True(Save(saved, path));
            }
            // Each static is set opposite to what the file holds (16 against 32, empty against the
            // account, true against false), so every later assertion on them proves Open changed
            // it.
            FormMain.channelNum = 16;
            FormMain.writeCode = FormMain.writePWD = "";
            FormMain.loginFlg = true;
            using (FormMain f = Ui.NewForm())
            {
                Assert.True(Open(f, path));
                DataApplication d = Data(f);
                // The count is checked in three places: the static, the text box and the array
                // length.
                Assert.Equal(32, FormMain.channelNum);
                Assert.Equal("32", Ui.Get<TextBox>(f, "txt_ChannelNum").Text);
                Assert.Equal(32, d.channelInfo.Length);
                ChannelInfo c = d.channelInfo[0];
                Assert.Equal(new[] { "435.125000", "436.125000", "88.5", "D023N", "Alpha" }, new[] { c.RxFreq, c.TxFreq, c.RxCtsDcs, c.TxCtsDcs, c.ChName });
                // PowerMode and Sq are bytes, so the expected array is byte[] for Assert.Equal to
                // compare like with like.
                Assert.Equal(new byte[] { 0, 3 }, new[] { c.PowerMode, c.Sq });
                Assert.True(c.Scramble);
                // Grid columns 1, 3, 4 and 15 hold the receive frequency, receive tone, transmit
                // tone and name, so this checks that the grid was refilled from the opened data.
                Assert.Equal(new[] { "435.125000", "88.5", "D023N", "Alpha" }, new[] { Cell(f, 0, 1), Cell(f, 0, 3), Cell(f, 0, 4), Cell(f, 0, 15) });
                Assert.Equal(new[] { "446.006250", "Twenty" }, new[] { d.channelInfo[19].RxFreq, d.channelInfo[19].ChName });
                // Row 1 is channel 2, which was never filled, so its frequency cell reads as
                // empty.
                Assert.Equal(new[] { "446.006250", "Twenty", "" }, new[] { Cell(f, 19, 1), Cell(f, 19, 15), Cell(f, 1, 1) });
                VFOChannelInfo v = d.vfoChannelInfo;
                Assert.Equal(new[] { "435.500000", "430.500000", "V0", "436.000000", "V2", "D023N" }, new[] { v.RxFreq, v.TxFreq, v.ChName, v.RxFreq2, v.ChName2, v.TxCtsDcs2 });
                Assert.Equal(new byte[] { 0, 7 }, new[] { v.PowerMode, v.Sq2 });
                Assert.True(v.Scramble2);
                // The VFO text box shows preset 0's receive frequency, so the VFO page was
                // refreshed too.
                Assert.Equal("435.500000", Ui.Get<TextBox>(f, "textBox_RxFreq").Text);
                Assert.Equal(new byte[] { 5, 2, 7, 5, 0, 1, 0, 1 }, new[] { d.intercomBasicInfo.TxVolume, d.intercomBasicInfo.RxVolume,
                    d.anaBasicInfo.TxTimeOut, d.radioBasicSetInfo.BackLightTime, d.radioBasicSetInfo.KeyTone,
                    d.radioFuncSetInfo.GpsSwitch, d.radioFuncSetInfo.DoubleGuard, d.radioFuncSetInfo.TxStartTone });
                Assert.False(d.anaBasicInfo.AirborneFreq);
                Assert.Equal(3, d.anaBasicInfo.ScrambleFreq);
                Assert.Equal(5, Ui.Get<ComboBox>(f, "comboBox_BackLightTime").SelectedIndex);
                Assert.Equal(3, Ui.Get<ComboBox>(f, "comboBox_ScrambleFreq").SelectedIndex);
                Assert.Equal(new[] { "ABC123", "pw9" }, new[] { FormMain.writeCode, FormMain.writePWD });
                // False here overrides the true that was set just before Open.
                Assert.False(FormMain.loginFlg);
                Assert.Equal("ABC123", Ui.Get<TextBox>(f, "textBox_Code").Text);
                Assert.False(Ui.Get<CheckBox>(f, "checkBox_en").Checked);
                // Saving what was opened writes the same document.
                Assert.True(Save(f, again));
                // Comparing the whole text catches any field that Open dropped or that SaveFile
                // wrote differently on the second pass.
                Assert.Equal(File.ReadAllText(path), File.ReadAllText(again));
            }
        }

        [Fact]
        public void FileWithABadValueFailsAndLeavesTheForm()
        {
            using (FormMain f = Ui.NewForm())
            {
                Fill(f);
                Assert.True(Save(f, path));
                string text = File.ReadAllText(path);
                // IndexOf gives the position where the four searched characters start, so adding 4
                // lands just inside the opening quote. The inserted x then turns a value such as
                // "0" into "x0".
                int at = text.IndexOf("功率=\"") + 4;
                File.WriteAllText(path, text.Insert(at, "x"));   // a power byte that is no number
                // After the save, the form is moved away from the file's contents (16 channels,
                // code keep), so any part of the file taken before the failure would show in the
                // checks below.
                SetCount(f, 16);
                FormMain.writeCode = "keep";
                Assert.False(Open(f, path));
                // Channel 1's frequency from Fill is still in the form's data after the failed
                // Open.
                Assert.Equal("435.125000", Data(f).channelInfo[0].RxFreq);
                // The channel count and the account that the file holds are not taken either.
                Assert.Equal(new object[] { 16, "keep" }, new object[] { FormMain.channelNum, FormMain.writeCode });
                // Nor does the reader blank the channels of the data it was handed.
                Assert.False(new FileTools().read(path, Data(f)));
                Assert.Equal("435.125000", Data(f).channelInfo[0].RxFreq);
            }
        }

        [Fact]
        public void FileWithNoChannelInUseOpens()
        {
            using (FormMain f = Ui.NewForm())
            {
                // The frequency is cleared on the data directly, because typing a blank into the
                // last channel in use is refused by the grid (see FormTests).
                Data(f).channelInfo[0].RxFreq = "";
                Assert.True(Save(f, path));
                Assert.True(Open(f, path));
                // With no channel in use, the power-on channel combo is left with no items.
                Assert.Equal(0, Ui.Get<ComboBox>(f, "comboBox_StartUpChA").Items.Count);
            }
        }

        [Fact]
        public void NewGivesANewConfiguration()
        {
            using (FormMain f = Ui.NewForm())
            {
                Fill(f);
                // The toolbar New handler is invoked by name, with the form as sender.
                Ui.Call(f, "tsBtn_New_Click", f, EventArgs.Empty);
                // A fresh DataApplication supplies the default values, so the expectations follow
                // its defaults instead of hard-coded numbers.
                DataApplication d = Data(f), n = new DataApplication();
                // Channel 1's name is expected as CH-001, and channel 20, which Fill had set, is
                // blank again.
                Assert.Equal(new[] { n.channelInfo[0].RxFreq, "CH-001", n.channelInfo[0].RxCtsDcs, "" },
                    new[] { d.channelInfo[0].RxFreq, d.channelInfo[0].ChName, d.channelInfo[0].RxCtsDcs, d.channelInfo[19].RxFreq });
                Assert.Equal(new[] { n.channelInfo[0].RxFreq, "CH-001", "" }, new[] { Cell(f, 0, 1), Cell(f, 0, 15), Cell(f, 19, 1) });
                Assert.Equal(new[] { n.vfoChannelInfo.RxFreq, n.vfoChannelInfo.ChName, n.vfoChannelInfo.ChName2, n.vfoChannelInfo.RxFreq2 },
                    new[] { d.vfoChannelInfo.RxFreq, d.vfoChannelInfo.ChName, d.vfoChannelInfo.ChName2, d.vfoChannelInfo.RxFreq2 });
                // The VFO text box must show the default preset 0 frequency, not Fill's
                // 435.500000.
                Assert.Equal(n.vfoChannelInfo.RxFreq, Ui.Get<TextBox>(f, "textBox_RxFreq").Text);
                Assert.Equal(new[] { n.intercomBasicInfo.TxVolume, n.anaBasicInfo.TxTimeOut, n.radioBasicSetInfo.KeyTone, n.radioFuncSetInfo.DoubleGuard },
                    new[] { d.intercomBasicInfo.TxVolume, d.anaBasicInfo.TxTimeOut, d.radioBasicSetInfo.KeyTone, d.radioFuncSetInfo.DoubleGuard });
                Assert.Equal(n.anaBasicInfo.AirborneFreq, d.anaBasicInfo.AirborneFreq);
            }
        }
    }
}
