// Stand-in for ComponentOne's C1.Win.C1Command (docking panes C1CommandDock, C1DockingTab and
// C1DockingTabPage; commands, links, context menus and their holder), written from the calls in
// FENNORIO.Main, ChartWorkspace and LoggingWorkspace on plain Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public enum VisualStyle
    {
        Office2007Blue,
        Office2007Black,
        Office2007Silver
    }

    public enum TabStyleEnum
    {
        Controls
    }

    public enum TabSizeModeEnum
    {
        FitToImage
    }

    public enum C1AnimationEnum
    {
        None
    }

    public delegate void TabPageCancelEventHandler(object sender, TabPageCancelEventArgs e);

    public class TabPageCancelEventArgs : CancelEventArgs
    {
        public TabPageCancelEventArgs(C1DockingTabPage tabPage)
        {
            TabPage = tabPage;
        }

        public C1DockingTabPage TabPage { get; private set; }
    }

    // A docked pane; it is hidden while its docking tab has no page shown.
    public class C1CommandDock : Panel, ISupportInitialize
    {
        public int Id { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Dock = DockStyle.Fill;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class C1DockingTabPage : Panel
    {
        bool tabVisible = true, captionVisible;
        Image image;

        public bool TabVisible { get { return tabVisible; } set { tabVisible = value; Changed(); } }
        public bool CaptionVisible { get { return captionVisible; } set { captionVisible = value; Changed(); } }
        public Image Image { get { return image; } set { image = value; Changed(); } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Changed();
        }

        void Changed()
        {
            C1DockingTab tab = Parent as C1DockingTab;
            if (tab != null)
            {
                tab.UpdateTabs();
            }
        }
    }

    // Pages fill the pane, the selected one in front; a strip of tabs shows the pages whose tab is
    // visible, and a caption names the selected page (with a close button when pages can close).
    public class C1DockingTab : Panel, ISupportInitialize
    {
        readonly List<C1DockingTabPage> pages = new List<C1DockingTabPage>();
        readonly ToolStrip tabStrip = new ToolStrip();
        readonly ToolStrip captionStrip = new ToolStrip();
        readonly ToolStripLabel captionLabel = new ToolStripLabel();
        readonly ToolStripButton closeButton = new ToolStripButton("x");
        C1DockingTabPage selectedTab;
        TabAlignment alignment;
        bool showCaption, showSingleTab = true, canCloseTabs;
        int initializing;

        public C1DockingTab()
        {
            tabStrip.GripStyle = ToolStripGripStyle.Hidden;
            captionStrip.GripStyle = ToolStripGripStyle.Hidden;
            captionStrip.Dock = DockStyle.Top;
            captionLabel.Font = new Font(captionStrip.Font, FontStyle.Bold);
            closeButton.Alignment = ToolStripItemAlignment.Right;
            closeButton.ToolTipText = "Close";
            closeButton.Click += delegate { ClosePage(); };
            captionStrip.Items.Add(captionLabel);
            captionStrip.Items.Add(closeButton);
            Controls.Add(tabStrip);
            Controls.Add(captionStrip);
        }

        public ReadOnlyCollection<C1DockingTabPage> TabPages { get { return pages.AsReadOnly(); } }
        public TabAlignment Alignment { get { return alignment; } set { alignment = value; UpdateTabs(); } }
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; UpdateTabs(); } }
        public bool ShowSingleTab { get { return showSingleTab; } set { showSingleTab = value; UpdateTabs(); } }
        public bool CanCloseTabs { get { return canCloseTabs; } set { canCloseTabs = value; UpdateTabs(); } }
        /// <summary>
        /// CanAutoHide, CanMoveTabs, HotTrack, TabsSpacing, TabSizeMode, TabStyle and both visual
        /// styles are only stored and read by nothing here. The strips use the plain ToolStrip
        /// look, and the pane can't be auto-hidden and its tabs can't be dragged. In the real
        /// control these properties change the look of the tabs and what the user can do with them.
        /// </summary>
        public bool CanAutoHide { get; set; }
        public bool CanMoveTabs { get; set; }
        public bool HotTrack { get; set; }
        public int TabsSpacing { get; set; }
        public TabSizeModeEnum TabSizeMode { get; set; }
        public TabStyleEnum TabStyle { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBase { get; set; }
        public event TabPageCancelEventHandler TabPageClosing;

        public C1DockingTabPage SelectedTab
        {
            get { return selectedTab; }
            set
            {
                selectedTab = value;
                UpdateTabs();
            }
        }

        // An index of a page whose tab is hidden is kept until a shown page is needed.
        public int SelectedIndex
        {
            get { return pages.IndexOf(selectedTab); }
            set { SelectedTab = value >= 0 && value < pages.Count ? pages[value] : null; }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing++;
        }

        void ISupportInitialize.EndInit()
        {
            initializing--;
            UpdateTabs();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            C1DockingTabPage page = e.Control as C1DockingTabPage;
            if (page != null)
            {
                pages.Add(page);
                page.Dock = DockStyle.Fill;
                // Pages stay in front of the strips in the z-order, so the strips dock first.
                page.BringToFront();
                UpdateTabs();
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (pages.Remove(e.Control as C1DockingTabPage))
            {
                UpdateTabs();
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            UpdateTabs();
        }

        internal void UpdateTabs()
        {
            if (initializing > 0)
            {
                return;
            }
            List<C1DockingTabPage> shown = pages.FindAll(p => p.TabVisible);
            if (selectedTab == null || !selectedTab.TabVisible || !pages.Contains(selectedTab))
            {
                selectedTab = shown.FirstOrDefault();
            }
            if (selectedTab != null)
            {
                selectedTab.BringToFront();
            }
            List<ToolStripItem> old = tabStrip.Items.Cast<ToolStripItem>().ToList();
            tabStrip.Items.Clear();
            old.ForEach(item => item.Dispose());
            foreach (C1DockingTabPage page in shown)
            {
                C1DockingTabPage target = page;
                ToolStripButton button = new ToolStripButton(page.Text, page.Image);
                button.Checked = page == selectedTab;
                button.Click += delegate { SelectedTab = target; };
                tabStrip.Items.Add(button);
            }
            tabStrip.Dock = alignment == TabAlignment.Bottom ? DockStyle.Bottom : DockStyle.Top;
            tabStrip.Visible = shown.Count > 1 || (shown.Count == 1 && showSingleTab);
            captionStrip.Visible = showCaption && selectedTab != null && selectedTab.CaptionVisible;
            captionLabel.Text = selectedTab != null ? selectedTab.Text : "";
            closeButton.Visible = canCloseTabs;
            // A dock with no page shown collapses, and comes back at its size when one reappears.
            C1CommandDock dock = Parent as C1CommandDock;
            if (dock != null)
            {
                dock.Visible = shown.Count > 0;
            }
        }

        void ClosePage()
        {
            if (selectedTab == null)
            {
                return;
            }
            TabPageCancelEventArgs e = new TabPageCancelEventArgs(selectedTab);
            if (TabPageClosing != null)
            {
                TabPageClosing(this, e);
            }
            if (!e.Cancel)
            {
                e.TabPage.TabVisible = false;
            }
        }
    }

    public delegate void ClickEventHandler(object sender, ClickEventArgs e);

    public class ClickEventArgs : EventArgs
    {
        public static new readonly ClickEventArgs Empty = new ClickEventArgs();
    }

    public delegate void CommandStateQueryEventHandler(object sender, CommandStateQueryEventArgs e);

    public class CommandStateQueryEventArgs : EventArgs
    {
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// A command here has no Enabled property of its own. Its state comes only from
    /// CommandStateQuery, which starts at enabled and is asked each time a context menu that links
    /// the command opens. ShortcutText is stored but never shown on a menu item, unlike the real
    /// menus, which display it.
    /// </summary>
    public class C1Command : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string ShortcutText { get; set; }
        public Image Image { get; set; }
        public event ClickEventHandler Click;
        public event CommandStateQueryEventHandler CommandStateQuery;

        internal bool QueryEnabled()
        {
            CommandStateQueryEventArgs e = new CommandStateQueryEventArgs();
            e.Enabled = true;
            if (CommandStateQuery != null)
            {
                CommandStateQuery(this, e);
            }
            return e.Enabled;
        }

        internal void PerformClick()
        {
            if (Click != null)
            {
                Click(this, new ClickEventArgs());
            }
        }
    }

    public class C1CommandLink : Component
    {
        public C1Command Command { get; set; }
    }

    public class C1CommandLinks : Collection<C1CommandLink>
    {
        public void AddRange(C1CommandLink[] links)
        {
            foreach (C1CommandLink link in links)
            {
                Add(link);
            }
        }
    }

    // A context menu of its links' commands; each opening asks every command for its state and
    // text first.
    public class C1ContextMenu : C1Command
    {
        readonly ContextMenuStrip strip = new ContextMenuStrip();

        public C1ContextMenu()
        {
            CommandLinks = new C1CommandLinks();
            strip.Opening += delegate(object sender, CancelEventArgs e)
            {
                List<ToolStripItem> old = strip.Items.Cast<ToolStripItem>().ToList();
                strip.Items.Clear();
                old.ForEach(item => item.Dispose());
                foreach (C1CommandLink link in CommandLinks)
                {
                    C1Command command = link.Command;
                    if (command != null)
                    {
                        bool enabled = command.QueryEnabled();
                        ToolStripMenuItem item = new ToolStripMenuItem(command.Text, command.Image);
                        item.Enabled = enabled;
                        item.Click += delegate { command.PerformClick(); };
                        strip.Items.Add(item);
                    }
                }
                e.Cancel = strip.Items.Count == 0;
            };
            // The strip opens only with an item in it; the opening replaces it with the commands.
            strip.Items.Add(new ToolStripMenuItem());
        }

        public C1CommandLinks CommandLinks { get; private set; }
        /// <summary>
        /// HideNonRecentLinks and the visual styles are only stored. The menu is a plain
        /// ContextMenuStrip in the system look, unlike the real menu, which is drawn in the chosen
        /// Office style.
        /// </summary>
        public bool HideNonRecentLinks { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBase { get; set; }

        internal ContextMenuStrip Strip { get { return strip; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                strip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class C1CommandHolder : Component, ISupportInitialize
    {
        Control owner;

        public C1CommandHolder()
        {
            Commands = new List<C1Command>();
        }

        public List<C1Command> Commands { get; private set; }
        public C1AnimationEnum Animation { get; set; }
        public VisualStyle VisualStyle { get; set; }

        // The commands go with the owner.
        public Control Owner
        {
            get { return owner; }
            set
            {
                owner = value;
                if (value != null)
                {
                    value.Disposed += delegate { Dispose(); };
                }
            }
        }

        public void SetC1ContextMenu(Control control, C1ContextMenu menu)
        {
            control.ContextMenuStrip = menu.Strip;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Commands.ForEach(command => command.Dispose());
            }
            base.Dispose(disposing);
        }
    }
}
