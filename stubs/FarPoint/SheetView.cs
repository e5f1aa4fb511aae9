// Stand-in for the grid control's library (not available here): the sheet, its cells, spans and selection.
using System;
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// One cell of a sheet. Color.Empty and a null Font paint with the grid control's own
    /// BackColor, ForeColor and Font.
    /// </summary>
    public class Cell
    {
        private SheetView m_Sheet;
        private object m_Value;
        private Color m_BackColor = Color.Empty;
        private Color m_ForeColor = Color.Empty;
        private Font m_Font;
        private Border m_Border;

        internal Cell(SheetView sheet)
        {
            m_Sheet = sheet;
        }

        public object Tag { get; set; }

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; m_Sheet.Changed(); }
        }

        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; m_Sheet.Changed(); }
        }

        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; m_Sheet.Changed(); }
        }

        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; m_Sheet.Changed(); }
        }

        public Border Border
        {
            get { return m_Border; }
            set { m_Border = value; m_Sheet.Changed(); }
        }
    }

    /// <summary>
    /// Cells[row, column]; a cell is created the first time it is asked for. An index outside the
    /// sheet throws IndexOutOfRangeException.
    /// </summary>
    public class CellCollection
    {
        private SheetView m_Sheet;

        internal CellCollection(SheetView sheet)
        {
            m_Sheet = sheet;
        }

        public Cell this[int nRow, int nColumn]
        {
            get { return m_Sheet.GetCell(nRow, nColumn); }
        }
    }

    public class Row
    {
        internal Row()
        {
        }
    }

    public class Column
    {
        internal Column()
        {
        }
    }

    public class SheetView
    {
        private Cell[,] m_arrCell = new Cell[0, 0];
        private List<CellRange> m_lstSpan = new List<CellRange>();
        private List<CellRange> m_lstSelection = new List<CellRange>();
        private int m_nActiveRow;
        private int m_nActiveColumn;

        internal FpSpread Owner;

        public SheetView()
        {
            Cells = new CellCollection(this);
            SelectionPolicy = SelectionPolicy.Single;
            SelectionUnit = SelectionUnit.Cell;
        }

        public CellCollection Cells { get; private set; }

        public SelectionPolicy SelectionPolicy { get; set; }

        public SelectionUnit SelectionUnit { get; set; }

        public int RowCount
        {
            get { return m_arrCell.GetLength(0); }
            set { Resize(value, ColumnCount); }
        }

        public int ColumnCount
        {
            get { return m_arrCell.GetLength(1); }
            set { Resize(RowCount, value); }
        }

        public int ActiveRowIndex
        {
            get { return m_nActiveRow; }
        }

        public int ActiveColumnIndex
        {
            get { return m_nActiveColumn; }
        }

        /// <summary>
        /// Null while the sheet has no cell at the active position (no rows or no columns).
        /// </summary>
        public Row ActiveRow
        {
            get { return m_nActiveRow < RowCount && m_nActiveColumn < ColumnCount ? new Row() : null; }
        }

        public Column ActiveColumn
        {
            get { return m_nActiveRow < RowCount && m_nActiveColumn < ColumnCount ? new Column() : null; }
        }

        internal Cell GetCell(int nRow, int nColumn)
        {
            Cell cell = m_arrCell[nRow, nColumn];
            if (cell == null)
            {
                cell = new Cell(this);
                m_arrCell[nRow, nColumn] = cell;
            }
            return cell;
        }

        /// <summary>
        /// Cell without creating it (null when never used).
        /// </summary>
        internal Cell PeekCell(int nRow, int nColumn)
        {
            return m_arrCell[nRow, nColumn];
        }

        internal List<CellRange> Selections
        {
            get { return m_lstSelection; }
        }

        internal void Changed()
        {
            if (Owner != null)
            {
                Owner.Invalidate();
            }
        }

        /// <summary>
        /// Keeps the cells that still fit; spans and selections that no longer fit are dropped, and
        /// an active cell outside the sheet goes back to (0, 0).
        /// </summary>
        private void Resize(int nRowCount, int nColumnCount)
        {
            Cell[,] arrCell = new Cell[nRowCount, nColumnCount];
            for (int r = 0; r < Math.Min(nRowCount, RowCount); r++)
            {
                for (int c = 0; c < Math.Min(nColumnCount, ColumnCount); c++)
                {
                    arrCell[r, c] = m_arrCell[r, c];
                }
            }
            m_arrCell = arrCell;

            Predicate<CellRange> outside = cr => cr.Row + cr.RowCount > nRowCount || cr.Column + cr.ColumnCount > nColumnCount;
            m_lstSpan.RemoveAll(outside);
            m_lstSelection.RemoveAll(outside);
            if (m_nActiveRow >= nRowCount || m_nActiveColumn >= nColumnCount)
            {
                m_nActiveRow = 0;
                m_nActiveColumn = 0;
            }
            Changed();
        }

        public void SetActiveCell(int nRow, int nColumn)
        {
            m_nActiveRow = nRow;
            m_nActiveColumn = nColumn;
            Changed();
        }

        /// <summary>
        /// With SelectionPolicy.Single the new range replaces the selection; with MultiRange it is
        /// added, replacing a range that starts at the same cell.
        /// </summary>
        public void AddSelection(int nRow, int nColumn, int nRowCount, int nColumnCount)
        {
            if (SelectionPolicy == SelectionPolicy.Single)
            {
                m_lstSelection.Clear();
            }
            m_lstSelection.RemoveAll(cr => cr.Row == nRow && cr.Column == nColumn);
            m_lstSelection.Add(new CellRange(nRow, nColumn, nRowCount, nColumnCount));
            Changed();
        }

        /// <summary>
        /// The nIndex-th selected range (in the order added), or null when there is none.
        /// </summary>
        public CellRange GetSelection(int nIndex)
        {
            if (nIndex < 0 || nIndex >= m_lstSelection.Count)
            {
                return null;
            }
            CellRange cr = m_lstSelection[nIndex];
            return new CellRange(cr.Row, cr.Column, cr.RowCount, cr.ColumnCount);
        }

        public void ClearSelection()
        {
            m_lstSelection.Clear();
            Changed();
        }

        /// <summary>
        /// Merges a block into one cell shown from its top-left cell. A span starting at the same
        /// cell is replaced.
        /// </summary>
        public void AddSpanCell(int nRow, int nColumn, int nRowCount, int nColumnCount)
        {
            m_lstSpan.RemoveAll(cr => cr.Row == nRow && cr.Column == nColumn);
            m_lstSpan.Add(new CellRange(nRow, nColumn, nRowCount, nColumnCount));
            Changed();
        }

        /// <summary>
        /// The span covering (nRow, nColumn), or null when the cell is not in a span.
        /// </summary>
        public CellRange GetSpanCell(int nRow, int nColumn)
        {
            foreach (CellRange cr in m_lstSpan)
            {
                if (cr.Contains(nRow, nColumn))
                {
                    return new CellRange(cr.Row, cr.Column, cr.RowCount, cr.ColumnCount);
                }
            }
            return null;
        }

        public void ClearSpanCells()
        {
            m_lstSpan.Clear();
            Changed();
        }
    }
}
