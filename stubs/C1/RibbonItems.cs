// Stand-in for ComponentOne's C1.Win.C1Ribbon items (RibbonItem, RibbonTab, RibbonGroup, buttons,
// toggles, boxes, menus, the application menu and the QAT), written from the calls in
// FENNORIO.Main on plain Windows Forms: each item shows as ToolStrip items and keeps them current.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    /// <summary>
    /// Builds each ribbon item's on-screen form from Windows Forms parts instead of drawing a
    /// ribbon. View creates a ToolStripItem through NewView, records it until it is disposed, and
    /// UpdateView copies text, image, tooltip and state onto it. A property setter calls Refresh,
    /// which updates every recorded view and then the children's, so one item can show in several
    /// places at once, such as a group strip, a split button's drop-down or a combo list. Enabled
    /// and shown states are combined up the owner chain, so a disabled group greys out its items'
    /// views without changing their own Enabled. Most item collections get the owning item and its
    /// StructureChanged, which passes up the owners until a tab, the application menu or the QAT
    /// calls the ribbon's Build or BuildMenu.
    /// </summary>
    public abstract class RibbonItem : Component
    {
        // View kinds: a small bar item, a group item (large when it has a large image), a menu item.
        internal const int Bar = 0, Large = 1, Menu = 2;
        internal RibbonItem owner;
        readonly List<ToolStripItem> views = new List<ToolStripItem>();
        string text, toolTip;
        bool enabled = true, visible = true;
        Image smallImage, largeImage;

        public string Name { get; set; }
        public string Description { get; set; }
        public bool CanBeAddedToQat { get; set; }
        public object Tag { get; set; }
        public virtual string Text { get { return text; } set { text = value; Refresh(); } }
        public string ToolTip { get { return toolTip; } set { toolTip = value; Refresh(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }
        public bool Visible { get { return visible; } set { visible = value; Refresh(); } }
        public Image SmallImage { get { return smallImage; } set { smallImage = value; Refresh(); } }
        public Image LargeImage { get { return largeImage; } set { largeImage = value; Refresh(); } }

        internal bool IsEnabled { get { return enabled && (owner == null || owner.IsEnabled); } }
        internal bool IsShown { get { return visible && (owner == null || owner.IsShown); } }
        internal virtual IEnumerable<RibbonItem> Children { get { yield break; } }

        internal ToolStripItem View(int kind)
        {
            ToolStripItem v = NewView(kind);
            views.Add(v);
            v.Disposed += delegate { views.Remove(v); };
            UpdateView(v);
            return v;
        }

        internal virtual ToolStripItem NewView(int kind)
        {
            return new ToolStripLabel();
        }

        internal virtual void UpdateView(ToolStripItem v)
        {
            if (!(v is ToolStripControlHost))
            {
                // Large views are the ones drawn with unscaled images. One with no text is named
                // by its tooltip, as the images here are blank placeholders.
                bool large = v.ImageScaling == ToolStripItemImageScaling.None;
                v.Text = large && string.IsNullOrEmpty(Text) ? toolTip ?? Name : Text;
                v.Image = large ? largeImage ?? smallImage : smallImage ?? largeImage;
            }
            v.ToolTipText = toolTip;
            v.Enabled = IsEnabled;
            if (v.Available != IsShown)
            {
                // The strip lays out again, or an item shown after a layout keeps no place.
                v.Available = IsShown;
                if (v.Owner != null)
                {
                    v.Owner.PerformLayout();
                }
            }
        }

        internal void RefreshViews()
        {
            foreach (ToolStripItem v in views.ToArray())
            {
                UpdateView(v);
            }
        }

        internal virtual void Refresh()
        {
            RefreshViews();
            foreach (RibbonItem child in Children)
            {
                child.Refresh();
            }
        }

        internal virtual void StructureChanged()
        {
            if (owner != null)
            {
                owner.StructureChanged();
            }
        }

        internal virtual void OnUserClick()
        {
        }

        // A toggle group has no view of its own: its buttons stand in line with the other items.
        internal static void AddViews(ToolStripItemCollection to, IEnumerable<RibbonItem> items, int kind)
        {
            foreach (RibbonItem item in items)
            {
                if (item is RibbonToggleGroup)
                {
                    AddViews(to, item.Children, kind);
                }
                else
                {
                    to.Add(item.View(kind));
                }
            }
        }

        internal static IEnumerable<RibbonItem> All(IEnumerable<RibbonItem> items)
        {
            foreach (RibbonItem item in items)
            {
                yield return item;
                foreach (RibbonItem child in All(item.Children))
                {
                    yield return child;
                }
            }
        }

        // A box with its label in front, hosted on a ToolStrip.
        internal static ToolStripControlHost Host(string label, Control box, int gap)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.WrapContents = false;
            panel.BackColor = Color.Transparent;
            Label caption = new Label();
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            caption.Margin = new Padding(0, 0, gap, 0);
            caption.Text = label;
            caption.Visible = !string.IsNullOrEmpty(label);
            box.Margin = Padding.Empty;
            panel.Controls.Add(caption);
            panel.Controls.Add(box);
            ToolStripControlHost host = new ToolStripControlHost(panel);
            // The strip's font reaches the box after it is hosted; the host follows the new size.
            host.AutoSize = false;
            EventHandler fit = delegate
            {
                panel.MinimumSize = new Size(0, box.Height);
                host.Size = panel.PreferredSize;
            };
            fit(null, null);
            panel.FontChanged += fit;
            box.SizeChanged += fit;
            return host;
        }

        internal static Control Box(ToolStripItem v)
        {
            return ((ToolStripControlHost)v).Control.Controls[1];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStripItem v in views.ToArray())
                {
                    v.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    public class RibbonButton : RibbonItem
    {
        public RibbonButton()
        {
        }

        public RibbonButton(string text)
        {
            Text = text;
        }

        public event EventHandler Click;
        public Keys ShortcutKeys { get; set; }
        public TextImageRelation TextImageRelation { get; set; }

        internal override ToolStripItem NewView(int kind)
        {
            ToolStripItem v = kind == Menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            if (kind == Large && LargeImage != null)
            {
                v.ImageScaling = ToolStripItemImageScaling.None;
                v.TextImageRelation = TextImageRelation == TextImageRelation.TextAboveImage
                    ? System.Windows.Forms.TextImageRelation.TextAboveImage : System.Windows.Forms.TextImageRelation.ImageAboveText;
            }
            v.Click += delegate { OnUserClick(); };
            return v;
        }

        internal override void OnUserClick()
        {
            if (IsEnabled && Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }

    public class RibbonToggleButton : RibbonButton
    {
        bool pressed;

        public event EventHandler PressedChanged;
        public bool SelectableInListItem { get; set; }

        // Raises PressedChanged only on a change, never Click; pressing one button of a toggle
        // group releases the others.
        public bool Pressed
        {
            get { return pressed; }
            set
            {
                if (pressed == value)
                {
                    return;
                }
                pressed = value;
                RibbonToggleGroup group = owner as RibbonToggleGroup;
                if (value && group != null)
                {
                    foreach (RibbonItem item in group.Items)
                    {
                        RibbonToggleButton other = item as RibbonToggleButton;
                        if (other != null && other != this)
                        {
                            other.Pressed = false;
                        }
                    }
                }
                RefreshViews();
                if (PressedChanged != null)
                {
                    PressedChanged(this, EventArgs.Empty);
                }
            }
        }

        // A user click flips Pressed first, so Click handlers read the new value. A group that
        // does not allow all buttons up keeps its last pressed button down, but still clicks it.
        internal override void OnUserClick()
        {
            if (!IsEnabled)
            {
                return;
            }
            RibbonToggleGroup group = owner as RibbonToggleGroup;
            if (!pressed || group == null || group.AllowAllButtonsUp)
            {
                Pressed = !pressed;
            }
            base.OnUserClick();
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            if (v is ToolStripButton)
            {
                ((ToolStripButton)v).Checked = pressed;
            }
            else
            {
                ((ToolStripMenuItem)v).Checked = pressed;
            }
        }
    }

    public class RibbonSplitButton : RibbonButton
    {
        public RibbonSplitButton()
        {
            Items = new RibbonItemCollection(this, StructureChanged);
        }

        public RibbonItemCollection Items { get; private set; }

        internal override IEnumerable<RibbonItem> Children { get { return Items; } }

        internal override ToolStripItem NewView(int kind)
        {
            ToolStripDropDownItem v;
            if (kind == Menu)
            {
                v = new ToolStripMenuItem();
                v.Click += delegate { OnUserClick(); };
            }
            else
            {
                ToolStripSplitButton split = new ToolStripSplitButton();
                split.ButtonClick += delegate { OnUserClick(); };
                v = split;
            }
            AddViews(v.DropDownItems, Items, Menu);
            return v;
        }
    }

    public class RibbonToggleGroup : RibbonItem
    {
        public RibbonToggleGroup()
        {
            AllowAllButtonsUp = true;
            Items = new RibbonItemCollection(this, StructureChanged);
        }

        public RibbonItemCollection Items { get; private set; }
        public bool AllowAllButtonsUp { get; set; }

        internal override IEnumerable<RibbonItem> Children { get { return Items; } }
    }

    public class RibbonMenu : RibbonItem
    {
        public RibbonMenu()
        {
            Items = new RibbonItemCollection(this, StructureChanged);
        }

        public RibbonItemCollection Items { get; private set; }

        internal override IEnumerable<RibbonItem> Children { get { return Items; } }

        internal override ToolStripItem NewView(int kind)
        {
            ToolStripDropDownItem v = kind == Menu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            AddViews(v.DropDownItems, Items, Menu);
            return v;
        }
    }

    public class RibbonSeparator : RibbonItem
    {
        internal override ToolStripItem NewView(int kind)
        {
            return new ToolStripSeparator();
        }
    }

    public class RibbonLabel : RibbonItem
    {
        public RibbonLabel()
        {
        }

        public RibbonLabel(string text)
        {
            Text = text;
        }
    }

    public class RibbonListItem : RibbonItem
    {
        public RibbonListItem(RibbonItem item)
        {
            Items = new RibbonItemCollection(this, StructureChanged);
            Items.Add(item);
        }

        public RibbonItemCollection Items { get; private set; }
        public event EventHandler Click;

        internal override IEnumerable<RibbonItem> Children { get { return Items; } }

        // Shown as the item it holds; a button in it clicks the list item.
        internal override ToolStripItem NewView(int kind)
        {
            if (Items.Count == 0 || Items[0] is RibbonButton)
            {
                ToolStripMenuItem v = new ToolStripMenuItem();
                v.Click += delegate { OnUserClick(); };
                return v;
            }
            return Items[0].NewView(kind);
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            if (Items.Count > 0)
            {
                v.Text = Items[0].Text;
                v.ToolTipText = Items[0].ToolTip;
                v.Image = Items[0].SmallImage;
                v.Enabled = !(Items[0] is RibbonLabel) && IsEnabled && Items[0].Enabled;
            }
        }

        internal override void OnUserClick()
        {
            if (IsEnabled && Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }

    public class RibbonComboBox : RibbonItem
    {
        RibbonItem selectedItem;

        public RibbonComboBox()
        {
            Items = new RibbonItemCollection(this, null);
            MenuItems = new RibbonItemCollection(this, null);
            TextAreaWidth = 100;
            MaxDropDownItems = 8;
        }

        public RibbonItemCollection Items { get; private set; }
        public RibbonItemCollection MenuItems { get; private set; }
        public RibbonItem SelectedItem { get { return selectedItem; } }
        public string Label { get; set; }
        public int TextAreaWidth { get; set; }
        public int MaxDropDownItems { get; set; }
        public event EventHandler DropDown;
        public event EventHandler ChangeCommitted;
        public event EventHandler TextChanged;

        public override string Text
        {
            get { return base.Text; }
            set
            {
                if ((value ?? "") == (base.Text ?? ""))
                {
                    return;
                }
                base.Text = value;
                if (TextChanged != null)
                {
                    TextChanged(this, EventArgs.Empty);
                }
            }
        }

        internal override IEnumerable<RibbonItem> Children { get { return MenuItems; } }

        // The list is the Items (labels are headers, buttons are choices) and then the MenuItems,
        // which click their button instead of choosing.
        internal override ToolStripItem NewView(int kind)
        {
            ComboBox box = new ComboBox();
            box.Width = TextAreaWidth;
            box.MaxDropDownItems = Math.Max(1, MaxDropDownItems);
            box.DropDown += delegate
            {
                if (DropDown != null)
                {
                    DropDown(this, EventArgs.Empty);
                }
                Fill(box);
            };
            box.SelectionChangeCommitted += delegate { Pick(box); };
            box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    Commit(box.Text, null);
                }
            };
            box.Leave += delegate
            {
                if (box.Text != (Text ?? ""))
                {
                    Commit(box.Text, null);
                }
            };
            Fill(box);
            return Host(Label, box, 4);
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            Control box = Box(v);
            if (box.Text != (Text ?? ""))
            {
                box.Text = Text ?? "";
            }
        }

        void Fill(ComboBox box)
        {
            box.Items.Clear();
            int width = box.Width;
            foreach (RibbonItem item in Items.Concat(MenuItems))
            {
                Entry entry = new Entry(item);
                box.Items.Add(entry);
                width = Math.Max(width, TextRenderer.MeasureText(entry.ToString(), box.Font).Width + 24);
            }
            box.DropDownWidth = width;
            if (box.Text != (Text ?? ""))
            {
                box.Text = Text ?? "";
            }
        }

        void Pick(ComboBox box)
        {
            Entry entry = box.SelectedItem as Entry;
            if (entry == null)
            {
                return;
            }
            RibbonItem item = entry.Item;
            if (item is RibbonButton && !MenuItems.Contains(item))
            {
                Commit(item.Text, item);
                return;
            }
            box.BeginInvoke((MethodInvoker)delegate
            {
                box.SelectedIndex = -1;
                box.Text = Text ?? "";
                if (item is RibbonButton)
                {
                    item.OnUserClick();
                }
            });
        }

        void Commit(string text, RibbonItem item)
        {
            selectedItem = item;
            Text = text;
            if (ChangeCommitted != null)
            {
                ChangeCommitted(this, EventArgs.Empty);
            }
        }

        sealed class Entry
        {
            internal readonly RibbonItem Item;

            internal Entry(RibbonItem item)
            {
                Item = item;
            }

            public override string ToString()
            {
                return Item is RibbonSeparator ? "" : Item.Text ?? "";
            }
        }
    }

    public class RibbonEditBox : RibbonItem
    {
        public RibbonEditBox()
        {
            MaxLength = 32767;
            TextAreaWidth = 100;
        }

        public string Label { get; set; }
        public int MaxLength { get; set; }
        public int TextAreaWidth { get; set; }
        public event EventHandler ChangeCommitted;

        // Commits on Enter, or on leaving the box after the user changed its text.
        internal override ToolStripItem NewView(int kind)
        {
            TextBox box = new TextBox();
            box.Width = TextAreaWidth;
            box.MaxLength = MaxLength;
            box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    Commit(box);
                }
            };
            box.Leave += delegate
            {
                if (box.Text != (Text ?? ""))
                {
                    Commit(box);
                }
            };
            return Host(Label, box, 4);
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            Control box = Box(v);
            if (box.Text != (Text ?? ""))
            {
                box.Text = Text ?? "";
            }
        }

        void Commit(TextBox box)
        {
            Text = box.Text;
            if (ChangeCommitted != null)
            {
                ChangeCommitted(this, EventArgs.Empty);
            }
        }
    }

    public class RibbonNumericBox : RibbonItem
    {
        decimal value, minimum, maximum = 100;
        bool pushing;

        public RibbonNumericBox()
        {
            TextAreaWidth = 50;
        }

        public string Label { get; set; }
        public int TextAreaWidth { get; set; }
        public int GapBeforeTextArea { get; set; }
        public event EventHandler ValueChanged;
        public event EventHandler ChangeCommitted;

        // Value, Minimum and Maximum clamp instead of throwing; ValueChanged follows every change.
        public decimal Value
        {
            get { return value; }
            set
            {
                decimal clamped = Math.Max(minimum, Math.Min(maximum, value));
                if (clamped == this.value)
                {
                    return;
                }
                this.value = clamped;
                RefreshViews();
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        public decimal Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                maximum = Math.Max(maximum, value);
                Limit();
            }
        }

        public decimal Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                minimum = Math.Min(minimum, value);
                Limit();
            }
        }

        void Limit()
        {
            decimal old = value;
            Value = value;
            if (value == old)
            {
                RefreshViews();
            }
        }

        internal override ToolStripItem NewView(int kind)
        {
            NumericUpDown box = new NumericUpDown();
            box.Width = TextAreaWidth + 20;
            box.ValueChanged += delegate
            {
                if (!pushing && box.Value != value)
                {
                    Value = box.Value;
                    if (ChangeCommitted != null)
                    {
                        ChangeCommitted(this, EventArgs.Empty);
                    }
                }
            };
            return Host(Label, box, GapBeforeTextArea + 4);
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            NumericUpDown box = (NumericUpDown)Box(v);
            pushing = true;
            box.Maximum = decimal.MaxValue;
            box.Minimum = minimum;
            box.Maximum = maximum;
            box.DecimalPlaces = Math.Min(6, (decimal.GetBits(value)[3] >> 16) & 0xFF);
            box.Value = value;
            pushing = false;
        }
    }

    public class RibbonProgressBar : RibbonItem
    {
        int maximum = 100, value;

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                Value = this.value;
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = Math.Max(0, Math.Min(maximum, value));
                RefreshViews();
            }
        }

        internal override ToolStripItem NewView(int kind)
        {
            return new ToolStripProgressBar();
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            ToolStripProgressBar bar = (ToolStripProgressBar)v;
            bar.Value = 0;
            bar.Maximum = Math.Max(0, maximum);
            bar.Value = value;
        }
    }

    public class RibbonGroup : RibbonItem
    {
        internal const int StripHeight = 72, CaptionHeight = 16;
        Panel panel;
        ToolStrip strip;
        Label caption;

        public RibbonGroup()
        {
            Items = new RibbonItemCollection(this, StructureChanged);
        }

        public RibbonItemCollection Items { get; private set; }

        internal override IEnumerable<RibbonItem> Children { get { return Items; } }

        // A framed strip whose items run down in columns of up to three, with the caption below.
        internal Control CreatePanel()
        {
            strip = new ToolStrip();
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            ((FlowLayoutSettings)strip.LayoutSettings).FlowDirection = FlowDirection.TopDown;
            ((FlowLayoutSettings)strip.LayoutSettings).WrapContents = true;
            strip.AutoSize = false;
            strip.CanOverflow = false;
            strip.Dock = DockStyle.Fill;
            AddViews(strip.Items, Items, Large);
            caption = new Label();
            caption.Dock = DockStyle.Bottom;
            caption.Height = CaptionHeight;
            caption.TextAlign = ContentAlignment.MiddleCenter;
            caption.ForeColor = SystemColors.GrayText;
            panel = new Panel();
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Margin = new Padding(2);
            panel.Height = StripHeight + CaptionHeight + 2;
            panel.Controls.Add(strip);
            panel.Controls.Add(caption);
            panel.Disposed += delegate { panel = null; };
            strip.LayoutCompleted += delegate { Fit(); };
            Refresh();
            return panel;
        }

        void Fit()
        {
            if (panel == null)
            {
                return;
            }
            int width = 0;
            foreach (ToolStripItem item in strip.Items)
            {
                if (item.Available)
                {
                    width = Math.Max(width, item.Bounds.Right);
                }
            }
            width = Math.Max(width + 6, caption.PreferredWidth + 8);
            if (panel.Width != width)
            {
                panel.Width = width;
            }
        }

        internal override void Refresh()
        {
            base.Refresh();
            if (panel != null)
            {
                caption.Text = Text;
                panel.Visible = Visible;
                strip.PerformLayout();
            }
        }
    }

    public class RibbonTab : RibbonItem
    {
        Image image;
        internal C1Ribbon ribbon;
        internal Control page;

        public RibbonTab()
        {
            Groups = new RibbonGroupCollection(this, StructureChanged);
        }

        public RibbonGroupCollection Groups { get; private set; }
        public Image Image { get { return image; } set { image = value; RefreshViews(); } }
        public event EventHandler Select;
        public event EventHandler DoubleClick;

        internal override IEnumerable<RibbonItem> Children { get { return Groups; } }

        internal override void StructureChanged()
        {
            if (ribbon != null)
            {
                ribbon.Build();
            }
        }

        // The tab's header on the ribbon's top strip.
        internal override ToolStripItem NewView(int kind)
        {
            ToolStripButton v = new ToolStripButton();
            v.DoubleClickEnabled = true;
            v.Click += delegate
            {
                if (ribbon != null)
                {
                    ribbon.SelectedTab = this;
                }
            };
            v.DoubleClick += delegate
            {
                if (DoubleClick != null)
                {
                    DoubleClick(this, EventArgs.Empty);
                }
            };
            return v;
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            v.Image = image;
            ((ToolStripButton)v).Checked = ribbon != null && ribbon.SelectedTab == this;
        }

        internal override void Refresh()
        {
            base.Refresh();
            if (ribbon != null)
            {
                ribbon.CheckSelection();
            }
        }

        internal void OnSelect()
        {
            if (Select != null)
            {
                Select(this, EventArgs.Empty);
            }
        }
    }

    public class RibbonApplicationMenu : RibbonItem
    {
        internal C1Ribbon ribbon;

        public RibbonApplicationMenu()
        {
            LeftPaneItems = new RibbonItemCollection(this, StructureChanged);
            RightPaneItems = new RibbonItemCollection(this, StructureChanged);
            BottomPaneItems = new RibbonItemCollection(this, StructureChanged);
            DropDownWidth = 500;
        }

        public RibbonItemCollection LeftPaneItems { get; private set; }
        public RibbonItemCollection RightPaneItems { get; private set; }
        public RibbonItemCollection BottomPaneItems { get; private set; }
        public int DropDownWidth { get; set; }

        internal override IEnumerable<RibbonItem> Children
        {
            get { return LeftPaneItems.Concat(BottomPaneItems).Concat(RightPaneItems); }
        }

        internal override void StructureChanged()
        {
            if (ribbon != null)
            {
                ribbon.BuildMenu();
            }
        }
    }

    // Links to items that stay in their own groups: the collections do not take the items over.
    public class RibbonQat : RibbonItem
    {
        internal C1Ribbon ribbon;

        public RibbonQat()
        {
            ItemLinks = new RibbonItemCollection(null, StructureChanged);
            HotItemLinks = new RibbonItemCollection(null, null);
        }

        public RibbonItemCollection ItemLinks { get; private set; }
        public RibbonItemCollection HotItemLinks { get; private set; }

        internal override void StructureChanged()
        {
            if (ribbon != null)
            {
                ribbon.Build();
            }
        }
    }

    public class RibbonConfigToolBar : RibbonItem
    {
    }
}
