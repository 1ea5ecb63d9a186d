/*
 * Checks that the main form starts with the expected state and that closing its X11 window ends
 * the process. The first test writes a settings file naming a language, then builds the form and
 * checks its language, tab count, port list and a grid cell, restoring the file and the static
 * language afterwards. The second test starts the built program under mono and polls the X server
 * for a window whose name starts with the title. It then sends that window the close request a
 * window manager would send and waits for the process to exit, killing it if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CPS_NoneDisplay.Tools;
using Xunit;

namespace CPS_NoneDisplay.Tests
{
    public class StartTests
    {
        [Fact]
        public void WindowOpensWithItsTabsPortsAndSavedLanguage()
        {
            // The file is written before the form is built, so the language assertion depends on
            // this content.
            string ini = Path.Combine(Application.StartupPath, "Setting.ini");
            File.WriteAllText(ini, "[Config]\nlang=English\n");
            try
            {
                FormMain form = Ui.NewForm();
                Assert.Equal("English", FormMain.GetLang());
                Assert.Equal(5, Ui.Get<FullTabControl>(form, "tabControl_MainMenu").TabPages.Count);
                Assert.Equal(SerialPort.GetPortNames(), Ui.Get<ComboBox>(form, "comboBox_Com").Items.Cast<string>());
                Assert.Equal("Off", Ui.Get<DataGridView>(form, "dataGridView1").Rows[0].Cells[3].Value);
                form.Close();
            }
            finally
            {
                File.Delete(ini);
                // The language field is static and shared with other tests, so it is reset even
                // when an assertion fails.
                FormMain.language = "Chinese";
            }
        }

        [Fact]
        public void ClosingTheWindowEndsTheProcess()
        {
            // The program's window must be the only one with its title.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Close();
            }
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CPS_NoneDisplay.exe");
            // The path is quoted so a directory with spaces stays one argument to mono.
            Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
            try
            {
                IntPtr display = XOpenDisplay(null);
                ulong window = 0;
                // Polls up to 300 times at 100 ms, so about 30 seconds, stopping as soon as a
                // window is found.
                for (int i = 0; i < 300 && window == 0; i++)
                {
                    Thread.Sleep(100);
                    window = Find(display, XDefaultRootWindow(display), "TM-7700D");
                }
                Assert.NotEqual(0UL, window);
                Assert.False(program.HasExited);
                // What a window manager sends when the user closes the window.
                byte[] message = new byte[192];
                // Offsets follow the 64-bit XClientMessageEvent layout: type 33 (ClientMessage) at
                // 0, window at 32, message_type at 40, format at 48, first data long at 56; 192
                // bytes is the size of the XEvent union.
                BitConverter.GetBytes(33).CopyTo(message, 0);
                BitConverter.GetBytes(window).CopyTo(message, 32);
                BitConverter.GetBytes(XInternAtom(display, "WM_PROTOCOLS", false)).CopyTo(message, 40);
                BitConverter.GetBytes(32).CopyTo(message, 48);
                BitConverter.GetBytes(XInternAtom(display, "WM_DELETE_WINDOW", false)).CopyTo(message, 56);
                // An event mask of 0 delivers the event to the client that created the window.
                XSendEvent(display, window, false, 0, message);
                XFlush(display);
                XCloseDisplay(display);
                Assert.True(program.WaitForExit(20000), "the process did not end");
            }
            finally
            {
                if (!program.HasExited)
                {
                    program.Kill();
                }
            }
        }

        /// <summary>
        /// The first window below root whose name starts with the title.
        /// </summary>
        static ulong Find(IntPtr display, ulong window, string title)
        {
            // A nonzero result means a name was fetched; it is copied to a string before XFree
            // releases it.
            if (XFetchName(display, window, out IntPtr name) != 0 && name != IntPtr.Zero)
            {
                bool match = Marshal.PtrToStringAnsi(name).StartsWith(title);
                XFree(name);
                if (match)
                {
                    return window;
                }
            }
            // A failed query ends this branch with 0, meaning not found.
            if (XQueryTree(display, window, out _, out _, out IntPtr children, out int count) == 0)
            {
                return 0;
            }
            ulong[] list = new ulong[count];
            for (int i = 0; i < count; i++)
            {
                // Each child window ID is read as an 8-byte value.
                list[i] = (ulong)Marshal.ReadInt64(children, i * 8);
            }
            if (children != IntPtr.Zero)
            {
                XFree(children);
            }
            // Searches depth first in child order and returns 0 when no descendant matches.
            return list.Select(child => Find(display, child, title)).FirstOrDefault(found => found != 0);
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern ulong XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, ulong window, out ulong root, out ulong parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, ulong window, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr data);
        [DllImport("libX11.so.6")] static extern ulong XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, ulong window, bool propagate, long mask, byte[] e);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
    }
}
