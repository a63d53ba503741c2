using System;
using System.Collections.Generic;
using System.Xml;

using FENNORIO.Common;

namespace FENNORIO.Main
{
    /// <summary>
    /// The view of the main window that a workspace keeps: the active tab and, for each tab that
    /// was left, the states of the tool windows.
    /// </summary>
    public class ViewSettings
    {
        public delegate void ApplicationTabEventHandler(ApplicationTabs tab);

        /// <summary>
        /// Raised with the tab being left, before the active tab is set.
        /// </summary>
        public event ApplicationTabEventHandler ActiveTabChanging;

        /// <summary>
        /// Raised with the tab that was set.
        /// </summary>
        public event ApplicationTabEventHandler ActiveTabChanged;

        private ApplicationTabs _activeTab = ApplicationTabs.Dashboard;

        public ViewSettings()
        {
            // Sorted, so the same settings always give the same XML.
            ToolWindowStates = new SortedDictionary<ApplicationTabs, ToolWindowStateCollection>();
        }

        /// <summary>
        /// Setting it raises both events even when the tab stays the same, which refreshes the
        /// current tab.
        /// </summary>
        public ApplicationTabs ActiveTab
        {
            get { return _activeTab; }
            set
            {
                if (ActiveTabChanging != null)
                {
                    ActiveTabChanging(_activeTab);
                }
                _activeTab = value;
                if (ActiveTabChanged != null)
                {
                    ActiveTabChanged(value);
                }
            }
        }

        public SortedDictionary<ApplicationTabs, ToolWindowStateCollection> ToolWindowStates { get; private set; }

        /// <summary>
        /// The view settings as a ViewSettings element, e.g.
        /// &lt;ViewSettings ActiveTab="Logging"&gt;&lt;Tab Name="Dashboard" Slew="Hidden" /&gt;&lt;/ViewSettings&gt;
        /// </summary>
        public XmlDocument Serialize()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("ViewSettings");
            root.SetAttribute("ActiveTab", _activeTab.ToString());
            foreach (KeyValuePair<ApplicationTabs, ToolWindowStateCollection> tab in ToolWindowStates)
            {
                XmlElement tabElement = xmlDoc.CreateElement("Tab");
                tabElement.SetAttribute("Name", tab.Key.ToString());
                foreach (KeyValuePair<ToolWindows, ToolWindowState> toolWindow in tab.Value)
                {
                    tabElement.SetAttribute(toolWindow.Key.ToString(), toolWindow.Value.ToString());
                }
                root.AppendChild(tabElement);
            }
            xmlDoc.AppendChild(root);
            return xmlDoc;
        }

        /// <summary>
        /// Reads the view settings of a workspace. The active tab is set without raising the
        /// events; a workspace without view settings leaves the current ones.
        /// </summary>
        public void Deserialize(XmlDocument workspace)
        {
            XmlNode viewSettings = workspace.SelectSingleNode("Workspace/ViewSettings");
            if (viewSettings != null)
            {
                _activeTab = (ApplicationTabs)Enum.Parse(typeof(ApplicationTabs), viewSettings.Attributes["ActiveTab"].Value);
                ToolWindowStates.Clear();
                foreach (XmlNode tab in viewSettings.SelectNodes("Tab"))
                {
                    ToolWindowStateCollection toolWindowStates = new ToolWindowStateCollection();
                    foreach (XmlAttribute attribute in tab.Attributes)
                    {
                        if (attribute.Name != "Name")
                        {
                            toolWindowStates[(ToolWindows)Enum.Parse(typeof(ToolWindows), attribute.Name)] =
                                (ToolWindowState)Enum.Parse(typeof(ToolWindowState), attribute.Value);
                        }
                    }
                    ToolWindowStates[(ApplicationTabs)Enum.Parse(typeof(ApplicationTabs), tab.Attributes["Name"].Value)] = toolWindowStates;
                }
            }
        }
    }
}
