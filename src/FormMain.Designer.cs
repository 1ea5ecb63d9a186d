namespace CPS_NoneDisplay
{
    partial class FormMain
    {
        private void InitializeComponent()
        {
        }
    }
}
