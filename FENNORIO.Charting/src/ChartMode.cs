/*
 * Enumerates three chart display modes, Single, ArrangeAll and Overplot, numbered zero to two.
 */
namespace FENNORIO.Charting
{
    public enum ChartMode
    {
        Single     = 0,
        ArrangeAll = 1,
        Overplot   = 2,
    }
}
