/*
 * Declares a two-value enumeration, STATE1 and STATE2, with no behaviour attached.
 */
namespace CPS_NoneDisplay
{
    public enum COM_STATE
    {
        STATE1,
        STATE2
    }
}
