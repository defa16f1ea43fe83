// Part of the plain stand-in for the TX Text Control word-processing control (TXTextControl):
// StreamType.AdobePDF. Writes a real PDF of the document's text (runs with size, bold, italic,
// underline, colour; paragraph alignment; page size, orientation and margins; header and footer
// text with page numbers) through iTextSharp. A TrueType font that can show Hangul is used when
// one is found on the machine, else Helvetica. The document's text is also kept in the PDF's
// info dictionary, so loading a PDF this stand-in wrote gives its text back.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TXTextControl
{
    internal static class PdfExport
    {
        private const string TextKey = "TXText";
        private static string _fontPath;
        private static bool _fontSearched;

        public static byte[] Write(TextControl tx)
        {
            RtfDocument content = RtfCodec.Extract(tx, 0, tx.TextLength);
            SectionFormat format = tx.Sections.First.Format;
            float width = (float)(tx.PageSize.WidthTwips / 20), height = (float)(tx.PageSize.HeightTwips / 20);
            if (width <= 0 || height <= 0) { width = iTextSharp.text.PageSize.A4.Width; height = iTextSharp.text.PageSize.A4.Height; }
            bool landscape = tx.Landscape || format.Landscape;
            Rectangle page = landscape && width < height ? new Rectangle(height, width) : new Rectangle(width, height);

            using (MemoryStream ms = new MemoryStream())
            {
                Document document = new Document(page,
                    (float)(format.PageMargins.LeftTwips / 20), (float)(format.PageMargins.RightTwips / 20),
                    (float)(format.PageMargins.TopTwips / 20), (float)(format.PageMargins.BottomTwips / 20));
                PdfWriter writer = PdfWriter.GetInstance(document, ms);
                writer.PageEvent = new HeaderFooterWriter(tx.Sections.First);
                document.AddHeader(TextKey, Convert.ToBase64String(Encoding.UTF8.GetBytes(tx.Text)));
                document.Open();

                Dictionary<int, System.Windows.Forms.HorizontalAlignment> align = new Dictionary<int, System.Windows.Forms.HorizontalAlignment>();
                foreach (var a in content.Alignments) align[a.Key] = a.Value;

                Paragraph para = NewParagraph(align, 0);
                int pos = 0;
                bool any = false;
                foreach (RtfRun run in content.Runs)
                {
                    Font font = MakeFont(run);
                    StringBuilder piece = new StringBuilder();
                    foreach (char ch in run.Text)
                    {
                        pos++;
                        // A tab becomes four spaces in this stub, while TX Text Control moves the
                        // text to the paragraph's tab stops.
                        if (ch != '\n') { piece.Append(ch == '\t' ? "    " : ch.ToString()); continue; }
                        AddChunk(para, piece, font, run);
                        if (para.Count == 0) para.Add(new Chunk(" ", font));
                        document.Add(para);
                        any = true;
                        para = NewParagraph(align, pos);
                    }
                    AddChunk(para, piece, font, run);
                }
                if (para.Count > 0 || !any)
                {
                    if (para.Count == 0) para.Add(new Chunk(" ", MakeFont(new RtfRun())));
                    document.Add(para);
                }
                document.Close();
                return ms.ToArray();
            }
        }

        private static Paragraph NewParagraph(Dictionary<int, System.Windows.Forms.HorizontalAlignment> align, int pos)
        {
            Paragraph p = new Paragraph();
            if (align.TryGetValue(pos, out System.Windows.Forms.HorizontalAlignment a))
                p.Alignment = a == System.Windows.Forms.HorizontalAlignment.Center ? Element.ALIGN_CENTER
                            : a == System.Windows.Forms.HorizontalAlignment.Right ? Element.ALIGN_RIGHT : Element.ALIGN_LEFT;
            return p;
        }

        private static void AddChunk(Paragraph para, StringBuilder piece, Font font, RtfRun run)
        {
            if (piece.Length == 0) return;
            Chunk chunk = new Chunk(piece.ToString(), font);
            if (run.Underline) chunk.SetUnderline(0.5f, -1.5f);
            para.Add(chunk);
            piece.Clear();
        }

        internal static Font MakeFont(RtfRun run)
        {
            int style = Font.NORMAL;
            if (run.Bold) style |= Font.BOLD;
            if (run.Italic) style |= Font.ITALIC;
            float size = run.SizePt > 0 ? run.SizePt : 10f;
            BaseColor color = run.Color.HasValue ? new BaseColor(run.Color.Value.R, run.Color.Value.G, run.Color.Value.B) : BaseColor.Black;
            // Every run gets the same font: the Hangul-capable TrueType font found on the machine,
            // else Helvetica, at the run's size, style and colour. The run's FontName is not used,
            // whereas TX Text Control writes each run in the font the document gives it.
            BaseFont bf = GetBaseFont();
            return bf != null ? new Font(bf, size, style, color) : new Font(Font.HELVETICA, size, style, color);
        }

        private static BaseFont GetBaseFont()
        {
            string path = FindHangulFont();
            if (path == null) return null;
            try { return BaseFont.CreateFont(path, BaseFont.IDENTITY_H, BaseFont.EMBEDDED); }
            catch { _fontPath = null; return null; }
        }

        /// <summary>A TrueType font with Hangul: the Windows fonts, else one fontconfig lists for Korean.</summary>
        private static string FindHangulFont()
        {
            if (_fontSearched) return _fontPath;
            _fontSearched = true;
            string winFonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            foreach (string name in new[] { "malgun.ttf", "gulim.ttc,0", "batang.ttc,0" })
            {
                if (string.IsNullOrEmpty(winFonts)) break;
                string p = Path.Combine(winFonts, name);
                if (File.Exists(p.Split(',')[0])) return _fontPath = p;
            }
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("fc-list", ":lang=ko file")
                { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
                using (Process p = Process.Start(psi))
                {
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    List<string> files = new List<string>();
                    foreach (string line in output.Split('\n'))
                    {
                        string f = line.Trim().TrimEnd(':');
                        if (f.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) && File.Exists(f)) files.Add(f);
                    }
                    files.Sort((a, b) => Rank(a).CompareTo(Rank(b)));
                    if (files.Count > 0) _fontPath = files[0];
                }
            }
            catch
            {
                // no fontconfig: Helvetica
            }
            return _fontPath;
        }

        private static int Rank(string file)
        {
            string n = Path.GetFileName(file).ToLowerInvariant();
            if (n.Contains("bold") || n.Contains("light") || n.Contains("extra")) return 2;
            return n.Contains("gothic") || n.Contains("myeongjo") || n.Contains("batang") ? 0 : 1;
        }

        /// <summary>Text of a PDF: the text this stand-in kept in it, else the literal strings its pages show.</summary>
        public static RtfDocument Read(byte[] data)
        {
            PdfReader reader = new PdfReader(data);
            try
            {
                if (reader.Info != null && reader.Info.ContainsKey(TextKey))
                    return RtfDocument.Plain(Encoding.UTF8.GetString(Convert.FromBase64String(reader.Info[TextKey])));
                StringBuilder sb = new StringBuilder();
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    string content = Encoding.GetEncoding(28591).GetString(reader.GetPageContent(i));
                    foreach (Match line in Regex.Matches(content, @"\[(.*?)\]\s*TJ|\((.*?)(?<!\\)\)\s*Tj", RegexOptions.Singleline))
                    {
                        if (line.Groups[1].Success)
                            foreach (Match s in Regex.Matches(line.Groups[1].Value, @"\((.*?)(?<!\\)\)")) sb.Append(Unescape(s.Groups[1].Value));
                        else sb.Append(Unescape(line.Groups[2].Value));
                        sb.Append('\n');
                    }
                }
                return RtfDocument.Plain(sb.ToString().TrimEnd('\n'));
            }
            finally
            {
                reader.Close();
            }
        }

        private static string Unescape(string s)
        {
            return Regex.Replace(s, @"\\([nrtbf()\\]|[0-7]{1,3})", m =>
            {
                string v = m.Groups[1].Value;
                switch (v)
                {
                    case "n": return "\n";
                    case "r": return "";
                    case "t": return "\t";
                    case "b": case "f": return "";
                    case "(": case ")": case "\\": return v;
                }
                return ((char)Convert.ToInt32(v, 8)).ToString();
            });
        }

        /// <summary>Writes the section's header and footer text on every page; page number fields show the page.</summary>
        private sealed class HeaderFooterWriter : PdfPageEventHelper
        {
            private readonly Section _section;

            public HeaderFooterWriter(Section section) { _section = section; }

            public override void OnEndPage(PdfWriter writer, Document document)
            {
                Rectangle page = document.PageSize;
                foreach (HeaderFooter hf in _section.HeadersAndFooters.Items)
                {
                    string text = hf.TextForPage(writer.PageNumber);
                    if (text.Length == 0) continue;
                    bool header = hf.Type == HeaderFooterType.OddHeader || hf.Type == HeaderFooterType.EvenHeader || hf.Type == HeaderFooterType.AllHeaders;
                    if (hf.Type == HeaderFooterType.EvenHeader || hf.Type == HeaderFooterType.FooterEven || hf.Type == HeaderFooterType.FooterEvenPages)
                        if (writer.PageNumber % 2 == 1) continue;
                    if (hf.Type == HeaderFooterType.OddHeader && writer.PageNumber % 2 == 0 && _section.HeadersAndFooters.GetItem(HeaderFooterType.EvenHeader) != null) continue;
                    if (hf.Type == HeaderFooterType.FooterFirst && writer.PageNumber != 1) continue;
                    int align = hf.Alignment == HorizontalAlignment.Right ? Element.ALIGN_RIGHT
                              : hf.Alignment == HorizontalAlignment.Center ? Element.ALIGN_CENTER : Element.ALIGN_LEFT;
                    float x = align == Element.ALIGN_RIGHT ? page.Right - document.RightMargin
                            : align == Element.ALIGN_CENTER ? (page.Left + page.Right) / 2 : page.Left + document.LeftMargin;
                    float y = header ? page.Top - document.TopMargin / 2 : page.Bottom + document.BottomMargin / 2;
                    Font font = MakeFont(new RtfRun { SizePt = 9 });
                    foreach (string line in text.Split('\n'))
                    {
                        ColumnText.ShowTextAligned(writer.DirectContent, align, new Phrase(line.Replace("\t", "    "), font), x, y, 0);
                        y -= 11;
                    }
                }
            }
        }
    }
}
