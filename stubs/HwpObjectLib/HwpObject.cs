// Plain stand-in for the Hangul word processor's automation object (HwpObjectLib.HwpObject, a host
// program). The document is plain text with a caret: paragraphs are separated by '\n' (a line break
// inside a table cell is '\v'), a table is text lines whose cells are separated by '\t', and fields
// and tables are controls that keep a range of that text. Positions are (list, para, pos): list is
// always 0, para the paragraph index, pos the offset in the paragraph.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace HwpObjectLib
{
    public interface IHwpObject
    {
        XHwpWindows XHwpWindows { get; }
        string Version { get; }
        int EditMode { get; set; }
        IDHwpParameterSet CellShape { get; set; }
        IDHwpCtrlCode HeadCtrl { get; }
        IDHwpCtrlCode LastCtrl { get; }

        bool RegisterModule(string moduleType, string moduleData);
        int SetMessageBoxMode(int mode);
        void SetTitleName(string title);
        void Quit();
        bool Run(string actID);
        IDHwpAction CreateAction(string actID);
        IDHwpParameterSet CreateSet(string setID);

        void Clear(object option);
        bool Open(string filename, string format, string arg);
        bool SaveAs(string path, string format, string arg);
        string GetTextFile(string format, string option);
        int SetTextFile(string data, string format, string option);

        bool MovePos(object moveID, object para, object pos);
        void GetPos(out int list, out int para, out int pos);
        bool SetPos(int list, int para, int pos);
        bool SelectText(int spara, int spos, int epara, int epos);
        bool GetSelectedPos(out int slist, out int spara, out int spos, out int elist, out int epara, out int epos);

        bool InitScan(object option, object range, object spara, object spos, object epara, object epos);
        int GetText(out string text);
        void ReleaseScan();

        bool SetCurFieldName(string field, object option, string direction, string memo);
        bool MoveToField(string field, bool text = true, bool start = true, bool select = false);
        int SetFieldViewOption(int option);
        bool DeleteCtrl(IDHwpCtrlCode ctrl);
    }

    public partial class HwpObject : IHwpObject
    {
        [DllImport("user32.dll")]
        private static extern IntPtr stub_register_window(string caption);

        internal readonly StringBuilder text = new StringBuilder();
        internal int caret;
        /// <summary>Other end of the text selection; -1 when nothing is selected.</summary>
        internal int anchor = -1;
        /// <summary>Controls of the document: section and column definitions at 0, tables, fields.</summary>
        internal readonly List<HwpCtrlCode> ctrls = new List<HwpCtrlCode>();
        /// <summary>The header or footer being edited (HeaderFooter .. CloseEx): inserted text goes into it.</summary>
        internal HwpCtrlCode subList;
        /// <summary>Values last executed or set, by parameter set id (page, zoom, char shape ...).</summary>
        internal readonly Dictionary<string, HwpParameterSet> state = new Dictionary<string, HwpParameterSet>(StringComparer.OrdinalIgnoreCase);
        private int messageBoxMode;
        private int fieldViewOption;

        public HwpObject()
        {
            XHwpWindows = new XHwpWindows();
            EditMode = 1;
            ResetState();
        }

        public XHwpWindows XHwpWindows { get; }

        /// <summary>Version of a Hangul 2020 editor ("11" major, see clsWin.hwpVersion).</summary>
        public string Version
        {
            get { return "11, 0, 0, 2129"; }
        }

        public int EditMode { get; set; }

        public IDHwpParameterSet CellShape { get; set; }

        public IDHwpCtrlCode HeadCtrl
        {
            get { SortCtrls(); return ctrls.Count > 0 ? ctrls[0] : null; }
        }

        public IDHwpCtrlCode LastCtrl
        {
            get { SortCtrls(); return ctrls.Count > 0 ? ctrls[ctrls.Count - 1] : null; }
        }

        public bool RegisterModule(string moduleType, string moduleData)
        {
            return true;
        }

        public int SetMessageBoxMode(int mode)
        {
            int old = messageBoxMode;
            messageBoxMode = mode;
            return old;
        }

        /// <summary>The editor's caption is the title followed by " - 한글"; it is registered as a window.</summary>
        public void SetTitleName(string title)
        {
            XHwpWindows.Active_XHwpWindow.Caption = title + " - 한글";
            stub_register_window(XHwpWindows.Active_XHwpWindow.Caption);
        }

        public void Quit()
        {
            Clear(null);
            XHwpWindows.Active_XHwpWindow.Visible = 0;
        }

        public bool Run(string actID)
        {
            return HwpAction.Run(this, actID);
        }

        public IDHwpAction CreateAction(string actID)
        {
            return new HwpAction(this, actID);
        }

        public IDHwpParameterSet CreateSet(string setID)
        {
            return new HwpParameterSet(setID);
        }

        public int SetFieldViewOption(int option)
        {
            int old = fieldViewOption;
            fieldViewOption = option;
            return old;
        }

        /// <summary>Empties the document (the option, whether to discard changes, changes nothing here).</summary>
        public void Clear(object option)
        {
            text.Clear();
            caret = 0;
            anchor = -1;
            ctrls.Clear();
            ctrls.Add(new HwpCtrlCode(this, "secd", 0, 0));
            ctrls.Add(new HwpCtrlCode(this, "cold", 0, 0));
            rawBytes = null;
            rawFormat = null;
            cellBlock = null;
            selectedCtrl = null;
            subList = null;
            scan = null;
        }

        private void ResetState()
        {
            Clear(null);
            // A4 portrait in HWPUNIT (1/7200 inch): 210 x 297 mm, margins 30/30/20/15 mm, header and footer 15 mm.
            HwpParameterSet pageDef = new HwpParameterSet("PageDef");
            pageDef.SetItem("PaperWidth", 59528);
            pageDef.SetItem("PaperHeight", 84188);
            pageDef.SetItem("Landscape", 0);
            pageDef.SetItem("LeftMargin", 8504);
            pageDef.SetItem("RightMargin", 8504);
            pageDef.SetItem("TopMargin", 5668);
            pageDef.SetItem("BottomMargin", 4252);
            pageDef.SetItem("HeaderLen", 4252);
            pageDef.SetItem("FooterLen", 4252);
            pageDef.SetItem("GutterLen", 0);
            state["PageDef"] = pageDef;
            HwpParameterSet view = new HwpParameterSet("ViewProperties");
            view.SetItem("ZoomType", 0);
            view.SetItem("ZoomRatio", 100);
            state["ViewProperties"] = view;
        }

        #region positions
        /// <summary>Offset of the start of paragraph para (the end of the text past the last one).</summary>
        internal int ParaStart(int para)
        {
            int offset = 0;
            for (int i = 0; i < para; i++)
            {
                int next = IndexOf('\n', offset);
                if (next < 0)
                    return text.Length;
                offset = next + 1;
            }
            return offset;
        }

        internal int ParaEnd(int offset)
        {
            int next = IndexOf('\n', offset);
            return next < 0 ? text.Length : next;
        }

        internal int ParaStartOf(int offset)
        {
            for (int i = Math.Min(offset, text.Length) - 1; i >= 0; i--)
                if (text[i] == '\n')
                    return i + 1;
            return 0;
        }

        internal int IndexOf(char c, int from)
        {
            for (int i = Math.Max(0, from); i < text.Length; i++)
                if (text[i] == c)
                    return i;
            return -1;
        }

        internal int ToOffset(int para, int pos)
        {
            int start = ParaStart(para);
            return Math.Max(start, Math.Min(start + Math.Max(0, pos), ParaEnd(start)));
        }

        internal void ToParaPos(int offset, out int para, out int pos)
        {
            offset = Math.Max(0, Math.Min(offset, text.Length));
            para = 0;
            int start = 0;
            for (int i = 0; i < offset; i++)
            {
                if (text[i] == '\n')
                {
                    para++;
                    start = i + 1;
                }
            }
            pos = offset - start;
        }

        internal bool HasSelection
        {
            get { return anchor >= 0 && anchor != caret; }
        }

        internal int SelStart
        {
            get { return HasSelection ? Math.Min(anchor, caret) : caret; }
        }

        internal int SelEnd
        {
            get { return HasSelection ? Math.Max(anchor, caret) : caret; }
        }

        internal void Select(int start, int end)
        {
            anchor = Math.Max(0, Math.Min(start, text.Length));
            caret = Math.Max(0, Math.Min(end, text.Length));
        }

        internal void CancelSelection()
        {
            anchor = -1;
            cellBlock = null;
            selectedCtrl = null;
        }

        public void GetPos(out int list, out int para, out int pos)
        {
            list = 0;
            ToParaPos(caret, out para, out pos);
        }

        public bool SetPos(int list, int para, int pos)
        {
            CancelSelection();
            caret = ToOffset(para, pos);
            return true;
        }

        public bool SelectText(int spara, int spos, int epara, int epos)
        {
            cellBlock = null;
            selectedCtrl = null;
            Select(ToOffset(spara, spos), ToOffset(epara, epos));
            return true;
        }

        /// <summary>Start and end of the selection; without one both are the caret and the result is false.</summary>
        public bool GetSelectedPos(out int slist, out int spara, out int spos, out int elist, out int epara, out int epos)
        {
            slist = 0;
            elist = 0;
            ToParaPos(SelStart, out spara, out spos);
            ToParaPos(SelEnd, out epara, out epos);
            return HasSelection;
        }

        /// <summary>
        /// Moves the caret: 2 document start, 3 document end, 6/7 paragraph start/end, 22/23 line start/end
        /// (a line is a paragraph here), 27 the current caret (drops the selection and leaves a table when
        /// the caret sits at its end).
        /// </summary>
        public bool MovePos(object moveID, object para, object pos)
        {
            int id = Convert.ToInt32(moveID);
            int p = caret;
            switch (id)
            {
                case 2: p = 0; break;
                case 3: p = text.Length; break;
                case 6:
                case 22: p = ParaStartOf(caret); break;
                case 7:
                case 23: p = ParaEnd(caret); break;
                case 27:
                    HwpCtrlCode table = TableAt(caret);
                    if (table != null && caret == table.End && caret < text.Length)
                        p = caret + 1; // 표 탈출: past the table's closing line break
                    break;
                default: return false;
            }
            CancelSelection();
            caret = Math.Max(0, Math.Min(p, text.Length));
            return true;
        }

        private static int ToInt(object value)
        {
            try { return value == null || value as string == "" ? 0 : Convert.ToInt32(value); }
            catch { return 0; }
        }
        #endregion

        #region editing
        /// <summary>
        /// Replaces length characters at start with s (line breaks become paragraph breaks, or cell line
        /// breaks inside a table cell; raw: as given, for table structure) and keeps the caret, fields and tables on their text. The caret
        /// ends after the new text when it was at start.
        /// </summary>
        internal void Replace(int start, int length, string s, bool raw = false)
        {
            s = s ?? string.Empty;
            if (!raw)
            {
                s = s.Replace("\r\n", "\n").Replace("\n\r", "\n").Replace('\r', '\n');
                if (TableAt(start) != null)
                    s = s.Replace('\n', '\v').Replace('\t', ' ');
            }
            int end = start + length;
            text.Remove(start, length);
            text.Insert(start, s);
            int delta = s.Length - length;

            caret = caret < start ? caret : (caret >= end ? caret + delta : start);
            anchor = -1;
            cellBlock = null;
            selectedCtrl = null;

            List<HwpCtrlCode> removed = new List<HwpCtrlCode>();
            foreach (HwpCtrlCode ctrl in ctrls)
            {
                if (ctrl.IsSection)
                    continue;
                // A control is removed with its text only when the deletion covers it and reaches past it;
                // emptying exactly a field's (or cell's) text keeps the field.
                if (length > 0 && start <= ctrl.Start && ctrl.End <= end && (start < ctrl.Start || (end > ctrl.End && ctrl.Start < ctrl.End)))
                {
                    removed.Add(ctrl);
                    continue;
                }
                ctrl.Start = ctrl.Start < start ? ctrl.Start : (ctrl.Start >= end && !(length == 0 && ctrl.Start == start) ? ctrl.Start + delta : start);
                ctrl.End = ctrl.End < start ? ctrl.End : (ctrl.End >= end ? ctrl.End + delta : start);
            }
            foreach (HwpCtrlCode ctrl in removed)
            {
                ctrls.Remove(ctrl);
                ctrls.RemoveAll(c => c.Table == ctrl);
            }
            modified = true;
        }

        /// <summary>Inserts text at the caret (replacing the selection) and leaves the caret after it.</summary>
        internal void InsertAtCaret(string s)
        {
            if (subList != null)
            {
                subList.SubText += s;
                return;
            }
            int start = SelStart;
            Replace(start, SelEnd - start, s);
        }

        internal string Text(int start, int end)
        {
            start = Math.Max(0, Math.Min(start, text.Length));
            end = Math.Max(start, Math.Min(end, text.Length));
            return text.ToString(start, end - start);
        }

        /// <summary>Exported text: paragraph and cell line breaks as "\r\n".</summary>
        internal static string ToExternal(string s)
        {
            return s.Replace("\n", "\r\n").Replace("\v", "\r\n");
        }
        #endregion

        #region scan
        private List<string> scan;
        private int scanIndex;

        /// <summary>
        /// Prepares reading the text in chunks: range 0xff reads from (spara, spos) to (epara, epos),
        /// any other range the whole document.
        /// </summary>
        public bool InitScan(object option, object range, object spara, object spos, object epara, object epos)
        {
            int start = 0, end = text.Length;
            if (range != null && (ToInt(range) & 0xff) == 0xff)
            {
                start = ToOffset(ToInt(spara), ToInt(spos));
                end = ToOffset(ToInt(epara), ToInt(epos));
                if (end < start)
                {
                    int t = start; start = end; end = t;
                }
            }
            scan = new List<string>();
            string part = Text(start, end);
            string[] paras = part.Split('\n');
            for (int i = 0; i < paras.Length; i++)
            {
                string chunk = ToExternal(paras[i]) + (i < paras.Length - 1 ? "\r\n" : "");
                if (chunk.Length > 0)
                    scan.Add(chunk);
            }
            scanIndex = 0;
            return true;
        }

        /// <summary>Next chunk (one paragraph): 2 with its text, then 1 at the end; 0 without a scan.</summary>
        public int GetText(out string text)
        {
            text = string.Empty;
            if (scan == null)
                return 0;
            if (scanIndex >= scan.Count)
                return 1;
            text = scan[scanIndex++];
            return 2;
        }

        public void ReleaseScan()
        {
            scan = null;
        }
        #endregion

        #region fields
        internal HwpCtrlCode FindField(string name)
        {
            // "name{{n}}" names the n-th field of that name.
            int index = 0;
            int brace = name.IndexOf("{{", StringComparison.Ordinal);
            if (brace >= 0)
            {
                int.TryParse(name.Substring(brace + 2).TrimEnd('}'), out index);
                name = name.Substring(0, brace);
            }
            SortCtrls();
            foreach (HwpCtrlCode ctrl in ctrls)
                if (ctrl.FieldName == name && index-- == 0)
                    return ctrl;
            return null;
        }

        /// <summary>Names the field at the caret: the table cell it is in, or the field it is in.</summary>
        public bool SetCurFieldName(string field, object option, string direction, string memo)
        {
            HwpCtrlCode current = FieldAt(caret);
            if (current != null)
            {
                current.FieldName = field;
                return true;
            }
            int cs, ce;
            HwpCtrlCode table = TableAt(caret);
            if (table == null || !CellBounds(caret, out cs, out ce))
                return false;
            HwpCtrlCode cell = new HwpCtrlCode(this, "cell", cs, ce) { FieldName = field, Table = table, Memo = memo };
            ctrls.Add(cell);
            return true;
        }

        internal HwpCtrlCode FieldAt(int offset)
        {
            HwpCtrlCode found = null;
            foreach (HwpCtrlCode ctrl in ctrls)
                if (ctrl.FieldName != null && ctrl.Start <= offset && offset <= ctrl.End)
                    found = ctrl;
            return found;
        }

        /// <summary>Moves to a field: its text start or end (start), selecting its text when select is set.</summary>
        public bool MoveToField(string field, bool text = true, bool start = true, bool select = false)
        {
            HwpCtrlCode ctrl = FindField(field);
            if (ctrl == null)
                return false;
            CancelSelection();
            if (select)
                Select(ctrl.Start, ctrl.End);
            else
                caret = start ? ctrl.Start : ctrl.End;
            return true;
        }

        #endregion

        #region controls
        internal void SortCtrls()
        {
            // Section and column definitions first, then by position (a table before the cells in it).
            List<HwpCtrlCode> sorted = new List<HwpCtrlCode>(ctrls);
            sorted.Sort((a, b) =>
            {
                if (a.IsSection != b.IsSection) return a.IsSection ? -1 : 1;
                if (a.Start != b.Start) return a.Start.CompareTo(b.Start);
                return b.End.CompareTo(a.End);
            });
            ctrls.Clear();
            ctrls.AddRange(sorted);
        }

        internal HwpCtrlCode Next(HwpCtrlCode ctrl)
        {
            SortCtrls();
            int i = ctrls.IndexOf(ctrl);
            return i >= 0 && i + 1 < ctrls.Count ? ctrls[i + 1] : null;
        }

        /// <summary>Deletes a control: a table with its text, any other control (field, header, footer, page number) alone.</summary>
        public bool DeleteCtrl(IDHwpCtrlCode ctrl)
        {
            HwpCtrlCode c = ctrl as HwpCtrlCode;
            if (c == null || !ctrls.Contains(c) || c.IsSection)
                return false;
            if (c.CtrlID == "tbl")
            {
                int end = c.End < text.Length && text[c.End] == '\n' ? c.End + 1 : c.End;
                Replace(c.Start, end - c.Start, "", true);
                ctrls.Remove(c);
                ctrls.RemoveAll(x => x.Table == c);
            }
            else
            {
                ctrls.Remove(c);
            }
            return true;
        }
        #endregion
    }
}
