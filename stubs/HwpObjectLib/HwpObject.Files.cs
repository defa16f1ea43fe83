// Plain stand-in for the Hangul word processor's automation object (HwpObjectLib, a host program):
// files and text exchange. Documents are written as plain UTF-8 text (HWP, HWPX, OOXML, MSWORD,
// TEXT ...), as HTML (tables as <TABLE>), as RTF, or as a real PDF of the text (iTextSharp). A file
// that is not text (a PDF, a binary document) keeps its bytes, so saving it unchanged in the same
// format writes them back. Fields and tables of a document this stand-in saved come back when the
// same file is opened again in the same run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace HwpObjectLib
{
    public partial class HwpObject
    {
        internal byte[] rawBytes;
        private string rawFormat;
        private bool modified;

        /// <summary>A document as this stand-in saved it: the file's content, the text and the controls.</summary>
        private class Saved
        {
            internal string Content;
            internal string Text;
            internal List<HwpCtrlCode> Ctrls;
        }

        private static readonly Dictionary<string, Saved> saved = new Dictionary<string, Saved>();

        /// <summary>Opens a file in place of the document; false when it cannot be read.</summary>
        public bool Open(string filename, string format, string arg)
        {
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(filename);
            }
            catch
            {
                return false;
            }
            Clear(null);
            format = (format ?? "").ToUpperInvariant();
            // A PDF or a non-text file leaves the document text empty in this stub and only keeps
            // its bytes, whereas Hangul reads such a document's contents into the editor. The arg
            // options are ignored here as well.
            if (format == "PDF" || !IsText(bytes))
            {
                rawBytes = bytes;
                rawFormat = format;
                modified = false;
                return true;
            }
            string content = new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF');
            Saved before;
            if (saved.TryGetValue(Path.GetFullPath(filename), out before) && before.Content == content)
            {
                text.Append(before.Text);
                ctrls.Clear();
                foreach (HwpCtrlCode ctrl in before.Ctrls)
                    ctrls.Add(Copy(ctrl, this, before.Ctrls, ctrls));
            }
            else
            {
                SetTextFile(content, format == "HTML" || format == "RTF" ? format : "TEXT", "");
            }
            caret = 0;
            modified = false;
            return true;
        }

        internal static HwpCtrlCode Copy(HwpCtrlCode ctrl, HwpObject to, List<HwpCtrlCode> from, List<HwpCtrlCode> copies)
        {
            HwpCtrlCode copy = new HwpCtrlCode(to, ctrl.CtrlID, ctrl.Start, ctrl.End)
            {
                FieldName = ctrl.FieldName,
                Memo = ctrl.Memo,
                Direction = ctrl.Direction,
                SubText = ctrl.SubText,
                Table = ctrl.Table == null ? null : copies[from.IndexOf(ctrl.Table)]
            };
            ((HwpParameterSet)copy.Properties).MergeFrom((HwpParameterSet)ctrl.Properties);
            return copy;
        }

        /// <summary>Text is valid UTF-8 without NUL characters.</summary>
        private static bool IsText(byte[] bytes)
        {
            if (Array.IndexOf(bytes, (byte)0) >= 0)
                return false;
            try
            {
                new UTF8Encoding(false, true).GetString(bytes);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Saves the document in the format (HWP, HWPX, PDF, HTML, RTF, OOXML, TEXT ...).</summary>
        public bool SaveAs(string path, string format, string arg)
        {
            try
            {
                format = (format ?? "HWP").ToUpperInvariant();
                if (rawBytes != null && !modified && format == rawFormat)
                {
                    File.WriteAllBytes(path, rawBytes);
                    return true;
                }
                if (format == "PDF")
                {
                    WritePdf(path);
                    return true;
                }
                string content = format == "HTML" || format == "RTF" || format == "DOCRTF" ? GetTextFile(format, "") : ToExternal(text.ToString());
                // Every format except PDF, HTML and RTF is written as the plain text of the
                // document in this stub, whereas Hangul writes HWP as its binary document format
                // and HWPX as a zipped XML package.
                File.WriteAllText(path, content, new UTF8Encoding(false));
                List<HwpCtrlCode> copies = new List<HwpCtrlCode>();
                foreach (HwpCtrlCode ctrl in ctrls)
                    copies.Add(Copy(ctrl, this, ctrls, copies));
                saved[Path.GetFullPath(path)] = new Saved { Content = content, Text = text.ToString(), Ctrls = copies };
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>A PDF of the text, one paragraph per line (table cells separated by spaces), A4.</summary>
        private void WritePdf(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                iTextSharp.text.Document pdf = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
                iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, stream);
                pdf.Open();
                // A Korean CID font of the library (not embedded: readers use their own Korean font).
                iTextSharp.text.pdf.BaseFont baseFont = iTextSharp.text.pdf.BaseFont.CreateFont("HYSMyeongJo-Medium", "UniKS-UCS2-H", iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
                iTextSharp.text.Font font = new iTextSharp.text.Font(baseFont, 10);
                foreach (string line in text.ToString().Replace('\v', '\n').Split('\n'))
                {
                    string shown = line.Replace("\t", "    ");
                    pdf.Add(new iTextSharp.text.Paragraph(shown.Length == 0 ? " " : shown, font));
                }
                pdf.Close();
            }
        }

        /// <summary>The document as TEXT/UNICODE (lines by "\r\n"), HTML or RTF; other formats give the text too.</summary>
        public string GetTextFile(string format, string option)
        {
            switch ((format ?? "").ToUpperInvariant())
            {
                case "HTML":
                    return ToHtml();
                case "RTF":
                case "DOCRTF":
                    using (System.Windows.Forms.RichTextBox rtf = new System.Windows.Forms.RichTextBox())
                    {
                        rtf.Text = ToExternal(text.ToString()).Replace("\r\n", "\n");
                        return rtf.Rtf;
                    }
                default:
                    return ToExternal(text.ToString());
            }
        }

        /// <summary>
        /// Puts text (TEXT/UNICODE, HTML with its tables, RTF) into the document: option "insertfile"
        /// inserts it at the caret, otherwise it replaces the document. Returns 1.
        /// </summary>
        public int SetTextFile(string data, string format, string option)
        {
            if ((option ?? "").IndexOf("insertfile", StringComparison.OrdinalIgnoreCase) < 0)
                Clear(null);
            data = data ?? string.Empty;
            string fmt = (format ?? "").ToUpperInvariant();
            if ((fmt == "RTF" || fmt == "TEXT" || fmt == "") && data.StartsWith("{\\rtf", StringComparison.Ordinal))
            {
                using (System.Windows.Forms.RichTextBox rtf = new System.Windows.Forms.RichTextBox())
                {
                    rtf.Rtf = data;
                    data = rtf.Text;
                }
                fmt = "TEXT";
            }
            // a document file whose text is HTML (a form with named cells) opens as HTML
            if ((fmt == "TEXT" || fmt == "") && data.TrimStart().StartsWith("<html", StringComparison.OrdinalIgnoreCase))
                fmt = "HTML";
            if (fmt == "HTML")
            {
                bool first = true;
                List<object[]> names = new List<object[]>();
                foreach (object block in ParseHtml(data, names))
                {
                    List<string[]> table = block as List<string[]>;
                    if (table != null)
                    {
                        HwpCtrlCode ctrl = InsertTable(table);
                        // cells named <TD name="..">: table cell fields
                        foreach (object[] n in names)
                        {
                            int cs, ce;
                            if (n[0] == table && CellBounds(CellStarts(ctrl)[(int)n[1]][(int)n[2]], out cs, out ce))
                                ctrls.Add(new HwpCtrlCode(this, "cell", cs, ce) { FieldName = (string)n[3], Table = ctrl });
                        }
                        caret = Math.Min(ctrl.End + 1, text.Length);
                    }
                    else
                    {
                        InsertAtCaret((first || caret == ParaStartOf(caret) ? "" : "\n") + (string)block);
                    }
                    first = false;
                }
            }
            else
            {
                InsertAtCaret(data);
            }
            return 1;
        }

        #region HTML
        private string ToHtml()
        {
            StringBuilder html = new StringBuilder();
            html.Append("<HTML><HEAD><META http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></HEAD><BODY>\r\n");
            int offset = 0;
            while (offset <= text.Length)
            {
                HwpCtrlCode table = TableAt(offset);
                if (table != null && table.Start == offset)
                {
                    html.Append("<TABLE border=\"1\" cellspacing=\"0\" cellpadding=\"0\" style=\"border-collapse:collapse;\">\r\n");
                    foreach (string[] row in Cells(table))
                    {
                        html.Append("<TR>");
                        foreach (string cell in row)
                            html.Append("<TD>").Append(WebUtility.HtmlEncode(cell).Replace("\v", "<BR>")).Append("</TD>");
                        html.Append("</TR>\r\n");
                    }
                    html.Append("</TABLE>\r\n");
                    offset = table.End + 1;
                    continue;
                }
                int end = ParaEnd(offset);
                html.Append("<P>").Append(WebUtility.HtmlEncode(Text(offset, end)).Replace("\v", "<BR>")).Append("</P>\r\n");
                offset = end + 1;
            }
            html.Append("</BODY></HTML>");
            return html.ToString();
        }

        /// <summary>Paragraphs (string) and tables (rows of cell texts) of an HTML text; names: {table, row, column, name} of named cells.</summary>
        private static List<object> ParseHtml(string html, List<object[]> names)
        {
            html = Regex.Replace(html, "<!--[\\s\\S]*?-->|<(head|style|script)[^>]*>[\\s\\S]*?</\\1\\s*>", "", RegexOptions.IgnoreCase);
            List<object> blocks = new List<object>();
            StringBuilder para = new StringBuilder();
            List<string[]> table = null;
            List<string> row = null;
            StringBuilder cell = null;
            int depth = 0; // nesting of tables: an inner table's text goes into the outer cell

            foreach (Match m in Regex.Matches(html, "<(/?)([A-Za-z0-9]+)[^>]*>|[^<]+|<"))
            {
                string tag = m.Groups[2].Value.ToLowerInvariant();
                bool close = m.Groups[1].Value == "/";
                StringBuilder target = cell ?? para;
                if (tag.Length == 0)
                {
                    string t = Regex.Replace(WebUtility.HtmlDecode(m.Value), "\\s+", " ");
                    if (target.Length == 0 || target[target.Length - 1] == '\n')
                        t = t.TrimStart();
                    target.Append(t);
                    continue;
                }
                switch (tag)
                {
                    case "table":
                        if (!close && ++depth == 1)
                        {
                            if (para.ToString().Trim().Length > 0)
                                blocks.Add(para.ToString().TrimEnd('\n', ' '));
                            para.Clear();
                            table = new List<string[]>();
                        }
                        else if (close && depth > 0 && --depth == 0)
                        {
                            EndCell(ref cell, row);
                            if (row != null) table.Add(row.ToArray());
                            row = null;
                            if (table.Count > 0) blocks.Add(table);
                            table = null;
                        }
                        break;
                    case "tr":
                        if (depth == 1)
                        {
                            EndCell(ref cell, row);
                            if (row != null) table.Add(row.ToArray());
                            row = close ? null : new List<string>();
                        }
                        break;
                    case "td":
                    case "th":
                        if (depth == 1)
                        {
                            EndCell(ref cell, row);
                            if (!close)
                            {
                                if (row == null) row = new List<string>();
                                Match name = Regex.Match(m.Value, "\\bname\\s*=\\s*[\"']?([^\"'\\s>]+)", RegexOptions.IgnoreCase);
                                if (name.Success) names.Add(new object[] { table, table.Count, row.Count, name.Groups[1].Value });
                                cell = new StringBuilder();
                            }
                        }
                        else if (cell != null && !close)
                            cell.Append(' ');
                        break;
                    case "br":
                        target.Append('\n');
                        break;
                    case "p":
                    case "div":
                    case "li":
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                    case "h5":
                    case "h6":
                        if (close && target.Length > 0 && target[target.Length - 1] != '\n')
                            target.Append('\n');
                        break;
                }
            }
            EndCell(ref cell, row);
            if (table != null)
            {
                if (row != null) table.Add(row.ToArray());
                if (table.Count > 0) blocks.Add(table);
            }
            if (para.ToString().Trim().Length > 0)
                blocks.Add(para.ToString().TrimEnd('\n', ' '));
            return blocks;
        }

        private static void EndCell(ref StringBuilder cell, List<string> row)
        {
            if (cell != null && row != null)
                row.Add(cell.ToString().Trim());
            cell = null;
        }
        #endregion
    }
}
