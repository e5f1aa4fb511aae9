using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonLib.SVM;
using FarPoint.Win.Spread;

namespace VirtualMatrixControl
{
    /// <summary>
    /// Which grid a panel holds, for ResizeWallGrid.
    /// </summary>
    public enum TypeWallPanelmonitor
    {
        WallForWallConfig,
        MonitorPanel
    }

    /// <summary>
    /// A panel holding one grid: either the wall (one cell per monitor, MonitorTile in the Tag) or
    /// the tile grid of one monitor layout (one cell per tile, MLTile in the Tag).
    /// </summary>
    public class WallPanel : UserControl
    {
        #region Data Member

        public FpSpread m_fpSpreadWall;
        public SheetView m_fpSpreadWall_Sheet1;

        // Size of the grid as made by MakeWallGrid.
        public int nRow = 0;
        public int nCol = 0;

        // Size of the monitor layout pattern given by GetMLPattern.
        public int nMLRow = 0;
        public int nMLCol = 0;

        // Merged block of the pattern: origin 1-based, spans in cells; 0 when there is none.
        public int g_nMergedRow = 0;
        public int g_nMergedCol = 0;
        public int g_nMergedRowSpan = 0;
        public int g_nMergedColSpan = 0;

        public LAYOUT_PATTERN CurrentMLPattern;
        public SCREEN_MODE CurrentScreenMode;

        private DataCenter m_DataCenter = null;
        private DataCenter m_SVMDataCenter = null;
        private Guid m_UserGroupID = Guid.Empty;
        private CommonLib.IManager.DeleRequest Del_Request = null;

        #endregion

        public WallPanel()
        {
            m_fpSpreadWall = new FpSpread();
            m_fpSpreadWall_Sheet1 = new SheetView();
            m_fpSpreadWall.Sheets.Add(m_fpSpreadWall_Sheet1);
            m_fpSpreadWall.Name = "m_fpSpreadWall";
            m_fpSpreadWall.Dock = DockStyle.Fill;
            m_fpSpreadWall.BackColor = Color.FromArgb(68, 68, 68);
            m_fpSpreadWall.ForeColor = Color.Black;
            this.Controls.Add(m_fpSpreadWall);
        }

        /// <summary>
        /// Makes an empty grid of nRows x nCols cells over the whole panel: no values, tags, colours,
        /// spans or selection, the active cell at (0,0) and no spread type in the Tag.
        /// </summary>
        public void MakeWallGrid(int nRows, int nCols)
        {
            nRow = nRows;
            nCol = nCols;

            // Going through an empty sheet drops every cell, span and selection.
            m_fpSpreadWall_Sheet1.RowCount = 0;
            m_fpSpreadWall_Sheet1.ColumnCount = 0;
            m_fpSpreadWall_Sheet1.RowCount = nRows;
            m_fpSpreadWall_Sheet1.ColumnCount = nCols;
            m_fpSpreadWall_Sheet1.SetActiveCell(0, 0);

            m_fpSpreadWall.Tag = SPREAD_TYPE.NONE;
        }

        /// <summary>
        /// Fits the grid again after the panel's height was changed: the wall stays centred in its
        /// parent, the tile grid takes the parent's width less its left margin on each side, and
        /// both keep doing so through the anchor. The cells keep their contents.
        /// </summary>
        public void ResizeWallGrid(TypeWallPanelmonitor nType)
        {
            if (this.Parent != null)
            {
                if (nType == TypeWallPanelmonitor.WallForWallConfig)
                {
                    this.Left = (this.Parent.ClientSize.Width - this.Width) / 2;
                    this.Anchor = AnchorStyles.Top;
                }
                else
                {
                    this.Width = this.Parent.ClientSize.Width - this.Left * 2;
                    this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                }
            }
            m_fpSpreadWall.Invalidate();
        }

        /// <summary>
        /// Merges nRowSpan x nColSpan cells whose top-left cell is (nRow, nCol), counted from 1.
        /// </summary>
        public void MergeCell(int nRow, int nCol, int nRowSpan, int nColSpan)
        {
            m_fpSpreadWall_Sheet1.AddSpanCell(nRow - 1, nCol - 1, nRowSpan, nColSpan);
        }

        /// <summary>
        /// The 10-tile pattern: two 2x2 blocks at (0,0) and (0,2), then rows 2 and 3 of single tiles.
        /// </summary>
        public void MergeCell_10_2()
        {
            m_fpSpreadWall_Sheet1.AddSpanCell(0, 0, 2, 2);
            m_fpSpreadWall_Sheet1.AddSpanCell(0, 2, 2, 2);
        }

        public void ResetMergeInfo()
        {
            g_nMergedRow = 0;
            g_nMergedCol = 0;
            g_nMergedRowSpan = 0;
            g_nMergedColSpan = 0;
            m_fpSpreadWall_Sheet1.ClearSpanCells();
        }

        /// <summary>
        /// Sets nMLRow, nMLCol and the merged block of a pattern and makes the grid that size. The
        /// block is not merged here; the caller merges it (MergeCell or MergeCell_10_2).
        /// </summary>
        public void GetMLPattern(LAYOUT_PATTERN nPattern)
        {
            int nRows = 4;
            int nCols = 4;
            int nMergedRow = 0;
            int nMergedCol = 0;
            int nMergedRowSpan = 0;
            int nMergedColSpan = 0;

            switch (nPattern)
            {
                case LAYOUT_PATTERN._1x1: nRows = nCols = 1; break;
                case LAYOUT_PATTERN._2x2: nRows = nCols = 2; break;
                case LAYOUT_PATTERN._3x3: nRows = nCols = 3; break;
                case LAYOUT_PATTERN._4x4: nRows = nCols = 4; break;
                case LAYOUT_PATTERN._5x5: nRows = nCols = 5; break;
                case LAYOUT_PATTERN._6x6: nRows = nCols = 6; break;
                case LAYOUT_PATTERN._8x8: nRows = nCols = 8; break;
                case LAYOUT_PATTERN._10x10: nRows = nCols = 10; break;
                case LAYOUT_PATTERN.PATTERN_3:
                    nRows = nCols = 2;
                    nMergedRow = 1; nMergedCol = 1; nMergedRowSpan = 2; nMergedColSpan = 1;
                    break;
                case LAYOUT_PATTERN.PH101:
                    nRows = nCols = 3;
                    nMergedRow = 2; nMergedCol = 2; nMergedRowSpan = 2; nMergedColSpan = 2;
                    break;
                case LAYOUT_PATTERN.PH102:
                    nRows = nCols = 4;
                    nMergedRow = 2; nMergedCol = 2; nMergedRowSpan = 2; nMergedColSpan = 2;
                    break;
                case LAYOUT_PATTERN.PH103:
                    nRows = nCols = 4;
                    nMergedRow = 2; nMergedCol = 2; nMergedRowSpan = 3; nMergedColSpan = 3;
                    break;
                case LAYOUT_PATTERN.PH22:
                    // The first of its two blocks; MergeCell_10_2 merges both.
                    nRows = nCols = 4;
                    nMergedRow = 1; nMergedCol = 1; nMergedRowSpan = 2; nMergedColSpan = 2;
                    break;
                case LAYOUT_PATTERN.PATTERN_4_1:
                    nRows = 1;
                    nCols = 4;
                    break;
            }

            nMLRow = nRows;
            nMLCol = nCols;
            g_nMergedRow = nMergedRow;
            g_nMergedCol = nMergedCol;
            g_nMergedRowSpan = nMergedRowSpan;
            g_nMergedColSpan = nMergedColSpan;

            MakeWallGrid(nMLRow, nMLCol);
        }

        /// <summary>
        /// Shows a wall layout on the wall grid. Each monitor's tile gets the item the layout puts
        /// on its wall monitor index: the item's Uuid, name and type, and for a monitor layout a
        /// copy of it in layoutCameraGroup with its pattern and screen mode. A monitor with no item
        /// is "Unassigned". Cells without a tile get a new one from the wall's monitor list.
        /// </summary>
        public void SetWallLayoutPattern(VideoWall wall, WALL_TYPE nWallType, WallLayout wallLayout)
        {
            if (wall == null || wallLayout == null)
            {
                return;
            }

            // The monitors are driven by the decoder of the wall's gateway.
            Guid decoderUID = Guid.Empty;
            if (m_SVMDataCenter != null)
            {
                BaseUnit decoder = m_SVMDataCenter.GetChannelList(CHANNEL_TYPE.DECODER).Find(x => x.ParentUuid == wall.ParentUuid);
                if (decoder != null)
                {
                    decoderUID = decoder.Uuid;
                }
            }

            for (int r = 0; r < m_fpSpreadWall_Sheet1.RowCount; r++)
            {
                for (int c = 0; c < m_fpSpreadWall_Sheet1.ColumnCount; c++)
                {
                    MonitorTile tile = m_fpSpreadWall_Sheet1.Cells[r, c].Tag as MonitorTile;
                    if (tile == null)
                    {
                        tile = new MonitorTile();
                        tile.nWallMonitorIndex = (uint)(r * m_fpSpreadWall_Sheet1.ColumnCount + c + 1);
                        WallMonitor wm = wall.m_lstWallMonitor.Find(x => x.m_nWallMonitorIndex == tile.nWallMonitorIndex);
                        if (wm != null)
                        {
                            tile.nSourceIndex = wm.m_nSourceIndex;
                            tile.nSourceType = wm.m_nMonitorSourceType;
                            tile.nDeviceType = wm.m_nMonitorSourceType;
                            tile.strSourceName = wm.m_strSourceName;
                        }
                    }

                    MonitorLayoutInfo info = wallLayout.m_lstMonitorLayout.Find(x => x.m_nMonitorIndex == tile.nWallMonitorIndex);
                    BaseConfig item = (info == null) ? null : GetConfig(info.m_nMonitorItemUUID);
                    Layout layout = item as Layout;

                    tile.nDecoderUID = decoderUID;
                    tile.nItemType = (item == null) ? 0 : info.m_nMonitorItemType;
                    tile.nLayoutItemUID = (item == null) ? Guid.Empty : item.Uuid;
                    tile.strMLName = (item == null) ? "" : item.Name;
                    tile.strItemInfo = (item == null) ? "Unassigned" : item.Name;
                    tile.layoutCameraGroup = (layout == null) ? new Layout() : layout.Copy();
                    tile.nLayoutPattern = tile.layoutCameraGroup.m_nPattern;
                    tile.nScreenMode = tile.layoutCameraGroup.m_nScreenMode;
                    tile.nLayoutType = (LAYOUT_TYPE)tile.layoutCameraGroup.m_nLayoutType;

                    m_fpSpreadWall_Sheet1.Cells[r, c].Tag = tile;
                    m_fpSpreadWall_Sheet1.Cells[r, c].Value = tile.strMLName;
                }
            }

            m_fpSpreadWall.Tag = SPREAD_TYPE.WALLLAYOUT_SPREAD;
        }

        /// <summary>
        /// The monitor tile of the active cell of the wall grid, or null.
        /// </summary>
        public MonitorTile GetSelectedMonitorTileTag()
        {
            return m_fpSpreadWall_Sheet1.Cells[m_fpSpreadWall_Sheet1.ActiveRowIndex, m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag as MonitorTile;
        }

        public MLTile GetMLTileTag(int nRowIndex, int nColIndex)
        {
            return m_fpSpreadWall_Sheet1.Cells[nRowIndex, nColIndex].Tag as MLTile;
        }

        // Monitor layouts are looked up in the main data center first, then in the SVM one.
        private BaseConfig GetConfig(Guid uid)
        {
            BaseConfig config = (m_DataCenter == null) ? null : m_DataCenter.GetConfig(uid);
            if (config == null && m_SVMDataCenter != null)
            {
                config = m_SVMDataCenter.GetConfig(uid);
            }
            return config;
        }

        public void SetDataCenter(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
        }

        public void SetSVMDataCenter(DataCenter dataCenter)
        {
            m_SVMDataCenter = dataCenter;
        }

        public void SetUserGroupId(Guid usrGroupID)
        {
            m_UserGroupID = usrGroupID;
        }

        public void SetRequest(CommonLib.IManager.DeleRequest Send_Request)
        {
            Del_Request = Send_Request;
        }

        /// <summary>
        /// Sees every response first: the all-object load is stored in the SVM data center, where
        /// the video wall panel then finds the walls, wall layouts, sequences, spots and decoders.
        /// </summary>
        public void OnResponse(RequestObj ResObj)
        {
            if (ResObj.m_nCommand != REQ_TYPE.VMG_GET_SVM_ALL_OBJECT || ResObj.m_nSubCommand != SUB_REQ_TYPE.VMG_GET_LOADALLOBJECT || m_SVMDataCenter == null)
            {
                return;
            }

            foreach (BaseObj obj in ResObj.m_lstData)
            {
                BaseUnit unit = obj as BaseUnit;
                BaseConfig config = obj as BaseConfig;
                if (unit != null)
                {
                    m_SVMDataCenter.AddChannel(ref unit);
                }
                else if (config != null)
                {
                    m_SVMDataCenter.AddConfig(ref config);
                }
            }
        }
    }
}
