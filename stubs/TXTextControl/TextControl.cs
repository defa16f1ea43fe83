// Stand-in for TXTextControl.TextControl, the commercial TX Text Control word-processing control.
// This is a plain stand-in built on System.Windows.Forms.RichTextBox: the document is the
// RichTextBox's text with the character formatting a RichTextBox can hold. Plain text and RTF
// load, append and save through it (RTF is read and written by the small RtfCodec beside this
// file); HTML loads as its text; Word and WordprocessingML save as the document's text and load as
// text, RTF or the paragraphs of a .docx package; the internal formats are kept as RTF; AdobePDF
// writes a real PDF of the text through iTextSharp (PdfExport). Tables keep their cells'
// text in the document (one line a row, cells separated by tabs) and a model of where each cell is.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TXTextControl
{
    public class TextControl : RichTextBox
    {
        private readonly Selection _selection;
        private StatusBar _statusBar;
        private EditMode _editMode = EditMode.Edit;
        internal readonly List<Table> TableList = new List<Table>();
        internal TableCell LastSelectedCell;
        internal HorizontalAlignment LastAlignment = HorizontalAlignment.Left;

        public TextControl()
        {
            _selection = new Selection(this);
            Tables = new TableCollection(this);
            Sections = new SectionCollection(this);
            PageSize = new PageSize(this);
            Images = new ImageCollection(this);
            TextFields = new TextFieldCollection();
            HideSelection = false;
        }

        #region properties
        /// <summary>The current selection (or caret) of the document.</summary>
        public Selection Selection { get { return _selection; } }
        public TableCollection Tables { get; private set; }
        public SectionCollection Sections { get; private set; }
        public ImageCollection Images { get; private set; }
        public TextFieldCollection TextFields { get; private set; }
        public PageSize PageSize { get; private set; }
        public MeasuringUnit PageUnit { get; set; } = MeasuringUnit.Twips;
        public bool Landscape { get; set; }
        public ViewMode ViewMode { get; set; } = ViewMode.PrintView;
        public HeaderFooterActivationStyle HeaderFooterActivationStyle { get; set; }

        /// <summary>ReadOnly, ReadAndSelect and UsePassword make the document read-only.</summary>
        public EditMode EditMode
        {
            get { return _editMode; }
            set { _editMode = value; ReadOnly = value != EditMode.Edit; }
        }

        /// <summary>Status bar that shows the caret's line and column.</summary>
        public StatusBar StatusBar
        {
            get { return _statusBar; }
            set { _statusBar = value; UpdateStatusBar(); }
        }

        /// <summary>The caret: the end of the current selection.</summary>
        public InputPosition InputPosition
        {
            get { return InputPosition.FromTextPosition(this, SelectionStart + SelectionLength); }
            set
            {
                int pos = value.Resolve(this);
                Select(Math.Max(0, Math.Min(pos, TextLength)), 0);
            }
        }

        /// <summary>Scroll location; setting it scrolls the caret into view.</summary>
        public Point ScrollLocation
        {
            get { return GetPositionFromCharIndex(SelectionStart); }
            set { ScrollToCaret(); }
        }

        /// <summary>Number of pages: the text's lines over the lines that fit on a page.</summary>
        public int Pages
        {
            get
            {
                int lines = Math.Max(1, Lines.Length);
                return (lines + LinesPerPage - 1) / LinesPerPage;
            }
        }

        internal int LinesPerPage
        {
            get
            {
                double heightMm = (Landscape ? PageSize.WidthTwips : PageSize.HeightTwips) / 56.7;
                SectionFormat f = Sections.First.Format;
                heightMm -= (f.PageMargins.TopTwips + f.PageMargins.BottomTwips) / 56.7;
                // one line of 10 pt text with its spacing takes about 6 mm
                return Math.Max(1, (int)(heightMm / 6.0));
            }
        }
        #endregion

        #region document editing (every change goes through here so table cells follow the text)
        internal static string NormalizeNewLines(string text)
        {
            if (text == null) return string.Empty;
            return text.Replace("\r\n", "\n").Replace('\r', '\n');
        }

        /// <summary>Replaces [start, start+length) with plain text and moves the caret after it.</summary>
        internal int ReplaceRange(int start, int length, string text, TableCell target = null)
        {
            text = NormalizeNewLines(text);
            start = Math.Max(0, Math.Min(start, TextLength));
            length = Math.Max(0, Math.Min(length, TextLength - start));
            int before = TextLength;
            bool ro = ReadOnly;
            if (ro) ReadOnly = false;
            Select(start, length);
            SelectedText = text;
            if (ro) ReadOnly = true;
            int inserted = TextLength - (before - length);
            ShiftCells(start, length, inserted, target);
            Select(start + inserted, 0);
            return inserted;
        }

        /// <summary>Replaces [start, start+length) with formatted runs.</summary>
        internal int ReplaceRange(int start, int length, RtfDocument doc, TableCell target = null)
        {
            int inserted = ReplaceRange(start, length, doc.Text, target);
            doc.ApplyFormatting(this, start);
            Select(start + inserted, 0);
            return inserted;
        }

        private void ShiftCells(int pos, int oldLen, int newLen, TableCell target)
        {
            int delta = newLen - oldLen;
            int end = pos + oldLen;
            if (target == TableCell.NoTarget) target = null;
            else if (target == null)
            {
                if (LastSelectedCell != null && LastSelectedCell.Table.Owner == this && !LastSelectedCell.Removed
                    && LastSelectedCell.Begin <= pos && end <= LastSelectedCell.Begin + LastSelectedCell.Size)
                    target = LastSelectedCell;
                else
                {
                    foreach (Table t in TableList)
                        foreach (TableCell c in t.AllCells())
                            if (c.Begin <= pos && end <= c.Begin + c.Size) { target = c; break; }
                }
            }
            foreach (Table t in TableList)
            {
                foreach (TableCell c in t.AllCells())
                {
                    if (c == target)
                    {
                        c.Size = Math.Max(0, c.Size + delta);
                        continue;
                    }
                    int s = c.Begin, e = c.Begin + c.Size;
                    if (s >= end) { c.Begin = s + delta; continue; }
                    if (e <= pos) continue;
                    // the replaced range cut into this cell: keep what is left of it
                    int keepBefore = Math.Max(0, pos - s);
                    int keepAfter = Math.Max(0, e - end);
                    c.Begin = Math.Min(s, pos);
                    c.Size = keepBefore + keepAfter + (s < pos && e > end ? newLen : 0);
                }
            }
        }

        /// <summary>Empties the document, its tables, header/footers and images.</summary>
        public void ResetContents()
        {
            bool ro = ReadOnly;
            if (ro) ReadOnly = false;
            Clear();
            if (ro) ReadOnly = true;
            TableList.Clear();
            LastSelectedCell = null;
            Images.Clear();
            TextFields.Clear();
            Sections.Reset();
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateStatusBar();
        }

        private void UpdateStatusBar()
        {
            if (_statusBar == null) return;
            InputPosition p = InputPosition;
            _statusBar.Text = string.Format("Page {0}/{1}  Line {2}  Column {3}", p.Page, Pages, p.Line, p.Column);
        }
        #endregion

        #region load
        public void Load(string path, StreamType streamType)
        {
            ResetContents();
            InsertContent(0, 0, ReadFile(path, streamType));
            Select(0, 0);
        }

        public void Load(string data, StringStreamType streamType)
        {
            ResetContents();
            InsertContent(0, 0, FromString(data, streamType));
            Select(0, 0);
        }

        public void Load(byte[] data, BinaryStreamType streamType)
        {
            ResetContents();
            InsertContent(0, 0, FromBytes(data, streamType));
            Select(0, 0);
        }
        #endregion

        #region append (always at the end of the document; the caret ends after the new text)
        public void Append(string path, StreamType streamType, AppendSettings settings)
        {
            AppendContent(ReadFile(path, streamType), settings);
        }

        public void Append(string data, StringStreamType streamType, AppendSettings settings)
        {
            AppendContent(FromString(data, streamType), settings);
        }

        public void Append(byte[] data, BinaryStreamType streamType, AppendSettings settings)
        {
            AppendContent(FromBytes(data, streamType), settings);
        }

        private void AppendContent(RtfDocument doc, AppendSettings settings)
        {
            int end = TextLength;
            // CurrentFrame: a paragraph of its own (a title, a paragraph, item or tag of an article);
            // NewFrame: an article's first content, which goes on after its title
            bool newParagraph = (settings & (AppendSettings.StartWithNewParagraph | AppendSettings.AppendParagraph
                                             | AppendSettings.UseSourceTextFormatting | AppendSettings.NewPage
                                             | AppendSettings.StartWithNewSection | AppendSettings.CurrentFrame)) != 0;
            bool breakBefore = newParagraph && end > 0 && Text[end - 1] != '\n';
            if (breakBefore)
                doc.Prepend("\n");
            // AppendParagraph: the text is a paragraph of its own, ended too
            if ((settings & AppendSettings.AppendParagraph) != 0) doc.Runs.Add(new RtfRun { Text = "\n" });
            if ((settings & AppendSettings.StartWithNewSection) != 0) Sections.AddAt(end);
            InsertContent(end, 0, doc);
            Select(TextLength, 0);
            _currentFrameBreak = breakBefore && (settings & AppendSettings.CurrentFrame) != 0 ? end : -1;
        }

        private int _currentFrameBreak = -1;

        /// <summary>
        /// The break a CurrentFrame append put before its text starts the new paragraph: the next selection
        /// from it (the appended text, selected from the caret before the append) formats that paragraph alone.
        /// </summary>
        public new void Select(int start, int length)
        {
            if (start == _currentFrameBreak && length > 1) { start++; length--; }
            _currentFrameBreak = -1;
            base.Select(start, length);
        }

        internal void InsertContent(int start, int length, RtfDocument doc, TableCell target = null)
        {
            ReplaceRange(start, length, doc, target);
        }
        #endregion

        #region save
        public void Save(string path, StreamType streamType)
        {
            Save(path, streamType, null);
        }

        public void Save(string path, StreamType streamType, SaveSettings settings)
        {
            File.WriteAllBytes(path, ToBytes(streamType));
        }

        public void Save(out string data, StringStreamType streamType)
        {
            Save(out data, streamType, null);
        }

        public void Save(out string data, StringStreamType streamType, SaveSettings settings)
        {
            data = ToString(0, TextLength, streamType);
        }

        public void Save(out byte[] data, BinaryStreamType streamType)
        {
            Save(out data, streamType, null);
        }

        public void Save(out byte[] data, BinaryStreamType streamType, SaveSettings settings)
        {
            switch (streamType)
            {
                case BinaryStreamType.AdobePDF: data = PdfExport.Write(this); break;
                case BinaryStreamType.MSWord: data = ToBytes(StreamType.MSWord); break;
                case BinaryStreamType.WordprocessingML: data = ToBytes(StreamType.WordprocessingML); break;
                default: data = ToBytes(StreamType.InternalUnicodeFormat); break;
            }
        }

        private byte[] ToBytes(StreamType streamType)
        {
            switch (streamType)
            {
                case StreamType.AdobePDF:
                    return PdfExport.Write(this);
                case StreamType.PlainText:
                case StreamType.MSWord:
                case StreamType.WordprocessingML:
                    // Word formats are written as their text (UTF-8 with a byte order mark)
                    return Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(Text.Replace("\n", "\r\n"))).ToArray();
                case StreamType.HTMLFormat:
                    return Encoding.UTF8.GetBytes(HtmlCodec.Write(Text));
                default:
                    // RTF, and the control's internal formats, which only a TextControl reads: kept as RTF
                    return Encoding.UTF8.GetBytes(RtfCodec.Write(this, 0, TextLength));
            }
        }

        internal string ToString(int start, int length, StringStreamType streamType)
        {
            string text = Text.Substring(start, length);
            switch (streamType)
            {
                case StringStreamType.PlainText: return text.Replace("\n", "\r\n");
                case StringStreamType.HTMLFormat: return HtmlCodec.Write(text);
                default: return RtfCodec.Write(this, start, length);
            }
        }
        #endregion

        #region reading content
        private static RtfDocument ReadFile(string path, StreamType streamType)
        {
            byte[] data = File.ReadAllBytes(path);
            switch (streamType)
            {
                case StreamType.AdobePDF: return PdfExport.Read(data);
                case StreamType.HTMLFormat: return HtmlCodec.Read(DecodeText(data));
                case StreamType.PlainText: return RtfDocument.Plain(DecodeText(data));
                default: return FromWordBytes(data);
            }
        }

        internal static RtfDocument FromString(string data, StringStreamType streamType)
        {
            data = data ?? string.Empty;
            switch (streamType)
            {
                case StringStreamType.HTMLFormat: return HtmlCodec.Read(data);
                case StringStreamType.PlainText: return RtfDocument.Plain(data);
                default: return FromAnyText(data);
            }
        }

        private static RtfDocument FromBytes(byte[] data, BinaryStreamType streamType)
        {
            if (streamType == BinaryStreamType.AdobePDF) return PdfExport.Read(data);
            return FromWordBytes(data);
        }

        /// <summary>
        /// Content of a Word file: a WordprocessingML package gives the text of its paragraphs; a binary
        /// (OLE) Word file cannot be read; anything else is taken as RTF or text.
        /// </summary>
        private static RtfDocument FromWordBytes(byte[] data)
        {
            if (data.Length > 4 && data[0] == 'P' && data[1] == 'K')
            {
                using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(new MemoryStream(data)))
                {
                    System.IO.Compression.ZipArchiveEntry entry = zip.GetEntry("word/document.xml");
                    if (entry == null) throw new InvalidDataException("no word/document.xml in the package");
                    System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                    using (Stream s = entry.Open()) xml.Load(s);
                    System.Xml.XmlNamespaceManager ns = new System.Xml.XmlNamespaceManager(xml.NameTable);
                    ns.AddNamespace("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    List<string> paragraphs = new List<string>();
                    foreach (System.Xml.XmlNode p in xml.SelectNodes("//w:body//w:p", ns))
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (System.Xml.XmlNode n in p.SelectNodes(".//w:t|.//w:tab|.//w:br", ns))
                            sb.Append(n.LocalName == "t" ? n.InnerText : n.LocalName == "tab" ? "\t" : "\n");
                        paragraphs.Add(sb.ToString());
                    }
                    return RtfDocument.Plain(string.Join("\n", paragraphs));
                }
            }
            if (data.Length > 4 && data[0] == 0xD0 && data[1] == 0xCF && data[2] == 0x11 && data[3] == 0xE0)
                throw new NotSupportedException("binary Word documents are not read by this stand-in");
            return FromAnyText(DecodeText(data));
        }

        /// <summary>RTF when it starts as RTF, else the text as it is.</summary>
        private static RtfDocument FromAnyText(string text)
        {
            if (text.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal)) return RtfCodec.Read(text);
            return RtfDocument.Plain(text);
        }

        internal static string DecodeText(byte[] data)
        {
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
                return Encoding.UTF8.GetString(data, 3, data.Length - 3);
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE)
                return Encoding.Unicode.GetString(data, 2, data.Length - 2);
            try
            {
                return new UTF8Encoding(false, true).GetString(data);
            }
            catch (DecoderFallbackException)
            {
                try { return Encoding.GetEncoding(949).GetString(data); }
                catch { return Encoding.Default.GetString(data); }
            }
        }
        #endregion

        #region printing
        /// <summary>Prints the document's text on the given PrintDocument.</summary>
        public void Print(PrintDocument document)
        {
            new TextPrinter(this, document).Run();
            document.Print();
        }

        /// <summary>Shows the document's text in a print preview of the given PrintDocument.</summary>
        public void PrintPreview(PrintDocument document)
        {
            new TextPrinter(this, document).Run();
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                dlg.Document = document;
                dlg.ShowDialog();
            }
        }

        private sealed class TextPrinter
        {
            private readonly TextControl _tx;
            private readonly PrintDocument _doc;
            private int _line;

            public TextPrinter(TextControl tx, PrintDocument doc) { _tx = tx; _doc = doc; }

            public void Run()
            {
                _doc.BeginPrint += (s, e) => _line = 0;
                _doc.PrintPage += PrintPage;
            }

            private void PrintPage(object sender, PrintPageEventArgs e)
            {
                string[] lines = _tx.Lines;
                Font font = _tx.Font;
                float y = e.MarginBounds.Top;
                float lineHeight = font.GetHeight(e.Graphics);
                while (_line < lines.Length && y + lineHeight <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(lines[_line].Replace("\t", "    "), font, Brushes.Black, e.MarginBounds.Left, y);
                    y += lineHeight;
                    _line++;
                }
                e.HasMorePages = _line < lines.Length;
            }
        }
        #endregion
    }
}
