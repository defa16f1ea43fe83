// Part of the plain stand-in for the TX Text Control word-processing control (TXTextControl):
// tables. A table's text lives in the document, one line a row with its cells separated by tabs;
// each cell knows where its text is, so cell text set through the model shows in the document and
// text edited in the document (through the selection) reads back from the cell. Widths, borders and
// cell formats are stored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace TXTextControl
{
    public class TableCollection : IEnumerable
    {
        private readonly TextControl _tx;

        internal TableCollection(TextControl tx) { _tx = tx; }

        public int Count { get { return _tx.TableList.Count; } }

        /// <summary>
        /// Inserts a table of rows x columns at the input position. A table whose ID already exists
        /// gets the new rows at its end (the control joins a table added right after one with the same ID).
        /// </summary>
        public bool Add(int rows, int columns, int id)
        {
            if (rows < 1 || columns < 1) return false;
            Table existing = GetItem(id);
            if (existing != null)
            {
                if (existing.Columns.Count != columns) return false;
                existing.InsertRows(existing.RowCount, rows);
                return true;
            }
            Table table = new Table(_tx, id);
            int pos = _tx.SelectionStart + _tx.SelectionLength;
            string text = _tx.Text;
            if (pos > 0 && text[pos - 1] != '\n')
            {
                _tx.ReplaceRange(pos, 0, "\n", TableCell.NoTarget);
                pos++;
            }
            table.Build(pos, rows, columns);
            _tx.TableList.Add(table);
            return true;
        }

        public Table GetItem(int id)
        {
            foreach (Table t in _tx.TableList) if (t.ID == id) return t;
            return null;
        }

        /// <summary>The table at the input position, or null.</summary>
        public Table GetItem()
        {
            int pos = _tx.SelectionStart;
            foreach (Table t in _tx.TableList) if (t.Contains(pos)) return t;
            return null;
        }

        public IEnumerator GetEnumerator() { return new List<Table>(_tx.TableList).GetEnumerator(); }
    }

    public class Table
    {
        internal readonly TextControl Owner;
        internal readonly List<List<TableCell>> RowList = new List<List<TableCell>>();
        internal readonly List<TableRow> RowObjects = new List<TableRow>();
        private int _selR1, _selC1, _selR2, _selC2;

        internal Table(TextControl owner, int id)
        {
            Owner = owner;
            ID = id;
            Rows = new TableRowCollection(this);
            Columns = new TableColumnCollection(this);
            Cells = new TableCellCollection(this);
        }

        public int ID { get; set; }
        public TableRowCollection Rows { get; private set; }
        public TableColumnCollection Columns { get; private set; }
        public TableCellCollection Cells { get; private set; }

        internal int RowCount { get { return RowList.Count; } }
        internal int ColumnCount { get { return RowList.Count == 0 ? 0 : RowList[0].Count; } }

        internal IEnumerable<TableCell> AllCells()
        {
            foreach (List<TableCell> row in RowList) foreach (TableCell c in row) yield return c;
        }

        internal bool Contains(int pos)
        {
            if (RowList.Count == 0) return false;
            TableCell first = RowList[0][0];
            List<TableCell> lastRow = RowList[RowList.Count - 1];
            TableCell last = lastRow[lastRow.Count - 1];
            return pos >= first.Begin && pos <= last.Begin + last.Size;
        }

        /// <summary>Writes an empty table of rows x columns at pos.</summary>
        internal void Build(int pos, int rows, int columns)
        {
            int width = DefaultCellWidth(columns);
            string text = RowText(columns, rows);
            Owner.ReplaceRange(pos, 0, text, TableCell.NoTarget);
            for (int r = 0; r < rows; r++)
            {
                List<TableCell> row = new List<TableCell>();
                for (int c = 0; c < columns; c++) row.Add(new TableCell(this) { Begin = pos + r * columns + c, Size = 0, Width = width });
                RowList.Add(row);
                RowObjects.Add(new TableRow(this));
            }
        }

        private static string RowText(int columns, int rows)
        {
            return string.Concat(System.Linq.Enumerable.Repeat(new string('\t', columns - 1) + "\n", rows));
        }

        private int DefaultCellWidth(int columns)
        {
            SectionFormat f = Owner.Sections.First.Format;
            double width = (Owner.Landscape ? Owner.PageSize.HeightTwips : Owner.PageSize.WidthTwips) - f.PageMargins.LeftTwips - f.PageMargins.RightTwips;
            return Math.Max(1, (int)(width / columns));
        }

        /// <summary>Inserts count empty rows after row number afterRow (0 = at the top).</summary>
        internal void InsertRows(int afterRow, int count)
        {
            int columns = ColumnCount;
            int pos;
            if (afterRow <= 0) pos = RowList[0][0].Begin;
            else
            {
                List<TableCell> prev = RowList[afterRow - 1];
                TableCell last = prev[prev.Count - 1];
                pos = last.Begin + last.Size + 1;   // after the row's line break
            }
            List<TableCell> model = RowList[Math.Max(0, afterRow - 1)];
            List<List<TableCell>> added = new List<List<TableCell>>();
            for (int r = 0; r < count; r++)
            {
                List<TableCell> row = new List<TableCell>();
                for (int c = 0; c < columns; c++) row.Add(new TableCell(this) { Width = model[c].Width, Size = 0 });
                added.Add(row);
            }
            // the new cells are placed after the text is in, so the shift moves only the cells that follow
            Owner.ReplaceRange(pos, 0, RowText(columns, count), TableCell.NoTarget);
            for (int r = 0; r < count; r++)
                for (int c = 0; c < columns; c++) added[r][c].Begin = pos + r * columns + c;
            RowList.InsertRange(afterRow, added);
            for (int r = 0; r < count; r++) RowObjects.Insert(afterRow, new TableRow(this));
        }

        /// <summary>Removes column number col (1-based) from every row, with its text.</summary>
        internal void RemoveColumn(int col)
        {
            if (ColumnCount <= 1) return;
            for (int r = RowList.Count - 1; r >= 0; r--)
            {
                List<TableCell> row = RowList[r];
                TableCell cell = row[col - 1];
                int start, end;
                if (col < row.Count) { start = cell.Begin; end = row[col].Begin; }
                else { TableCell prev = row[col - 2]; start = prev.Begin + prev.Size; end = cell.Begin + cell.Size; }
                cell.Removed = true;
                row.RemoveAt(col - 1);
                Owner.ReplaceRange(start, end - start, string.Empty, TableCell.NoTarget);
            }
        }

        internal int RowOf(TableCell cell)
        {
            for (int r = 0; r < RowList.Count; r++) if (RowList[r].Contains(cell)) return r + 1;
            return 0;
        }

        internal int ColumnOf(TableCell cell)
        {
            foreach (List<TableCell> row in RowList)
            {
                int i = row.IndexOf(cell);
                if (i >= 0) return i + 1;
            }
            return 0;
        }

        /// <summary>Selects the cells from (row1, col1) to (row2, col2) and their text.</summary>
        public void Select(int row1, int column1, int row2, int column2)
        {
            _selR1 = Math.Min(row1, row2); _selR2 = Math.Max(row1, row2);
            _selC1 = Math.Min(column1, column2); _selC2 = Math.Max(column1, column2);
            TableCell a = Cells.GetItem(_selR1, _selC1), b = Cells.GetItem(_selR2, _selC2);
            if (a != null && b != null) Owner.Select(a.Begin, Math.Max(0, b.Begin + b.Size - a.Begin));
        }

        /// <summary>
        /// Merges the selected cells: their texts join (one line each) in the first cell and the
        /// others are left empty, merged into it.
        /// </summary>
        public bool MergeCells()
        {
            if (_selR1 == 0) return false;
            TableCell first = Cells.GetItem(_selR1, _selC1);
            if (first == null) return false;
            List<string> texts = new List<string>();
            for (int r = _selR1; r <= _selR2; r++)
                for (int c = _selC1; c <= _selC2; c++)
                {
                    TableCell cell = Cells.GetItem(r, c);
                    if (cell == null) continue;
                    if (cell.Text.Length > 0) texts.Add(cell.Text);
                    if (cell != first)
                    {
                        cell.Text = string.Empty;
                        cell.MergedInto = first;
                    }
                }
            string joined = string.Join("\n", texts);
            if (first.Text != joined) first.Text = joined;
            _selR1 = 0;
            return true;
        }
    }

    public class TableRowCollection : IEnumerable
    {
        private readonly Table _table;

        internal TableRowCollection(Table table) { _table = table; }

        public int Count { get { return _table.RowCount; } }

        public TableRow GetItem(int row)
        {
            return row >= 1 && row <= _table.RowCount ? _table.RowObjects[row - 1] : null;
        }

        /// <summary>Adds rows before or after the row at the input position (the last row when it is not in the table).</summary>
        public bool Add(TableAddPosition position, int count)
        {
            if (count < 1 || _table.RowCount == 0) return false;
            int pos = _table.Owner.SelectionStart;
            int row = _table.RowCount;
            for (int r = 0; r < _table.RowCount; r++)
            {
                List<TableCell> cells = _table.RowList[r];
                TableCell last = cells[cells.Count - 1];
                if (pos <= last.Begin + last.Size) { row = r + 1; break; }
            }
            _table.InsertRows(position == TableAddPosition.Before ? row - 1 : row, count);
            return true;
        }

        public IEnumerator GetEnumerator() { return _table.RowObjects.GetEnumerator(); }
    }

    public class TableRow
    {
        private readonly Table _table;

        internal TableRow(Table table) { _table = table; }

        /// <summary>A header row is repeated at the top of each page the table runs over.</summary>
        public bool IsHeader { get; set; }
        public int Row { get { return _table.RowObjects.IndexOf(this) + 1; } }
    }

    public class TableColumnCollection : IEnumerable
    {
        private readonly Table _table;

        internal TableColumnCollection(Table table) { _table = table; }

        public int Count { get { return _table.ColumnCount; } }

        public TableColumn GetItem(int column)
        {
            return column >= 1 && column <= Count ? new TableColumn(_table, column) : null;
        }

        /// <summary>Removes the column at the input position (the last column when it is not in the table).</summary>
        public bool Remove()
        {
            if (Count <= 1) return false;
            int pos = _table.Owner.SelectionStart;
            int col = Count;
            foreach (List<TableCell> row in _table.RowList)
                for (int c = 0; c < row.Count; c++)
                    if (pos >= row[c].Begin && pos <= row[c].Begin + row[c].Size) { col = c + 1; goto found; }
            found:
            _table.RemoveColumn(col);
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            List<TableColumn> list = new List<TableColumn>();
            for (int c = 1; c <= Count; c++) list.Add(new TableColumn(_table, c));
            return list.GetEnumerator();
        }
    }

    public class TableColumn
    {
        private readonly Table _table;
        private readonly int _column;

        internal TableColumn(Table table, int column) { _table = table; _column = column; }

        public int Column { get { return _column; } }

        /// <summary>Width in twips: that of the column's first cell; setting it sets every cell of the column.</summary>
        public int Width
        {
            get { return _table.RowList[0][_column - 1].Width; }
            set { foreach (List<TableCell> row in _table.RowList) row[_column - 1].Width = value; }
        }
    }

    public class TableCellCollection : IEnumerable
    {
        private readonly Table _table;

        internal TableCellCollection(Table table) { _table = table; }

        public int Count { get { int n = 0; foreach (TableCell c in _table.AllCells()) n++; return n; } }

        /// <summary>The cell at row, column (both 1-based), or null.</summary>
        public TableCell GetItem(int row, int column)
        {
            if (row < 1 || row > _table.RowCount) return null;
            List<TableCell> cells = _table.RowList[row - 1];
            return column >= 1 && column <= cells.Count ? cells[column - 1] : null;
        }

        public IEnumerator GetEnumerator() { return new List<TableCell>(_table.AllCells()).GetEnumerator(); }
    }

    public class TableCell
    {
        internal readonly Table Table;
        internal int Begin;     // zero-based offset of the cell's text in the document
        internal int Size;      // length of the cell's text
        internal bool Removed;
        internal TableCell MergedInto;
        private TableCellFormat _format = new TableCellFormat();

        /// <summary>Passed as the edited cell when an edit goes between cells (into none of them).</summary>
        internal static readonly TableCell NoTarget = new TableCell(null);

        internal TableCell(Table table) { Table = table; }

        public int Row { get { return Table.RowOf(this); } }
        public int Column { get { return Table.ColumnOf(this); } }

        /// <summary>One-based position of the cell's first character.</summary>
        public int Start { get { return Begin + 1; } }
        public int Length { get { return Size; } }

        /// <summary>Width in twips.</summary>
        public int Width { get; set; }

        /// <summary>Horizontal position of the cell in twips (from the table's left edge of the page text).</summary>
        public int Position
        {
            get
            {
                int x = PositionOffset;
                List<TableCell> row = Table.RowList[Math.Max(0, Row - 1)];
                foreach (TableCell c in row) { if (c == this) break; x += c.Width; }
                return x;
            }
            set
            {
                int without = Position - PositionOffset;
                PositionOffset = value - without;
            }
        }

        private int PositionOffset { get; set; }

        public string Text
        {
            get { return Removed ? string.Empty : Table.Owner.Text.Substring(Begin, Math.Min(Size, Table.Owner.TextLength - Begin)); }
            set { if (!Removed) Table.Owner.ReplaceRange(Begin, Size, value ?? string.Empty, this); }
        }

        public TableCellFormat CellFormat
        {
            get { return _format; }
            set { _format = value ?? new TableCellFormat(); if (_format.BackColor != Color.Empty && Size > 0) Paint(); }
        }

        private void Paint()
        {
            int s = Table.Owner.SelectionStart, l = Table.Owner.SelectionLength;
            Table.Owner.Select(Begin, Size);
            Table.Owner.SelectionBackColor = _format.BackColor;
            Table.Owner.Select(s, l);
        }

        /// <summary>Selects the cell's text.</summary>
        public void Select()
        {
            Table.Owner.LastSelectedCell = this;
            Table.Owner.Select(Begin, Size);
        }
    }

    public class TableCellFormat
    {
        public Color BackColor { get; set; } = Color.Empty;
        public int TopBorderWidth { get; set; }
        public int BottomBorderWidth { get; set; }
        public int LeftBorderWidth { get; set; }
        public int RightBorderWidth { get; set; }
        public int TopTextDistance { get; set; }
        public int BottomTextDistance { get; set; }
        public int LeftTextDistance { get; set; }
        public int RightTextDistance { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Top;
    }
}
