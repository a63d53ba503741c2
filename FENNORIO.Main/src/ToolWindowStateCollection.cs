using System.Collections.Generic;

namespace FENNORIO.Main
{
    /// <summary>
    /// The state of each tool window of one tab, sorted by tool window.
    /// </summary>
    public class ToolWindowStateCollection : SortedDictionary<ToolWindows, ToolWindowState>
    {
    }
}
