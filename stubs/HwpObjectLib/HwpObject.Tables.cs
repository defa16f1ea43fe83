// Plain stand-in for the Hangul word processor's automation object (HwpObjectLib, a host program):
// tables. A table is text lines (one per row) whose cells are separated by '\t'; the "tbl" control
// keeps the range of those lines. A cell block selects a rectangle of cells.
using System;
using System.Collections.Generic;
using System.Text;

namespace HwpObjectLib
{
    public partial class HwpObject
    {
        /// <summary>Cell block: the table and the cell (row, column) where the block started.</summary>
        internal class CellBlock
        {
            internal HwpCtrlCode Table;
            internal int Row, Col;
        }

        internal CellBlock cellBlock;
        /// <summary>The control selected as an object (SelectCtrlReverse).</summary>
        internal HwpCtrlCode selectedCtrl;

        internal HwpCtrlCode TableAt(int offset)
        {
            HwpCtrlCode found = null;
            foreach (HwpCtrlCode ctrl in ctrls)
                if (ctrl.CtrlID == "tbl" && ctrl.Start <= offset && offset <= ctrl.End)
                    found = ctrl;
            return found;
        }

        /// <summary>Start and end of the text of the cell at offset; false outside tables.</summary>
        internal bool CellBounds(int offset, out int start, out int end)
        {
            start = end = offset;
            HwpCtrlCode table = TableAt(offset);
            if (table == null)
                return false;
            start = offset;
            while (start > table.Start && text[start - 1] != '\t' && text[start - 1] != '\n')
                start--;
            end = offset;
            while (end < table.End && text[end] != '\t' && text[end] != '\n')
                end++;
            return true;
        }

        /// <summary>Rows of a table, each a list of cell start offsets.</summary>
        internal List<List<int>> CellStarts(HwpCtrlCode table)
        {
            List<List<int>> rows = new List<List<int>>();
            List<int> row = new List<int> { table.Start };
            for (int i = table.Start; i < table.End; i++)
            {
                if (text[i] == '\t')
                    row.Add(i + 1);
                else if (text[i] == '\n')
                {
                    rows.Add(row);
                    row = new List<int> { i + 1 };
                }
            }
            rows.Add(row);
            return rows;
        }

        internal bool CellOf(int offset, out HwpCtrlCode table, out int row, out int col)
        {
            row = col = 0;
            table = TableAt(offset);
            if (table == null)
                return false;
            List<List<int>> rows = CellStarts(table);
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < rows[r].Count; c++)
                    if (rows[r][c] <= offset)
                    {
                        row = r;
                        col = c;
                    }
            return true;
        }

        /// <summary>Cell texts of a table, row by row.</summary>
        internal List<string[]> Cells(HwpCtrlCode table)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in Text(table.Start, table.End).Split('\n'))
                rows.Add(line.Split('\t'));
            return rows;
        }

        /// <summary>
        /// Moves the caret to a cell of the table at the caret: the row and column are computed from the
        /// current ones and limited to the table. With a cell block the block grows to the new cell.
        /// </summary>
        internal bool MoveCell(Func<int, int, List<List<int>>, int[]> target)
        {
            HwpCtrlCode table;
            int row, col;
            if (!CellOf(caret, out table, out row, out col))
                return false;
            List<List<int>> rows = CellStarts(table);
            int[] rc = target(row, col, rows);
            int r = Math.Max(0, Math.Min(rc[0], rows.Count - 1));
            int c = Math.Max(0, Math.Min(rc[1], rows[r].Count - 1));
            CellBlock block = cellBlock;
            anchor = -1;
            selectedCtrl = null;
            caret = rows[r][c];
            cellBlock = block;
            return true;
        }

        internal bool RunTableAction(string actID)
        {
            switch (actID)
            {
                case "TableRightCell":
                    return MoveCell((r, c, rows) => c + 1 < rows[r].Count ? new[] { r, c + 1 } : (r + 1 < rows.Count ? new[] { r + 1, 0 } : new[] { r, c }));
                case "TableLeftCell":
                    return MoveCell((r, c, rows) => c > 0 ? new[] { r, c - 1 } : (r > 0 ? new[] { r - 1, rows[r - 1].Count - 1 } : new[] { r, c }));
                case "TableUpperCell":
                    return MoveCell((r, c, rows) => new[] { r - 1, c });
                case "TableLowerCell":
                    return MoveCell((r, c, rows) => new[] { r + 1, c });
                case "TableColBegin":
                    return MoveCell((r, c, rows) => new[] { r, 0 });
                case "TableColEnd":
                    return MoveCell((r, c, rows) => new[] { r, rows[r].Count - 1 });
                case "TableColPageUp":
                    return MoveCell((r, c, rows) => new[] { 0, c });
                case "TableColPageDown":
                    return MoveCell((r, c, rows) => new[] { rows.Count - 1, c });
                case "TableCellBlock":
                case "TableCellBlockExtend":
                case "ShapeObjTableSelCell":
                    {
                        if (actID == "ShapeObjTableSelCell" && selectedCtrl != null && selectedCtrl.CtrlID == "tbl")
                        {
                            caret = selectedCtrl.Start;
                            anchor = -1;
                            selectedCtrl = null;
                        }
                        HwpCtrlCode table;
                        int row, col;
                        if (!CellOf(caret, out table, out row, out col))
                            return false;
                        if (cellBlock == null || actID != "TableCellBlockExtend")
                            cellBlock = new CellBlock { Table = table, Row = row, Col = col };
                        return true;
                    }
                case "TableDeleteCell":
                    return ClearBlockCells();
                case "TableResizeLeft":
                case "TableResizeRight":
                    {
                        // Narrows or widens the table by 1 mm (283 HWPUNIT).
                        HwpCtrlCode table = cellBlock != null ? cellBlock.Table : (selectedCtrl ?? TableAt(caret));
                        if (table == null || table.CtrlID != "tbl")
                            return false;
                        int width = ((HwpParameterSet)table.Properties).FindInt("Width");
                        table.Properties.SetItem("Width", Math.Max(283, width + (actID == "TableResizeLeft" ? -283 : 283)));
                        return true;
                    }
                default:
                    return false;
            }
        }

        /// <summary>Row and column ranges of the cell block (or of the cell at the caret).</summary>
        internal bool BlockRange(out HwpCtrlCode table, out int r0, out int c0, out int r1, out int c1)
        {
            int row, col;
            r0 = c0 = r1 = c1 = 0;
            if (!CellOf(caret, out table, out row, out col))
                return false;
            if (cellBlock != null && cellBlock.Table == table)
            {
                r0 = Math.Min(row, cellBlock.Row); r1 = Math.Max(row, cellBlock.Row);
                c0 = Math.Min(col, cellBlock.Col); c1 = Math.Max(col, cellBlock.Col);
            }
            else
            {
                r0 = r1 = row;
                c0 = c1 = col;
            }
            return true;
        }

        /// <summary>Empties the cells of the block; the caret goes to its first cell.</summary>
        internal bool ClearBlockCells()
        {
            HwpCtrlCode table;
            int r0, c0, r1, c1;
            if (!BlockRange(out table, out r0, out c0, out r1, out c1))
                return false;
            for (int r = r1; r >= r0; r--)
            {
                for (int c = c1; c >= c0; c--)
                {
                    List<List<int>> rows = CellStarts(table);
                    if (r >= rows.Count || c >= rows[r].Count)
                        continue;
                    int cs, ce;
                    CellBounds(rows[r][c], out cs, out ce);
                    Replace(cs, ce - cs, "");
                }
            }
            caret = CellStarts(table)[r0][Math.Min(c0, CellStarts(table)[r0].Count - 1)];
            return true;
        }

        /// <summary>Text of the cell block (cells by '\t', rows by '\n').</summary>
        internal string BlockText()
        {
            HwpCtrlCode table;
            int r0, c0, r1, c1;
            if (!BlockRange(out table, out r0, out c0, out r1, out c1))
                return string.Empty;
            List<string[]> cells = Cells(table);
            List<string> lines = new List<string>();
            for (int r = r0; r <= r1 && r < cells.Count; r++)
            {
                List<string> row = new List<string>();
                for (int c = c0; c <= c1 && c < cells[r].Length; c++)
                    row.Add(cells[r][c]);
                lines.Add(string.Join("\t", row));
            }
            return string.Join("\n", lines);
        }

        /// <summary>
        /// Inserts a table of the given cell texts at the caret, on lines of its own, and returns its
        /// control; the caret is left in the first cell.
        /// </summary>
        internal HwpCtrlCode InsertTable(List<string[]> rows)
        {
            if (HasSelection)
                InsertAtCaret("");
            if (TableAt(caret) != null)
                MovePos(27, null, null);
            if (caret > ParaStartOf(caret))
                Replace(caret, 0, "\n");
            int start = caret;
            StringBuilder sb = new StringBuilder();
            for (int r = 0; r < rows.Count; r++)
            {
                if (r > 0)
                    sb.Append('\n');
                for (int c = 0; c < rows[r].Length; c++)
                {
                    if (c > 0)
                        sb.Append('\t');
                    sb.Append((rows[r][c] ?? "").Replace("\r\n", "\v").Replace('\n', '\v').Replace('\r', '\v').Replace('\t', ' '));
                }
            }
            string body = sb.ToString();
            Replace(start, 0, body + "\n", true);
            HwpCtrlCode table = new HwpCtrlCode(this, "tbl", start, start + body.Length);
            ctrls.Add(table);
            caret = start;
            return table;
        }

        /// <summary>Inserts count rows (side 2 above, 3 below) or columns (side 0 left, 1 right) next to the caret's cell.</summary>
        internal bool InsertRowColumn(int side, int count)
        {
            HwpCtrlCode table;
            int row, col;
            if (!CellOf(caret, out table, out row, out col))
                return false;
            for (int n = 0; n < Math.Max(1, count); n++)
            {
                List<List<int>> rows = CellStarts(table);
                if (side == 2 || side == 3)
                {
                    int cols = rows[row].Count;
                    string empty = new string('\t', cols - 1);
                    if (side == 2)
                        Replace(rows[row][0], 0, empty + "\n", true);
                    else
                    {
                        int cs, ce;
                        CellBounds(rows[row][cols - 1], out cs, out ce);
                        Replace(ce, 0, "\n" + empty, true);
                    }
                    rows = CellStarts(table);
                }
                else
                {
                    // Each row gets an empty cell at the column (from the last row up, so offsets stay valid).
                    for (int r = rows.Count - 1; r >= 0; r--)
                    {
                        int c = Math.Min(col, rows[r].Count - 1);
                        int cs, ce;
                        CellBounds(rows[r][c], out cs, out ce);
                        if (side == 0)
                            Replace(cs, 0, "\t", true);
                        else
                            Replace(ce, 0, "\t", true);
                    }
                }
            }
            List<List<int>> after = CellStarts(table);
            int newRow = side == 3 ? Math.Min(row + 1, after.Count - 1) : row;
            int newCol = side == 1 ? Math.Min(col + 1, after[newRow].Count - 1) : Math.Min(col, after[newRow].Count - 1);
            caret = after[newRow][newCol];
            return true;
        }

        /// <summary>The table at the caret (or just before it) selected as an object, with its closing line break.</summary>
        internal bool SelectCtrlReverse()
        {
            HwpCtrlCode table = TableAt(caret);
            if (table == null)
            {
                foreach (HwpCtrlCode ctrl in ctrls)
                    if (ctrl.CtrlID == "tbl" && ctrl.End + 1 == caret)
                        table = ctrl;
            }
            if (table == null)
                return false;
            int end = table.End < text.Length && text[table.End] == '\n' ? table.End + 1 : table.End;
            Select(table.Start, end);
            cellBlock = null;
            selectedCtrl = table;
            return true;
        }
    }
}
