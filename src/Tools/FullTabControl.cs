using System.Windows.Forms;

namespace CPS_NoneDisplay.Tools
{
    /// <summary>
    /// The tab control of the main window. Its tab labels are drawn by FormMain
    /// (tabControl_MainMenu_DrawItem), so it adds nothing to TabControl.
    /// </summary>
    public class FullTabControl : TabControl
    {
    }
}
