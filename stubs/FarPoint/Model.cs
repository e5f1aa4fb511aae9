// Stand-in for the grid control's library (not available here): cell ranges and selection settings.
namespace FarPoint.Win.Spread.Model
{
    public enum SelectionPolicy
    {
        Single,
        MultiRange,
    }

    public enum SelectionUnit
    {
        Cell,
    }

    /// <summary>
    /// A block of cells: the top-left cell and the number of rows and columns it covers.
    /// </summary>
    public class CellRange
    {
        public int Row;
        public int Column;
        public int RowCount;
        public int ColumnCount;

        public CellRange(int nRow, int nColumn, int nRowCount, int nColumnCount)
        {
            Row = nRow;
            Column = nColumn;
            RowCount = nRowCount;
            ColumnCount = nColumnCount;
        }

        internal bool Contains(int nRow, int nColumn)
        {
            return nRow >= Row && nRow < Row + RowCount && nColumn >= Column && nColumn < Column + ColumnCount;
        }
    }
}
