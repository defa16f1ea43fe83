// Stand-in for DevComponents DotNetBar (a commercial WinForms control suite): the namespace
// DevComponents.DotNetBar.Validator (Highlighter, SuperValidator, RequiredFieldValidator).
// LicenseKey is a stored property only: no key is checked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public enum eValidationType { ValidatingEventPerControl }
    public enum eHighlightColor { None, Red }

    /// <summary>Draws a coloured frame around controls, on the control that holds them: a blue one
    /// around the focused control (SetHighlightOnFocus) and a red one around a control whose
    /// validation failed.</summary>
    public class Highlighter : Component
    {
        readonly Dictionary<Control, eHighlightColor> marks = new Dictionary<Control, eHighlightColor>();
        readonly HashSet<Control> hooked = new HashSet<Control>();
        Control focused;

        public string LicenseKey { get; set; }
        public Control ContainerControl { get; set; }

        public void SetHighlightOnFocus(Control control, bool highlight)
        {
            control.Enter -= OnEnter; control.Leave -= OnLeave;
            if (!highlight) return;
            control.Enter += OnEnter; control.Leave += OnLeave;
        }

        /// <summary>Marks (or with None unmarks) a control.</summary>
        internal void SetHighlightColor(Control control, eHighlightColor color)
        {
            if (color == eHighlightColor.None) marks.Remove(control); else marks[control] = color;
            Redraw(control);
        }

        void OnEnter(object sender, EventArgs e) { focused = (Control)sender; Redraw(focused); }
        void OnLeave(object sender, EventArgs e) { var c = focused; focused = null; if (c != null) Redraw(c); }

        void Redraw(Control c)
        {
            Control holder = c.Parent;
            if (holder == null) return;
            if (hooked.Add(holder)) holder.Paint += PaintFrames;
            holder.Invalidate(Rectangle.Inflate(c.Bounds, 3, 3));
        }

        void PaintFrames(object sender, PaintEventArgs e)
        {
            foreach (var kv in marks) Frame(e.Graphics, sender, kv.Key, Color.Red);
            if (focused != null && !marks.ContainsKey(focused)) Frame(e.Graphics, sender, focused, Color.SteelBlue);
        }

        static void Frame(Graphics g, object holder, Control c, Color color)
        {
            if (c.Parent != holder || !c.Visible) return;
            using (var p = new Pen(color, 2)) g.DrawRectangle(p, Rectangle.Inflate(c.Bounds, 2, 2));
        }
    }

    /// <summary>A rule a control's value must meet.</summary>
    public abstract class ValidatorBase : Component
    {
        public string ErrorMessage { get; set; } = "";
        public eHighlightColor HighlightColor { get; set; } = eHighlightColor.Red;
        internal abstract bool Validate(Control control);
    }

    /// <summary>Requires a non-blank text.</summary>
    public class RequiredFieldValidator : ValidatorBase
    {
        public RequiredFieldValidator() { }
        public RequiredFieldValidator(string errorMessage) { ErrorMessage = errorMessage; }
        internal override bool Validate(Control control) { return control.Text.Trim().Length > 0; }
    }

    /// <summary>Checks controls in their Validating event while Enabled: a failed rule keeps the
    /// focus in the control, shows the message on the ErrorProvider and marks the control.</summary>
    public class SuperValidator : Component
    {
        readonly Dictionary<Control, ValidatorBase> rules = new Dictionary<Control, ValidatorBase>();

        public string LicenseKey { get; set; }
        public Control ContainerControl { get; set; }
        public ErrorProvider ErrorProvider { get; set; }
        public Highlighter Highlighter { get; set; }
        public eValidationType ValidationType { get; set; }
        bool enabled = true;
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                if (!value) foreach (Control c in rules.Keys) Show(c, null);
            }
        }

        public void SetValidator1(Control control, ValidatorBase validator)
        {
            if (!rules.ContainsKey(control)) control.Validating += OnValidating;
            rules[control] = validator;
        }

        void OnValidating(object sender, CancelEventArgs e)
        {
            var c = (Control)sender;
            if (!enabled) return;
            ValidatorBase v = rules[c];
            bool ok = v.Validate(c);
            Show(c, ok ? null : v);
            if (!ok) e.Cancel = true;
        }

        void Show(Control c, ValidatorBase failed)
        {
            // The form's ErrorProvider icon is a resource; left out (null) it shows nothing, and Mono's
            // ErrorProvider fails on a null icon.
            if (ErrorProvider?.Icon != null) ErrorProvider.SetError(c, failed == null ? "" : failed.ErrorMessage);
            Highlighter?.SetHighlightColor(c, failed == null ? eHighlightColor.None : failed.HighlightColor);
        }
    }
}
