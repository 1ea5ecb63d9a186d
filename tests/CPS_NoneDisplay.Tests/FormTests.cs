/*
 * Checks that FormMain's editing handlers keep its DataApplication and its controls in step. Each
 * test gets a freshly shown window from Ui.NewForm, along with the grid and the data object that
 * window edits. It acts as a user would, by typing into grid cells, changing combo and check boxes
 * or invoking a handler by name, and then asserts on both the data fields and what the controls
 * show. Refused input is detected through the message-box texts that Ui.Answering collects, which
 * are compared with entries of the form's MARKEDWORDS_TABLE. Dispose resets the statics these
 * tests change and closes the window.
 */
using System.IO;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;
using Xunit;

namespace CPS_NoneDisplay.Tests
{
    /// <summary>
    /// The editing jobs of the main window, driven through its controls and handlers.
    /// </summary>
    public class FormTests : System.IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor, so the form is already shown and its port
        /// search done when the constructor looks up the grid and the data.
        /// </summary>
        readonly FormMain form = Ui.NewForm();
        readonly DataGridView grid;
        /// <summary>
        /// Holds the object the form's field refers to at start; the checks assume the handlers
        /// edit that object in place.
        /// </summary>
        readonly DataApplication data;

        public FormTests()
        {
            grid = Ui.Get<DataGridView>(form, "dataGridView1");
            data = Ui.Get<DataApplication>(form, "dataApplication");
        }

        /// <summary>
        /// Puts back the statics the tests alter: the channel count (resize test), the platform
        /// (platform combo) and the language (language button). It then closes the window.
        /// </summary>
        public void Dispose()
        {
            FormMain.channelNum = 16;
            FormMain.Platform = 0;
            FormMain.language = "Chinese";
            form.Close();
        }

        T Control<T>(string name) => Ui.Get<T>(form, name);

        /// <summary>
        /// Reads the message table at call time, so after a language switch it returns that
        /// language's text, which the language test relies on.
        /// </summary>
        string Message(int index) => Ui.Get<string[]>(form, "MARKEDWORDS_TABLE")[index];

        [Fact]
        public void SettingsControlsChangeTheData()
        {
            // As a user does, each page is shown before its controls are changed; the volume
            // check box belongs to platform 1.
            Control<ComboBox>("comboBox_BackLightTime").SelectedIndex = 3;
            Control<ComboBox>("comboBox_RxPrior").SelectedIndex = 1;
            Control<ComboBox>("comboBox_PlatformSw").SelectedIndex = 1;
            Control<TabControl>("tabControl_MainMenu").SelectedTab = Control<TabPage>("tabPage_IntercomSet");
            Control<ComboBox>("comboBox_TxVolume").SelectedIndex = 4;
            Control<CheckBox>("checkBox_VolumeAuto").Checked = true;
            Control<TabControl>("tabControl_MainMenu").SelectedTab = Control<TabPage>("tabPage_AnaSet");
            Control<TabControl>("tabControl_Ana").SelectedTab = Control<TabPage>("tabPage_AnaFunc");
            Control<ComboBox>("comboBox_TxTimeOut").SelectedIndex = 5;
            Control<CheckBox>("checkBox_AirborneFreq").Checked = true;
            // Each assertion pairs a control with the field its handler writes. Selected indices
            // pass through unchanged, and the checked volume box is stored as 1.
            Assert.Equal(3, data.radioBasicSetInfo.BackLightTime);
            Assert.Equal(1, data.radioFuncSetInfo.RxPriority);
            Assert.Equal(4, data.intercomBasicInfo.TxVolume);
            Assert.Equal(5, data.anaBasicInfo.TxTimeOut);
            Assert.True(data.anaBasicInfo.AirborneFreq);
            Assert.Equal(1, data.intercomBasicInfo.VolumeAuto);
        }

        [Fact]
        public void TypedFrequencySnapsToTheRasterAndEnablesTheChannel()
        {
            // Given 438.508, both frequencies become 438.506250, the multiple of 6.25 kHz just
            // below the typed value. A first frequency on an empty row also names it CH-002,
            // unlocks its power cell (column 7) and lists channel 2 for power-on.
            Ui.Type(grid, 1, 1, "438.508");
            Assert.Equal("438.506250", data.channelInfo[1].RxFreq);
            Assert.Equal("438.506250", data.channelInfo[1].TxFreq);
            Assert.Equal("CH-002", grid.Rows[1].Cells[15].Value);
            Assert.False(grid.Rows[1].Cells[7].ReadOnly);
            Assert.Contains("2", Control<ComboBox>("comboBox_StartUpChA").Items.Texts());
            // A bare 43 typed into the transmit cell is completed to 430.000000.
            Ui.Type(grid, 1, 2, "43");
            Assert.Equal("430.000000", data.channelInfo[1].TxFreq);
        }

        [Fact]
        public void FrequencyOutOfRangeOrMalformedIsRefused()
        {
            // Each refusal shows one message box. The out-of-range one carries Message(4) followed
            // by a newline and spaces, with no range after it; the malformed one shows
            // Message(13).
            Assert.Equal(new[] { Message(4) + "\n   ", Message(13) }, Ui.Answering(() =>
            {
                Ui.Type(grid, 0, 1, "600");
                Ui.Type(grid, 0, 2, "4x5");
            }));
            // After both refusals, the data and the grid cell still hold the default 400.475000.
            Assert.Equal("400.475000", data.channelInfo[0].RxFreq);
            Assert.Equal("400.475000", grid.Rows[0].Cells[1].Value);
            Assert.Equal("400.475000", data.channelInfo[0].TxFreq);
        }

        [Fact]
        public void TypedTonesAreNormalised()
        {
            // A lowercase code is stored in uppercase. Typed into the receive column, it is also
            // copied to the transmit tone and that tone's grid cell.
            Ui.Type(grid, 0, 3, "d023n");
            Assert.Equal("D023N", data.channelInfo[0].RxCtsDcs);
            Assert.Equal("D023N", data.channelInfo[0].TxCtsDcs);
            Assert.Equal("D023N", grid.Rows[0].Cells[4].Value);
            // 123.456 is kept as 123.4, and only the transmit tone changes.
            Ui.Type(grid, 0, 4, "123.456");
            Assert.Equal("123.4", data.channelInfo[0].TxCtsDcs);
            Assert.Equal("D023N", data.channelInfo[0].RxCtsDcs);
            // Neither D089N nor 300 replaces 123.4. Had D089N been taken, the last assertion would
            // see it instead, so both are refused.
            Ui.Type(grid, 0, 4, "D089N");
            Ui.Type(grid, 0, 4, "300");
            Assert.Equal("123.4", data.channelInfo[0].TxCtsDcs);
        }

        [Fact]
        public void ChannelSettingsAndNameAreStored()
        {
            DataGridViewComboBoxColumn power = Control<DataGridViewComboBoxColumn>("Column_Power");
            grid.CurrentCell = grid.Rows[0].Cells[7];
            // Setting a cell's Value raises no CellEndEdit, so the handler is called by name.
            // DataGridViewCellEventArgs takes the column first, then the row.
            grid.CurrentCell.Value = power.Items[0];
            Ui.Call(form, "dataGridView1_CellEndEdit", grid, new DataGridViewCellEventArgs(7, 0));
            grid.CurrentCell = grid.Rows[0].Cells[10];
            grid.CurrentCell.Value = true;
            Ui.Call(form, "dataGridView1_CellEndEdit", grid, new DataGridViewCellEventArgs(10, 0));
            // Ten letters are typed and nine are kept, so names are cut at nine characters.
            Ui.Type(grid, 0, 15, "ABCDEFGHIJ");
            Assert.Equal(0, data.channelInfo[0].PowerMode);
            Assert.True(data.channelInfo[0].Scramble);
            Assert.Equal("ABCDEFGHI", data.channelInfo[0].ChName);
        }

        [Fact]
        public void ClearingAChannelKeepsAtLeastOne()
        {
            // Channel 3 gets a frequency and then loses it, and the cleared row locks its transmit
            // cell again.
            Ui.Type(grid, 2, 1, "145");
            Ui.Type(grid, 2, 1, "");
            Assert.Equal("", data.channelInfo[2].RxFreq);
            Assert.True(grid.Rows[2].Cells[2].ReadOnly);
            // Channel 1 is then the only channel in use, so blanking it shows Message(8) and
            // leaves 400.475000 in place.
            Assert.Equal(new[] { Message(8) }, Ui.Answering(() => Ui.Type(grid, 0, 1, "")));
            Assert.Equal("400.475000", data.channelInfo[0].RxFreq);
        }

        [Fact]
        public void ChannelCountResizesTheTableWithinItsLimits()
        {
            TextBox count = Control<TextBox>("txt_ChannelNum");
            // Channel 2 gets a frequency and a name first, so that their survival through the
            // resize can be checked.
            Ui.Type(grid, 1, 1, "145");
            Ui.Type(grid, 1, 15, "CH2");
            count.Text = "40";
            // The Leave handler is called directly, since setting Text raises no Leave event.
            Ui.Call(form, "txt_ChannelNum_Leave", count, System.EventArgs.Empty);
            Assert.Equal(40, grid.Rows.Count);
            Assert.Equal(40, data.channelInfo.Length);
            Assert.Equal(new[] { "145.000000", "CH2" }, new[] { data.channelInfo[1].RxFreq, data.channelInfo[1].ChName });
            Assert.Equal("CH2", grid.Rows[1].Cells[15].Value);
            // The power-on combo lists exactly the channels in use, 1 and 2, not all 40.
            Assert.Equal(new[] { "1", "2" }, Control<ComboBox>("comboBox_StartUpChB").Items.Texts());
            // A count of 5 is below the limit, so the box is reset to 16 and the table shrinks to
            // 16 rows.
            count.Text = "5";
            Ui.Call(form, "txt_ChannelNum_Leave", count, System.EventArgs.Empty);
            Assert.Equal("16", count.Text);
            Assert.Equal(16, grid.Rows.Count);
        }

        [Fact]
        public void VfoFrequencyOffsetAndDirectionAreCheckedAndStored()
        {
            // The VFO slot snaps the way the grid does: 438.508 becomes 438.506250.
            Validate("textBox_RxFreq1", "438.508");
            Assert.Equal("438.506250", data.vfoChannelInfo.RxFreq1);
            // With direction 1 and an offset of 5, slot 1 transmits at 438.506250 + 5 =
            // 443.506250, and the direction index is stored as 1.
            Control<ComboBox>("comboBox_ErrDir1").SelectedIndex = 1;
            Validate("textBox_ErrFreq1", "5");
            Assert.Equal("443.506250", data.vfoChannelInfo.TxFreq1);
            Assert.Equal(1, data.vfoChannelInfo.DirectionOfFreqErr1);
            // Slot 2's offset of 10 with direction 2 yields 430.475000 from that slot's existing
            // receive frequency.
            Control<ComboBox>("comboBox_ErrDir2").SelectedIndex = 2;
            Validate("textBox_ErrFreq2", "10");
            Assert.Equal("430.475000", data.vfoChannelInfo.TxFreq2);
            // Slot 1 refuses 300 with no range text, while slot 3 refuses 150 and names its range,
            // 108 - 136MHz.
            Assert.Equal(new[] { Message(4) + "\n   ", Message(4) + "\n   108 - 136MHz" }, Ui.Answering(() =>
            {
                Validate("textBox_RxFreq1", "300");
                Validate("textBox_RxFreq3", "150");
            }));
            // The refused value leaves both the stored frequency and the box at the earlier
            // 438.506250.
            Assert.Equal("438.506250", data.vfoChannelInfo.RxFreq1);
            Assert.Equal("438.506250", Control<TextBox>("textBox_RxFreq1").Text);
            // 120.5 lies inside slot 3's 108 - 136 MHz range and is stored with six decimals.
            Validate("textBox_RxFreq3", "120.5");
            Assert.Equal("120.500000", data.vfoChannelInfo.RxFreq3);
            // The fourth slot keeps its transmit frequency with either shift direction.
            Control<ComboBox>("comboBox_ErrDir4").SelectedIndex = 1;
            Validate("textBox_RxFreq4", "100");
            Assert.Equal("100.000000", data.vfoChannelInfo.TxFreq4);
            Control<ComboBox>("comboBox_ErrDir4").SelectedIndex = 2;
            Validate("textBox_RxFreq4", "101");
            Assert.Equal("101.000000", data.vfoChannelInfo.TxFreq4);
        }

        /// <summary>
        /// Sets the text and then calls the handler named after the box plus _Validated, since
        /// setting Text raises no Validated event.
        /// </summary>
        void Validate(string box, string text)
        {
            Control<TextBox>(box).Text = text;
            Ui.Call(form, box + "_Validated", Control<TextBox>(box), System.EventArgs.Empty);
        }

        [Fact]
        public void PlatformComboShowsThatPlatformsControls()
        {
            ComboBox platform = Control<ComboBox>("comboBox_PlatformSw");
            // Choosing index 1 sets the static platform to 1, gives the save combo four entries
            // and lets the password box take 31 characters. Index 0 brings back three entries and
            // six characters.
            platform.SelectedIndex = 1;
            Assert.Equal(1, FormMain.Platform);
            Assert.Equal(4, Control<ComboBox>("comboBox_Save").Items.Count);
            Assert.Equal(31, Control<TextBox>("textBox_ZZDPWD").MaxLength);
            platform.SelectedIndex = 0;
            Assert.Equal(3, Control<ComboBox>("comboBox_Save").Items.Count);
            Assert.Equal(6, Control<TextBox>("textBox_ZZDPWD").MaxLength);
        }

        [Fact]
        public void LanguageButtonSwitchesTheTextsAndKeepsTheChoice()
        {
            // Setting.ini sits in the program's start-up folder; the test reads it back and then
            // deletes it.
            string ini = Path.Combine(Application.StartupPath, "Setting.ini");
            // The language dialog has no msgbox_text field, so Answering hands it to the callback,
            // which picks English and presses OK.
            Ui.Answering(() => Control<ToolStripButton>("tsBtn_Language").PerformClick(), dialog =>
            {
                Ui.Get<RadioButton>(dialog, "radioButton_English").Checked = true;
                Ui.Get<Button>(dialog, "button_OK").PerformClick();
            });
            // The switch reaches the static language, the message table, the toolbar text and the
            // grid's tone cell, which now reads Off.
            Assert.Equal("English", FormMain.GetLang());
            Assert.Equal("Operation failed!", Message(1));
            Assert.Equal("Language", Control<ToolStripButton>("tsBtn_Language").Text);
            Assert.Equal("Off", grid.Rows[0].Cells[3].Value);
            // The choice is written to the ini file; deleting it afterwards keeps the next run
            // from starting in English.
            Assert.Contains("lang=English", File.ReadAllText(ini));
            File.Delete(ini);
        }
    }

    static class ItemsExtensions
    {
        /// <summary>
        /// Cast&lt;string&gt; throws InvalidCastException if any item is not a string, so the
        /// combos checked with this must hold their entries as text.
        /// </summary>
        public static string[] Texts(this ComboBox.ObjectCollection items) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<string>(items));
    }
}
