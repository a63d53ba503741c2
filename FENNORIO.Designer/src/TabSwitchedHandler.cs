namespace FENNORIO.Designer
{
    /// <summary>
    /// Raised by a Designer when the user switches to another tab (newTab false) or a tab is added
    /// (newTab true).
    /// </summary>
    public delegate void TabSwitchedHandler(bool newTab);
}
