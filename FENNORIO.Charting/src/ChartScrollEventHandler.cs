/*
 * Delegate signature for handlers that receive a chart scroll position through
 * ChartScrollEventArgs.
 */
using FENNORIO.Charting;


namespace FENNORIO.Charting
{
    public delegate void ChartScrollEventHandler(object sender, ChartScrollEventArgs e);
}
