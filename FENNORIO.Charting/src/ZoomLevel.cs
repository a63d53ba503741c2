namespace FENNORIO.Charting
{
    /// <summary>
    /// Magnification factors as powers of two, so each value is its own multiplier; stored as a
    /// byte.
    /// </summary>
    public enum ZoomLevel : byte
    {
        FitAll = 0, // no multiplier: never handed to a chart
        x1 = 1,
        x2 = 2,
        x4 = 4,
        x8 = 8,
        x16 = 16,
        x32 = 32
    }
}
