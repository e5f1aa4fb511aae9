// Stand-in for the grid control's library (not available here): cell borders.
using System.Drawing;

namespace FarPoint.Win
{
    public enum BevelBorderType
    {
        Lowered,
        Raised,
    }

    /// <summary>
    /// Base of the borders a grid cell can carry; each border draws itself inside the cell's
    /// rectangle.
    /// </summary>
    public abstract class Border
    {
        internal abstract void Paint(Graphics g, Rectangle rc);
    }

    public class LineBorder : Border
    {
        private Color m_Color;

        public LineBorder(Color color)
        {
            m_Color = color;
        }

        internal override void Paint(Graphics g, Rectangle rc)
        {
            using (Pen pen = new Pen(m_Color))
            {
                g.DrawRectangle(pen, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
            }
        }
    }

    /// <summary>
    /// A lowered bevel is dark on the top and left edges and light on the bottom and right edges;
    /// a raised bevel is the other way round.
    /// </summary>
    public class BevelBorder : Border
    {
        private BevelBorderType m_nType;

        public BevelBorder(BevelBorderType nType)
        {
            m_nType = nType;
        }

        internal override void Paint(Graphics g, Rectangle rc)
        {
            Color colTopLeft = m_nType == BevelBorderType.Lowered ? SystemColors.ControlDark : SystemColors.ControlLightLight;
            Color colBottomRight = m_nType == BevelBorderType.Lowered ? SystemColors.ControlLightLight : SystemColors.ControlDark;
            int nRight = rc.Right - 1;
            int nBottom = rc.Bottom - 1;
            using (Pen pen = new Pen(colTopLeft))
            {
                g.DrawLine(pen, rc.X, rc.Y, nRight, rc.Y);
                g.DrawLine(pen, rc.X, rc.Y, rc.X, nBottom);
            }
            using (Pen pen = new Pen(colBottomRight))
            {
                g.DrawLine(pen, rc.X, nBottom, nRight, nBottom);
                g.DrawLine(pen, nRight, rc.Y, nRight, nBottom);
            }
        }
    }

    /// <summary>
    /// Two borders: the outer one on the cell's edge, the inner one a pixel inside it.
    /// </summary>
    public class CompoundBorder : Border
    {
        private Border m_Outer;
        private Border m_Inner;

        public CompoundBorder(Border outer, Border inner)
        {
            m_Outer = outer;
            m_Inner = inner;
        }

        internal override void Paint(Graphics g, Rectangle rc)
        {
            m_Outer.Paint(g, rc);
            rc.Inflate(-1, -1);
            m_Inner.Paint(g, rc);
        }
    }
}
