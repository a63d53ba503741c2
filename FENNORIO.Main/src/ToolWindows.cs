namespace FENNORIO.Main
{
    /// <summary>
    /// The tool windows whose state the view settings keep for each tab.
    /// </summary>
    public enum ToolWindows
    {
        MiniDashboard,
        Slew,
        ParametersTable,
        MiniStripChart
    }
}
