/*
 * Declares callback signatures that pass a port's protocol STATE, a port name, or a page index and
 * count.
 */
namespace CPS_NoneDisplay.Data
{
    public delegate void RWState(STATE state, string portname);

    public delegate void comState(string portname);

    public delegate void RefreshLabelPageText(int currentIndex, int count);
}
