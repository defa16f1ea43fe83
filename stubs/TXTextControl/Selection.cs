// Part of the plain stand-in for the TX Text Control word-processing control (TXTextControl):
// the selection, paragraph and character formatting, paragraph styles and the input position.
// Formatting goes onto the RichTextBox where it can hold it (font, size, bold, underline, colour,
// alignment, indents); spacing values it has no place for are stored.
using System;
using System.Drawing;

namespace TXTextControl
{
    /// <summary>The current selection of a TextControl (the caret when Length is 0).</summary>
    public class Selection
    {
        private readonly TextControl _tx;
        private readonly ParagraphFormat _paragraphFormat;

        internal Selection(TextControl tx)
        {
            _tx = tx;
            _paragraphFormat = new ParagraphFormat(tx);
        }

        /// <summary>Zero-based start of the selection.</summary>
        public int Start
        {
            get { return _tx.SelectionStart; }
            set { _tx.Select(Math.Max(0, Math.Min(value, _tx.TextLength)), 0); }
        }

        public int Length
        {
            get { return _tx.SelectionLength; }
            set { _tx.Select(_tx.SelectionStart, Math.Max(0, Math.Min(value, _tx.TextLength - _tx.SelectionStart))); }
        }

        /// <summary>The selected text; setting it replaces the selection (inserts at the caret).</summary>
        public string Text
        {
            get { return _tx.SelectedText; }
            set { _tx.ReplaceRange(_tx.SelectionStart, _tx.SelectionLength, value ?? string.Empty); }
        }

        /// <summary>Replaces the selection with the given content.</summary>
        public void Load(string data, StringStreamType streamType)
        {
            _tx.InsertContent(_tx.SelectionStart, _tx.SelectionLength, TextControl.FromString(data, streamType));
        }

        public ParagraphFormat ParagraphFormat { get { return _paragraphFormat; } }

        private Font CurrentFont { get { return _tx.SelectionFont ?? _tx.Font; } }

        private void SetFont(string name, float? sizePt, FontStyle? on, FontStyle? off)
        {
            Font cur = CurrentFont;
            FontStyle style = cur.Style;
            if (on.HasValue) style |= on.Value;
            if (off.HasValue) style &= ~off.Value;
            try
            {
                _tx.SelectionFont = new Font(name ?? cur.FontFamily.Name, sizePt ?? cur.SizeInPoints, style);
            }
            catch (ArgumentException)
            {
                // a size of 0 or a style the font family lacks: the font stays as it is
            }
        }

        public string FontName
        {
            get { return CurrentFont.FontFamily.Name; }
            set { SetFont(value, null, null, null); }
        }

        /// <summary>Font size in twips.</summary>
        public int FontSize
        {
            get { return (int)Math.Round(CurrentFont.SizeInPoints * 20); }
            set { if (value > 0) SetFont(null, value / 20f, null, null); }
        }

        public bool Bold
        {
            get { return CurrentFont.Bold; }
            set { if (value) SetFont(null, null, FontStyle.Bold, null); else SetFont(null, null, null, FontStyle.Bold); }
        }

        public bool Italic
        {
            get { return CurrentFont.Italic; }
            set { if (value) SetFont(null, null, FontStyle.Italic, null); else SetFont(null, null, null, FontStyle.Italic); }
        }

        public FontUnderlineStyle Underline
        {
            get { return CurrentFont.Underline ? FontUnderlineStyle.Single : FontUnderlineStyle.None; }
            set
            {
                if (ParagraphStyle.IsUnderline(value)) SetFont(null, null, FontStyle.Underline, null);
                else SetFont(null, null, null, FontStyle.Underline);
            }
        }

        public Color ForeColor
        {
            get { return _tx.SelectionColor; }
            set { _tx.SelectionColor = value; }
        }
    }

    /// <summary>
    /// Paragraph formatting. Bound to a TextControl it applies to the paragraphs of the selection;
    /// inside a ParagraphStyle it only holds the values.
    /// </summary>
    public class ParagraphFormat
    {
        private readonly TextControl _tx;
        private HorizontalAlignment _alignment = HorizontalAlignment.Left;
        private int _leftIndent, _rightIndent, _hangingIndent, _topDistance, _bottomDistance, _lineSpacing = 100, _absoluteLineSpacing;

        internal ParagraphFormat(TextControl tx) { _tx = tx; }

        public ParagraphFormat() { }

        private const int TwipsPerPixel = 15;

        public HorizontalAlignment Alignment
        {
            get
            {
                if (_tx == null) return _alignment;
                System.Windows.Forms.HorizontalAlignment a = _tx.SelectionAlignment;
                if (a == System.Windows.Forms.HorizontalAlignment.Center) return HorizontalAlignment.Center;
                if (a == System.Windows.Forms.HorizontalAlignment.Right) return HorizontalAlignment.Right;
                // Justify and Distributed show as left-aligned in a RichTextBox: give back the stored value
                return _alignment == HorizontalAlignment.Justify || _alignment == HorizontalAlignment.Distributed ? _alignment : HorizontalAlignment.Left;
            }
            set
            {
                _alignment = value;
                if (_tx == null) return;
                _tx.LastAlignment = value;
                _tx.SelectionAlignment = value == HorizontalAlignment.Center ? System.Windows.Forms.HorizontalAlignment.Center
                    : value == HorizontalAlignment.Right ? System.Windows.Forms.HorizontalAlignment.Right
                    : System.Windows.Forms.HorizontalAlignment.Left;
            }
        }

        /// <summary>Left indent in twips.</summary>
        public int LeftIndent
        {
            get { return Held(_tx?.SelectionIndent, _leftIndent); }
            set { _leftIndent = value; if (_tx != null) _tx.SelectionIndent = value / TwipsPerPixel; }
        }

        public int RightIndent
        {
            get { return Held(_tx?.SelectionRightIndent, _rightIndent); }
            set { _rightIndent = value; if (_tx != null) _tx.SelectionRightIndent = Math.Max(0, value / TwipsPerPixel); }
        }

        public int HangingIndent
        {
            get { return Held(_tx?.SelectionHangingIndent, _hangingIndent); }
            set { _hangingIndent = value; if (_tx != null) _tx.SelectionHangingIndent = value / TwipsPerPixel; }
        }

        /// <summary>The RichTextBox's value in twips; the stored one where the RichTextBox keeps none (Mono's keeps no indents).</summary>
        private static int Held(int? pixels, int stored)
        {
            return pixels.HasValue && pixels.Value != 0 ? pixels.Value * TwipsPerPixel : stored;
        }

        // spacing has no place in a RichTextBox: stored
        public int TopDistance { get { return _topDistance; } set { _topDistance = value; } }
        public int BottomDistance { get { return _bottomDistance; } set { _bottomDistance = value; } }
        public int LineSpacing { get { return _lineSpacing; } set { _lineSpacing = value; } }
        public int AbsoluteLineSpacing { get { return _absoluteLineSpacing; } set { _absoluteLineSpacing = value; } }
    }

    /// <summary>A named set of paragraph and character formatting.</summary>
    public class ParagraphStyle
    {
        public ParagraphStyle(string name)
        {
            Name = name;
            ParagraphFormat = new ParagraphFormat();
        }

        public string Name { get; private set; }
        public ParagraphFormat ParagraphFormat { get; private set; }
        public string FontName { get; set; } = "Arial";
        /// <summary>Font size in twips.</summary>
        public int FontSize { get; set; } = 200;
        public bool Bold { get; set; }
        public FontUnderlineStyle Underline { get; set; } = FontUnderlineStyle.None;
        public Color ForeColor { get; set; } = Color.Black;

        /// <summary>True for the underline styles that draw a line (any defined value but None).</summary>
        internal static bool IsUnderline(FontUnderlineStyle style)
        {
            return style != FontUnderlineStyle.None && Enum.IsDefined(typeof(FontUnderlineStyle), style);
        }
    }

    /// <summary>A position in the text: a text position, or page, line and column.</summary>
    public class InputPosition
    {
        private readonly int _textPosition = -1;

        public InputPosition(int textPosition)
        {
            _textPosition = textPosition;
        }

        public InputPosition(int page, int line, int column)
        {
            Page = page;
            Line = line;
            Column = column;
        }

        private InputPosition(int textPosition, int page, int line, int column, Point location)
        {
            _textPosition = textPosition;
            Page = page;
            Line = line;
            Column = column;
            Location = location;
        }

        public int TextPosition { get { return _textPosition < 0 ? 0 : _textPosition; } }
        public int Page { get; private set; }
        public int Line { get; private set; }
        public int Column { get; private set; }
        public Point Location { get; private set; }

        /// <summary>The text position in the given control (page/line/column counted with its lines per page).</summary>
        internal int Resolve(TextControl tx)
        {
            if (_textPosition >= 0) return _textPosition;
            int lineIndex = Math.Max(0, (Page - 1) * tx.LinesPerPage + Line - 1);
            if (lineIndex >= tx.Lines.Length) return tx.TextLength;
            int first = tx.GetFirstCharIndexFromLine(lineIndex);
            if (first < 0) return tx.TextLength;
            return Math.Min(first + Column, tx.TextLength);
        }

        internal static InputPosition FromTextPosition(TextControl tx, int pos)
        {
            int line = tx.GetLineFromCharIndex(pos);
            int first = tx.GetFirstCharIndexFromLine(line);
            int lpp = tx.LinesPerPage;
            return new InputPosition(pos, line / lpp + 1, line % lpp + 1, first >= 0 ? pos - first : 0, tx.GetPositionFromCharIndex(pos));
        }
    }
}
