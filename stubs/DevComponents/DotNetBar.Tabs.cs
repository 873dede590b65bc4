// Stand-in for the DevComponents DotNetBar suite, written from the program's callers (only the members they use):
// tab items, the TabControl with its TabControlPanel pages, and the TabStrip that shows a form's MDI children as tabs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eTabLayoutType { FixedWithNavigationBox = 1 }
    public enum eTabStripAlignment { Left = 2, Right = 3 }
    public enum eTabCloseButtonPosition { Right = 1 }
    public enum eTabItemColor { Lemon = 1 }
    public enum eTabStripStyle { Office2007Dock = 1 }

    public class BackgroundColorBlend
    {
        internal readonly Color Color;
        internal readonly float Position;
        public BackgroundColorBlend(Color color, float position) { Color = color; Position = position; }
    }

    public class BackgroundColorBlendCollection : Collection<BackgroundColorBlend>
    {
        public void AddRange(BackgroundColorBlend[] blends) { foreach (BackgroundColorBlend b in blends) Add(b); }
    }

    public class TabColorScheme
    {
        public Color TabItemText { get; set; }
        public Color TabItemSelectedText { get; set; }
        public Color TabItemSelectedBackground { get; set; }
        public Color TabItemSelectedBackground2 { get; set; }
        public Color TabItemHotBackground2 { get; set; }
        /// <summary>
        /// These blends are collected but never read by OnDrawItem, so tab headers here get flat
        /// fills. DotNetBar paints these backgrounds as colour blends.
        /// </summary>
        public BackgroundColorBlendCollection TabItemBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public BackgroundColorBlendCollection TabItemHotBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public BackgroundColorBlendCollection TabItemSelectedBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
    }

    public class TabStripTabChangedEventArgs : EventArgs
    {
        public TabStripTabChangedEventArgs(TabItem newTab) { NewTab = newTab; }
        public TabItem NewTab { get; }
    }

    public class TabStripTabChangingEventArgs : CancelEventArgs
    {
        public TabStripTabChangingEventArgs(TabItem newTab) { NewTab = newTab; }
        public TabItem NewTab { get; }
    }

    public class TabStripActionEventArgs : EventArgs { }

    /// <summary>One tab: its header is a TabPage of the owning tab control, the attached control is its page (TabControl) or MDI child (TabStrip).</summary>
    public class TabItem : Component
    {
        string text = "";
        Control attached;
        Color textColor, backColor;
        internal TabHost Owner;
        internal TabPage page;
        public TabItem(IContainer container) { container?.Add(this); }
        internal TabPage Page => page ?? attached as TabPage;
        public string Name { get; set; }
        public string Text { get => text; set { text = value ?? ""; if (Page != null) Page.Text = text; } }
        public Control AttachedControl
        {
            get => attached;
            set { attached = value; if (value is TabControlPanel p) p.TabItem = this; if (Page != null) Page.Text = text; Owner?.SyncPages(); }
        }
        public Color TextColor { get => textColor; set { textColor = value; Owner?.Invalidate(); } }
        public Color BackColor { get => backColor; set { backColor = value; PredefinedColor = 0; Owner?.Invalidate(); } }
        /// <summary>
        /// This colour is never read, and the header is filled with a single colour. DotNetBar uses
        /// BackColor2 as the second colour of a gradient starting at BackColor.
        /// </summary>
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public eTabItemColor PredefinedColor { get; set; }
        internal Color HeaderColor => PredefinedColor == eTabItemColor.Lemon ? Color.FromArgb(255, 250, 205) : backColor;
    }

    public class TabsCollection : Collection<TabItem>
    {
        readonly TabHost owner;
        internal TabsCollection(TabHost owner) { this.owner = owner; }
        protected override void InsertItem(int index, TabItem item) { base.InsertItem(index, item); item.Owner = owner; owner.SyncPages(); }
        protected override void RemoveItem(int index)
        {
            TabItem item = this[index];
            base.RemoveItem(index);
            if (item.Page != null) owner.TabPages.Remove(item.Page);
            item.Owner = null;
        }
        protected override void ClearItems()
        {
            // No tab selected first: Mono's TabControl would read its old selection while the last page goes.
            if (Count > 0) owner.SelectedIndex = -1;
            while (Count > 0) RemoveItem(Count - 1);
        }
    }

    /// <summary>What TabControl and TabStrip share: a WinForms TabControl whose pages follow Tabs, headers drawn in the tab's colours.</summary>
    public abstract class TabHost : System.Windows.Forms.TabControl, ISupportInitialize
    {
        bool initializing;
        int pendingIndex = -1;
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
        public delegate void SelectedTabChangingEventHandler(object sender, TabStripTabChangingEventArgs e);

        protected TabHost()
        {
            Tabs = new TabsCollection(this);
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }
        public TabsCollection Tabs { get; }
        public TabColorScheme ColorScheme { get; } = new TabColorScheme();
        /// <summary>
        /// This flag is stored only, so tabs here cannot be dragged into a new order. In DotNetBar,
        /// setting it lets the user reorder tabs by dragging them.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public Font SelectedTabFont { get; set; }
        /// <summary>
        /// This value is stored only, so headers keep the WinForms TabControl layout and no
        /// navigation box is shown, as DotNetBar shows for FixedWithNavigationBox.
        /// </summary>
        public eTabLayoutType TabLayoutType { get; set; }
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        internal TabItem ItemOf(TabPage page)
        {
            foreach (TabItem t in Tabs) if (t.Page == page) return t;
            return null;
        }

        /// <summary>Puts the pages of Tabs into TabPages in the order of Tabs.</summary>
        internal void SyncPages() { if (!Initializing) SyncPagesCore(); }
        void SyncPagesCore()
        {
            int at = 0;
            foreach (TabItem t in Tabs)
            {
                TabPage p = t.Page;
                if (p == null) continue;
                p.Text = t.Text;
                if (TabPages.IndexOf(p) != at) { TabPages.Remove(p); TabPages.Insert(at, p); }
                at++;
            }
        }

        protected bool Initializing => initializing;
        public void BeginInit() { initializing = true; }
        public void EndInit()
        {
            SyncPagesCore();
            initializing = false;
            if (pendingIndex >= 0 && pendingIndex < TabCount) SelectedIndex = pendingIndex;
        }
        protected int SelectedTabIndexCore
        {
            get => initializing ? pendingIndex : SelectedIndex;
            set { if (initializing) pendingIndex = value; else SelectedIndex = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!initializing) OnTabChanged(ItemOf(SelectedTab));
        }
        protected virtual void OnTabChanged(TabItem tab) { SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs(tab)); }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= TabCount) return;
            TabItem t = ItemOf(TabPages[e.Index]);
            bool selected = e.Index == SelectedIndex;
            Color back = selected && !ColorScheme.TabItemSelectedBackground.IsEmpty ? ColorScheme.TabItemSelectedBackground
                : t != null && !t.HeaderColor.IsEmpty ? t.HeaderColor : SystemColors.Control;
            Color fore = t != null && !t.TextColor.IsEmpty ? t.TextColor
                : selected && !ColorScheme.TabItemSelectedText.IsEmpty ? ColorScheme.TabItemSelectedText
                : !ColorScheme.TabItemText.IsEmpty ? ColorScheme.TabItemText : SystemColors.ControlText;
            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, e.Bounds);
            if (t != null && !t.BorderColor.IsEmpty)
                using (var p = new Pen(t.BorderColor)) e.Graphics.DrawRectangle(p, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
            Font font = selected && SelectedTabFont != null ? SelectedTabFont : Font;
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, font, HeaderTextBounds(e.Bounds), fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
        protected virtual Rectangle HeaderTextBounds(Rectangle bounds) => bounds;
    }

    /// <summary>Tab control whose pages are TabControlPanels; the designer adds them to Controls and lists their TabItems in Tabs.</summary>
    public class TabControl : TabHost
    {
        public event SelectedTabChangingEventHandler SelectedTabChanging;
        public int SelectedTabIndex { get => SelectedTabIndexCore; set => SelectedTabIndexCore = value; }
        public new eTabStripAlignment TabAlignment
        {
            get => Alignment == System.Windows.Forms.TabAlignment.Right ? eTabStripAlignment.Right : eTabStripAlignment.Left;
            set => Alignment = value == eTabStripAlignment.Right ? System.Windows.Forms.TabAlignment.Right : System.Windows.Forms.TabAlignment.Left;
        }
        /// <summary>Adds a tab with its own panel at the end and returns it.</summary>
        public TabItem CreateTab(string text)
        {
            var panel = new TabControlPanel { Dock = DockStyle.Fill };
            var tab = new TabItem(null) { Text = text };
            tab.AttachedControl = panel;
            Tabs.Add(tab);
            return tab;
        }
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (Initializing) return;
            var args = new TabStripTabChangingEventArgs(e.TabPage == null ? null : ItemOf(e.TabPage));
            SelectedTabChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
    }

    public class TabControlPanel : TabPage
    {
        public TabControlPanel() { Style = new ItemStyle(this); }
        public ItemStyle Style { get; }
        public TabItem TabItem { get; set; }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Style.Paint(e.Graphics, ClientRectangle, null, Font);
        }
    }

    /// <summary>
    /// Header-only tab control. With MdiForm and MdiTabbedDocuments set it keeps one tab per MDI child: selecting a tab
    /// activates its child, activating a child selects its tab; the close mark on a tab raises TabItemClose and closes the child.
    /// </summary>
    public class TabStrip : TabHost
    {
        public delegate void UserActionEventHandler(object sender, TabStripActionEventArgs e);
        Form mdiForm;
        bool syncing;
        const int CloseSize = 14;

        public TabItem SelectedTab
        {
            get => ItemOf(base.SelectedTab);
            set { if (value?.Page != null) base.SelectedTab = value.Page; }
        }
        public bool AutoSelectAttachedControl { get; set; }
        public bool CloseButtonOnTabsVisible { get; set; }
        public eTabCloseButtonPosition CloseButtonPosition { get; set; }
        public bool CloseButtonVisible { get; set; }
        public bool MdiTabbedDocuments { get; set; }
        /// <summary>
        /// This flag is stored only, so tabs here never show the child form's icon. DotNetBar shows
        /// that icon on each MDI tab when this is set.
        /// </summary>
        public bool ShowMdiChildIcon { get; set; }
        public eTabStripStyle Style { get; set; }
        /// <summary>
        /// On the strip this value is stored and never applied to Alignment, so headers stay at the
        /// WinForms default side whatever is set. DotNetBar places the strip's tabs on the side
        /// given.
        /// </summary>
        public new eTabStripAlignment TabAlignment { get; set; }
        public event UserActionEventHandler TabItemClose;

        public Form MdiForm
        {
            get => mdiForm;
            set
            {
                if (mdiForm != null) mdiForm.MdiChildActivate -= MdiChildActivated;
                mdiForm = value;
                if (mdiForm != null) mdiForm.MdiChildActivate += MdiChildActivated;
            }
        }

        public TabItem HitTest(int x, int y)
        {
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(x, y)) return ItemOf(TabPages[i]);
            return null;
        }

        void MdiChildActivated(object sender, EventArgs e)
        {
            Form child = mdiForm.ActiveMdiChild;
            if (child == null || !MdiTabbedDocuments) return;
            TabItem tab = null;
            foreach (TabItem t in Tabs) if (t.AttachedControl == child) tab = t;
            if (tab == null)
            {
                tab = new TabItem(null) { Text = child.Text };
                tab.page = new TabPage();
                tab.AttachedControl = child;
                child.TextChanged += (s, a) => tab.Text = child.Text;
                child.FormClosed += (s, a) => Tabs.Remove(tab);
                if (CloseButtonOnTabsVisible && Padding.X < CloseSize) Padding = new Point(CloseSize, Padding.Y);
                Tabs.Add(tab);
            }
            syncing = true;
            SelectedTab = tab;
            syncing = false;
        }

        protected override void OnTabChanged(TabItem tab)
        {
            if (!syncing && AutoSelectAttachedControl && tab?.AttachedControl is Form f && mdiForm?.ActiveMdiChild != f) f.Activate();
            base.OnTabChanged(tab);
        }

        Rectangle CloseMark(Rectangle tabRect) => new Rectangle(tabRect.Right - CloseSize - 2, tabRect.Y + (tabRect.Height - CloseSize) / 2, CloseSize, CloseSize);
        protected override Rectangle HeaderTextBounds(Rectangle bounds) =>
            CloseButtonOnTabsVisible ? new Rectangle(bounds.X, bounds.Y, bounds.Width - CloseSize, bounds.Height) : bounds;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (CloseButtonOnTabsVisible && e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, "\u00d7", Font, CloseMark(e.Bounds), SystemColors.ControlDarkDark,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!CloseButtonOnTabsVisible || e.Button != MouseButtons.Left) return;
            for (int i = 0; i < TabCount; i++)
                if (CloseMark(GetTabRect(i)).Contains(e.Location))
                {
                    TabItem tab = ItemOf(TabPages[i]);
                    TabItemClose?.Invoke(this, new TabStripActionEventArgs());
                    (tab?.AttachedControl as Form)?.Close();
                    return;
                }
        }
    }
}
