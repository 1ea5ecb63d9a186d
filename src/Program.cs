/*
 * Starts the program: turns on visual styles and GDI+-free text rendering, then runs FormMain's
 * message loop until that window closes.
 */
using System;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// 处理串口搜索的委托
    /// </summary>
    public delegate void delegateSearchPort();

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Has to run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
