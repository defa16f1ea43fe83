// Part of the plain stand-in for the TX Text Control word-processing control (TXTextControl):
// a small RTF reader and writer for the stand-in's documents (text, fonts, sizes, bold, italic,
// underline, colour, paragraph alignment), and an HTML reader that keeps the text. The RTF written
// spells every non-ASCII character as \uN so Hangul survives on any RichTextBox.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TXTextControl
{
    /// <summary>One run of text with one formatting.</summary>
    internal sealed class RtfRun
    {
        public string Text = string.Empty;
        public string FontName;
        public float SizePt;
        public bool Bold, Italic, Underline;
        public Color? Color;

        public bool HasFormat { get { return FontName != null || SizePt > 0 || Bold || Italic || Underline || Color.HasValue; } }

        public bool SameFormat(RtfRun o)
        {
            return FontName == o.FontName && SizePt == o.SizePt && Bold == o.Bold && Italic == o.Italic
                && Underline == o.Underline && Nullable.Equals(Color, o.Color);
        }
    }

    /// <summary>Formatted text on its way into or out of a TextControl.</summary>
    internal sealed class RtfDocument
    {
        public readonly List<RtfRun> Runs = new List<RtfRun>();
        /// <summary>Alignment of the paragraph that starts at the given offset.</summary>
        public readonly List<KeyValuePair<int, System.Windows.Forms.HorizontalAlignment>> Alignments = new List<KeyValuePair<int, System.Windows.Forms.HorizontalAlignment>>();

        public string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (RtfRun r in Runs) sb.Append(r.Text);
                return sb.ToString();
            }
        }

        public static RtfDocument Plain(string text)
        {
            RtfDocument d = new RtfDocument();
            d.Runs.Add(new RtfRun { Text = TextControl.NormalizeNewLines(text) });
            return d;
        }

        public void Prepend(string text)
        {
            Runs.Insert(0, new RtfRun { Text = text });
            for (int i = 0; i < Alignments.Count; i++)
                Alignments[i] = new KeyValuePair<int, System.Windows.Forms.HorizontalAlignment>(Alignments[i].Key + text.Length, Alignments[i].Value);
        }

        /// <summary>Applies the runs' formatting to the text already inserted at offset.</summary>
        public void ApplyFormatting(TextControl tx, int offset)
        {
            int pos = offset;
            foreach (RtfRun r in Runs)
            {
                if (r.Text.Length > 0 && r.HasFormat)
                {
                    tx.Select(pos, r.Text.Length);
                    Font cur = tx.SelectionFont ?? tx.Font;
                    FontStyle style = FontStyle.Regular;
                    if (r.Bold) style |= FontStyle.Bold;
                    if (r.Italic) style |= FontStyle.Italic;
                    if (r.Underline) style |= FontStyle.Underline;
                    tx.SelectionFont = new Font(r.FontName ?? cur.FontFamily.Name, r.SizePt > 0 ? r.SizePt : cur.SizeInPoints, style);
                    if (r.Color.HasValue) tx.SelectionColor = r.Color.Value;
                }
                pos += r.Text.Length;
            }
            foreach (KeyValuePair<int, System.Windows.Forms.HorizontalAlignment> a in Alignments)
            {
                if (offset + a.Key > tx.TextLength) continue;
                tx.Select(offset + a.Key, 0);
                tx.SelectionAlignment = a.Value;
            }
        }
    }

    internal static class RtfCodec
    {
        #region writer
        /// <summary>RTF of [start, start+length) of the document with its formatting.</summary>
        public static string Write(TextControl tx, int start, int length)
        {
            RtfDocument doc = Extract(tx, start, length);
            List<string> fonts = new List<string>();
            List<Color> colors = new List<Color>();
            foreach (RtfRun r in doc.Runs)
            {
                if (r.FontName != null && !fonts.Contains(r.FontName)) fonts.Add(r.FontName);
                if (r.Color.HasValue && !colors.Contains(r.Color.Value)) colors.Add(r.Color.Value);
            }
            if (fonts.Count == 0) fonts.Add(tx.Font.FontFamily.Name);

            StringBuilder sb = new StringBuilder();
            sb.Append("{\\rtf1\\ansi\\ansicpg949\\deff0{\\fonttbl");
            for (int i = 0; i < fonts.Count; i++) sb.Append("{\\f").Append(i).Append("\\fnil ").Append(Escape(fonts[i])).Append(";}");
            sb.Append("}{\\colortbl;");
            foreach (Color c in colors) sb.AppendFormat("\\red{0}\\green{1}\\blue{2};", c.R, c.G, c.B);
            sb.Append("}\r\n\\pard");
            Dictionary<int, System.Windows.Forms.HorizontalAlignment> align = new Dictionary<int, System.Windows.Forms.HorizontalAlignment>();
            foreach (var a in doc.Alignments) align[a.Key] = a.Value;
            int pos = 0;
            foreach (RtfRun r in doc.Runs)
            {
                sb.Append("\\plain\\f").Append(Math.Max(0, fonts.IndexOf(r.FontName ?? fonts[0])));
                if (r.SizePt > 0) sb.Append("\\fs").Append((int)Math.Round(r.SizePt * 2));
                if (r.Bold) sb.Append("\\b");
                if (r.Italic) sb.Append("\\i");
                if (r.Underline) sb.Append("\\ul");
                if (r.Color.HasValue) sb.Append("\\cf").Append(colors.IndexOf(r.Color.Value) + 1);
                sb.Append(' ');
                foreach (char ch in r.Text)
                {
                    if (align.TryGetValue(pos, out System.Windows.Forms.HorizontalAlignment al))
                        sb.Append(al == System.Windows.Forms.HorizontalAlignment.Center ? "\\qc " : al == System.Windows.Forms.HorizontalAlignment.Right ? "\\qr " : "\\ql ");
                    sb.Append(EscapeChar(ch));
                    pos++;
                }
            }
            sb.Append("}");
            return sb.ToString();
        }

        private static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s) sb.Append(EscapeChar(ch));
            return sb.ToString();
        }

        private static string EscapeChar(char ch)
        {
            switch (ch)
            {
                case '\\': return "\\\\";
                case '{': return "\\{";
                case '}': return "\\}";
                case '\n': return "\\par\r\n";
                case '\t': return "\\tab ";
            }
            if (ch < 0x80) return ch.ToString();
            return "\\u" + ((short)ch).ToString(CultureInfo.InvariantCulture) + "?";
        }

        /// <summary>Reads text and formatting of [start, start+length) back from the RichTextBox.</summary>
        internal static RtfDocument Extract(TextControl tx, int start, int length)
        {
            int selStart = tx.SelectionStart, selLength = tx.SelectionLength;
            RtfDocument doc = new RtfDocument();
            string text = tx.Text;
            RtfRun cur = null;
            for (int i = start; i < start + length && i < text.Length; i++)
            {
                if (i == start || text[i - 1] == '\n')
                {
                    tx.Select(i, 0);
                    if (tx.SelectionAlignment != System.Windows.Forms.HorizontalAlignment.Left)
                        doc.Alignments.Add(new KeyValuePair<int, System.Windows.Forms.HorizontalAlignment>(i - start, tx.SelectionAlignment));
                }
                tx.Select(i, 1);
                Font f = tx.SelectionFont ?? tx.Font;
                RtfRun r = new RtfRun
                {
                    FontName = f.FontFamily.Name,
                    SizePt = f.SizeInPoints,
                    Bold = f.Bold,
                    Italic = f.Italic,
                    Underline = f.Underline,
                    Color = tx.SelectionColor.ToArgb() == Color.Black.ToArgb() || tx.SelectionColor.IsEmpty ? (Color?)null : Color.FromArgb(tx.SelectionColor.ToArgb())
                };
                if (cur != null && cur.SameFormat(r)) cur.Text += text[i];
                else
                {
                    r.Text = text[i].ToString();
                    doc.Runs.Add(r);
                    cur = r;
                }
            }
            tx.Select(selStart, selLength);
            return doc;
        }
        #endregion

        #region reader
        private sealed class State
        {
            public bool Bold, Italic, Underline, Skip;
            public int Font = -1, Color = -1, Uc = 1;
            public float Size;
            public State Clone() { return (State)MemberwiseClone(); }
        }

        /// <summary>
        /// A group opened by one of these words is skipped whole on reading. Headers, footers,
        /// footnotes, pictures, embedded objects and list definitions are therefore lost, where TX
        /// Text Control loads them into the document.
        /// </summary>
        private static readonly HashSet<string> SkipDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "headerl", "headerr", "headerf",
            "footer", "footerl", "footerr", "footerf", "object", "fldinst", "themedata", "colorschememapping",
            "latentstyles", "datastore", "xmlnstbl", "listtable", "listoverridetable", "rsidtbl", "generator",
            "pgdsctbl", "filetbl", "revtbl", "nonshppict", "shpinst", "bkmkstart", "bkmkend", "footnote", "txfieldstart"
        };

        /// <summary>Parses RTF into runs (text, fonts, sizes, bold, italic, underline, colour, alignment).</summary>
        public static RtfDocument Read(string rtf)
        {
            RtfDocument doc = new RtfDocument();
            Dictionary<int, string> fonts = new Dictionary<int, string>();
            List<Color> colors = new List<Color>();
            Encoding enc = GetEncoding(1252);
            Stack<State> stack = new Stack<State>();
            State st = new State();
            StringBuilder text = new StringBuilder();
            RtfRun run = null;
            List<byte> pendingBytes = new List<byte>();
            int ucSkip = 0;
            int length = 0;

            // font table and colour table are read by small sub-parsers
            ReadTables(rtf, fonts, colors);

            Action flushBytes = () =>
            {
                if (pendingBytes.Count == 0) return;
                string s = enc.GetString(pendingBytes.ToArray());
                pendingBytes.Clear();
                AddText(doc, ref run, st, fonts, colors, s, ref length);
            };

            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    flushBytes();
                    stack.Push(st);
                    st = st.Clone();
                    i++;
                    if (i + 1 < rtf.Length && rtf[i] == '\\' && rtf[i + 1] == '*') { st.Skip = true; i += 2; }
                    continue;
                }
                if (c == '}')
                {
                    flushBytes();
                    st = stack.Count > 0 ? stack.Pop() : new State();
                    i++;
                    continue;
                }
                if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length) break;
                    char n = rtf[i];
                    if (n == '\'')
                    {
                        int b = int.Parse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber);
                        i += 3;
                        if (ucSkip > 0) { ucSkip--; continue; }
                        if (!st.Skip) pendingBytes.Add((byte)b);
                        continue;
                    }
                    if (!char.IsLetter(n))
                    {
                        i++;
                        flushBytes();
                        if (st.Skip) continue;
                        if (n == '\\' || n == '{' || n == '}') AddText(doc, ref run, st, fonts, colors, n.ToString(), ref length);
                        else if (n == '~') AddText(doc, ref run, st, fonts, colors, "\u00A0", ref length);
                        else if (n == '_') AddText(doc, ref run, st, fonts, colors, "-", ref length);
                        else if (n == '\r' || n == '\n') AddText(doc, ref run, st, fonts, colors, "\n", ref length);
                        continue;
                    }
                    int ws = i;
                    while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                    string word = rtf.Substring(ws, i - ws);
                    int? param = null;
                    int ps = i;
                    if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                    {
                        i++;
                        while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
                        param = int.Parse(rtf.Substring(ps, i - ps), CultureInfo.InvariantCulture);
                    }
                    if (i < rtf.Length && rtf[i] == ' ') i++;
                    if (word != "u") flushBytes();
                    if (SkipDestinations.Contains(word)) { st.Skip = true; continue; }
                    if (word == "ansicpg" && param.HasValue) { enc = GetEncoding(param.Value); continue; }
                    if (st.Skip) continue;
                    switch (word)
                    {
                        // Table rows, sections and page breaks all become a plain line break, and
                        // each table cell becomes a tab. Tables and page layout are thereby
                        // flattened to text, whereas TX Text Control loads them as tables,
                        // sections and page breaks.
                        case "par": case "line": case "row": case "sect": case "page":
                            AddText(doc, ref run, st, fonts, colors, "\n", ref length); break;
                        case "tab": case "cell":
                            AddText(doc, ref run, st, fonts, colors, "\t", ref length); break;
                        case "u":
                            flushBytes();
                            int code = param ?? 0;
                            if (code < 0) code += 65536;
                            AddText(doc, ref run, st, fonts, colors, ((char)code).ToString(), ref length);
                            ucSkip = st.Uc;
                            break;
                        case "uc": st.Uc = param ?? 1; break;
                        case "b": st.Bold = param != 0; break;
                        case "i": st.Italic = param != 0; break;
                        case "ul": st.Underline = param != 0; break;
                        case "ulnone": st.Underline = false; break;
                        case "plain": st.Bold = st.Italic = st.Underline = false; st.Size = 0; st.Color = -1; break;
                        case "f": st.Font = param ?? -1; break;
                        case "fs": st.Size = (param ?? 0) / 2f; break;
                        case "cf": st.Color = param ?? -1; break;
                        case "qc": SetAlign(doc, length, System.Windows.Forms.HorizontalAlignment.Center); break;
                        case "qr": SetAlign(doc, length, System.Windows.Forms.HorizontalAlignment.Right); break;
                        case "ql": case "qj": case "pard": SetAlign(doc, length, System.Windows.Forms.HorizontalAlignment.Left); break;
                        case "emdash": AddText(doc, ref run, st, fonts, colors, "\u2014", ref length); break;
                        case "endash": AddText(doc, ref run, st, fonts, colors, "\u2013", ref length); break;
                        case "bullet": AddText(doc, ref run, st, fonts, colors, "\u2022", ref length); break;
                        case "lquote": AddText(doc, ref run, st, fonts, colors, "\u2018", ref length); break;
                        case "rquote": AddText(doc, ref run, st, fonts, colors, "\u2019", ref length); break;
                        case "ldblquote": AddText(doc, ref run, st, fonts, colors, "\u201C", ref length); break;
                        case "rdblquote": AddText(doc, ref run, st, fonts, colors, "\u201D", ref length); break;
                    }
                    continue;
                }
                i++;
                if (c == '\r' || c == '\n') continue;
                if (ucSkip > 0) { ucSkip--; continue; }
                if (st.Skip) continue;
                if (c >= 0x80) { flushBytes(); AddText(doc, ref run, st, fonts, colors, c.ToString(), ref length); }
                else pendingBytes.Add((byte)c);
            }
            flushBytes();
            // a final paragraph mark closes the document; the document keeps no empty last line for it
            if (doc.Runs.Count > 0)
            {
                RtfRun last = doc.Runs[doc.Runs.Count - 1];
                if (last.Text.EndsWith("\n", StringComparison.Ordinal)) last.Text = last.Text.Substring(0, last.Text.Length - 1);
            }
            int total = doc.Text.Length;
            doc.Alignments.RemoveAll(a => a.Key >= total && a.Key > 0);
            return doc;
        }

        private static void SetAlign(RtfDocument doc, int length, System.Windows.Forms.HorizontalAlignment a)
        {
            // the alignment belongs to the paragraph being read: the one that starts after the last line break
            int start = 0, end = length;
            for (int k = doc.Runs.Count - 1; k >= 0; k--)
            {
                string t = doc.Runs[k].Text;
                int nl = t.LastIndexOf('\n');
                if (nl >= 0) { start = end - t.Length + nl + 1; break; }
                end -= t.Length;
            }
            doc.Alignments.RemoveAll(x => x.Key == start);
            if (a != System.Windows.Forms.HorizontalAlignment.Left)
                doc.Alignments.Add(new KeyValuePair<int, System.Windows.Forms.HorizontalAlignment>(start, a));
        }

        private static void AddText(RtfDocument doc, ref RtfRun run, State st, Dictionary<int, string> fonts, List<Color> colors, string s, ref int length)
        {
            RtfRun r = new RtfRun
            {
                FontName = st.Font >= 0 && fonts.ContainsKey(st.Font) ? fonts[st.Font] : null,
                SizePt = st.Size,
                Bold = st.Bold,
                Italic = st.Italic,
                Underline = st.Underline,
                Color = st.Color > 0 && st.Color <= colors.Count ? colors[st.Color - 1] : (Color?)null
            };
            if (run != null && run.SameFormat(r)) run.Text += s;
            else
            {
                r.Text = s;
                doc.Runs.Add(r);
                run = r;
            }
            length += s.Length;
        }

        private static void ReadTables(string rtf, Dictionary<int, string> fonts, List<Color> colors)
        {
            int ft = rtf.IndexOf("{\\fonttbl", StringComparison.Ordinal);
            if (ft >= 0)
            {
                string body = Group(rtf, ft);
                foreach (Match m in Regex.Matches(body, @"\\f(\d+)[^ ;{}]*(?:\\[a-z]+-?\d* ?)*\s*([^;{}\\]*);"))
                {
                    int n = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                    if (!fonts.ContainsKey(n)) fonts[n] = m.Groups[2].Value.Trim();
                }
            }
            int ct = rtf.IndexOf("{\\colortbl", StringComparison.Ordinal);
            if (ct >= 0)
            {
                string body = Group(rtf, ct);
                body = body.Substring("{\\colortbl".Length);
                string[] entries = body.TrimEnd('}').Split(';');
                // the first entry (before the first ';') is the automatic colour
                for (int k = 1; k < entries.Length; k++)
                {
                    Match r = Regex.Match(entries[k], @"\\red(\d+)"), g = Regex.Match(entries[k], @"\\green(\d+)"), b = Regex.Match(entries[k], @"\\blue(\d+)");
                    if (!r.Success && !g.Success && !b.Success) { if (k < entries.Length - 1) colors.Add(System.Drawing.Color.Black); continue; }
                    colors.Add(System.Drawing.Color.FromArgb(r.Success ? int.Parse(r.Groups[1].Value) : 0, g.Success ? int.Parse(g.Groups[1].Value) : 0, b.Success ? int.Parse(b.Groups[1].Value) : 0));
                }
            }
        }

        private static string Group(string rtf, int start)
        {
            int depth = 0;
            for (int i = start; i < rtf.Length; i++)
            {
                if (rtf[i] == '\\') { i++; continue; }
                if (rtf[i] == '{') depth++;
                else if (rtf[i] == '}' && --depth == 0) return rtf.Substring(start, i - start + 1);
            }
            return rtf.Substring(start);
        }

        private static Encoding GetEncoding(int codePage)
        {
            try { return Encoding.GetEncoding(codePage); }
            catch { return Encoding.GetEncoding(28591); }
        }
        #endregion
    }

    /// <summary>HTML in and out, as text.</summary>
    internal static class HtmlCodec
    {
        /// <summary>
        /// Only the text is kept. Tags, styles, links and images are stripped, closing block tags
        /// and &lt;br&gt; become line breaks, and closing cell tags become tabs. TX Text Control,
        /// by contrast, imports HTML formatting and tables.
        /// </summary>
        public static RtfDocument Read(string html)
        {
            string s = html ?? string.Empty;
            s = Regex.Replace(s, @"<(script|style|head)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"<!--.*?-->", "", RegexOptions.Singleline);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</(p|div|tr|h[1-6]|li|table|pre|blockquote)\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = WebUtility.HtmlDecode(s);
            s = Regex.Replace(s, @" *\t *", "\t");
            s = Regex.Replace(s, @"\t\n", "\n");
            s = Regex.Replace(s, @" *\n *", "\n");
            return RtfDocument.Plain(s.Trim(' ', '\n'));
        }

        /// <summary>
        /// Each line becomes a bare &lt;p&gt; with no fonts, styles, alignment or tables, unlike
        /// the formatted HTML that TX Text Control saves.
        /// </summary>
        public static string Write(string text)
        {
            StringBuilder sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body>\r\n");
            foreach (string line in TextControl.NormalizeNewLines(text).Split('\n'))
                sb.Append("<p>").Append(WebUtility.HtmlEncode(line).Replace("\t", "&#9;")).Append("</p>\r\n");
            sb.Append("</body></html>");
            return sb.ToString();
        }
    }
}
