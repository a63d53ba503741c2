namespace FENNORIO.Main
{
    /// <summary>
    /// The state of a tool window kept in the view settings.
    /// </summary>
    public enum ToolWindowState
    {
        Hidden
    }
}
