/*
 * Parameterless delegate with no return value, for chart update callbacks.
 */
namespace FENNORIO.Charting
{
    public delegate void UpdateChartsHandler();
}
