// Stand-in for the grid control's library (not available here): the grid control, its sheets, hit tests and click event.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

    /// <summary>
    /// A click on a cell: the mouse button, the point in the control's client area and the cell
    /// (the top-left cell of a span).
    /// </summary>
    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(MouseButtons button, int x, int y, int nRow, int nColumn)
        {
            Button = button;
            X = x;
            Y = y;
            Row = nRow;
            Column = nColumn;
        }

        public MouseButtons Button { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public enum CursorType
    {
        Normal,
    }

    public class HitTestViewportInfo
    {
        public int Row;
        public int Column;
    }

    public class HitTestInformation
    {
        public HitTestViewportInfo ViewportInfo = new HitTestViewportInfo();
    }

    public class SpreadSkin
    {
    }

    public class EnhancedInterfaceRenderer
    {
    }

    public class SheetViewCollection
    {
        private FpSpread m_Owner;
        private List<SheetView> m_lstSheet = new List<SheetView>();

        internal SheetViewCollection(FpSpread owner)
        {
            m_Owner = owner;
        }

        public SheetView this[int nIndex]
        {
            get { return m_lstSheet[nIndex]; }
        }

        public int Count
        {
            get { return m_lstSheet.Count; }
        }

        public void Add(SheetView sheet)
        {
            sheet.Owner = m_Owner;
            m_lstSheet.Add(sheet);
            m_Owner.Invalidate();
        }
    }

    /// <summary>
    /// Grid control showing its active sheet over the whole client area: every row has the same
    /// height and every column the same width. A left mouse press on a cell makes it the active
    /// cell and the selection; any press on a cell raises CellClick after the MouseDown event.
    /// </summary>
    public class FpSpread : Control
    {
        public FpSpread()
        {
            Sheets = new SheetViewCollection(this);
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public event CellClickEventHandler CellClick;

        public SheetViewCollection Sheets { get; private set; }

        /// <summary>
        /// The sheet shown: the first one added.
        /// </summary>
        public SheetView ActiveSheet
        {
            get { return Sheets.Count > 0 ? Sheets[0] : null; }
        }

        // The one place the layout is decided: edge i of n equal parts of nSize pixels.
        private static int Edge(int i, int n, int nSize)
        {
            return n == 0 ? 0 : i * nSize / n;
        }

        private static int IndexAt(int v, int n, int nSize)
        {
            if (v < 0 || v >= nSize)
            {
                return -1;
            }
            for (int i = 0; i < n; i++)
            {
                if (v < Edge(i + 1, n, nSize))
                {
                    return i;
                }
            }
            return -1;
        }

        private Rectangle GetRangeBounds(SheetView sheet, int nRow, int nColumn, int nRowCount, int nColumnCount)
        {
            Size size = ClientSize;
            int x0 = Edge(nColumn, sheet.ColumnCount, size.Width);
            int y0 = Edge(nRow, sheet.RowCount, size.Height);
            int x1 = Edge(nColumn + nColumnCount, sheet.ColumnCount, size.Width);
            int y1 = Edge(nRow + nRowCount, sheet.RowCount, size.Height);
            return new Rectangle(x0, y0, x1 - x0, y1 - y0);
        }

        // A range as painted: grown to the span that starts at its top-left cell.
        private Rectangle GetPaintedBounds(SheetView sheet, CellRange cr)
        {
            Rectangle rc = GetRangeBounds(sheet, cr.Row, cr.Column, cr.RowCount, cr.ColumnCount);
            CellRange span = sheet.GetSpanCell(cr.Row, cr.Column);
            if (span != null && span.Row == cr.Row && span.Column == cr.Column)
            {
                rc = Rectangle.Union(rc, GetRangeBounds(sheet, span.Row, span.Column, span.RowCount, span.ColumnCount));
            }
            return rc;
        }

        private void GetCellAt(int x, int y, out int nRow, out int nColumn)
        {
            SheetView sheet = ActiveSheet;
            nRow = -1;
            nColumn = -1;
            if (sheet != null)
            {
                nRow = IndexAt(y, sheet.RowCount, ClientSize.Height);
                nColumn = IndexAt(x, sheet.ColumnCount, ClientSize.Width);
            }
            if (nRow < 0 || nColumn < 0)
            {
                nRow = -1;
                nColumn = -1;
            }
        }

        public int GetActiveRowViewportIndex()
        {
            return 0;
        }

        public int GetActiveColumnViewportIndex()
        {
            return 0;
        }

        /// <summary>
        /// The cell under a client point (not moved to a span's top-left cell); Row and Column are
        /// -1 where there is no cell.
        /// </summary>
        public CellRange GetCellFromPixel(int nViewportRow, int nViewportColumn, int x, int y)
        {
            int nRow;
            int nColumn;
            GetCellAt(x, y, out nRow, out nColumn);
            return new CellRange(nRow, nColumn, 1, 1);
        }

        /// <summary>
        /// Null for a point outside the client area; otherwise ViewportInfo holds the cell as
        /// painted there (the top-left cell of a span), or -1 where there is no cell.
        /// </summary>
        public HitTestInformation HitTest(int x, int y)
        {
            if (!ClientRectangle.Contains(x, y))
            {
                return null;
            }
            HitTestInformation info = new HitTestInformation();
            GetCellAt(x, y, out info.ViewportInfo.Row, out info.ViewportInfo.Column);
            CellRange span = info.ViewportInfo.Row < 0 ? null : ActiveSheet.GetSpanCell(info.ViewportInfo.Row, info.ViewportInfo.Column);
            if (span != null)
            {
                info.ViewportInfo.Row = span.Row;
                info.ViewportInfo.Column = span.Column;
            }
            return info;
        }

        public void SetCursor(CursorType nType, Cursor cursor)
        {
            Cursor = cursor;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            SheetView sheet = ActiveSheet;
            int nRow;
            int nColumn;
            GetCellAt(e.X, e.Y, out nRow, out nColumn);
            if (nRow < 0)
            {
                return;
            }
            CellRange span = sheet.GetSpanCell(nRow, nColumn);
            if (span != null)
            {
                nRow = span.Row;
                nColumn = span.Column;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Ctrl adds a range when several are allowed; a plain click starts a new selection.
                if ((ModifierKeys & Keys.Control) == 0)
                {
                    sheet.ClearSelection();
                }
                sheet.SetActiveCell(nRow, nColumn);
                sheet.AddSelection(nRow, nColumn, 1, 1);
            }
            if (CellClick != null)
            {
                CellClick(this, new CellClickEventArgs(e.Button, e.X, e.Y, nRow, nColumn));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SheetView sheet = ActiveSheet;
            if (sheet == null)
            {
                return;
            }
            Graphics g = e.Graphics;
            using (StringFormat sf = new StringFormat())
            using (Pen penGrid = new Pen(SystemColors.ControlDark))
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                for (int r = 0; r < sheet.RowCount; r++)
                {
                    for (int c = 0; c < sheet.ColumnCount; c++)
                    {
                        CellRange span = sheet.GetSpanCell(r, c);
                        if (span != null && (span.Row != r || span.Column != c))
                        {
                            continue;
                        }
                        Rectangle rc = GetPaintedBounds(sheet, new CellRange(r, c, 1, 1));
                        Cell cell = sheet.PeekCell(r, c);
                        Color colBack = cell != null && !cell.BackColor.IsEmpty ? cell.BackColor : BackColor;
                        using (Brush brush = new SolidBrush(colBack))
                        {
                            g.FillRectangle(brush, rc);
                        }
                        if (cell != null && cell.Border != null)
                        {
                            cell.Border.Paint(g, rc);
                        }
                        else
                        {
                            g.DrawRectangle(penGrid, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                        }
                        if (cell != null && cell.Value != null)
                        {
                            Color colFore = cell.ForeColor.IsEmpty ? ForeColor : cell.ForeColor;
                            using (Brush brush = new SolidBrush(colFore))
                            {
                                g.DrawString(cell.Value.ToString(), cell.Font ?? Font, brush, rc, sf);
                            }
                        }
                    }
                }
            }

            using (Pen pen = new Pen(SystemColors.Highlight, 3))
            {
                foreach (CellRange cr in sheet.Selections)
                {
                    Rectangle rc = GetPaintedBounds(sheet, cr);
                    rc.Inflate(-2, -2);
                    g.DrawRectangle(pen, rc);
                }
            }
            if (sheet.ActiveRow != null)
            {
                Rectangle rc = GetPaintedBounds(sheet, new CellRange(sheet.ActiveRowIndex, sheet.ActiveColumnIndex, 1, 1));
                rc.Inflate(-4, -4);
                using (Pen pen = new Pen(SystemColors.Highlight))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    g.DrawRectangle(pen, rc);
                }
            }
        }
    }
}
