// Stand-in for DevComponents DotNetBar (a commercial WinForms control suite): the namespace
// DevComponents.DotNetBar.Controls (TextBoxX, ComboBoxEx, RichTextBoxEx, CheckBoxX,
// ProgressBarX, CircularProgress, DataGridViewX and its check box / button columns), each the
// nearest WinForms control plus the members AlveLix uses.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        /// <summary>
        /// Border is only stored in this stub and nothing reads it, whereas DotNetBar's TextBoxX
        /// paints its border from this style.
        /// </summary>
        public ElementStyle Border { get; } = new ElementStyle();
    }

    /// <summary>A combo box; when the designer asks for owner drawing it draws each entry's text itself.</summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// Style is only stored here, so the box keeps the plain WinForms look instead of
        /// DotNetBar's styled rendering.
        /// </summary>
        public eDotNetBarStyle Style { get; set; }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds,
                    (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class RichTextBoxEx : RichTextBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    /// <summary>A check box; with the RadioButton style it is drawn as a radio button and checking
    /// it unchecks the other radio-style CheckBoxX of the same parent.</summary>
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public object CheckValue { get; set; }
        eCheckBoxStyle checkBoxStyle;
        public eCheckBoxStyle CheckBoxStyle
        {
            get { return checkBoxStyle; }
            set { checkBoxStyle = value; Invalidate(); }
        }
        protected override void OnClick(EventArgs e)
        {
            // A radio button is turned off only by choosing another one.
            if (checkBoxStyle == eCheckBoxStyle.RadioButton && Checked) { AutoCheck = false; base.OnClick(e); AutoCheck = true; return; }
            base.OnClick(e);
        }
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (checkBoxStyle == eCheckBoxStyle.RadioButton && Checked && Parent != null)
                foreach (Control c in Parent.Controls)
                {
                    var other = c as CheckBoxX;
                    if (other != null && other != this && other.checkBoxStyle == eCheckBoxStyle.RadioButton)
                        other.Checked = false;
                }
            base.OnCheckedChanged(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (checkBoxStyle != eCheckBoxStyle.RadioButton) { base.OnPaint(e); return; }
            e.Graphics.Clear(BackColor == Color.Transparent && Parent != null ? Parent.BackColor : BackColor);
            int s = 13, y = (Height - s) / 2;
            ControlPaint.DrawRadioButton(e.Graphics, 0, y, s, s, (Checked ? ButtonState.Checked : ButtonState.Normal) | (Enabled ? 0 : ButtonState.Inactive));
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(s + 3, 0, Width - s - 3, Height),
                Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    /// <summary>A round progress indicator: while IsRunning it spins; otherwise it shows Value as an arc.</summary>
    public class CircularProgress : Control
    {
        readonly Timer timer = new Timer { Interval = 80 };
        int angle;
        public CircularProgress()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            timer.Tick += (s, e) => { angle = (angle + 30) % 360; Invalidate(); };
        }
        /// <summary>
        /// BackgroundStyle and Style are only stored in this stub; the arc and track are drawn in
        /// fixed colours, whereas DotNetBar paints the control's background and look from these
        /// settings.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public bool IsRunning
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; Invalidate(); }
        }
        int value;
        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int d = Math.Min(Width, Height) - 8;
            if (d <= 0) return;
            var r = new Rectangle((Width - d) / 2, (Height - d) / 2, d, d);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var track = new Pen(Color.FromArgb(60, ForeColor), Math.Max(2, d / 10)))
            using (var pen = new Pen(Color.SteelBlue, Math.Max(2, d / 10)))
            {
                e.Graphics.DrawEllipse(track, r);
                if (IsRunning) e.Graphics.DrawArc(pen, r, angle, 90);
                else if (value > 0) e.Graphics.DrawArc(pen, r, -90, value * 360f / 100f);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A grid; before a cell of a DataGridViewButtonXColumn is painted it raises that column's BeforeCellPaint.</summary>
    public class DataGridViewX : DataGridView
    {
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                var col = Columns[e.ColumnIndex] as DataGridViewButtonXColumn;
                if (col != null) col.RaiseBeforeCellPaint(new BeforeCellPaintEventArgs(e.RowIndex, e.ColumnIndex));
            }
            base.OnCellPainting(e);
        }
    }

    public class DataGridViewCheckBoxXColumn : DataGridViewCheckBoxColumn
    {
        public bool Checked { get; set; }
        public CheckState CheckState { get; set; }
        public object CheckValue { get; set; }
    }

    public class BeforeCellPaintEventArgs : EventArgs
    {
        public BeforeCellPaintEventArgs(int rowIndex, int columnIndex) { RowIndex = rowIndex; ColumnIndex = columnIndex; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
    }

    /// <summary>A button column; with Enabled false its buttons are read-only.</summary>
    public class DataGridViewButtonXColumn : DataGridViewButtonColumn
    {
        bool enabled = true;
        public bool Enabled
        {
            get { return enabled; }
            set { if (enabled == value) return; enabled = value; ReadOnly = !value; }
        }
        public event EventHandler<BeforeCellPaintEventArgs> BeforeCellPaint;
        internal void RaiseBeforeCellPaint(BeforeCellPaintEventArgs e) { BeforeCellPaint?.Invoke(this, e); }
    }
}
