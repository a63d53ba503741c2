// Stand-in for ComponentOne's C1.Win.C1Ribbon controls (C1RibbonForm, C1Ribbon, C1StatusBar, the
// item collections and enums), written from the calls in FENNORIO.Main on plain Windows Forms:
// the ribbon is a tab strip with the application menu and QAT over the selected tab's groups.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public enum VisualStyle
    {
        Office2007Black,
        Office2010Blue,
        Office2010Silver
    }

    public enum ToolTipGradient
    {
        Blue
    }

    public enum TextImageRelation
    {
        ImageBeforeText,
        TextAboveImage
    }

    public class ToolTipSettings
    {
        /// <summary>
        /// The gradient is only stored; tooltips keep the system look in this stub, unlike
        /// C1Ribbon, which paints them with it.
        /// </summary>
        public ToolTipGradient BackgroundGradient { get; set; }
    }

    // Items added here take the owner as their parent (none for links); a change tells the owner.
    public class RibbonCollection<T> : Collection<T> where T : RibbonItem
    {
        readonly RibbonItem owner;
        readonly Action changed;
        int updating;

        internal RibbonCollection(RibbonItem owner, Action changed)
        {
            this.owner = owner;
            this.changed = changed;
        }

        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            updating--;
            Changed();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Adopt(item);
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Adopt(item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        void Adopt(T item)
        {
            if (owner != null)
            {
                item.owner = owner;
            }
        }

        void Changed()
        {
            if (updating == 0 && changed != null)
            {
                changed();
            }
        }
    }

    public class RibbonItemCollection : RibbonCollection<RibbonItem>
    {
        internal RibbonItemCollection(RibbonItem owner, Action changed) : base(owner, changed)
        {
        }

        public void ClearAndDisposeItems()
        {
            List<RibbonItem> items = new List<RibbonItem>(this);
            Clear();
            foreach (RibbonItem item in items)
            {
                item.Dispose();
            }
        }
    }

    public class RibbonTabCollection : RibbonCollection<RibbonTab>
    {
        internal RibbonTabCollection(Action changed) : base(null, changed)
        {
        }
    }

    public class RibbonGroupCollection : RibbonCollection<RibbonGroup>
    {
        internal RibbonGroupCollection(RibbonItem owner, Action changed) : base(owner, changed)
        {
        }
    }

    public class C1RibbonForm : Form
    {
        /// <summary>
        /// VisualStyle and VisualStyleHolder are only stored, so the form keeps the plain Windows
        /// look in this stub, unlike C1RibbonForm, which paints its frame in the chosen Office
        /// style.
        /// </summary>
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleHolder { get; set; }

        // A shortcut key clicks the first enabled, shown ribbon or status bar button bound to it.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.None)
            {
                foreach (Control control in Controls)
                {
                    IEnumerable<RibbonItem> items = control is C1Ribbon ? ((C1Ribbon)control).Roots
                        : control is C1StatusBar ? ((C1StatusBar)control).Roots : new RibbonItem[0];
                    foreach (RibbonItem item in RibbonItem.All(items))
                    {
                        RibbonButton button = item as RibbonButton;
                        if (button != null && button.ShortcutKeys == keyData && button.IsEnabled && button.IsShown)
                        {
                            button.OnUserClick();
                            return true;
                        }
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public class C1Ribbon : Control, ISupportInitialize
    {
        readonly ToolStrip header = new ToolStrip();
        readonly Panel body = new Panel();
        readonly ToolStripDropDownButton applicationButton = new ToolStripDropDownButton("File");
        ToolStripDropDown applicationDropDown;
        RibbonApplicationMenu applicationMenu;
        RibbonQat qat;
        RibbonTab selectedTab;
        int initializing;

        public C1Ribbon()
        {
            Dock = DockStyle.Top;
            Tabs = new RibbonTabCollection(Build);
            ToolTipSettings = new ToolTipSettings();
            header.GripStyle = ToolStripGripStyle.Hidden;
            body.Dock = DockStyle.Fill;
            Controls.Add(body);
            Controls.Add(header);
        }

        public RibbonTabCollection Tabs { get; private set; }
        public ToolTipSettings ToolTipSettings { get; private set; }
        /// <summary>
        /// ConfigToolBarHolder is only stored; this stub shows no configuration toolbar, unlike
        /// C1Ribbon, which draws it at the right end of the tab row.
        /// </summary>
        public RibbonConfigToolBar ConfigToolBarHolder { get; set; }
        public event EventHandler SelectedTabChanged;

        public RibbonApplicationMenu ApplicationMenuHolder
        {
            get { return applicationMenu; }
            set
            {
                applicationMenu = value;
                applicationMenu.ribbon = this;
                BuildMenu();
            }
        }

        public RibbonQat QatHolder
        {
            get { return qat; }
            set
            {
                qat = value;
                qat.ribbon = this;
                Build();
            }
        }

        // Raises SelectedTabChanged, then the tab's Select, only when the tab changes.
        public RibbonTab SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (value == selectedTab)
                {
                    return;
                }
                selectedTab = value;
                ShowSelectedTab();
                if (SelectedTabChanged != null)
                {
                    SelectedTabChanged(this, EventArgs.Empty);
                }
                if (value != null)
                {
                    value.OnSelect();
                }
            }
        }

        internal IEnumerable<RibbonItem> Roots
        {
            get
            {
                if (applicationMenu != null)
                {
                    yield return applicationMenu;
                }
                foreach (RibbonTab tab in Tabs)
                {
                    yield return tab;
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing++;
        }

        void ISupportInitialize.EndInit()
        {
            initializing--;
            Build();
        }

        // Makes the header (application button, QAT links, tab headers) and a page of groups per tab.
        internal void Build()
        {
            if (initializing > 0)
            {
                return;
            }
            SuspendLayout();
            foreach (ToolStripItem item in header.Items.Cast<ToolStripItem>().ToList())
            {
                if (item != applicationButton)
                {
                    item.Dispose();
                }
            }
            header.Items.Clear();
            header.Items.Add(applicationButton);
            if (qat != null && qat.ItemLinks.Count > 0)
            {
                RibbonItem.AddViews(header.Items, qat.ItemLinks, RibbonItem.Bar);
                header.Items.Add(new ToolStripSeparator());
            }
            foreach (Control page in body.Controls.Cast<Control>().ToList())
            {
                page.Dispose();
            }
            foreach (RibbonTab tab in Tabs)
            {
                tab.ribbon = this;
                header.Items.Add(tab.View(RibbonItem.Bar));
                FlowLayoutPanel page = new FlowLayoutPanel();
                page.Dock = DockStyle.Fill;
                page.WrapContents = false;
                page.AutoScroll = true;
                page.Visible = false;
                foreach (RibbonGroup group in tab.Groups)
                {
                    page.Controls.Add(group.CreatePanel());
                }
                tab.page = page;
                body.Controls.Add(page);
            }
            // Room for the groups and for a scroll bar when they are wider than the ribbon.
            Height = header.PreferredSize.Height + RibbonGroup.StripHeight + RibbonGroup.CaptionHeight + 8
                + SystemInformation.HorizontalScrollBarHeight;
            ResumeLayout();
            if (selectedTab == null || !Tabs.Contains(selectedTab))
            {
                SelectedTab = FirstVisibleTab();
            }
            ShowSelectedTab();
            BuildMenu();
        }

        RibbonTab FirstVisibleTab()
        {
            return Tabs.FirstOrDefault(tab => tab.Visible);
        }

        void ShowSelectedTab()
        {
            foreach (RibbonTab tab in Tabs)
            {
                tab.RefreshViews();
                if (tab.page != null)
                {
                    tab.page.Visible = tab == selectedTab;
                }
            }
        }

        // A hidden tab gives the selection to the first tab still shown.
        internal void CheckSelection()
        {
            if (selectedTab != null && !selectedTab.Visible && initializing == 0)
            {
                RibbonTab tab = FirstVisibleTab();
                if (tab != null)
                {
                    SelectedTab = tab;
                }
            }
        }

        // The application menu drops down with the left pane beside the right pane and the bottom
        // pane's buttons under both.
        internal void BuildMenu()
        {
            if (applicationMenu == null || initializing > 0)
            {
                return;
            }
            // The menu is kept and only its content replaced: a menu disposed while open, e.g. by
            // a pick from its recent list, stays the message loop's keyboard capture and fails
            // the next message.
            ToolStripDropDown dropDown = applicationDropDown ?? new ToolStripDropDown();
            foreach (ToolStripItem old in dropDown.Items.Cast<ToolStripItem>().ToList())
            {
                old.Dispose();
            }
            dropDown.Padding = Padding.Empty;
            ToolStrip left = Pane(applicationMenu.LeftPaneItems, RibbonItem.Menu, dropDown);
            ToolStrip right = Pane(applicationMenu.RightPaneItems, RibbonItem.Menu, dropDown);
            ToolStrip bottom = Pane(applicationMenu.BottomPaneItems, RibbonItem.Bar, dropDown);
            left.Dock = DockStyle.Left;
            left.Width = Math.Max(left.PreferredSize.Width, 180);
            right.Dock = DockStyle.Fill;
            right.BackColor = SystemColors.Window;
            bottom.Dock = DockStyle.Bottom;
            bottom.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            Panel panel = new Panel();
            panel.Size = new Size(Math.Max(applicationMenu.DropDownWidth, left.Width + 150),
                Math.Max(Math.Max(left.PreferredSize.Height, right.PreferredSize.Height), 120) + bottom.PreferredSize.Height);
            Stretch(left, left.Width);
            Stretch(right, panel.Width - left.Width);
            panel.Controls.Add(right);
            panel.Controls.Add(left);
            panel.Controls.Add(bottom);
            ToolStripControlHost host = new ToolStripControlHost(panel);
            host.AutoSize = false;
            host.Size = panel.Size;
            host.Margin = Padding.Empty;
            dropDown.Items.Add(host);
            // Submenus of the panes close with the menu, as long as these panes are its content.
            ToolStripDropDownClosedEventHandler closed = delegate
            {
                foreach (ToolStripDropDownItem item in left.Items.OfType<ToolStripDropDownItem>())
                {
                    item.HideDropDown();
                }
            };
            dropDown.Closed += closed;
            host.Disposed += delegate { dropDown.Closed -= closed; };
            applicationDropDown = dropDown;
            applicationButton.DropDown = dropDown;
        }

        static ToolStrip Pane(IEnumerable<RibbonItem> items, int kind, ToolStripDropDown dropDown)
        {
            ToolStrip pane = new ToolStrip();
            pane.GripStyle = ToolStripGripStyle.Hidden;
            pane.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            pane.AutoSize = false;
            RibbonItem.AddViews(pane.Items, items, kind);
            foreach (ToolStripItem item in pane.Items)
            {
                item.TextAlign = ContentAlignment.MiddleLeft;
                item.ImageAlign = ContentAlignment.MiddleLeft;
                if (item is ToolStripDropDownItem)
                {
                    ((ToolStripDropDownItem)item).DropDownDirection = ToolStripDropDownDirection.Right;
                }
            }
            CloseOnClick(pane, dropDown);
            return pane;
        }

        // Menu items span the pane, as in a menu.
        static void Stretch(ToolStrip pane, int width)
        {
            foreach (ToolStripItem item in pane.Items)
            {
                int height = item.GetPreferredSize(Size.Empty).Height;
                item.AutoSize = false;
                item.Size = new Size(width - pane.Padding.Horizontal - item.Margin.Horizontal - 2, height);
            }
        }

        // Any chosen item closes the application menu; an item that opens a submenu does not.
        static void CloseOnClick(ToolStrip strip, ToolStripDropDown dropDown)
        {
            strip.ItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e)
            {
                ToolStripDropDownItem item = e.ClickedItem as ToolStripDropDownItem;
                if (item == null || !item.HasDropDownItems)
                {
                    dropDown.Close();
                }
            };
            foreach (ToolStripItem item in strip.Items)
            {
                ToolStripDropDownItem parent = item as ToolStripDropDownItem;
                if (parent != null && parent.HasDropDownItems)
                {
                    CloseOnClick(parent.DropDown, dropDown);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && applicationDropDown != null)
            {
                applicationDropDown.Dispose();
                applicationDropDown = null;
            }
            base.Dispose(disposing);
        }
    }

    public class C1StatusBar : StatusStrip, ISupportInitialize
    {
        int initializing;

        public C1StatusBar()
        {
            LeftPaneItems = new RibbonItemCollection(null, Build);
            RightPaneItems = new RibbonItemCollection(null, Build);
            ShowItemToolTips = true;
        }

        public RibbonItemCollection LeftPaneItems { get; private set; }
        public RibbonItemCollection RightPaneItems { get; private set; }

        internal IEnumerable<RibbonItem> Roots
        {
            get { return LeftPaneItems.Concat(RightPaneItems); }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing++;
        }

        void ISupportInitialize.EndInit()
        {
            initializing--;
            Build();
        }

        // Left pane items first, then a spring that pushes the right pane items to the right edge.
        void Build()
        {
            if (initializing > 0)
            {
                return;
            }
            List<ToolStripItem> old = Items.Cast<ToolStripItem>().ToList();
            Items.Clear();
            foreach (ToolStripItem item in old)
            {
                item.Dispose();
            }
            RibbonItem.AddViews(Items, LeftPaneItems, RibbonItem.Bar);
            ToolStripStatusLabel spring = new ToolStripStatusLabel();
            spring.Spring = true;
            Items.Add(spring);
            RibbonItem.AddViews(Items, RightPaneItems, RibbonItem.Bar);
        }
    }
}

namespace C1.Win.C1Ribbon.RibbonConcreteItems
{
    // The namespace is imported by MainWindow.Dashboard.cs; nothing in it is used.
    internal static class NamespaceHolder
    {
    }
}
