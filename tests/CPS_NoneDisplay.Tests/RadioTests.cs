// Radio jobs end to end: each test starts the radio stand-in (stubs/radio) on a pseudo-terminal
// linked as Radio.Port and runs WriFreq the way FormMain's handlers do. The test process needs
// LD_PRELOAD of libmodemshim.so (see README), or SerialPort.Open fails on the pty.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;
using Xunit;

namespace CPS_NoneDisplay.Tests
{
    /// <summary>
    /// RadioTests joins this collection through the name Radio, so the two names must match. Its
    /// tests run one after another, each with the port to itself.
    /// </summary>
    [CollectionDefinition("Radio", DisableParallelization = true)]
    public class RadioCollection { }

    /// <summary>The stand-in process; Dispose closes its stdin, which ends it.</summary>
    sealed class Radio : IDisposable
    {
        /// <summary>
        /// The same path is passed to the process with --port, set as FormMain.portName, and picked
        /// in the form's port combo.
        /// </summary>
        public const string Port = "/dev/ttyUSB42";
        readonly Process p;

        /// <summary>
        /// The process runs under mono. The executable path is quoted in case it holds spaces, and
        /// the extra arguments come after the port.
        /// </summary>
        public Radio(string args)
        {
            p = Process.Start(new ProcessStartInfo("mono", "\"" + Exe() + "\" --port " + Port + " " + args)
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // ReadLine blocks until the process prints its first line, so no test opens the port
            // before the process is ready. If the process ends first, ReadLine returns null and
            // the assertion fails.
            Assert.Equal("READY " + Port, p.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            // Closing stdin ends the process. If it has not exited within five seconds, it is
            // killed so the next test finds the port free.
            p.StandardInput.Close();
            if (!p.WaitForExit(5000)) p.Kill();
        }

        // Next to the tests if the build copies it there, else the newest under stubs/radio/bin.
        static string Exe()
        {
            // The test output folder is tried first.
            string here = AppDomain.CurrentDomain.BaseDirectory;
            if (File.Exists(Path.Combine(here, "RadioStandIn.exe"))) return Path.Combine(here, "RadioStandIn.exe");
            // Otherwise, each folder from here up to the root is searched for stubs/radio/bin,
            // taking the copy written last among its subfolders. Whichever build configuration ran
            // most recently therefore wins.
            for (var d = new DirectoryInfo(here); d != null; d = d.Parent)
            {
                var bin = new DirectoryInfo(Path.Combine(d.FullName, "stubs", "radio", "bin"));
                var exe = bin.Exists ? bin.GetFiles("RadioStandIn.exe", SearchOption.AllDirectories)
                    .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault() : null;
                if (exe != null) return exe.FullName;
            }
            throw new FileNotFoundException("RadioStandIn.exe not built (stubs/radio/RadioStandIn.csproj)");
        }
    }

    [Collection("Radio")]
    public class RadioTests
    {
        /// <summary>
        /// Set by Run only when the job returns normally; ReadAll hands it back to the test.
        /// </summary>
        DataApplication got;   // bufForData of the last job

        /// <summary>
        /// xUnit runs this before every test, so each starts with the same statics. These are the
        /// password the radios here are started with, platform 0, 16 channels, and no new password,
        /// account, APN or URL left over from an earlier test.
        /// </summary>
        public RadioTests()
        {
            // Without the variable, the test fails here with a readable message instead of at the
            // port open.
            Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libmodemshim"),
                "run the tests with LD_PRELOAD of libmodemshim.so (see README)");
            FormMain.portName = Radio.Port;
            FormMain.Password = "7777";
            FormMain.Platform = 0;
            FormMain.channelNum = FormMain.g_EnableChannelNum = 16;
            FormMain.WriteNewPwdFlg = false;
            FormMain.NewPassword = FormMain.writeCode = FormMain.writePWD = "";
            FormMain.loginFlg = false;
            FormMain.url = FormMain.userName = FormMain.userPwd = FormMain.apnName = FormMain.apnData = "";
        }

        // As the handlers do: PortClass opens the port, one WriFreq job runs, PortClass closes it.
        RESULT_STATE Run(WRIFREQ_DIR dir, Func<WriFreq, RESULT_STATE> job, DataApplication data = null)
        {
            // PortClass.ConfigComPort reports a failed open as false, which fails the test before
            // any job runs.
            var com = new MySerialPort();
            Assert.True(PortClass.ConfigComPort(com, FormMain.portName), "port did not open");
            try
            {
                // A read passes no data and gets a new DataApplication; a write passes the data to
                // send.
                var w = new WriFreq(com, data ?? new DataApplication(), dir);
                RESULT_STATE r = job(w);
                // got is taken only when the job returns. The finally block closes the port either
                // way, so a failing test leaves it free for the next one.
                got = w.bufForData;
                return r;
            }
            finally { PortClass.CloseComPort(com); }
        }

        DataApplication ReadAll()
        {
            Assert.Equal(RESULT_STATE.SUCCESS, Run(WRIFREQ_DIR.DIR_READ, w => w.DoIt()));
            return got;
        }

        RESULT_STATE Write(WRITETYPE type, DataApplication d)
        {
            // WriteType is a static that the write job sees, so it is set before Run.
            FormMain.WriteType = type;
            return Run(WRIFREQ_DIR.DIR_WRITE, w => w.DoIt(), d);
        }

        [Fact]
        public void ReadTakesPlatformVersionChannelsAndCode()
        {
            using (new Radio("--platform ZZD --version V9.8 --password 7777"))
            {
                DataApplication d = ReadAll();
                // A radio started with --platform ZZD leaves FormMain.Platform at 1 after the
                // read.
                Assert.Equal(1, FormMain.Platform);
                Assert.Equal("V9.8", FormMain.Version);
                ChannelInfo c = d.channelInfo[0];
                Assert.Equal(new[] { "CH1", "438.500000", "438.500000", "88.5", "D023N" },
                    new[] { c.ChName, c.RxFreq, c.TxFreq, c.RxCtsDcs, c.TxCtsDcs });
                // Channel 2 holds 145.000000 and channel 3 is empty.
                Assert.Equal("145.000000", d.channelInfo[1].RxFreq);
                Assert.Equal("", d.channelInfo[2].RxFreq);
                Assert.Equal("438.500000", d.vfoChannelInfo.RxFreq1);
                // The read also fills the static code.
                Assert.Equal("1234567", FormMain.writeCode);
            }
        }

        [Fact]
        public void WriteNetThenReadBack()
        {
            using (new Radio("--password 7777"))
            {
                var d = new DataApplication();
                IntercomBasicInfo i = d.intercomBasicInfo;
                // These values are written as a net job and read back; the expected bytes below
                // follow the order of the array they are compared with.
                i.ToneQuality = 1; i.VolumeAuto = 1; i.SingleCallTimeOut = 7; i.TxVolume = 5; i.RxVolume = 2; i.NetworkSet = 1;
                d.radioBasicSetInfo.BackLightTime = 5;
                d.radioFuncSetInfo.TimeZone = 8;
                Assert.Equal(RESULT_STATE.SUCCESS, Write(WRITETYPE.WRITETYPE_NET, d));
                DataApplication r = ReadAll();
                IntercomBasicInfo o = r.intercomBasicInfo;
                Assert.Equal(new byte[] { 1, 1, 7, 5, 2, 1, 5, 8 }, new[] { o.ToneQuality, o.VolumeAuto, o.SingleCallTimeOut,
                    o.TxVolume, o.RxVolume, o.NetworkSet, r.radioBasicSetInfo.BackLightTime, r.radioFuncSetInfo.TimeZone });
            }
        }

        [Fact]
        public void WriteAnaThenReadBack()
        {
            using (new Radio("--password 7777"))
            {
                var d = new DataApplication();
                d.anaBasicInfo.TxTimeOut = 12;
                d.anaBasicInfo.ScrambleFreq = 3;
                // Channels 1 and 4 are filled, so the read-back can show that channel 2 stays
                // empty.
                Channel(d.channelInfo[0], "Alpha", "440.125000", "445.125000", "D023N", "88.5");
                Channel(d.channelInfo[3], "Delta", "146.520000", "146.520000", "关闭", "123.0");
                d.channelInfo[3].Sq = 2;
                d.channelInfo[0].FreqErrFrequency = "5.000000";
                d.vfoChannelInfo.ChName1 = "VFO-X";
                d.vfoChannelInfo.RxFreq1 = "439.000000";
                d.vfoChannelInfo.Code1 = "1A2B";
                Assert.Equal(RESULT_STATE.SUCCESS, Write(WRITETYPE.WRITETYPE_ANA, d));
                DataApplication r = ReadAll();
                // Sq is turned into a string so that each channel compares as one string array.
                foreach (int n in new[] { 0, 3 })
                {
                    ChannelInfo a = d.channelInfo[n], b = r.channelInfo[n];
                    Assert.Equal(new[] { a.ChName, a.RxFreq, a.TxFreq, a.RxCtsDcs, a.TxCtsDcs, a.Sq.ToString() },
                        new[] { b.ChName, b.RxFreq, b.TxFreq, b.RxCtsDcs, b.TxCtsDcs, b.Sq.ToString() });
                }
                Assert.Equal("", r.channelInfo[1].RxFreq);   // the radio's second channel, not written
                // Code1 comes back left-padded with zeros to 26 characters, so the four characters
                // of 1A2B get 22 zeros in front.
                Assert.Equal(new object[] { (byte)12, (byte)3, "VFO-X", "439.000000", "1A2B".PadLeft(26, '0'), "5.000000" }, new object[] {
                    r.anaBasicInfo.TxTimeOut, r.anaBasicInfo.ScrambleFreq, r.vfoChannelInfo.ChName1, r.vfoChannelInfo.RxFreq1,
                    r.vfoChannelInfo.Code1, r.channelInfo[0].FreqErrFrequency });
            }
        }

        [Fact]
        public void WriteAnaWithNearlyAllChannelsInUse()
        {
            using (new Radio("--password 7777"))
            {
                // 255 channels put the last one at index 254.
                FormMain.channelNum = 255;
                FormMain.g_EnableChannelNum = 254;   // what GetEnableChannelNum gives with the last one in use
                var d = new DataApplication();
                // Only that last channel is filled.
                Channel(d.channelInfo[254], "Last", "145.500000", "145.500000", "关闭", "关闭");
                Assert.Equal(RESULT_STATE.SUCCESS, Write(WRITETYPE.WRITETYPE_ANA, d));
                Assert.Equal("145.500000", ReadAll().channelInfo[254].RxFreq);
            }
        }

        [Fact]
        public void SessionStartedAfterTheTimerRanOutStillRuns()
        {
            using (new Radio("--password 7777"))
            {
                Assert.Equal(RESULT_STATE.SUCCESS, Run(WRIFREQ_DIR.DIR_READ, w =>
                {
                    Thread.Sleep(3000);   // the timer's three ticks pass before the session
                    // DoIt runs on a task so that a hang fails after 30 seconds instead of
                    // blocking the whole run.
                    Task<RESULT_STATE> job = Task.Run(() => w.DoIt());
                    Assert.True(job.Wait(30000), "the session hung");
                    return job.Result;
                }));
            }
        }

        static void Channel(ChannelInfo c, string name, string rx, string tx, string rxTone, string txTone)
        {
            c.ChName = name; c.RxFreq = rx; c.TxFreq = tx; c.RxCtsDcs = rxTone; c.TxCtsDcs = txTone;
        }

        [Fact]
        public void NewPasswordReplacesTheOldOne()
        {
            using (new Radio("--password 7777"))
            {
                // With WriteNewPwdFlg set, the net write also sends 4321. Reading with the old
                // 7777 then fails with ILLEAGE_PWD, and once the static password is switched to
                // 4321, ReadAll succeeds.
                FormMain.WriteNewPwdFlg = true;
                FormMain.NewPassword = "4321";
                Assert.Equal(RESULT_STATE.SUCCESS, Write(WRITETYPE.WRITETYPE_NET, new DataApplication()));
                Assert.Equal(RESULT_STATE.ILLEAGE_PWD, Run(WRIFREQ_DIR.DIR_READ, w => w.DoIt()));
                FormMain.Password = "4321";
                ReadAll();
            }
        }

        [Fact]
        public void WriteCodeThenReadCode()
        {
            using (new Radio("--password 7777"))
            {
                // DoIt3(1) writes the code and the account password while the login flag is true.
                FormMain.loginFlg = true;
                FormMain.writeCode = "AB12CD34";
                FormMain.writePWD = "zzdpw123";
                Assert.Equal(RESULT_STATE.WRITECODESUCCESS, Run(WRIFREQ_DIR.DIR_WRITE, w => w.DoIt3(1)));
                // Clearing all three statics means the read below is what restores them, login
                // flag included.
                FormMain.loginFlg = false;
                FormMain.writeCode = FormMain.writePWD = "";
                Assert.Equal(RESULT_STATE.READCODESUCCESS, Run(WRIFREQ_DIR.DIR_READ, w => w.DoIt3(1)));
                Assert.Equal(new object[] { "AB12CD34", "zzdpw123", true },
                    new object[] { FormMain.writeCode, FormMain.writePWD, FormMain.loginFlg });
            }
            // Platform 2 writes the code without the account password.
            using (new Radio("--platform SL --password 7777"))
            {
                FormMain.Platform = 2;
                FormMain.loginFlg = true;
                Assert.Equal(RESULT_STATE.WRITECODESUCCESS, Run(WRIFREQ_DIR.DIR_WRITE, w => w.DoIt3(1)));
            }
        }

        [Fact]
        public void WriteApnThenReadApn()
        {
            using (new Radio("--password 7777"))
            {
                // DoIt3(0) writes the user name, user password, APN data and APN name. After they
                // are cleared, the read must return all four in the same order.
                string[] apn = { "tester01", "secret99", "1.2.1.0", "myapn" };
                FormMain.userName = apn[0]; FormMain.userPwd = apn[1]; FormMain.apnData = apn[2]; FormMain.apnName = apn[3];
                Assert.Equal(RESULT_STATE.WRITECODESUCCESS, Run(WRIFREQ_DIR.DIR_WRITE, w => w.DoIt3(0)));
                FormMain.userName = FormMain.userPwd = FormMain.apnData = FormMain.apnName = "";
                Assert.Equal(RESULT_STATE.READCODESUCCESS, Run(WRIFREQ_DIR.DIR_READ, w => w.DoIt3(0)));
                Assert.Equal(apn, new[] { FormMain.userName, FormMain.userPwd, FormMain.apnData, FormMain.apnName });
            }
        }

        [Fact]
        public void WriteUrlThenReadItBack()
        {
            using (new Radio("--password 7777"))
            {
                FormMain.url = "myserver";
                // DoItUrl writes the URL. The static is then cleared so that only the read below
                // can set it back.
                Assert.Equal(RESULT_STATE.WRITECODESUCCESS, Run(WRIFREQ_DIR.DIR_WRITE, w => w.DoItUrl()));
                FormMain.url = "";
                // The Read APN handler (DoIt3(0)) is the one that reads the URL back.
                Assert.Equal(RESULT_STATE.READCODESUCCESS, Run(WRIFREQ_DIR.DIR_READ, w => w.DoIt3(0)));
                Assert.Equal("myserver", FormMain.url);
            }
        }

        [Fact]
        public void ToolbarReadShowsTheRadioAndToolbarWriteReachesIt()
        {
            using (new Radio("--platform ZZD --password 7777"))
            {
                // The static starts at 0, so the combo showing index 1 below must come from the
                // radio's platform.
                FormMain.Platform = 0;
                FormMain form = Ui.NewForm();
                try
                {
                    // Choosing the radio's port reads its platform into the combo.
                    ComboBox port = Ui.Get<ComboBox>(form, "comboBox_Com");
                    // Setting SelectedItem raises the combo's selection handler, and the test
                    // expects the radio's platform to be read from the chosen port.
                    port.SelectedItem = Radio.Port;
                    Assert.Equal(1, Ui.Get<ComboBox>(form, "comboBox_PlatformSw").SelectedIndex);
                    string[] table = Ui.Get<string[]>(form, "MARKEDWORDS_TABLE");
                    // The toolbar read shows one message box, whose text is entry 5 of the table.
                    Assert.Equal(new[] { table[5] }, Ui.Answering(() => Ui.Get<ToolStripButton>(form, "tsBtn_Read").PerformClick()));
                    DataGridView grid = Ui.Get<DataGridView>(form, "dataGridView1");
                    Assert.Equal(new object[] { "438.500000", "D023N", "145.000000" },
                        new[] { grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[4].Value, grid.Rows[1].Cells[1].Value });
                    Assert.Equal("1234567", Ui.Get<TextBox>(form, "textBox_Code").Text);
                    // Channel 3 gets a frequency in the grid. The WriteAna button then sends it
                    // and shows entry 6, and a separate read afterwards finds the frequency on the
                    // radio.
                    Ui.Type(grid, 2, 1, "146.5");
                    Assert.Equal(new[] { table[6] }, Ui.Answering(() => Ui.Get<ToolStripButton>(form, "tsBtn_WriteAna").PerformClick()));
                    Assert.Equal("146.500000", ReadAll().channelInfo[2].RxFreq);
                }
                finally
                {
                    // The window from Ui.NewForm is closed even when an assertion fails, before
                    // the radio is disposed.
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Three radios that refuse the job: a wrong password on read, a ZZD radio on write while
        /// the platform static is 0, and a radio started with --mute, which fails at the handshake.
        /// </summary>
        [Theory]
        [InlineData("--password 1111", WRIFREQ_DIR.DIR_READ, RESULT_STATE.ILLEAGE_PWD)]
        [InlineData("--password 7777 --platform ZZD", WRIFREQ_DIR.DIR_WRITE, RESULT_STATE.ILLEAGE_MODEL)]
        [InlineData("--mute", WRIFREQ_DIR.DIR_READ, RESULT_STATE.ILLEAGE_HANDSHAKE)]
        public void RadioThatWillNotTakeTheJobGivesItsError(string radio, WRIFREQ_DIR dir, RESULT_STATE expected)
        {
            using (new Radio(radio))
            {
                // The write case needs a write type, so one is set for all three cases.
                FormMain.WriteType = WRITETYPE.WRITETYPE_NET;
                Assert.Equal(expected, Run(dir, w => w.DoIt()));
            }
        }
    }
}
