// Part of the plain stand-in for the TX Text Control word-processing control (TXTextControl):
// sections with their page format, headers and footers (each a small document of its own, with
// page number fields), text fields, images, save settings, the status bar and the enumerations
// the program uses. Page formats are stored and used for page counting and the PDF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace TXTextControl
{
    /// <summary>
    /// Keeps page sizes and margins in twips and converts them on each read and write by the
    /// control's PageUnit. Sections stay sorted by start offset, so the section at the input
    /// position is the last one starting at or before it. Each header or footer keeps its text in a
    /// private TextControl, with a marker character for each page number field that is swapped for
    /// a number when a page's text is built.
    /// </summary>
    public enum StreamType { PlainText, RichTextFormat, HTMLFormat, MSWord, WordprocessingML, AdobePDF, InternalFormat, InternalUnicodeFormat }
    public enum StringStreamType { PlainText, RichTextFormat, HTMLFormat }
    public enum BinaryStreamType { MSWord, WordprocessingML, AdobePDF, InternalFormat, InternalUnicodeFormat }

    [Flags]
    public enum AppendSettings
    {
        None = 0, StartWithNewParagraph = 1, AppendFormattingToAppendedText = 4, AllowTextJoin = 8, AllowUndo = 16,
        AppendParagraph = 32, CurrentFrame = 64, DontFormatText = 128, NewFrame = 256, NewPage = 512,
        ReformatText = 1024, StartWithNewSection = 2048, UseSourceTextFormatting = 4096
    }

    public enum EditMode { Edit, ReadAndSelect, ReadOnly, UsePassword }
    public enum ViewMode { PrintView, Draft }
    public enum MeasuringUnit { Twips, Millimeter }
    public enum HorizontalAlignment { Left, Right, Center, Justify, Distributed }
    public enum VerticalAlignment { Top, Center, Bottom }
    public enum FontUnderlineStyle { None, Single, Word, DoubleLine, DoubleLine2, DottedBold, SingleDottedHeavy, DashWaveHeavy, DoubleHeavyWave }
    public enum HeaderFooterType { OddHeader, EvenHeader, AllHeaders, AllFooters, FooterEven, FooterEvenPages, FooterFirst }
    public enum HeaderFooterActivationStyle { ActivateDoubleClick, AllMargins }
    public enum NumberFormat { ArabicNumbers, ArabicDigits }
    public enum SectionBreakKind { BeginAtNewPage, Column }
    public enum TableAddPosition { Before, After }
    public enum ImageSaveMode { SaveAsData, WithFilename }
    public enum ImageInsertionMode { AsCharacter, DisplaceCompleteLines }

    /// <summary>A size in the control's PageUnit, stored in twips.</summary>
    public class PageSize
    {
        private readonly TextControl _tx;
        internal double WidthTwips = 11906, HeightTwips = 16838;    // A4

        internal PageSize(TextControl tx) { _tx = tx; }

        public float Width { get { return Units.From(_tx, WidthTwips); } set { WidthTwips = Units.To(_tx, value); } }
        public float Height { get { return Units.From(_tx, HeightTwips); } set { HeightTwips = Units.To(_tx, value); } }
    }

    public class PageMargins
    {
        private readonly TextControl _tx;
        internal double LeftTwips = 1134, RightTwips = 1134, TopTwips = 1134, BottomTwips = 1134;    // 20 mm

        internal PageMargins(TextControl tx) { _tx = tx; }

        public float Left { get { return Units.From(_tx, LeftTwips); } set { LeftTwips = Units.To(_tx, value); } }
        public float Right { get { return Units.From(_tx, RightTwips); } set { RightTwips = Units.To(_tx, value); } }
        public float Top { get { return Units.From(_tx, TopTwips); } set { TopTwips = Units.To(_tx, value); } }
        public float Bottom { get { return Units.From(_tx, BottomTwips); } set { BottomTwips = Units.To(_tx, value); } }
    }

    internal static class Units
    {
        private const double TwipsPerMm = 56.7;
        public static float From(TextControl tx, double twips) { return (float)(tx.PageUnit == MeasuringUnit.Millimeter ? twips / TwipsPerMm : twips); }
        public static double To(TextControl tx, double value) { return tx.PageUnit == MeasuringUnit.Millimeter ? value * TwipsPerMm : value; }
    }

    public class SectionFormat
    {
        internal SectionFormat(TextControl tx)
        {
            PageSize = new PageSize(tx);
            PageMargins = new PageMargins(tx);
        }

        public PageSize PageSize { get; private set; }
        public PageMargins PageMargins { get; private set; }
        public bool Landscape { get; set; }
    }

    public class SectionCollection : IEnumerable
    {
        private readonly TextControl _tx;
        private readonly List<Section> _sections = new List<Section>();

        internal SectionCollection(TextControl tx)
        {
            _tx = tx;
            Reset();
        }

        internal Section First { get { return _sections[0]; } }

        internal void Reset()
        {
            _sections.Clear();
            _sections.Add(new Section(_tx, 0));
        }

        public int Count { get { return _sections.Count; } }

        /// <summary>Section by 1-based number.</summary>
        public Section this[int number] { get { return _sections[Math.Max(1, Math.Min(number, _sections.Count)) - 1]; } }

        /// <summary>The section at the input position.</summary>
        public Section GetItem()
        {
            int pos = _tx.SelectionStart;
            Section found = _sections[0];
            foreach (Section s in _sections) if (s.StartOffset <= pos) found = s;
            return found;
        }

        /// <summary>Starts a new section at the input position.</summary>
        public bool Add(SectionBreakKind kind)
        {
            // The break kind is ignored in this stub: every kind starts a new section at the input
            // position, and Add returns true. TX Text Control inserts a break of the kind
            // requested.
            AddAt(_tx.SelectionStart);
            return true;
        }

        internal void AddAt(int pos)
        {
            Section s = new Section(_tx, pos);
            s.Format.Landscape = GetItem().Format.Landscape;
            _sections.Add(s);
            _sections.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
        }

        public IEnumerator GetEnumerator() { return new List<Section>(_sections).GetEnumerator(); }
    }

    public class Section
    {
        internal readonly int StartOffset;

        internal Section(TextControl tx, int start)
        {
            StartOffset = start;
            Format = new SectionFormat(tx);
            HeadersAndFooters = new HeaderFooterCollection();
        }

        public SectionFormat Format { get; private set; }
        public HeaderFooterCollection HeadersAndFooters { get; private set; }
    }

    public class HeaderFooterCollection
    {
        private readonly List<HeaderFooter> _items = new List<HeaderFooter>();

        internal IEnumerable<HeaderFooter> Items { get { return _items; } }

        /// <summary>Adds a header or footer of the type; false when the section has one already.</summary>
        public bool Add(HeaderFooterType type)
        {
            if (GetItem(type) != null) return false;
            _items.Add(new HeaderFooter(type));
            return true;
        }

        public HeaderFooter GetItem(HeaderFooterType type)
        {
            foreach (HeaderFooter hf in _items) if (hf.Type == type) return hf;
            return null;
        }

        public bool Remove(HeaderFooterType type)
        {
            HeaderFooter hf = GetItem(type);
            return hf != null && _items.Remove(hf);
        }
    }

    /// <summary>A header or footer: a small document of its own.</summary>
    public class HeaderFooter
    {
        /// <summary>Marks a page number field in the header/footer's text.</summary>
        internal const char PageNumberMark = '\uE000';
        private readonly TextControl _doc = new TextControl();

        internal HeaderFooter(HeaderFooterType type)
        {
            Type = type;
            PageNumberFields = new PageNumberFieldCollection(_doc);
        }

        public HeaderFooterType Type { get; private set; }
        public Selection Selection { get { return _doc.Selection; } }
        public TableCollection Tables { get { return _doc.Tables; } }
        public TextFieldCollection TextFields { get { return _doc.TextFields; } }
        public PageNumberFieldCollection PageNumberFields { get; private set; }

        /// <summary>True after Activate: the header/footer is the part being edited.</summary>
        public bool IsActive { get; private set; }

        public void Activate() { IsActive = true; }

        internal HorizontalAlignment Alignment { get { return _doc.LastAlignment; } }

        /// <summary>The text as printed on the given page (page number fields filled in).</summary>
        internal string TextForPage(int page)
        {
            StringBuilder sb = new StringBuilder();
            int field = 0;
            foreach (char ch in _doc.Text)
            {
                if (ch != PageNumberMark) { sb.Append(ch); continue; }
                PageNumberField f = PageNumberFields.Get(field++);
                // The field's NumberFormat is not used in this stub, so the number is written as
                // decimal digits. TX Text Control shows it in the field's number format. For a
                // field with StartNumber 5, page 3 gives 5 - 1 + 3 = 7.
                sb.Append(f == null ? page : f.StartNumber - 1 + page);
            }
            return sb.ToString().Trim('\n');
        }
    }

    public class PageNumberField
    {
        public PageNumberField(int startNumber, NumberFormat numberFormat)
        {
            StartNumber = startNumber;
            NumberFormat = numberFormat;
        }

        public int StartNumber { get; set; }
        public NumberFormat NumberFormat { get; set; }
        public bool DoubledInputPosition { get; set; }
    }

    public class PageNumberFieldCollection
    {
        private readonly TextControl _doc;
        private readonly List<PageNumberField> _fields = new List<PageNumberField>();

        internal PageNumberFieldCollection(TextControl doc) { _doc = doc; }

        /// <summary>Inserts the field at the input position.</summary>
        public bool Add(PageNumberField field)
        {
            if (_doc == null) return false;
            int pos = _doc.SelectionStart;
            int before = 0;
            foreach (char ch in _doc.Text.Substring(0, pos)) if (ch == HeaderFooter.PageNumberMark) before++;
            _doc.ReplaceRange(pos, _doc.SelectionLength, HeaderFooter.PageNumberMark.ToString());
            _fields.Insert(before, field);
            return true;
        }

        internal PageNumberField Get(int index) { return index < _fields.Count ? _fields[index] : null; }
    }

    /// <summary>A named field in the text.</summary>
    public class TextField
    {
        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>One-based position of the field's first character.</summary>
        public int Start { get; internal set; }
        public int Length { get { return Text == null ? 0 : Text.Length; } }
    }

    /// <summary>The text fields of a document. Documents loaded from text, RTF or HTML bring none.</summary>
    public class TextFieldCollection : IEnumerable
    {
        private readonly List<TextField> _fields = new List<TextField>();

        internal void Clear() { _fields.Clear(); }

        public int Count { get { return _fields.Count; } }

        public IEnumerator GetEnumerator() { return new List<TextField>(_fields).GetEnumerator(); }
    }

    /// <summary>An image frame.</summary>
    public class Image
    {
        public string FileName { get; set; }
        public int FilterIndex { get; set; }
        /// <summary>Scaling in percent.</summary>
        public int HorizontalScaling { get; set; } = 100;
        public int VerticalScaling { get; set; } = 100;
        public bool Sizeable { get; set; }
        public ImageSaveMode SaveMode { get; set; }
        /// <summary>Distances to the text: left, top, right, bottom in twips.</summary>
        public int[] TextDistances { get; set; } = new int[4];
        internal int TextPosition { get; set; }
        internal HorizontalAlignment Alignment { get; set; }
        internal ImageInsertionMode InsertionMode { get; set; }
    }

    /// <summary>The images of a document, with where each one was placed.</summary>
    public class ImageCollection : IEnumerable
    {
        private readonly TextControl _tx;
        private readonly List<Image> _images = new List<Image>();

        internal ImageCollection(TextControl tx) { _tx = tx; }

        internal void Clear() { _images.Clear(); }

        public int Count { get { return _images.Count; } }

        /// <summary>Adds an image at the text position (-1: the input position).</summary>
        public bool Add(Image image, int textPosition)
        {
            return Add(image, HorizontalAlignment.Left, textPosition, ImageInsertionMode.DisplaceCompleteLines);
        }

        public bool Add(Image image, HorizontalAlignment alignment, int textPosition, ImageInsertionMode insertionMode)
        {
            if (image == null || string.IsNullOrEmpty(image.FileName) || !System.IO.File.Exists(image.FileName)) return false;
            image.TextPosition = textPosition < 0 ? _tx.SelectionStart : Math.Min(textPosition, _tx.TextLength);
            image.Alignment = alignment;
            image.InsertionMode = insertionMode;
            _images.Add(image);
            return true;
        }

        public IEnumerator GetEnumerator() { return new List<Image>(_images).GetEnumerator(); }
    }

    public class SaveSettings
    {
        public ImageSaveMode ImageSaveMode { get; set; }
    }

    /// <summary>A status bar the TextControl writes its caret position into.</summary>
    public class StatusBar : System.Windows.Forms.StatusBar
    {
    }
}
