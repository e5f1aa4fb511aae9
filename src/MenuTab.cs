using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using CommonCustomControlLib;

namespace VirtualMatrixControl
{
    /// <summary>
    /// The header over a grid: a caption on the left and a row of buttons on the right. The kind
    /// given to the constructor and to SetMeunButtonList picks the buttons: 0 the monitor layout
    /// tab (tile grid), 1 the wall mode tab (wall grid).
    /// </summary>
    public class MenuTab : UserControl
    {
        #region Data Member

        private readonly int MONITOR_LAYOUT_TAB = 0;
        private readonly int WALL_MODE_TAB = 1;

        // Wall tab modes, as the video wall panel's menu combo numbers them.
        private readonly int SEQUENCE_MODE = 1;
        private readonly int SPOT_MODE = 2;

        private int m_nMenuType = 0;
        private Label m_lbTitle;
        private CustomButtonEx[] m_arrMonitorButton;
        private CustomButtonEx[] m_arrWallButton;
        private static readonly Font m_ButtonFont = new Font("Tahoma", 7F);

        // The name shown after the caption, kept so the caption can be built again.
        public string LastWallModeName = "";
        public string MonitorLayoutName = "";

        // The wall tab's mode: 0 wall layout, 1 sequence, 2 spot.
        public int Mode = 0;

        #endregion

        #region Controls

        // Monitor layout tab.
        public CustomButtonEx m_btnRefresh;
        public CustomButtonEx m_btnEventClear;
        public CustomButtonEx m_btnSelectTilePattern;
        public CustomButtonEx m_btnWallTileDelete;
        public CustomButtonEx m_btnWallTileAllDelete;
        public CustomButtonEx m_btnEventAllClear;
        public CustomButtonEx m_btnSave;
        public CustomButtonEx m_btnSaveAs;

        // Wall mode tab.
        public CustomButtonEx m_btnImport;
        public CustomButtonEx m_btnWallSpotReset;
        public CustomButtonEx m_btnExcuteWallMode;

        #endregion

        public MenuTab() : this(0)
        {
        }

        public MenuTab(int nMenuType)
        {
            this.BackColor = Color.FromArgb(58, 58, 58);
            this.ForeColor = SystemColors.ControlLight;
            this.Size = new Size(398, 30);

            m_lbTitle = new Label();
            m_lbTitle.Name = "m_lbTitle";
            m_lbTitle.AutoEllipsis = true;
            m_lbTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(m_lbTitle);

            m_btnRefresh = NewButton("m_btnRefresh", "Ref", null);
            m_btnEventClear = NewButton("m_btnEventClear", "Clr", null);
            m_btnSelectTilePattern = NewButton("m_btnSelectTilePattern", "Ptn", null);
            m_btnWallTileDelete = NewButton("m_btnWallTileDelete", "Del", null);
            m_btnWallTileAllDelete = NewButton("m_btnWallTileAllDelete", "DelA", null);
            m_btnEventAllClear = NewButton("m_btnEventAllClear", "ClrA", null);
            m_btnSave = NewButton("m_btnSave", "Sav", null);
            m_btnSaveAs = NewButton("m_btnSaveAs", "SavA", null);
            m_arrMonitorButton = new CustomButtonEx[] { m_btnRefresh, m_btnEventClear, m_btnSelectTilePattern, m_btnWallTileDelete,
                                                        m_btnWallTileAllDelete, m_btnEventAllClear, m_btnSave, m_btnSaveAs };

            m_btnImport = NewButton("m_btnImport", "Import", null);
            m_btnWallSpotReset = NewButton("m_btnWallSpotReset", "Reset", null);
            m_btnExcuteWallMode = NewButton("m_btnExcuteWallMode", "", global::VirtualMatrixControl.Properties.Resources.icon_play);
            m_btnExcuteWallMode.ToolTipText = Language.GetInstance().GetText("IDS_CMS_START");
            m_arrWallButton = new CustomButtonEx[] { m_btnImport, m_btnWallSpotReset, m_btnExcuteWallMode };

            SetToolTip();
            SetMeunButtonList(nMenuType);
        }

        /// <summary>
        /// The caption text.
        /// </summary>
        public string strText
        {
            get { return m_lbTitle.Text; }
            set { m_lbTitle.Text = value; }
        }

        private CustomButtonEx NewButton(string strName, string strText, Image icon)
        {
            CustomButtonEx btn = new CustomButtonEx();
            btn.Name = strName;
            btn.Text = strText;
            btn.Font = m_ButtonFont;
            btn.BackgroundImageSet = new Image[] { null, null, null, icon };
            int nWidth = (icon != null) ? 26 : CommUtil.MeasureString(strText, m_ButtonFont).Width + 2;
            btn.Size = new Size(nWidth, 22);
            this.Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// Shows the buttons of one tab kind (0 monitor layout, 1 wall mode) and hides the others.
        /// </summary>
        public void SetMeunButtonList(int nMenuType)
        {
            m_nMenuType = nMenuType;

            foreach (CustomButtonEx btn in m_arrMonitorButton)
            {
                btn.Visible = (nMenuType == MONITOR_LAYOUT_TAB);
            }
            foreach (CustomButtonEx btn in m_arrWallButton)
            {
                btn.Visible = (nMenuType == WALL_MODE_TAB);
            }
            ArrangeControls();
        }

        public void EnableMenuButton(bool bEnable)
        {
            foreach (CustomButtonEx btn in (m_nMenuType == WALL_MODE_TAB) ? m_arrWallButton : m_arrMonitorButton)
            {
                btn.Enabled = bEnable;
            }
        }

        /// <summary>
        /// Puts the caption of a tab kind (0 monitor layout, 1 wall mode) back to its label alone
        /// and forgets the name shown after it.
        /// </summary>
        public void ResetTitle(int nType, SUB_EVENT_TYPE subEvtType)
        {
            if (nType == MONITOR_LAYOUT_TAB)
            {
                MonitorLayoutName = "";
            }
            else
            {
                LastWallModeName = "";
            }
            strText = string.Format("{0} :", GetTitle(nType));
        }

        public void SetToolTip()
        {
            m_btnRefresh.ToolTipText = Language.GetInstance().GetText("IDS_CMS_RETURN_LAST_SAVE");
            m_btnEventClear.ToolTipText = "Event clear";
            m_btnSelectTilePattern.ToolTipText = "Tile pattern";
            m_btnWallTileDelete.ToolTipText = Language.GetInstance().GetText("IDS_CMS_DELETE_SELECTED_TILE");
            m_btnWallTileAllDelete.ToolTipText = Language.GetInstance().GetText("IDS_CMS_DELETE_ALL_TILES");
            m_btnEventAllClear.ToolTipText = "Event all clear";
            m_btnSave.ToolTipText = "Save";
            m_btnSaveAs.ToolTipText = "Save as";
            m_btnImport.ToolTipText = "Import";
            m_btnWallSpotReset.ToolTipText = "Spot reset";
        }

        /// <summary>
        /// Builds the caption again in the current language, with the name it shows.
        /// </summary>
        public void SetLanguage()
        {
            string strName = (m_nMenuType == MONITOR_LAYOUT_TAB) ? MonitorLayoutName : LastWallModeName;
            if (string.IsNullOrEmpty(strName))
            {
                strText = string.Format("{0} :", GetTitle(m_nMenuType));
            }
            else
            {
                strText = string.Format("{0} : {1}", GetTitle(m_nMenuType), strName);
            }
        }

        private string GetTitle(int nType)
        {
            string strKey = "IDS_CMS_LAST_WL";
            if (nType == MONITOR_LAYOUT_TAB)
            {
                strKey = "IDS_CMS_MONITOR_LAYOUT";
            }
            else if (Mode == SEQUENCE_MODE)
            {
                strKey = "IDS_SVM_WALL_SEQUENCE";
            }
            else if (Mode == SPOT_MODE)
            {
                strKey = "IDS_SVM_WALL_SPOT";
            }
            return Language.GetInstance().GetText(strKey);
        }

        // The shown buttons sit right-aligned in one row; the caption takes the room left of them.
        private void ArrangeControls()
        {
            int nX = this.ClientSize.Width - 3;
            CustomButtonEx[] arrButton = (m_nMenuType == WALL_MODE_TAB) ? m_arrWallButton : m_arrMonitorButton;
            for (int i = arrButton.Length - 1; i >= 0; i--)
            {
                nX -= arrButton[i].Width;
                arrButton[i].Location = new Point(nX, (this.ClientSize.Height - arrButton[i].Height) / 2);
                nX -= 2;
            }
            m_lbTitle.Bounds = new Rectangle(4, 0, Math.Max(0, nX - 4), this.ClientSize.Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_arrMonitorButton != null)
            {
                ArrangeControls();
            }
        }
    }
}
