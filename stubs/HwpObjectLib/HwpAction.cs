// Plain stand-in for the Hangul word processor's automation object (HwpObjectLib, a host program):
// actions. Text actions (insert, find, replace, select, copy/paste, delete), table actions (create,
// cell moves, cell blocks, rows/columns) and page/zoom/shape settings work on the plain document;
// formatting actions keep their values (GetDefault gives them back) and change no text; any other
// action is accepted and changes nothing.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace HwpObjectLib
{
    public interface IDHwpAction
    {
        IDHwpParameterSet CreateSet();
        void GetDefault(IDHwpParameterSet set);
        bool Execute(IDHwpParameterSet set);
        int PopupDialog(IDHwpParameterSet set);
    }

    public class HwpAction : IDHwpAction
    {
        private readonly HwpObject doc;
        /// <summary>
        /// Copy, Cut and Paste go through this one static string, shared by every HwpObject in the
        /// process, and never touch the system clipboard, unlike the word processor, whose copy and
        /// paste use the Windows clipboard.
        /// </summary>
        private static string clipboard = string.Empty;

        internal HwpAction(HwpObject doc, string actID)
        {
            this.doc = doc;
            ActID = actID;
        }

        internal string ActID { get; }

        /// <summary>Id of the parameter set the action takes.</summary>
        internal string SetID
        {
            get
            {
                switch (ActID)
                {
                    case "RepeatFind":
                    case "ForwardFind":
                    case "BackwardFind":
                    case "FindDlg":
                    case "AllReplace":
                    case "ReplaceDlg":
                    case "ExecReplace": return "FindReplace";
                    case "ParagraphShape": return "ParaShape";
                    case "PageSetup": return "SecDef";
                    case "TablePropertyDialog": return "ShapeObject";
                    case "TableCreate": return "TableCreation";
                    case "TableInsertRowColumn": return "TableInsertLine";
                    case "StyleEx": return "Style";
                    default: return ActID;
                }
            }
        }

        public IDHwpParameterSet CreateSet()
        {
            return new HwpParameterSet(SetID);
        }

        /// <summary>Fills the set (and its known sub-sets) with the current values of the document.</summary>
        public void GetDefault(IDHwpParameterSet set)
        {
            HwpParameterSet s = (HwpParameterSet)set;
            Fill(s, s.SetID);
            // The page settings hold the paper (PageDef); the cell border settings hold the fill (FillAttr).
            if (s.SetID == "SecDef")
                s.CreateItemSet("PageDef", "PageDef");
            if (s.SetID == "CellBorderFill")
                s.CreateItemSet("FillAttr", "FillAttr");
            foreach (object item in new List<object>(s.items.Values))
            {
                HwpParameterSet sub = item as HwpParameterSet;
                if (sub != null)
                    Fill(sub, sub.SetID);
            }
        }

        private void Fill(HwpParameterSet s, string setID)
        {
            HwpParameterSet values;
            if (doc.state.TryGetValue(setID, out values))
                s.MergeFrom(values);
            if (setID == "ShapeObject" || setID == "Table")
            {
                HwpCtrlCode table = Table();
                if (table != null)
                    s.MergeFrom((HwpParameterSet)table.Properties);
            }
        }

        /// <summary>The table an action on tables works on: the selected one, the cell block's, or the caret's.</summary>
        private HwpCtrlCode Table()
        {
            if (doc.selectedCtrl != null && doc.selectedCtrl.CtrlID == "tbl")
                return doc.selectedCtrl;
            if (doc.cellBlock != null)
                return doc.cellBlock.Table;
            return doc.TableAt(doc.caret);
        }

        /// <summary>The settings dialog is not shown (no window): the set is taken as it is.</summary>
        public int PopupDialog(IDHwpParameterSet set)
        {
            return 1;
        }

        public bool Execute(IDHwpParameterSet set)
        {
            HwpParameterSet s = (HwpParameterSet)set;
            switch (ActID)
            {
                case "InsertText":
                    doc.InsertAtCaret(s.FindString("Text"));
                    return true;
                case "RepeatFind":
                case "ForwardFind":
                case "BackwardFind":
                case "FindDlg":
                    Keep(s);
                    return Find(s, ActID == "BackwardFind" ? 1 : s.FindInt("Direction"));
                case "AllReplace":
                case "ExecReplace":
                case "ReplaceDlg":
                    Keep(s);
                    return ReplaceAll(s);
                case "TableCreate":
                    return CreateTable(s);
                case "TableInsertRowColumn":
                    return doc.InsertRowColumn(s.FindInt("Side"), s.FindInt("Count", 1));
                case "InsertFile":
                    return InsertFile(s.FindString("FileName"), s.FindString("FileFormat"));
                case "HeaderFooter":
                case "PageNumPos":
                    {
                        // A header (Type 0) or footer (Type 1) is edited until CloseEx; a page number is a control.
                        Keep(s);
                        string id = ActID == "PageNumPos" ? "pgnp" : (s.FindInt("Type") == 1 ? "foot" : "head");
                        HwpCtrlCode ctrl = new HwpCtrlCode(doc, id, doc.caret, doc.caret);
                        ((HwpParameterSet)ctrl.Properties).MergeFrom(s);
                        doc.ctrls.Add(ctrl);
                        if (ActID == "HeaderFooter")
                            doc.subList = ctrl;
                        return true;
                    }
                case "TablePropertyDialog":
                    {
                        HwpCtrlCode table = Table();
                        if (table == null)
                            return false;
                        HwpParameterSet values = new HwpParameterSet("ShapeObject");
                        foreach (KeyValuePair<string, object> item in s.items)
                            if (!(item.Value is HwpParameterSet))
                                values.SetItem(item.Key, item.Value);
                        HwpParameterSet shape = s.Item("ShapeObject") as HwpParameterSet;
                        if (shape != null)
                            values.MergeFrom(shape);
                        table.Properties = values;
                        return true;
                    }
                default:
                    Keep(s);
                    return true;
            }
        }

        /// <summary>Keeps the values of the set (and of its sub-sets, by their ids) for GetDefault.</summary>
        private void Keep(HwpParameterSet s)
        {
            HwpParameterSet values;
            if (!doc.state.TryGetValue(s.SetID, out values))
                doc.state[s.SetID] = values = new HwpParameterSet(s.SetID);
            foreach (KeyValuePair<string, object> item in s.items)
            {
                HwpParameterSet sub = item.Value as HwpParameterSet;
                if (sub != null)
                    Keep(sub);
                else if (!(item.Value is HwpParameterArray))
                    values.SetItem(item.Key, item.Value);
            }
        }

        #region find and replace
        private static Regex Pattern(HwpParameterSet s)
        {
            string find = (s.FindString("FindString") ?? "").Replace("\r\n", "\n").Replace('\r', '\n');
            if (find.Length == 0)
                return null;
            RegexOptions options = s.FindInt("MatchCase", 1) == 0 ? RegexOptions.IgnoreCase : RegexOptions.None;
            return new Regex(s.FindInt("FindRegExp") == 1 ? find : Regex.Escape(find), options);
        }

        /// <summary>The document text as searched: cell line breaks count as line breaks.</summary>
        private string SearchText()
        {
            return doc.text.ToString().Replace('\v', '\n');
        }

        /// <summary>Selects the next match: direction 0 down from the caret, 1 up, 2 down and then from the start.</summary>
        private bool Find(HwpParameterSet s, int direction)
        {
            Regex pattern = Pattern(s);
            if (pattern == null)
                return false;
            string all = SearchText();
            Match found = null;
            if (direction == 1)
            {
                foreach (Match m in pattern.Matches(all))
                    if (m.Index + m.Length <= doc.SelStart && m.Length > 0)
                        found = m;
            }
            else
            {
                found = pattern.Match(all, Math.Min(doc.SelEnd, all.Length));
                if ((!found.Success || found.Length == 0) && direction == 2)
                    found = pattern.Match(all, 0);
                if (!found.Success || found.Length == 0)
                    found = null;
            }
            if (found == null)
                return false;
            doc.CancelSelection();
            doc.Select(found.Index, found.Index + found.Length);
            return true;
        }

        /// <summary>Replaces every match in the document; true when something was replaced.</summary>
        private bool ReplaceAll(HwpParameterSet s)
        {
            Regex pattern = Pattern(s);
            if (pattern == null)
                return false;
            string replace = s.FindString("ReplaceString");
            MatchCollection matches = pattern.Matches(SearchText());
            for (int i = matches.Count - 1; i >= 0; i--)
            {
                if (matches[i].Length == 0)
                    continue;
                doc.Replace(matches[i].Index, matches[i].Length, replace);
            }
            return matches.Count > 0;
        }
        #endregion

        /// <summary>Inserts the text, tables and fields of a file at the caret.</summary>
        private bool InsertFile(string fileName, string format)
        {
            HwpObject file = new HwpObject();
            if (!file.Open(fileName, format, "") || file.rawBytes != null)
                return false;
            if (doc.HasSelection)
                doc.InsertAtCaret("");
            int at = doc.caret;
            doc.Replace(at, 0, file.text.ToString(), true);
            List<HwpCtrlCode> copies = new List<HwpCtrlCode>();
            foreach (HwpCtrlCode ctrl in file.ctrls)
            {
                HwpCtrlCode copy = HwpObject.Copy(ctrl, doc, file.ctrls, copies);
                copies.Add(copy);
                if (ctrl.IsSection)
                    continue;
                copy.Start += at;
                copy.End += at;
                doc.ctrls.Add(copy);
            }
            return true;
        }

        /// <summary>Inserts an empty table of Rows x Cols; its size comes from ColWidth/RowHeight or the page.</summary>
        private bool CreateTable(HwpParameterSet s)
        {
            int rows = Math.Max(1, s.FindInt("Rows", 1));
            int cols = Math.Max(1, s.FindInt("Cols", 1));
            List<string[]> cells = new List<string[]>();
            for (int r = 0; r < rows; r++)
                cells.Add(new string[cols]);
            HwpCtrlCode table = doc.InsertTable(cells);

            HwpParameterSet props = (HwpParameterSet)table.Properties;
            HwpParameterSet tableProperties = s.Item("TableProperties") as HwpParameterSet;
            if (tableProperties != null)
                props.MergeFrom(tableProperties);
            foreach (string item in new[] { "TreatAsChar", "ShapeType", "PageBreak", "WidthType", "HeightType" })
                if (s.ItemExist(item))
                    props.SetItem(item, s.Item(item));
            HwpParameterSet pageDef = doc.state["PageDef"];
            int width = Sum(s.Item("ColWidth") as HwpParameterArray);
            if (width == 0)
                width = pageDef.FindInt("PaperWidth") - pageDef.FindInt("LeftMargin") - pageDef.FindInt("RightMargin");
            int height = Sum(s.Item("RowHeight") as HwpParameterArray);
            if (height == 0)
                height = rows * 1000;
            props.SetItem("Width", width);
            props.SetItem("Height", height);
            props.SetItem("WidthRelTo", 0);
            props.SetItem("HeightRelTo", 0);
            return true;
        }

        private static int Sum(HwpParameterArray array)
        {
            int sum = 0;
            if (array != null)
                for (int i = 0; i < array.Count; i++)
                    if (array.Item(i) != null)
                        sum += Convert.ToInt32(array.Item(i));
            return sum;
        }

        /// <summary>Runs an action that takes no parameters.</summary>
        internal static bool Run(HwpObject doc, string actID)
        {
            switch (actID)
            {
                case "Cancel":
                    doc.CancelSelection();
                    return true;
                case "SelectAll":
                    {
                        int cs, ce;
                        doc.CancelSelection();
                        if (doc.CellBounds(doc.caret, out cs, out ce))
                            doc.Select(cs, ce);
                        else
                            doc.Select(0, doc.text.Length);
                        return true;
                    }
                case "Delete":
                case "DeleteBack":
                    if (doc.cellBlock != null)
                        return doc.ClearBlockCells();
                    if (doc.HasSelection)
                    {
                        doc.InsertAtCaret("");
                        return true;
                    }
                    {
                        int at = actID == "Delete" ? doc.caret : doc.caret - 1;
                        if (at < 0 || at >= doc.text.Length)
                            return false;
                        // The separators of table cells and rows stay.
                        if (doc.TableAt(at) != null && (doc.text[at] == '\t' || doc.text[at] == '\n'))
                            return false;
                        doc.caret = at;
                        doc.Replace(at, 1, "");
                        return true;
                    }
                case "Copy":
                case "Cut":
                    clipboard = doc.cellBlock != null ? doc.BlockText() : HwpObject.ToExternal(doc.Text(doc.SelStart, doc.SelEnd));
                    if (actID == "Cut")
                        Run(doc, "Delete");
                    return true;
                case "Paste":
                    doc.InsertAtCaret(clipboard);
                    return true;
                case "BreakPara":
                    doc.InsertAtCaret("\n");
                    return true;
                case "SelectCtrlReverse":
                case "SelectCtrlFront":
                    return doc.SelectCtrlReverse();
                case "BreakPage":
                    // A new paragraph (pages are not laid out here).
                    doc.InsertAtCaret("\n");
                    return true;
                case "CloseEx":
                    doc.subList = null;
                    return true;
                default:
                    if (actID.StartsWith("Table", StringComparison.Ordinal) || actID == "ShapeObjTableSelCell")
                    {
                        doc.RunTableAction(actID);
                        return true;
                    }
                    return true;
            }
        }
    }
}
