/*
 * Kinds of marker change, with Unknown as the zero default, plus the handler delegate that takes
 * MarkerEventArgs.
 */
namespace FENNORIO.Charting
{
    public enum MarkerEventType 
    {
        Unknown       = 0,
        Added         = 1,
        Moved         = 2,
        Deleted       = 3,
        ActiveChanged = 4,
    }

    public delegate void MarkerEventHandler( object sender, MarkerEventArgs e );
}
