// Stand-in for CommonLib (the maker's library, which cannot be had): text measuring and window moving.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonLib
{
    public static class CommUtil
    {
        public static Size MeasureString(string strText, Font font)
        {
            return TextRenderer.MeasureText(strText, font);
        }
    }

    public static class Win32API
    {
        // Moves the control (or form) whose handle is given.
        public static bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint)
        {
            System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(hWnd);
            if (control == null)
                return false;
            control.Bounds = new Rectangle(X, Y, nWidth, nHeight);
            if (bRepaint)
                control.Invalidate();
            return true;
        }
    }
}
