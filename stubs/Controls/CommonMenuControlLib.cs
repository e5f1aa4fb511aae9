// Stand-in for CommonMenuControlLib (the maker's control library, not available): the small arrow button that folds a panel away and back.
using System.Drawing;
using System.Windows.Forms;

namespace CommonMenuControlLib
{
    /// <summary>
    /// Raises HideEvent with the source name given to GetSrcName as sender each time it is clicked.
    /// The arrow points down while the panel is open and up while it is folded.
    /// </summary>
    public class HideButtonCotrol : Control
    {
        public delegate void EventHandler(object sender, System.EventArgs e);

        public event EventHandler HideEvent;

        private string m_strSrcName = "";
        private bool m_bOpen = true;

        public HideButtonCotrol()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            ForeColor = Color.Silver;
            Cursor = Cursors.Hand;
        }

        public void GetSrcName(string strSrcName)
        {
            m_strSrcName = strSrcName;
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            m_bOpen = !m_bOpen;
            Invalidate();
            if (HideEvent != null)
                HideEvent(m_strSrcName, System.EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int nW = Width - 1;
            int nH = Height - 1;
            Point[] arrPt = m_bOpen
                ? new Point[] { new Point(0, 0), new Point(nW, 0), new Point(nW / 2, nH) }
                : new Point[] { new Point(0, nH), new Point(nW, nH), new Point(nW / 2, 0) };
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.FillPolygon(brush, arrPt);
            }
        }
    }
}
