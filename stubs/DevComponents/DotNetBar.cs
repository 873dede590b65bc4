// Stand-in for the DevComponents DotNetBar suite, written from the program's callers (only the members they use):
// namespace DevComponents.DotNetBar: styles, forms, labels, buttons, panels, splitter, bars with their items, manager.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square, Rounded }
    public enum eColorSchemePart { PanelBorder, PanelText, PanelBackground, PanelBackground2, BarDockedBorder, ItemText, BarBackground, BarBackground2, ItemPressedBackground, ItemPressedBackground2, ItemPressedBorder, Office2007ControlDark, BackgroundStyle }
    public enum eStyleBorderType { Solid = 1 }
    public enum eDotNetBarStyle { Office2003, VS2005, Office2007, Office2010, Windows7, Metro, StyleManagerControlled }
    public enum eStyleTextAlignment { Near, Center }
    public enum eButtonColor { Flat, Orange, OrangeWithBackground, BlueWithBackground, BlueOrb, Office2007WithBackground }
    public enum eBorderType { SingleLine = 1 }
    [Flags] public enum eBorderSide { Left = 1, Right = 2, Bottom = 8 }
    public enum eItemAlignment { Far = 1 }
    public enum eSplitterStyle { Office2007 }
    public enum eBarType { MenuBar = 1 }
    public enum eButtonStyle { ImageAndText = 1 }
    public enum eDockSide { Top = 1, Document = 5 }
    public enum eCircularProgressType { Dot = 1 }

    /// <summary>Key combinations of menu items; each value is its System.Windows.Forms.Keys.</summary>
    public enum eShortcut
    {
        Del = Keys.Delete, Ins = Keys.Insert, F1 = Keys.F1, F2 = Keys.F2, F3 = Keys.F3, F5 = Keys.F5,
        CtrlA = Keys.Control | Keys.A, CtrlC = Keys.Control | Keys.C, CtrlF = Keys.Control | Keys.F, CtrlH = Keys.Control | Keys.H,
        CtrlN = Keys.Control | Keys.N, CtrlO = Keys.Control | Keys.O, CtrlR = Keys.Control | Keys.R, CtrlS = Keys.Control | Keys.S,
        CtrlV = Keys.Control | Keys.V, CtrlX = Keys.Control | Keys.X, CtrlY = Keys.Control | Keys.Y, CtrlZ = Keys.Control | Keys.Z
    }

    /// <summary>Style bag of a control; the colours a plain control can show are handed to its host.</summary>
    public class ElementStyle : Component
    {
        internal Control Host;
        Color backColor, textColor;
        public ElementStyle() { }
        internal ElementStyle(Control host) { Host = host; }
        public string Name { get; set; }
        public string Class { get; set; }
        /// <summary>
        /// CornerType, CornerDiameter, the border settings, BackColor2, the gradient angle,
        /// alignments and every scheme part are only stored in this stub, and only BackColor and
        /// TextColor reach the host control; DotNetBar's ElementStyle uses these values itself to
        /// draw rounded corners, borders and gradient backgrounds.
        /// </summary>
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public Color BorderColor { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart BorderBottomColorSchemePart { get; set; }
        public Color BackColor { get => backColor; set { backColor = value; if (Host != null && !value.IsEmpty) Host.BackColor = value; } }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color TextColor { get => textColor; set { textColor = value; if (Host != null && !value.IsEmpty) Host.ForeColor = value; } }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
    }

    /// <summary>A colour that is either given or taken from a scheme part.</summary>
    public class ColorEx
    {
        readonly Control host;
        Color color;
        internal ColorEx(Control host) { this.host = host; }
        public Color Color { get => color; set { color = value; host?.Invalidate(); } }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Look of a PanelEx or TabControlPanel: gradient background, border and text, painted by <see cref="Paint"/>.</summary>
    public class ItemStyle
    {
        eBorderSide? side;
        internal ItemStyle(Control host)
        {
            BackColor1 = new ColorEx(host); BackColor2 = new ColorEx(host); BorderColor = new ColorEx(host); ForeColor = new ColorEx(host);
        }
        public ColorEx BackColor1 { get; }
        public ColorEx BackColor2 { get; }
        public ColorEx BorderColor { get; }
        public ColorEx ForeColor { get; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get => side ?? (eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom); set => side = value; }
        public int GradientAngle { get; set; }
        public StringAlignment Alignment { get; set; }

        internal void Paint(Graphics g, Rectangle r, string text, Font font)
        {
            if (r.Width <= 0 || r.Height <= 0) return;
            Color c1 = BackColor1.Color, c2 = BackColor2.Color.IsEmpty ? c1 : BackColor2.Color;
            if (!c1.IsEmpty)
                using (var b = new LinearGradientBrush(r, c1, c2, GradientAngle)) g.FillRectangle(b, r);
            if (Border == eBorderType.SingleLine && !BorderColor.Color.IsEmpty)
                using (var p = new Pen(BorderColor.Color))
                {
                    int right = r.Right - 1, bottom = r.Bottom - 1;
                    if (side == null) g.DrawLine(p, r.Left, r.Top, right, r.Top);
                    if ((BorderSide & eBorderSide.Left) != 0) g.DrawLine(p, r.Left, r.Top, r.Left, bottom);
                    if ((BorderSide & eBorderSide.Right) != 0) g.DrawLine(p, right, r.Top, right, bottom);
                    if ((BorderSide & eBorderSide.Bottom) != 0) g.DrawLine(p, r.Left, bottom, right, bottom);
                }
            if (!string.IsNullOrEmpty(text))
                using (var b = new SolidBrush(ForeColor.Color.IsEmpty ? SystemColors.ControlText : ForeColor.Color))
                using (var f = new StringFormat { Alignment = Alignment, LineAlignment = StringAlignment.Center })
                    g.DrawString(text, font, b, r, f);
        }
    }

    /// <summary>
    /// Empty in this stub, so this is a plain Windows Forms form; DotNetBar's Office2007Form draws
    /// its own styled title bar and frame.
    /// </summary>
    public class Office2007Form : Form { }

    public class LabelX : Label
    {
        StringAlignment align = StringAlignment.Near, lineAlign = StringAlignment.Center;
        public LabelX() { BackgroundStyle = new ElementStyle(this); UpdateAlign(); }
        public ElementStyle BackgroundStyle { get; }
        public bool WordWrap { get; set; }
        public StringAlignment TextAlignment { get => align; set { align = value; UpdateAlign(); } }
        public StringAlignment TextLineAlignment { get => lineAlign; set { lineAlign = value; UpdateAlign(); } }
        void UpdateAlign() => TextAlign = (ContentAlignment)(1 << ((int)align + 4 * (int)lineAlign));
    }

    public class ButtonX : Button
    {
        bool isChecked;
        FlatStyle uncheckedStyle;
        Color uncheckedBack;
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        /// <summary>A checked button shows flat and dark, as pressed.</summary>
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (value == isChecked) return;
                isChecked = value;
                if (value) { uncheckedStyle = FlatStyle; uncheckedBack = BackColor; FlatStyle = FlatStyle.Flat; BackColor = SystemColors.ControlDark; }
                else { FlatStyle = uncheckedStyle; BackColor = uncheckedBack; }
            }
        }
        public string Tooltip { get => Tips.Shared.GetToolTip(this); set => Tips.Shared.SetToolTip(this, value); }
    }

    internal static class Tips { internal static readonly ToolTip Shared = new ToolTip(); }

    public class PanelEx : Panel
    {
        public PanelEx() { Style = new ItemStyle(this); SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
        public ItemStyle Style { get; }
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); Style.Paint(e.Graphics, ClientRectangle, Text, Font); }
    }

    public class DockSite : Panel
    {
        public DocumentDockContainer DocumentDockContainer { get; set; }
    }

    public class DocumentDockContainer { }

    /// <summary>Splitter whose colours are kept; a double click hides or shows the expandable control when Expandable.</summary>
    public class ExpandableSplitter : Splitter
    {
        /// <summary>
        /// The colour and scheme part properties below are only stored and never painted in this
        /// stub, so the splitter looks like a plain Splitter; DotNetBar's ExpandableSplitter paints
        /// its background, grip and expand button with them, and uses the Hot colours while the
        /// mouse is over it.
        /// </summary>
        public bool Expandable { get; set; }
        public Control ExpandableControl { get; set; }
        public eSplitterStyle Style { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Expandable && ExpandableControl != null) ExpandableControl.Visible = !ExpandableControl.Visible;
        }
    }

    /// <summary>Holds the form's dock sites, images and shortcut list; the items' own shortcut keys are dispatched by their bars.</summary>
    public class DotNetBarManager : Component
    {
        public DotNetBarManager(IContainer container) { container?.Add(this); }
        public ShortcutsCollection AutoDispatchShortcuts { get; } = new ShortcutsCollection(null);
        /// <summary>
        /// These dock sites are only held in this stub, and the manager places no bars in them;
        /// DotNetBar's manager docks its bars into these sites.
        /// </summary>
        public DockSite TopDockSite { get; set; }
        public DockSite BottomDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public bool EnableFullSizeDock { get; set; }
        public ImageList Images { get; set; }
        public string LicenseKey { get; set; }
        public bool MdiSystemItemVisible { get; set; }
        public Form ParentForm { get; set; }
        public bool ShowCustomizeContextMenu { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class SuperTooltip : ToolTip
    {
        public string LicenseKey { get; set; }
        /// <summary>Seconds a tip stays up.</summary>
        public int TooltipDuration { get => AutoPopDelay / 1000; set => AutoPopDelay = value * 1000; }
    }

    public class ShortcutsCollection : Collection<eShortcut>
    {
        readonly Action changed;
        internal ShortcutsCollection(Action changed) { this.changed = changed; }
        protected override void InsertItem(int index, eShortcut item) { base.InsertItem(index, item); changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); changed?.Invoke(); }
    }

    /// <summary>An item of a bar or popup: owns one ToolStripItem, and a separator before it shown when BeginGroup.</summary>
    public abstract class BaseItem : Component
    {
        internal readonly ToolStripItem Item;
        internal readonly ToolStripSeparator Separator = new ToolStripSeparator { Available = false };
        bool beginGroup, visible = true;
        protected BaseItem(ToolStripItem item)
        {
            Item = item;
            item.Click += (s, e) => Click?.Invoke(this, e);
            item.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
        }
        public string Text { get => Item.Text; set => Item.Text = value; }
        public string Name { get => Item.Name; set => Item.Name = value; }
        public string Tooltip { get => Item.ToolTipText; set => Item.ToolTipText = value; }
        public bool Enabled { get => Item.Enabled; set => Item.Enabled = value; }
        public bool Visible { get => visible; set { visible = value; Item.Available = value; Separator.Available = value && beginGroup; } }
        public bool BeginGroup { get => beginGroup; set { beginGroup = value; Separator.Available = value && visible; } }
        public eItemAlignment ItemAlignment
        {
            get => Item.Alignment == ToolStripItemAlignment.Right ? eItemAlignment.Far : 0;
            set => Item.Alignment = Separator.Alignment = value == eItemAlignment.Far ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }
        public event EventHandler Click;
        public event MouseEventHandler MouseUp;
        public override string ToString() => Text;
        protected override void Dispose(bool disposing) { if (disposing) { Item.Dispose(); Separator.Dispose(); } base.Dispose(disposing); }
    }

    /// <summary>Items of a bar or of a popup, kept in step with the ToolStrip items that show them (separator, item).</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        readonly ToolStripItemCollection target;
        internal SubItemsCollection(ToolStripItemCollection target) { this.target = target; }
        public void AddRange(BaseItem[] items) { foreach (BaseItem item in items) Add(item); }
        protected override void InsertItem(int index, BaseItem item)
        {
            target.Insert(2 * index, item.Separator);
            target.Insert(2 * index + 1, item.Item);
            base.InsertItem(index, item);
            (item as ButtonItem)?.Restyle();
        }
        protected override void RemoveItem(int index)
        {
            target.Remove(this[index].Separator); target.Remove(this[index].Item);
            base.RemoveItem(index);
        }
        protected override void ClearItems() { while (Count > 0) RemoveItem(Count - 1); }
    }

    /// <summary>A menu item in a menu or popup, a button on a toolbar (image only there unless ImageAndText).</summary>
    public class ButtonItem : BaseItem
    {
        readonly ToolStripMenuItem mi;
        eButtonStyle buttonStyle;
        Point? popupAt;
        public ButtonItem() : base(new ToolStripMenuItem())
        {
            mi = (ToolStripMenuItem)Item;
            SubItems = new SubItemsCollection(mi.DropDownItems);
            Shortcuts = new ShortcutsCollection(() =>
            {
                Keys keys = Shortcuts.Count > 0 ? (Keys)Shortcuts[0] : Keys.None;
                if (keys != Keys.None && !ToolStripManager.IsValidShortcut(keys)) { KeyFilter.Add(this, keys); return; }
                // Mono takes an item's shortcut into account when the item joins its menu, so it rejoins.
                ToolStrip owner = mi.Owner;
                int at = owner?.Items.IndexOf(mi) ?? -1;
                if (at >= 0) owner.Items.RemoveAt(at);
                mi.ShortcutKeys = keys;
                if (at >= 0) owner.Items.Insert(at, mi);
            });
            mi.DropDownOpening += (s, e) => { mi.DropDown.ImageList = mi.Owner?.ImageList; PopupShowing?.Invoke(this, e); };
            mi.DropDownOpened += (s, e) => { if (popupAt != null) mi.DropDown.Location = popupAt.Value; popupAt = null; };
        }
        public SubItemsCollection SubItems { get; }
        public ShortcutsCollection Shortcuts { get; }
        public int ImageIndex { get => mi.ImageIndex; set { mi.ImageIndex = value; Restyle(); } }
        public bool Checked { get => mi.Checked; set => mi.Checked = value; }
        public eButtonStyle ButtonStyle { get => buttonStyle; set { buttonStyle = value; Restyle(); } }
        public bool AutoExpandOnClick { get; set; }
        public bool ShowSubItems { get; set; }
        public bool StopPulseOnMouseOver { get; set; }
        public bool FontUnderline { get => mi.Font.Underline; set => mi.Font = new Font(mi.Font, value ? mi.Font.Style | FontStyle.Underline : mi.Font.Style & ~FontStyle.Underline); }
        public string AlternateShortCutText { get => mi.ShortcutKeyDisplayString; set => mi.ShortcutKeyDisplayString = value; }
        /// <summary>Screen point of the popup's top left corner; set while PopupShowing, it moves the popup there.</summary>
        public Point PopupLocation
        {
            get
            {
                if (popupAt != null) return popupAt.Value;
                ToolStrip owner = mi.Owner;
                if (owner == null) return Point.Empty;
                Rectangle b = mi.Bounds;
                return owner.PointToScreen(owner is ToolStripDropDown || owner.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow ? new Point(b.Right, b.Top) : new Point(b.Left, b.Bottom));
            }
            set { popupAt = value; if (mi.DropDown.Visible) { mi.DropDown.Location = value; popupAt = null; } }
        }
        public event EventHandler PopupShowing;

        /// <summary>
        /// Shortcuts a ToolStrip refuses on this platform (Mono takes no Del without modifier): a key press that no text box
        /// is given clicks the item when the item's form holds the focus.
        /// </summary>
        sealed class KeyFilter : IMessageFilter
        {
            static readonly Dictionary<ButtonItem, Keys> items = new Dictionary<ButtonItem, Keys>();
            internal static void Add(ButtonItem item, Keys keys)
            {
                if (items.Count == 0) Application.AddMessageFilter(new KeyFilter());
                items[item] = keys;
                item.mi.ShortcutKeyDisplayString = new KeysConverter().ConvertToString(keys);
                item.mi.Disposed += (s, e) => items.Remove(item);
            }
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x100) return false;   // WM_KEYDOWN
                Control focus = Control.FromHandle(m.HWnd);
                if (focus == null || focus is TextBoxBase) return false;
                Keys keys = (Keys)(int)m.WParam | Control.ModifierKeys;
                foreach (var pair in items)
                {
                    ToolStripItem root = pair.Key.mi;
                    while (root.OwnerItem != null) root = root.OwnerItem;
                    if (pair.Value == keys && pair.Key.mi.Enabled && root.Owner?.TopLevelControl == focus.TopLevelControl)
                    {
                        pair.Key.mi.PerformClick();
                        return true;
                    }
                }
                return false;
            }
        }

        internal void Restyle() =>
            mi.DisplayStyle = mi.Owner is Bar bar && !bar.IsMenu && mi.ImageIndex >= 0 && buttonStyle != eButtonStyle.ImageAndText
                ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
    }

    public class LabelItem : BaseItem
    {
        public LabelItem() : base(new ToolStripLabel()) { }
        ToolStripLabel Label => (ToolStripLabel)Item;
        public int Width { get => Label.Width; set { Label.AutoSize = false; Label.Width = value; } }
        public int PaddingLeft { get => Label.Padding.Left; set => Label.Padding = new Padding(value, Label.Padding.Top, Label.Padding.Right, Label.Padding.Bottom); }
        public int PaddingRight { get => Label.Padding.Right; set => Label.Padding = new Padding(Label.Padding.Left, Label.Padding.Top, value, Label.Padding.Bottom); }
        public StringAlignment TextAlignment
        {
            get => Label.TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : Label.TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : StringAlignment.Near;
            set => Label.TextAlign = value == StringAlignment.Far ? ContentAlignment.MiddleRight : value == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
        }
        public Color BackColor { get => Label.BackColor; set => Label.BackColor = value; }
        public Color ForeColor { get => Label.ForeColor; set => Label.ForeColor = value; }
    }

    public class TextBoxItem : BaseItem
    {
        public delegate void TextChangedEventHandler(object sender);
        public TextBoxItem() : base(new ToolStripTextBox())
        {
            Box.TextChanged += (s, e) => InputTextChanged?.Invoke(this);
            Box.KeyPress += (s, e) => KeyPress?.Invoke(this, e);
        }
        ToolStripTextBox Box => (ToolStripTextBox)Item;
        public TextBox TextBox => Box.TextBox;
        public int MaxLength { get => Box.MaxLength; set => Box.MaxLength = value; }
        public int TextBoxWidth { get => Box.Width; set => Box.Size = new Size(value, Box.Height); }
        public Color WatermarkColor { get; set; }
        public event TextChangedEventHandler InputTextChanged;
        public event KeyPressEventHandler KeyPress;
    }

    public class ColorScheme
    {
        public Color ItemCheckedBackground { get; set; }
        public Color ItemCheckedBackground2 { get; set; }
    }

    /// <summary>Menu bar, toolbar or status bar on a ToolStrip; Items show as its ToolStrip items, Images as its ImageList.</summary>
    public class Bar : ToolStrip, ISupportInitialize
    {
        bool menuBar;
        eBarType barType;
        public Bar()
        {
            Dock = DockStyle.None;
            GripStyle = ToolStripGripStyle.Hidden;
            Items = new SubItemsCollection(base.Items);
        }
        public new SubItemsCollection Items { get; }
        public ImageList Images { get => ImageList; set => ImageList = value; }
        public bool MenuBar { get => menuBar; set { menuBar = value; Restyle(); } }
        public eBarType BarType { get => barType; set { barType = value; Restyle(); } }
        internal bool IsMenu => menuBar || barType == eBarType.MenuBar;
        public eDotNetBarStyle Style { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        /// <summary>
        /// DockSide, DockLine and the Can flags are only stored in this stub, so a bar stays
        /// wherever its parent puts it; in DotNetBar they decide where the bar docks and whether
        /// the user may undock, float or move it.
        /// </summary>
        public eDockSide DockSide { get; set; }
        public int DockLine { get; set; }
        public bool CanCustomize { get; set; }
        public bool CanUndock { get; set; }
        public bool CanAutoHide { get; set; }
        public bool CanDockBottom { get; set; }
        public bool CanDockLeft { get; set; }
        public bool CanDockRight { get; set; }
        public bool CanDockTab { get; set; }
        public bool CanReorderTabs { get; set; }
        public bool FadeEffect { get; set; }
        void Restyle()
        {
            ShowItemToolTips = !IsMenu;
            foreach (BaseItem item in Items) (item as ButtonItem)?.Restyle();
        }
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { Restyle(); ResumeLayout(); }
    }

    /// <summary>Bar that holds popup menus only; it takes no room on the form.</summary>
    public class ContextMenuBar : Bar
    {
        public ContextMenuBar() { Visible = false; }
        public bool WrapItemsDock { get; set; }
    }
}
