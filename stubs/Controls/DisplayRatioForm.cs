// Stand-in for CommonCustomControlLib (the maker's control library, not available): the tile pattern picker.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonLib;

namespace CommonCustomControlLib
{
    /// <summary>
    /// A borderless picker with one button per tile pattern (named "m_btnPattern" + the pattern's
    /// value, the pattern in Tag) whose tile count is within the cap. The current pattern is shown
    /// bold and highlighted. A click hides the form and raises the handler with the pattern as
    /// sender; losing focus, or a mouse press elsewhere in the program, hides it without raising
    /// the handler. Patterns are offered in the 2x2 screen mode, the one with a tile grid.
    /// </summary>
    public class DisplayRatioForm : Form, IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int BUTTON_COLUMNS = 4;
        private const int BUTTON_WIDTH = 50;
        private const int BUTTON_HEIGHT = 30;

        // Tile count and caption of each pattern (big tiles + small tiles for the merged ones).
        private static readonly Dictionary<LAYOUT_PATTERN, KeyValuePair<int, string>> m_dicPattern = new Dictionary<LAYOUT_PATTERN, KeyValuePair<int, string>>
        {
            { LAYOUT_PATTERN._1x1, new KeyValuePair<int, string>(1, "1x1") },
            { LAYOUT_PATTERN._2x2, new KeyValuePair<int, string>(4, "2x2") },
            { LAYOUT_PATTERN._3x3, new KeyValuePair<int, string>(9, "3x3") },
            { LAYOUT_PATTERN._4x4, new KeyValuePair<int, string>(16, "4x4") },
            { LAYOUT_PATTERN._5x5, new KeyValuePair<int, string>(25, "5x5") },
            { LAYOUT_PATTERN._6x6, new KeyValuePair<int, string>(36, "6x6") },
            { LAYOUT_PATTERN._8x8, new KeyValuePair<int, string>(64, "8x8") },
            { LAYOUT_PATTERN._10x10, new KeyValuePair<int, string>(100, "10x10") },
            { LAYOUT_PATTERN.PATTERN_3, new KeyValuePair<int, string>(3, "1+2") },
            { LAYOUT_PATTERN.PH101, new KeyValuePair<int, string>(6, "1+5") },
            { LAYOUT_PATTERN.PH102, new KeyValuePair<int, string>(13, "1+12") },
            { LAYOUT_PATTERN.PH103, new KeyValuePair<int, string>(8, "1+7") },
            { LAYOUT_PATTERN.PH22, new KeyValuePair<int, string>(10, "2+8") },
            { LAYOUT_PATTERN.PATTERN_4_1, new KeyValuePair<int, string>(4, "1x4") },
        };

        private EventHandler m_ItemClick;
        private SCREEN_MODE m_nScreenMode = SCREEN_MODE.MODE2x2;
        private LAYOUT_PATTERN m_nCurrentPattern = LAYOUT_PATTERN._1x1;
        private int m_nMaxTile = 0;

        public DisplayRatioForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(45, 45, 45);
            BuildButtons();
        }

        public void AddItemClickEventHandler(EventHandler handler)
        {
            m_ItemClick += handler;
        }

        public void SetScreenMode(SCREEN_MODE nScreenMode)
        {
            m_nScreenMode = nScreenMode;
            BuildButtons();
        }

        public void SetCurrentLayoutPattern(LAYOUT_PATTERN nPattern)
        {
            m_nCurrentPattern = nPattern;
            BuildButtons();
        }

        public void SetMaxTileForVirtualMatrix(int nMaxTile)
        {
            m_nMaxTile = nMaxTile;
            BuildButtons();
        }

        private void BuildButtons()
        {
            foreach (Control ctrl in Controls.Cast<Control>().ToList())
                ctrl.Dispose();

            List<LAYOUT_PATTERN> lstPattern = Enum.GetValues(typeof(LAYOUT_PATTERN)).Cast<LAYOUT_PATTERN>().Distinct().OrderBy(x => x)
                .Where(x => m_nScreenMode == SCREEN_MODE.MODE2x2 && m_dicPattern[x].Key <= m_nMaxTile).ToList();
            for (int i = 0; i < lstPattern.Count; i++)
            {
                LAYOUT_PATTERN nPattern = lstPattern[i];
                Button btn = new Button();
                btn.Name = "m_btnPattern" + (int)nPattern;
                btn.Tag = nPattern;
                btn.Text = m_dicPattern[nPattern].Value;
                btn.FlatStyle = FlatStyle.Flat;
                btn.ForeColor = Color.White;
                btn.Bounds = new Rectangle(2 + (i % BUTTON_COLUMNS) * BUTTON_WIDTH, 2 + (i / BUTTON_COLUMNS) * BUTTON_HEIGHT, BUTTON_WIDTH - 2, BUTTON_HEIGHT - 2);
                if (nPattern == m_nCurrentPattern)
                {
                    btn.BackColor = Color.FromArgb(0, 110, 224);
                    btn.Font = new Font(Font, FontStyle.Bold);
                }
                btn.Click += PatternButton_Click;
                Controls.Add(btn);
            }
            int nRows = Math.Max(1, (lstPattern.Count + BUTTON_COLUMNS - 1) / BUTTON_COLUMNS);
            ClientSize = new Size(BUTTON_COLUMNS * BUTTON_WIDTH + 2, nRows * BUTTON_HEIGHT + 2);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Hide();
        }

        // Where no window manager activates forms (Mono under Xvfb) Deactivate never comes, so the
        // presses of the program are watched while the picker is shown.
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                Application.AddMessageFilter(this);
            else
                Application.RemoveMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN)
            {
                Control target = Control.FromHandle(m.HWnd);
                if (target != this && !Contains(target))
                    Hide();
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }

        private void PatternButton_Click(object sender, EventArgs e)
        {
            Hide();
            if (m_ItemClick != null)
                m_ItemClick(((Button)sender).Tag, EventArgs.Empty);
        }
    }
}
