// Stand-in for DevComponents DotNetBar (a commercial WinForms control suite): the namespace
// DevComponents.DotNetBar (style enums and style holders, the tool bar "Bar" with its items
// ButtonItem/LabelItem/CheckBoxItem/ComboBoxItem/SliderItem/TextBoxItem/ItemContainer/
// ControlContainerItem built on a ToolStrip, ButtonX, LabelX, PanelEx, ExpandableSplitter,
// StyleManager, Office2007Form), plus .Metro (MetroForm), .Metro.ColorTables and .Rendering.
// Written from the calls AlveLix makes; only those members exist.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { OfficeXP, Office2010, VS2010, Windows7, StyleManagerControlled }
    public enum eStyle { Metro }
    public enum eColorSchemePart
    {
        None, PanelBackground, PanelBackground2, PanelText, PanelBorder, BarBackground, BarBackground2,
        BarDockedBorder, ItemText, ItemPressedBackground, ItemPressedBackground2
    }
    public enum eBorderType { None, SingleLine }
    public enum eStyleBorderType { None, Solid }
    public enum eCornerType { Inherit, Square }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eButtonColor { None, OrangeWithBackground }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eDockSide { None, Top, Bottom }
    public enum eItemAlignment { Near, Far }
    public enum eMenuVisibility { VisibleIfRecentlyUsed, VisibleAlways }
    public enum eShortcut { None, AltDown }
    public enum eSplitterStyle { Office2007 }
    [Flags] public enum eTaskDialogButton { None = 0, Yes = 1, No = 2 }

    /// <summary>A colour given either directly or as a part of the colour scheme.</summary>
    public class SchemeColor
    {
        public Color Color { get; set; } = Color.Empty;
        /// <summary>
        /// ColorSchemePart is never turned into a colour in this stub: a SchemeColor that names
        /// only a scheme part counts as empty and paints nothing. In DotNetBar, the part's colour
        /// is taken from the active colour scheme.
        /// </summary>
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Look of a PanelEx: PanelEx paints its text, colours and border from it.</summary>
    public class PanelStyle
    {
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public SchemeColor BackColor1 { get; } = new SchemeColor();
        /// <summary>
        /// BackColor2 and GradientAngle are never read. PanelEx fills only BackColor1 as a solid
        /// colour, whereas DotNetBar paints a gradient between the two colours at this angle.
        /// </summary>
        public SchemeColor BackColor2 { get; } = new SchemeColor();
        public SchemeColor BorderColor { get; } = new SchemeColor();
        public SchemeColor ForeColor { get; } = new SchemeColor();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    /// <summary>Background/border settings the designers set on many controls (kept as given).</summary>
    public class ElementStyle
    {
        /// <summary>
        /// None of these settings is read by any control in this stub, so they change nothing on
        /// screen, whereas DotNetBar draws backgrounds, corners and borders from them.
        /// </summary>
        public string Class { get; set; } = "";
        public eCornerType CornerType { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
        public int BorderTopWidth { get; set; }
    }

    public class CheckBoxChangeEventArgs : EventArgs
    {
        public CheckBoxChangeEventArgs(bool isChecked) { Checked = isChecked; }
        /// <summary>The state after the change.</summary>
        public bool Checked { get; }
    }
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    /// <summary>A command object (only named as a type by the program).</summary>
    public class Command : Component { }

    // ---------------------------------------------------------------- items of a Bar

    /// <summary>An item of a Bar or of another item's SubItems. It is shown by a ToolStripItem (host).</summary>
    public class BaseItem : Component
    {
        internal readonly ToolStripItem host;
        internal BaseItem parentItem;
        internal Bar ownerBar;
        string name = "", text = "";
        bool visible = true;

        protected BaseItem(ToolStripItem host)
        {
            this.host = host;
            SubItems = new SubItemCollection(this);
            NoFinalizer(host);
        }

        /// <summary>Mono's finalizer of a never-disposed hosted control (an item left out of any bar,
        /// or shown only in a drop-down) crashes after the display is closed: items are disposed
        /// with their bar or not at all.</summary>
        internal static void NoFinalizer(object o)
        {
            if (o == null) return;
            GC.SuppressFinalize(o);
            var h = o as ToolStripControlHost;
            if (h != null) NoFinalizer(h.Control);
            var c = o as Control;
            if (c != null) foreach (Control child in c.Controls) NoFinalizer(child);
        }

        public SubItemCollection SubItems { get; }

        public string Name
        {
            get { return name; }
            set { name = value; if (host != null) host.Name = value; }
        }
        public virtual string Text
        {
            get { return text; }
            set { text = value; if (host != null) host.Text = value; }
        }
        public bool Visible
        {
            get { return visible; }
            set { visible = value; ApplyVisible(parentShown); }
        }
        public virtual bool Enabled
        {
            get { return host == null || host.Enabled; }
            set { if (host != null) host.Enabled = value; foreach (BaseItem i in SubItems) if (IsContainer) i.Enabled = value; }
        }
        public Color ForeColor
        {
            get { return host != null ? host.ForeColor : Color.Empty; }
            set { if (host != null) host.ForeColor = value; }
        }
        public Color BackColor
        {
            get { return host != null ? host.BackColor : Color.Empty; }
            set { if (host != null) host.BackColor = value; }
        }
        public Image Image
        {
            get { return host?.Image; }
            set { if (host != null) host.Image = value; }
        }
        public bool ThemeAware { get; set; }

        public event EventHandler Click;
        protected void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }

        /// <summary>An ItemContainer shows its sub items in line with itself instead of in a drop-down.</summary>
        internal virtual bool IsContainer => false;

        bool parentShown = true;
        ToolStripItem placed;   // the host the item is shown with now
        internal void ApplyVisible(bool shown)
        {
            parentShown = shown;
            ToolStripItem h = placed ?? host;
            if (h != null) h.Visible = shown && visible;
            if (IsContainer)
                foreach (BaseItem i in SubItems) i.ApplyVisible(shown && visible);
            // Hosted controls that the strip moves are not repainted by Mono unless asked.
            Control strip = (placed ?? host)?.Owner ?? ownerBar;
            strip?.Invalidate(true);
        }

        /// <summary>The tool strip item that shows this item on a bar or in a drop-down.</summary>
        internal virtual ToolStripItem HostFor(bool inDropDown) { return host; }

        /// <summary>Puts the item (and its sub items) into a tool strip collection.</summary>
        internal void Place(ToolStripItemCollection target, bool shown, bool inDropDown)
        {
            if (IsContainer)
            {
                foreach (BaseItem i in SubItems) i.Place(target, shown && visible, inDropDown);
                return;
            }
            placed = HostFor(inDropDown);
            placed.Visible = shown && visible;
            parentShown = shown;
            target.Add(placed);
            var dd = placed as ToolStripDropDownItem;
            if (dd != null && (SubItems.Count > 0 || dd.DropDownItems.Count > 0))
            {
                dd.DropDownItems.Clear();
                foreach (BaseItem i in SubItems) i.Place(dd.DropDownItems, true, true);
                KeepOpenForCheckBoxes(dd);
            }
        }

        bool keepOpenWired;
        /// <summary>A click on a CheckBoxItem whose AutoCollapseOnClick is false leaves the drop-down open.</summary>
        void KeepOpenForCheckBoxes(ToolStripDropDownItem dd)
        {
            if (keepOpenWired) return;
            keepOpenWired = true;
            ToolStripItem clicked = null;
            dd.DropDown.ItemClicked += (s, e) => clicked = e.ClickedItem;
            dd.DropDown.Closing += (s, e) =>
            {
                var c = clicked?.Tag as CheckBoxItem;
                if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked && c != null && !c.AutoCollapseOnClick) e.Cancel = true;
                clicked = null;
            };
        }

        /// <summary>The item tree changed: the bar that shows it lays out its strip again.</summary>
        internal void Changed()
        {
            if (ownerBar != null) ownerBar.Rebuild();
            else if (parentItem != null) parentItem.Changed();
        }
    }

    public class SubItemCollection : Collection<BaseItem>
    {
        readonly BaseItem owner;
        internal SubItemCollection(BaseItem owner) { this.owner = owner; }
        public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Items.Add(Attach(i)); owner.Changed(); }
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, Attach(item)); owner.Changed(); }
        protected override void RemoveItem(int index) { this[index].parentItem = null; base.RemoveItem(index); owner.Changed(); }
        protected override void ClearItems() { foreach (BaseItem i in this) i.parentItem = null; base.ClearItems(); owner.Changed(); }
        BaseItem Attach(BaseItem i) { i.parentItem = owner; i.ownerBar = null; return i; }
    }

    /// <summary>A clickable button of a bar; with SubItems it opens them as a drop-down.</summary>
    public class ButtonItem : BaseItem
    {
        public ButtonItem() : base(new ToolStripMenuItem { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText })
        {
            host.Click += (s, e) => RaiseClick(e);
        }
        /// <summary>
        /// ButtonStyle is only stored: the hosted menu item always shows image and text, whereas
        /// DotNetBar lays out the button's image and text by this value.
        /// </summary>
        public eButtonStyle ButtonStyle { get; set; }
    }

    public class LabelItem : BaseItem
    {
        public LabelItem() : base(new ToolStripLabel()) { host.Click += (s, e) => RaiseClick(e); }
        eItemAlignment align;
        public eItemAlignment ItemAlignment
        {
            get { return align; }
            set { align = value; host.Alignment = value == eItemAlignment.Far ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left; }
        }
        StringAlignment textAlign = StringAlignment.Near;
        public StringAlignment TextAlignment
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                host.TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter
                    : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }
    }

    /// <summary>A check box: on a bar a hosted CheckBox, in a drop-down a checkable menu entry.
    /// A click toggles Checked (raising CheckedChanged), then raises Click.</summary>
    public class CheckBoxItem : BaseItem
    {
        readonly CheckBox box;
        readonly ToolStripMenuItem entry = new ToolStripMenuItem();
        public CheckBoxItem() : this(new CheckBox { AutoCheck = false, AutoSize = true }) { }
        public CheckBoxItem(string name, string text) : this() { Name = name; Text = text; }
        CheckBoxItem(CheckBox cb) : base(new ToolStripControlHost(cb))
        {
            box = cb;
            cb.BackColor = SystemColors.Control;   // a see-through box is painted wrongly under Mono
            entry.Tag = this;
            cb.Click += (s, e) => Toggle(e);
            entry.Click += (s, e) => Toggle(e);
            cb.CheckedChanged += (s, e) =>
            {
                entry.Checked = cb.Checked;
                CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs(cb.Checked));
            };
        }
        void Toggle(EventArgs e)
        {
            if (!Enabled) return;
            Checked = !Checked;
            RaiseClick(e);
        }
        internal override ToolStripItem HostFor(bool inDropDown) { return inDropDown ? entry : host; }
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; box.Text = value; entry.Text = value; }
        }
        public override bool Enabled
        {
            get { return box.Enabled; }
            set { host.Enabled = value; entry.Enabled = value; }
        }
        public bool Checked { get { return box.Checked; } set { box.Checked = value; } }
        public CheckState CheckState { get { return box.CheckState; } set { box.CheckState = value; } }
        Color textColor = Color.Empty;
        public Color TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                box.ForeColor = entry.ForeColor = value.IsEmpty ? SystemColors.ControlText : value;
            }
        }
        /// <summary>Whether a click in a drop-down closes it.</summary>
        public bool AutoCollapseOnClick { get; set; } = true;
        public event CheckBoxChangeEventHandler CheckedChanged;
    }

    /// <summary>A drop-down list on a bar; its Items are usually DevComponents.Editors.ComboItem.</summary>
    public class ComboBoxItem : BaseItem
    {
        readonly ToolStripComboBox combo;
        public ComboBoxItem() : base(new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
        {
            combo = (ToolStripComboBox)host;
            combo.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
        }
        // The caption of the item is kept; the list shows the selected entry.
        public override string Text { get; set; }
        public ComboBox.ObjectCollection Items => combo.Items;
        public object SelectedItem { get { return combo.SelectedItem; } set { combo.SelectedItem = value; } }
        public int SelectedIndex { get { return combo.SelectedIndex; } set { combo.SelectedIndex = value; } }
        public int ComboWidth { get { return combo.Width; } set { combo.AutoSize = false; combo.Width = value; } }
        public int DropDownHeight { get { return combo.DropDownHeight; } set { combo.DropDownHeight = value; } }
        public int ItemHeight { get { return combo.ComboBox.ItemHeight; } set { combo.ComboBox.ItemHeight = value; } }
        public event EventHandler SelectedIndexChanged;
    }

    /// <summary>A caption and a track bar on a bar (used for zoom).</summary>
    public class SliderItem : BaseItem
    {
        readonly Label label = new Label { AutoSize = false, Width = 0, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
        readonly TrackBar track = new TrackBar { AutoSize = false, Height = 22, Dock = DockStyle.Fill, TickStyle = TickStyle.None, Minimum = 0, Maximum = 100 };
        public SliderItem() : base(new ToolStripControlHost(new FixedPanel { Height = 22, Width = 136 }) { AutoSize = false })
        {
            var panel = ((ToolStripControlHost)host).Control;
            panel.BackColor = label.BackColor = track.BackColor = SystemColors.Control;
            panel.Controls.Add(track);
            panel.Controls.Add(label);
            host.Size = new Size(136, 22);
            track.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            NoFinalizer(host);
        }
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; label.Text = value; }
        }
        public int LabelWidth { get { return label.Width; } set { label.Width = value; } }
        public int Width { get { return host.Width; } set { host.Width = value; ((ToolStripControlHost)host).Control.Width = value; } }
        public int Minimum { get { return track.Minimum; } set { track.Minimum = value; } }
        public int Maximum { get { return track.Maximum; } set { track.Maximum = value; } }
        /// <summary>The value, held within Minimum..Maximum.</summary>
        public int Value
        {
            get { return track.Value; }
            set { track.Value = Math.Max(track.Minimum, Math.Min(track.Maximum, value)); }
        }
        public event EventHandler ValueChanged;

        /// <summary>A panel that keeps the size it is given when the strip lays it out.</summary>
        class FixedPanel : Panel
        {
            public override Size GetPreferredSize(Size proposedSize) { return Size; }
        }
    }

    public class TextBoxItem : BaseItem
    {
        public TextBoxItem() : base(new ToolStripTextBox()) { }
        public override string Text { get { return host.Text; } set { host.Text = value; } }
        /// <summary>
        /// Only stored: this stub draws no watermark at all, while DotNetBar's TextBoxItem shows
        /// its watermark text in this colour.
        /// </summary>
        public Color WatermarkColor { get; set; } = SystemColors.GrayText;
    }

    /// <summary>A slot of a bar that can hold a control; the program leaves it empty.</summary>
    public class ControlContainerItem : BaseItem
    {
        /// <summary>
        /// The host is an empty label, and this stub has no Control property, so the slot never
        /// shows a control, unlike DotNetBar, where the item displays the control it holds.
        /// </summary>
        public ControlContainerItem() : base(new ToolStripLabel()) { }
        public bool AllowItemResize { get; set; } = true;
        public eMenuVisibility MenuVisibility { get; set; }
    }

    /// <summary>Groups items: they are shown in line where the container stands, and hidden with it.</summary>
    public class ItemContainer : BaseItem
    {
        public ItemContainer() : base(null) { }
        internal override bool IsContainer => true;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
    }

    /// <summary>The tool bar: a ToolStrip showing BaseItems.</summary>
    public class Bar : ToolStrip, ISupportInitialize
    {
        public Bar()
        {
            Items = new BarItemCollection(this);
            GripStyle = ToolStripGripStyle.Hidden;
        }
        public new BarItemCollection Items { get; }
        /// <summary>
        /// AntiAlias, DockSide, Style and ThemeAware are only stored. The strip keeps the standard
        /// ToolStrip look and is not docked by DockSide, unlike DotNetBar's Bar.
        /// </summary>
        public bool AntiAlias { get; set; }
        public eDockSide DockSide { get; set; }
        public int PaddingLeft { get { return Padding.Left; } set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); } }
        public eDotNetBarStyle Style { get; set; }
        public bool ThemeAware { get; set; }

        bool initializing;
        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }

        internal void Rebuild()
        {
            if (initializing) return;
            SuspendLayout();
            base.Items.Clear();
            foreach (BaseItem i in Items) i.Place(base.Items, true, false);
            ResumeLayout(true);
            Invalidate(true);
        }
    }

    public class BarItemCollection : Collection<BaseItem>
    {
        readonly Bar bar;
        internal BarItemCollection(Bar bar) { this.bar = bar; }
        public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Items.Add(Attach(i)); bar.Rebuild(); }
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, Attach(item)); bar.Rebuild(); }
        protected override void RemoveItem(int index) { this[index].ownerBar = null; base.RemoveItem(index); bar.Rebuild(); }
        protected override void ClearItems() { foreach (BaseItem i in this) i.ownerBar = null; base.ClearItems(); bar.Rebuild(); }
        BaseItem Attach(BaseItem i) { i.ownerBar = bar; i.parentItem = null; return i; }
    }

    // ---------------------------------------------------------------- controls

    public class ButtonX : Button
    {
        public ButtonX() { TextImageRelation = TextImageRelation.ImageBeforeText; }
        /// <summary>
        /// ColorTable and Style are only stored, so the button keeps the plain WinForms look
        /// instead of DotNetBar's coloured rendering.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value.IsEmpty ? SystemColors.ControlText : value; }
        }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>Without word wrap the text stays on one line (cut at the edge).</summary>
        public bool WordWrap { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (WordWrap || AutoSize) { base.OnPaint(e); return; }
            if (Image != null) e.Graphics.DrawImage(Image, 0, (Height - Image.Height) / 2);
            int left = Image != null ? Image.Width + 2 : 0;
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(left, 0, Width - left, Height),
                Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>A panel that paints its Text and a border from Style.</summary>
    public class PanelEx : Panel
    {
        public PanelEx() { SetStyle(ControlStyles.ResizeRedraw, true); }
        public PanelStyle Style { get; } = new PanelStyle();
        public Color CanvasColor { get; set; } = SystemColors.Control;
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Style.BackColor1.Color.IsEmpty)
                using (var b = new SolidBrush(Style.BackColor1.Color)) e.Graphics.FillRectangle(b, ClientRectangle);
            if (!string.IsNullOrEmpty(Text))
            {
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak |
                    (Style.Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter
                    : Style.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
                Color fore = Style.ForeColor.Color.IsEmpty ? ForeColor : Style.ForeColor.Color;
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, fore, flags);
            }
            if (Style.Border == eBorderType.SingleLine)
            {
                Color border = Style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : Style.BorderColor.Color;
                using (var p = new Pen(border)) e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
    }

    /// <summary>A splitter that can collapse (hide) its ExpandableControl; a double click toggles it.</summary>
    public class ExpandableSplitter : Splitter
    {
        /// <summary>
        /// None of the colour and scheme-part properties below is read. The splitter paints as a
        /// plain Splitter, whereas DotNetBar draws its background, grip and expand button with
        /// them.
        /// </summary>
        public eSplitterStyle Style { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }

        public bool Expandable { get; set; } = true;
        Control expandable;
        public Control ExpandableControl
        {
            get { return expandable; }
            set { expandable = value; if (value != null) value.Visible = expanded; }
        }
        bool expanded = true;
        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; if (expandable != null) expandable.Visible = value; }
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Expandable) Expanded = !Expanded;
        }
    }

    /// <summary>Holds the application-wide style choice made by the designers.</summary>
    public class StyleManager : Component
    {
        public StyleManager() { }
        public StyleManager(IContainer container) { container?.Add(this); }
        /// <summary>
        /// ManagerStyle and MetroColorParameters are kept but applied to nothing in this stub. In
        /// DotNetBar, setting them restyles the application's DotNetBar controls and forms.
        /// </summary>
        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    /// <summary>
    /// A plain Form: no Office 2007 window frame is drawn, unlike DotNetBar's Office2007Form, which
    /// paints its own frame.
    /// </summary>
    public class Office2007Form : Form { }
}

namespace DevComponents.DotNetBar.Metro
{
    /// <summary>
    /// A plain Form: no Metro-style frame or title bar is drawn, unlike DotNetBar's MetroForm.
    /// </summary>
    public class MetroForm : System.Windows.Forms.Form { }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    /// <summary>The two base colours (canvas, accent) of a Metro colour scheme.</summary>
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(System.Drawing.Color canvasColor, System.Drawing.Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }
        public System.Drawing.Color CanvasColor { get; }
        public System.Drawing.Color BaseColor { get; }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    // The program only imports this namespace (using directives); nothing in it is called.
    internal static class NamespaceMarker { }
}
