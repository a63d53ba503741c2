namespace FENNORIO.Properties
{
    /// <summary>
    /// The resources of the program's root namespace. MainWindow imports this namespace but reads
    /// none of its members, so it holds nothing.
    /// </summary>
    internal static class Resources
    {
    }
}
