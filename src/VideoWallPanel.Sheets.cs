/*
 * Drives two spreadsheet grids: the wall grid (wallpanel), whose cell Tags hold MonitorTile
 * objects, and the monitor-layout grid (MonitorPanel), whose cell Tags hold MLTile objects.
 * SetVideoWall builds the wall grid from a VideoWall's size and the merge entries in its pattern
 * string, then fills every cell's tile through the VideoWall overload of
 * InitWallMonitorSheetLabel. A left click on a wall cell, while the wall-layout menu entry is
 * selected, runs SelectMonitorLayout, which finds the tile's layout in m_DataCenter or
 * m_SVMDataCenter, copies its pattern and cameras into the tile and redraws the monitor grid.
 * MakeMonitorLayoutSpreadTable picks a labelling routine by pattern, and clicking a monitor cell
 * shows its camera and passes the camera id to the handler set by AddItemCellClickEventHandler.
 * Matrix requests go out through the Del_Request delegate set in SetRequest, each carrying the
 * next m_nSeqId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using CommonLib;
using CommonLib.Channels;
using CommonLib.SVM;

using CommonCustomControlLib;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;


namespace VirtualMatrixControl
{
    public partial class VideoWallPanel : UserControl
    {
        /// <summary>
        /// Sends a show-monitor-layout request for the tile at the given wall cell, but only while
        /// the wall's last mode is COMPOSITE. Nothing happens when no wall is set or the cell's Tag
        /// holds no tile. A group layout whose UID is not found in m_SVMDataCenter is sent as its
        /// own pattern and camera list, tied to the selected wall layout. Any other tile is sent by
        /// layout UID unless bUnsavedCGOnly is set.
        /// </summary>
        private void ShowUnsavedMonitorTile(int nRow, int nCol, bool bUnsavedCGOnly)
        {
            if (m_Wall == null)
                return;

            MonitorTile tile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].Tag;

            if (tile != null)
            {
                // Only m_SVMDataCenter is searched here; a UID that is not found, or is not a
                // Layout, leaves lo null.
                CommonLib.Channels.Layout lo = m_SVMDataCenter.GetConfig(tile.nLayoutItemUID) as Layout;

                if (tile.nLayoutType == LAYOUT_TYPE.GROUP_LAYOUT)
                {
                    MonitorLayoutInfoEx lotemp = new MonitorLayoutInfoEx();
                    lotemp.m_nPattern = tile.nLayoutPattern;
                    lotemp.m_nMonitorIndex = tile.nWallMonitorIndex;
                    lotemp.m_nMonitorItemType = MONITOR_ITEM_TYPE.LAYOUT;
                    // Slots beyond the group's camera list stay Guid.Empty. If the list holds more
                    // entries than MAX_SCREEN_TILE_NUM, CopyTo throws.
                    lotemp.m_arrCamUUID = new Guid[DEF_VALUE.MAX_SCREEN_TILE_NUM];
                    tile.layoutCameraGroup.m_lstCamGUID.CopyTo(lotemp.m_arrCamUUID, 0);

                    if (lo == null)
                    {
                        if (m_Wall.m_LastWallModeType == WALLMODE.COMPOSITE)
                        {
                            // The post-increment stamps this request with the current sequence id
                            // and moves the counter on for the next request.
                            RequestObj channel_msg = MatrixCommand.ShowMonitorLayout(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid, SelectedWallLayout.Uuid, lotemp);
                            Del_Request(ref channel_msg);
                        }

                        // This return runs in every wall mode, so a group layout that is not found
                        // never reaches the request by UID below.
                        return;
                    }
                  
                }

                // Group layouts that were found and every other layout type arrive here;
                // bUnsavedCGOnly suppresses this second request.
                if (!bUnsavedCGOnly)
                {
                    if (m_Wall.m_LastWallModeType == WALLMODE.COMPOSITE)
                    {
                        RequestObj channel_msg = MatrixCommand.ShowMonitorLayout(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid, tile.nWallMonitorIndex, tile.nItemType, tile.nLayoutItemUID);
                        Del_Request(ref channel_msg);
                    }
                }

            }
        }


        /// <summary>
        /// Compares two arrays element by element. Arrays of different lengths are unequal, and two
        /// empty arrays are equal. For example, {1,2} and {1,3} fail at index 1. A null argument
        /// throws when its Length is read.
        /// </summary>
        public bool CompareCameraUID(UInt32[] CamUID1, UInt32[] CamUID2)
        {
            if (CamUID1.Length != CamUID2.Length)
                return false;

            for (int i = 0; i < CamUID1.Length; i++)
            {
                if (CamUID1[i] != CamUID2[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Renumbers the wall tiles in row-major order from 1, and only for the three wall-layout
        /// spread types; any other type leaves the tiles untouched. A cell outside any span gets
        /// the next number, and so does every cell inside a span larger than one cell. For example,
        /// a 2x3 wall numbers its first row 1,2,3 and its second row 4,5,6, whether or not cells
        /// are merged.
        /// </summary>
        public void InitWMonitorindex(SPREAD_TYPE SpreadType, uint Row, uint Column)
        {
            UInt32 i = 0;
            switch (SpreadType)
            {
                case SPREAD_TYPE.WALLLAYOUT_SPREAD:
                case SPREAD_TYPE.WALLLAYOUT_NAVIGATOR:
                case SPREAD_TYPE.WALLLAYOUT_UNASSIGNED_SPREAD:

                    for (int x = 0; x < Row; x++)
                    {
                        for (int y = 0; y < Column; y++)
                        {
                            MonitorTile MTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[x, y].Tag;
                            CellRange cellrange = wallpanel.m_fpSpreadWall_Sheet1.GetSpanCell(x, y);
                            if (cellrange != null)
                            {
                                // RowCount + ColumnCount is 2 only for a 1x1 span. Any larger
                                // span, such as 1x2 (sum 3), counts as a real merge.
                                if ((cellrange.RowCount + cellrange.ColumnCount) > 2)
                                {
                                    MonitorTile MTile2 = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[cellrange.Row, cellrange.Column].Tag;
                                    if ((cellrange.Row == x) && (cellrange.Column == y))
                                    {
                                        MTile.nWallMonitorIndex = ++i;
                                    }
                                    else
                                    {
                                        MTile.nWallMonitorIndex = ++i;
                                    }
                                }
                            }
                            else
                            {
                                MTile.nWallMonitorIndex = ++i;
                            }
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Stores the cursor position in the spread's client coordinates and the cell under the
        /// pointer in the g-prefixed fields before either early return. Those stored values
        /// therefore stay updated even when the click misses every cell. After a hit, selection is
        /// reset to single cells, and multi-range selection is allowed only for the monitor-layout
        /// and wall-assignment spreads.
        /// </summary>
        private void m_fpSpreadWall_MouseDown(object sender, MouseEventArgs e)
        {
            gFirst_cursorPositionX = wallpanel.m_fpSpreadWall.PointToClient(Cursor.Position).X;
            gFirst_cursorPositionY = wallpanel.m_fpSpreadWall.PointToClient(Cursor.Position).Y;
            int gvpRowIndex = wallpanel.m_fpSpreadWall.GetActiveRowViewportIndex();
            int gvpColumnIndex = wallpanel.m_fpSpreadWall.GetActiveColumnViewportIndex();
            // The cell is looked up in the active row and column viewports, using the event's
            // coordinates relative to the spread control.
            gMouseDownCell = wallpanel.m_fpSpreadWall.GetCellFromPixel(gvpRowIndex, gvpColumnIndex, e.X, e.Y);

            FarPoint.Win.Spread.HitTestInformation hitTestInfo = wallpanel.m_fpSpreadWall.HitTest(gFirst_cursorPositionX, gFirst_cursorPositionY);

            if (hitTestInfo == null)
                return;

            // GetCellFromPixel reports -1 for a row or column when the point is outside the cells,
            // for example over a header.
            if (gMouseDownCell.Row == -1 || gMouseDownCell.Column == -1)
                return;

            CellRange cellrange = cellRange(gMouseDownCell.Row, gMouseDownCell.Column);

            if (cellrange != null)
            {
                if (cellrange.ColumnCount + cellrange.RowCount > 2)
                {
                    int iRow = cellrange.Row;
                    int iColumn = cellrange.Column;
                }
            }
            else
            {
                int iRow = gMouseDownCell.Row;
                int iColumn = gMouseDownCell.Column;
            }


            // Single-cell selection is the default for every other spread type, including when the
            // spread's Tag is unset.
            wallpanel.m_fpSpreadWall_Sheet1.SelectionPolicy = FarPoint.Win.Spread.Model.SelectionPolicy.Single;
            wallpanel.m_fpSpreadWall_Sheet1.SelectionUnit = FarPoint.Win.Spread.Model.SelectionUnit.Cell;

            if (wallpanel.m_fpSpreadWall.Tag != null)
            {
                // The spread's Tag is expected to hold a boxed SPREAD_TYPE; any other non-null
                // object would make this cast throw.
                if ((SPREAD_TYPE)wallpanel.m_fpSpreadWall.Tag == SPREAD_TYPE.MOITORLAYOUT_SPREAD || (SPREAD_TYPE)wallpanel.m_fpSpreadWall.Tag == SPREAD_TYPE.WALL_ASSIGNMENT_SPREAD)
                {
                    wallpanel.m_fpSpreadWall_Sheet1.SelectionPolicy = FarPoint.Win.Spread.Model.SelectionPolicy.MultiRange;
                }
            }
        }

        /// <summary>
        /// Returns the span that contains the cell, or null for negative coordinates such as the -1
        /// a missed hit test yields, so they are never passed to GetSpanCell.
        /// </summary>
        public FarPoint.Win.Spread.Model.CellRange cellRange(int iRow, int iColumn)

        {
            if (iRow >= 0 && iColumn >= 0)
            {
                return wallpanel.m_fpSpreadWall_Sheet1.GetSpanCell(iRow, iColumn);
            }
            return null;
        }

        /// <summary>
        /// Lets SelectMonitorLayout be re-invoked on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void Del_SelectMonitorLayout(int nStartRow, int nStartCol);
        /// <summary>
        /// Loads the layout behind a wall cell into the monitor grid and the info panel. When the
        /// tile names a layout and a wall item is selected, the layout is looked up in m_DataCenter
        /// and then m_SVMDataCenter. Its screen mode, pattern and cameras are copied into the tile
        /// before the grid is drawn. A UID that is not a Layout shows the name of the spot or
        /// sequence it resolves to, and a missing tile or UID shows a numbered 4x4 placeholder.
        /// </summary>
        private void SelectMonitorLayout(int nStartRow, int nStartCol)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call, so callers on other threads
                // see the grid updated on return.
                this.Invoke(new Del_SelectMonitorLayout(SelectMonitorLayout), new object[] { nStartRow, nStartCol });
            }
            else
            {
                MonitorTile smt = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[nStartRow, nStartCol].Tag;

                // The selection is recorded even when the cell has no tile, so SelectedMonitorTile
                // becomes null for an empty cell.
                SelectedMonitorTile = smt;

                if (smt != null)
                {
                    m_ItemInfo.SetMonitorInformation(smt);

                    // A first guess from the tile's own modes: map or fisheye means no regular
                    // layout, and no tile also means false. A layout found below overrides this
                    // flag.
                    if (smt.nScreenMode == SCREEN_MODE.MAP || smt.nScreenMode == SCREEN_MODE.FISHEYE ||
                        smt.layoutCameraGroup.m_nScreenMode == SCREEN_MODE.MAP || smt.layoutCameraGroup.m_nScreenMode == SCREEN_MODE.FISHEYE)
                    {
                        bExistRegularLayout = false;
                    }
                    else
                    {
                        bExistRegularLayout = true;
                    }
                }
                else
                {
                    bExistRegularLayout = false;
                }

                // Requires a tile with a non-empty layout UID and a selected entry in
                // m_cbWallItemList; any other case falls to the 4x4 placeholder.
                if (smt != null && smt.nLayoutItemUID != Guid.Empty && m_cbWallItemList.SelectedIndex != -1)
                {                    
                    // m_DataCenter is searched first; m_SVMDataCenter is consulted only when that
                    // lookup yields no Layout.
                    Layout monitorLayout = m_DataCenter.GetConfig(smt.nLayoutItemUID) as Layout;

                    if (monitorLayout == null)
                        monitorLayout = m_SVMDataCenter.GetConfig(smt.nLayoutItemUID) as Layout;

                    if(monitorLayout != null)
                    {
                        if (monitorLayout.m_nScreenMode == SCREEN_MODE.MAP || monitorLayout.m_nScreenMode == SCREEN_MODE.FISHEYE)
                        {
                            bExistRegularLayout = false;
                        }
                        else
                        {
                            bExistRegularLayout = true;
                        }

                        smt.nScreenMode = monitorLayout.m_nScreenMode;
                        smt.layoutCameraGroup.m_nPattern = monitorLayout.m_nPattern;
                        smt.layoutCameraGroup.m_nScreenMode = monitorLayout.m_nScreenMode;
                        smt.nLayoutPattern = monitorLayout.m_nPattern;
                        // Overwrites the tile's camera list from index 0. A stored layout with
                        // more cameras than the tile's list has room for makes CopyTo throw.
                        monitorLayout.m_lstCamGUID.CopyTo(smt.layoutCameraGroup.m_lstCamGUID, 0);

                        // The cell's Tag receives the result of smt.Copy() rather than the smt
                        // object itself, which stays in SelectedMonitorTile.
                        wallpanel.m_fpSpreadWall_Sheet1.Cells[nStartRow, nStartCol].Tag = smt.Copy();

                        m_MonitorLayoutTab.strText = string.Format("{0} : {1}", 
                                                        Language.GetInstance().GetText("IDS_CMS_MONITOR_LAYOUT"),
                                                        monitorLayout.Name);
                        m_MonitorLayoutTab.MonitorLayoutName = monitorLayout.Name;
                        SelectedMonitorLayout = monitorLayout;

                        // Both screen-mode fields were just taken from the layout, so this choice
                        // follows the stored layout's mode.
                        if (smt.nScreenMode == SCREEN_MODE.MAP || smt.nScreenMode == SCREEN_MODE.FISHEYE
                            || smt.layoutCameraGroup.m_nScreenMode == SCREEN_MODE.MAP || smt.layoutCameraGroup.m_nScreenMode == SCREEN_MODE.FISHEYE)
                        {
                            SetMapLayout(monitorLayout);
                        }
                        else
                        {
                            SetLayout(monitorLayout);

                        }

                        // Only MAP disables the menu buttons; a FISHEYE layout keeps them enabled.
                        if (monitorLayout.m_nScreenMode == SCREEN_MODE.MAP)
                        {
                            m_MonitorLayoutTab.EnableMenuButton(false);
                        }
                        else
                        {
                            m_MonitorLayoutTab.EnableMenuButton(true);
                        }

                    }
                    else
                    {
                        // The UID names something other than a Layout, so the monitor grid becomes
                        // one cell showing the name of the MonitorSpot, TileSpot or
                        // MonitorSequence found in m_SVMDataCenter. If none of those matches, the
                        // cell's value is left unchanged.
                        MonitorPanel.nMLRow = 1;
                        MonitorPanel.nMLCol = 1;
                        MonitorPanel.MakeWallGrid(MonitorPanel.nMLRow, MonitorPanel.nMLCol);

                        BaseConfig bs = m_SVMDataCenter.GetConfig(smt.nLayoutItemUID);
                        MonitorSpot ms = bs as MonitorSpot;
                        if (ms != null)
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0,0].Value = ms.Name;
                        TileSpot ts = bs as TileSpot;
                        if (ts != null)
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0,0].Value = ts.Name;
                        MonitorSequence mq = bs as MonitorSequence;
                        if (mq != null)
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0,0].Value = mq.Name;

                        m_MonitorLayoutTab.EnableMenuButton(false);
                    }
                }
                else
                {
                    // Placeholder grid: cells are numbered 1 to 16 row by row in grey, with
                    // cleared Tags, so a click on them reports no camera.
                    UInt32 nIndex = 0;
                    MonitorPanel.MakeWallGrid(4, 4);

                    for (int row = 0; row < 4; row++)
                    {
                        for (int column = 0; column < 4; column++)
                        {
                            nIndex += 1;
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[row, column].Value = nIndex.ToString();
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[row, column].ForeColor = Color.FromArgb(155, 155, 155);
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[row, column].Tag = null;
                        }
                    }

                    m_MonitorLayoutTab.ResetTitle(RESET_LAYOUT_TEXT, SUB_EVENT_TYPE.MLM_UNASSIGN);
                    SelectedMonitorLayout = null;
                    m_MonitorLayoutTab.EnableMenuButton(true);
                }

                // On every path the monitor grid ends with its top-left cell active and selected.
                MonitorPanel.m_fpSpreadWall_Sheet1.SetActiveCell(0, 0);
                MonitorPanel.m_fpSpreadWall_Sheet1.AddSelection(0, 0, 1, 1);

            }
        }

        /// <summary>
        /// Handles left and middle clicks only, and only when the wall menu list is not empty and
        /// its wall-layout entry is selected. The clicked point and cell are stored and selected
        /// before the cell's layout is loaded.
        /// </summary>
        private void wallpanelSpreadWall_CellClick(object sender, CellClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                return;

            if (m_cbWallMeunList.Count == 0 || m_cbWallMeunList.SelectedIndex != WALLLAYOUT_INDEX)
                return;

            m_fpSpreadWallCursorPoint = new Point(e.X, e.Y);
            nSelectedRow = e.Row;
            nSelectedColumn = e.Column;
            wallpanel.m_fpSpreadWall_Sheet1.SetActiveCell(nSelectedRow, nSelectedColumn);
            wallpanel.m_fpSpreadWall.ActiveSheet.AddSelection(nSelectedRow, nSelectedColumn, 1, 1);
            
            SelectMonitorLayout(e.Row, e.Column);

        }

        /// <summary>
        /// Holds a single handler; each call replaces the previous one rather than adding to it.
        /// </summary>
        public void AddItemCellClickEventHandler(EventHandler e)
        {
            this.CellClickEventHandler = e;
        }
        /// <summary>
        /// Shows the clicked monitor cell's camera, or clears the camera panel for an empty cell.
        /// It then passes the camera id as the sender argument to the registered handler, with
        /// Guid.Empty when the cell has no tile.
        /// </summary>
        private void MonitorPanelSpreadWall_CellClick(object sender, CellClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                return;

            // Monitor-grid Tags hold MLTile objects or null; the wall grid's MonitorTile objects
            // never appear here.
            MLTile mTile = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[e.Row, e.Column].Tag;
            if (mTile != null)
            {
                m_ItemInfo.SetCameraInformation(mTile);
            }
            else
            {
                m_ItemInfo.ClearCameraInformation();
            }

            if (CellClickEventHandler != null)
            {
                Guid camId = Guid.Empty;
                if (mTile != null)
                    camId = mTile.nCamUID;

                CellClickEventHandler(camId, new EventArgs());
            }

        }

        /// <summary>
        /// Rebuilds the monitor grid for a layout on the UI thread. Merge info is reset and the
        /// pattern loaded before the grid size and merge values are read back from MonitorPanel.
        /// Map and fisheye layouts force a 1x1 grid before labelling.
        /// </summary>
        public void MakeMonitorLayoutSpreadTable(Layout MonitorLayout)
        {
            if (MonitorPanel.InvokeRequired == true)
            {
                this.Invoke(new delegateMakeLayoutTable(MakeMonitorLayoutSpreadTable), new object[] { MonitorLayout });
            }
            else
            {
                MonitorPanel.ResetMergeInfo();
                MonitorPanel.GetMLPattern(MonitorLayout.m_nPattern);
                MonitorPanel.CurrentMLPattern = MonitorLayout.m_nPattern;
                MonitorPanel.CurrentScreenMode = MonitorLayout.m_nScreenMode;

                if (MonitorLayout.m_nScreenMode == SCREEN_MODE.MAP || MonitorLayout.m_nScreenMode == SCREEN_MODE.FISHEYE)
                {
                    MonitorPanel.nMLRow = 1;
                    MonitorPanel.nMLCol = 1;
                    MonitorPanel.MakeWallGrid(MonitorPanel.nMLRow, MonitorPanel.nMLCol);
                }

                // Patterns below PATTERN_3 and from PATTERN_4_1 up are plain grids; the ones between
                // have one merged block, except CUSTOM5_UD, which has its own fixed merge.
                if (MonitorLayout.m_nPattern < LAYOUT_PATTERN.PATTERN_3)
                {
                    InitWallMonitorSheetLabel(MonitorPanel.nMLRow, MonitorPanel.nMLCol, MonitorLayout);
                }
                else if (MonitorLayout.m_nPattern >= LAYOUT_PATTERN.PATTERN_3 && MonitorLayout.m_nPattern < LAYOUT_PATTERN.PATTERN_4_1 && MonitorLayout.m_nPattern != LAYOUT_PATTERN.CUSTOM5_UD)
                {
                    // InitCustomPatternWallMonitorSheetLabel subtracts one from the merged row and
                    // column, so it treats them as one-based cell positions.
                    MonitorPanel.MergeCell(MonitorPanel.g_nMergedRow, MonitorPanel.g_nMergedCol, MonitorPanel.g_nMergedRowSpan, MonitorPanel.g_nMergedColSpan);
                    InitCustomPatternWallMonitorSheetLabel(MonitorPanel.nMLRow, MonitorPanel.nMLCol, MonitorLayout, MonitorPanel.g_nMergedRow, MonitorPanel.g_nMergedCol, MonitorPanel.g_nMergedRowSpan, MonitorPanel.g_nMergedColSpan);
                }
                else if (MonitorLayout.m_nPattern == LAYOUT_PATTERN.CUSTOM5_UD)
                {
                    MonitorPanel.MergeCell_10_2();
                    InitCustomPatternWallMonitorSheetLabel2(MonitorPanel.nMLRow, MonitorPanel.nMLCol, MonitorLayout);
                }
                else if (MonitorLayout.m_nPattern >= LAYOUT_PATTERN.PATTERN_4_1)
                {
                    InitWallMonitorSheetLabel(MonitorPanel.nMLRow, MonitorPanel.nMLCol, MonitorLayout);
                }
            }
        }

        /// <summary>
        /// Labels the monitor grid row by row from the layout's camera list, where cell k (0-based)
        /// reads list entry k and shows number k+1. For example, a 2x2 grid with list [A, Empty, B,
        /// ...] shows A as 1, the plain number 2, then B as 3. An empty entry leaves the cell
        /// numbered in grey with a null Tag. The list must hold at least row*column entries. Map
        /// and fisheye layouts become one light-grey cell labelled "MAP".
        /// </summary>
        public void InitWallMonitorSheetLabel(int row, int column, Layout MLinfo)
        {
            // One MLTile is reused for every cell; each cell receives its own Copy() so later
            // cells do not change earlier Tags.
            MLTile mltile = new MLTile();
            Layout lo = new Layout();

            if (MLinfo == null)
                return ;

            lo = MLinfo.Copy();
            if (lo.m_nScreenMode == SCREEN_MODE.MAP ||
                lo.m_nScreenMode == SCREEN_MODE.FISHEYE)
            {
                row = 1;
                column = 1;
            }

            UInt32 cellIndex = 0;
            Guid nCamID = Guid.Empty;

            for (int x = 0; x < row; x++)
            {
                for (int y = 0; y < column; y++)
                {
                    if (MLinfo.m_nScreenMode == SCREEN_MODE.MAP ||
                        MLinfo.m_nScreenMode == SCREEN_MODE.FISHEYE)
                    {
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[x, y].BackColor = Color.LightGray;
                        mltile.strCameraName = "";
                    }
                    else
                    {
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[x, y].BackColor = Color.FromArgb(68, 68, 68);                        
                        MonitorPanel.m_fpSpreadWall.Sheets[0].Cells[x, y].Border = m_LineBorder;
                        nCamID = lo.m_lstCamGUID[(int)cellIndex];

                        // cellIndex advances here as well, so the list position and the displayed
                        // number stay in step across empty slots.
                        if (nCamID == Guid.Empty)
                        {
                            cellIndex++;
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[x, y].Value = cellIndex.ToString();
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[x, y].ForeColor = Color.FromArgb(155, 155, 155);
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[x, y].Tag = null;
                            continue;
                        }
                    }

                    // In map mode the loop runs once because row and column were forced to 1, so
                    // this writes the label a single time.
                    if (MLinfo.m_nScreenMode == SCREEN_MODE.MAP ||
                        MLinfo.m_nScreenMode == SCREEN_MODE.FISHEYE)
                    {
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0, 0].Value = "MAP";
                    }
                    else
                    {
                        ExtractCameraInfo(nCamID, ++cellIndex, ref mltile);

                        SetMLTileText(x, y, mltile);

                        if (x == 0 && y == 0)
                        {
                            // The top-left camera is also shown in the info panel as the default
                            // selection.
                            m_ItemInfo.SetCameraInformation(mltile);
                        }
                    }

                    MonitorPanel.m_fpSpreadWall_Sheet1.Cells[x, y].Tag = mltile.Copy();
                }
            }
            
        }

        /// <summary>
        /// Labels a grid that has one merged block. The block's top-left cell takes camera list
        /// entry 0 and is numbered 1, and every cell outside the block takes the next entry in
        /// row-major order. For example, a 3x3 grid with a 2x2 block at one-based row 1, column 1
        /// numbers the block 1, and cells (0,2),(1,2),(2,0),(2,1),(2,2) get entries 1 to 5 numbered
        /// 2 to 6. Map and fisheye layouts become one "MAP" cell and return.
        /// </summary>
        public void InitCustomPatternWallMonitorSheetLabel(int row, int column, Layout MLinfo,
                                                                int nMergedRow, int nMergedCol, int nMergedRowSpan, int nMergedColSpan)
        {
            MLTile mltile = new MLTile();
            Layout lo = new Layout();

            if (MLinfo == null)
                return;

            lo = MLinfo.Copy();
            if (lo.m_nScreenMode == SCREEN_MODE.MAP ||
                lo.m_nScreenMode == SCREEN_MODE.FISHEYE)
            {
                row = 1;
                column = 1;

                mltile.strCameraName = "";
                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0, 0].Value = "MAP";
                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0, 0].BackColor = Color.LightGray;
                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0, 0].Tag = mltile;

                return;
            }

            UInt32 cellIndex = 0;
            UInt32 nCellIndex = 0;

            Guid nCamID = lo.m_lstCamGUID[(int)nCellIndex];

            mltile.nCellIndex = ++nCellIndex;
            mltile.nCamUID = nCamID;

            ExtractCameraInfo(nCamID, ++cellIndex, ref mltile);

            // The block's one-based position maps to its top-left cell, the only covered cell that
            // receives a tile and text.
            MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[nMergedRow - 1, nMergedCol - 1].Tag = mltile.Copy();
            MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[nMergedRow - 1, nMergedCol - 1].Border = m_LineBorder;
            SetMLTileText(nMergedRow - 1, nMergedCol - 1, mltile.Copy());

            for (int x = 0; x < row; x++)
            {
                for (int y = 0; y < column; y++)
                {
                    MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[x, y].BackColor = Color.FromArgb(68, 68, 68);
                    MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[x, y].Border = m_LineBorder;
                    // This counter is overwritten below before it is displayed; the shown number
                    // comes from nCellIndex.
                    cellIndex++;

                    // True only for cells outside the merged rectangle spanning rows nMergedRow-1
                    // to nMergedRow+nMergedRowSpan-2 and the matching columns. Covered cells still
                    // get the background and border but no tile.
                    if (x < nMergedRow - 1 || x > nMergedRow - 1 + nMergedRowSpan - 1 || y < nMergedCol - 1 || y > nMergedCol - 1 + nMergedColSpan - 1)
                    {
                        nCamID = lo.m_lstCamGUID[(int)nCellIndex];
                        ExtractCameraInfo(nCamID, ++cellIndex, ref mltile);

                        mltile.nCamUID = nCamID;
                        // ExtractCameraInfo set nCellIndex from cellIndex; this replaces it with
                        // the running camera count, so numbers run 2, 3, ... with no gaps for
                        // covered cells.
                        mltile.nCellIndex = ++nCellIndex;

                        MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[x, y].Tag = mltile.Copy();

                        SetMLTileText(x, y, mltile.Copy());
                    }
                }
            }
        }

        /// <summary>
        /// Labels the fixed CUSTOM5_UD grid. Camera entry 0 goes to cell (0,0), entry 1 goes to
        /// cell (0,2), and every cell from row 2 down takes the following entries in row-major
        /// order. For example, with four columns, row 2 shows numbers 3 to 6. The layout's camera
        /// list must cover 2 plus (row-2)*column entries.
        /// </summary>
        public void InitCustomPatternWallMonitorSheetLabel2(int row, int column, Layout MLinfo)
        {
            UInt32 cellIndex = 0;
            MLTile mltile = new MLTile();
            Layout lo;

            if (MLinfo == null)
                return;

            lo = MLinfo;
            UInt32 nCellIndex = 0;
            Guid nCamID = lo.m_lstCamGUID[(int)nCellIndex];

            mltile.nCellIndex = ++nCellIndex;
            mltile.nCamUID = nCamID;

            ExtractCameraInfo(nCamID, ++cellIndex, ref mltile);

            MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[0, 0].Tag = mltile.Copy();
            MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[0, 0].BackColor = Color.FromArgb(68, 68, 68);
            MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[0, 0].Border = m_LineBorder;
            SetMLTileText(0, 0, mltile);

            nCamID = lo.m_lstCamGUID[(int)nCellIndex];

            mltile.nCellIndex = ++nCellIndex;
            mltile.nCamUID = nCamID;

            // Both counters advance together in this routine, so the number ExtractCameraInfo
            // stores equals nCellIndex.
            ExtractCameraInfo(nCamID, ++cellIndex, ref mltile);

            MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[0, 2].Tag = mltile.Copy();
            MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[0, 2].BackColor = Color.FromArgb(68, 68, 68);
            MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[0, 2].Border = m_LineBorder;
            SetMLTileText(0, 2, mltile);

            for (int x = 2; x < row; x++)
            {
                for (int y = 0; y < column; y++)
                {

                    MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[x, y].BackColor = Color.FromArgb(68, 68, 68);
                    MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[x, y].Border = m_LineBorder;

                    nCamID = lo.m_lstCamGUID[(int)nCellIndex];
                    mltile.nCellIndex = ++nCellIndex;
                    mltile.nCamUID = nCamID;


                    ExtractCameraInfo(nCamID, ++cellIndex, ref mltile);

                    MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[x, y].Tag = mltile.Copy();
                    SetMLTileText(x, y, mltile.Copy());
                   
                }
            }            
            
        }

        /// <summary>
        /// Builds one MonitorTile per wall cell, numbered row by row from 1. Each tile is matched
        /// with the wall monitor of the same index. A monitor with a source gives a white cell and
        /// copies the source fields into the tile, while a monitor without a source, or no monitor
        /// at all, gives a gray cell. Tags are written only when bInit is set, except that a cell
        /// with no matching monitor always gets its tile. Every cell gets the compound border.
        /// </summary>
        public void InitWallMonitorSheetLabel(int row, int column, UInt32 wallid, VideoWall Wall, bool bInit)
        {
            UInt32 cellIndex = 1;

            for (int x = 0; x < row; x++)
            {
                for (int y = 0; y < column; y++)
                {
                    MonitorTile MTile = new MonitorTile();
                    MTile.nWallMonitorIndex = cellIndex;
                    wallpanel.m_fpSpreadWall_Sheet1.Cells[x, y].Border = m_compoundBorder;

                    WallMonitor wm = GetWallMonitorInfo(Wall, cellIndex);
                    if (wm != null)
                    {
                        // A source index of 0 counts as no source assigned.
                        if (wm.m_nSourceIndex != 0)
                        {
                            MTile.nSourceIndex = wm.m_nSourceIndex;
                            MTile.nSourceType = wm.m_nMonitorSourceType;
                            MTile.strSourceName = wm.m_strSourceName;
                            MTile.nDeviceType = wm.m_nMonitorSourceType;
                            wallpanel.m_fpSpreadWall_Sheet1.Cells[x, y].BackColor = Color.White;

                            if (bInit)
                            {
                                wallpanel.m_fpSpreadWall.Sheets[0].Cells[x, y].Tag = MTile.Copy();
                            }
                        }
                        else
                        {
                            wallpanel.m_fpSpreadWall_Sheet1.Cells[x, y].BackColor = Color.Gray;

                            if (bInit)
                            {
                                wallpanel.m_fpSpreadWall.Sheets[0].Cells[x, y].Tag = MTile.Copy();
                            }
                        }
                    }
                    else
                    {
                        wallpanel.m_fpSpreadWall_Sheet1.Cells[x, y].BackColor = Color.Gray;
                        wallpanel.m_fpSpreadWall.Sheets[0].Cells[x, y].Tag = MTile.Copy();
                    }
                    cellIndex++;
                }
            }
            
        }

        public void SetUserGroupId(Guid usrGroupID)
        {
            this.m_UserGroupID = usrGroupID;
            wallpanel.SetUserGroupId(usrGroupID);

        }
        /// <summary>
        /// The same delegate serves this panel and wallpanel. It must be set before any request is
        /// sent, since invoking a null delegate throws.
        /// </summary>
        public void SetRequest(CommonLib.IManager.DeleRequest Send_Request)
        {
            Del_Request = Send_Request;
            wallpanel.SetRequest(Send_Request);
        }

        
        /// <summary>
        /// Rebuilds the wall grid for a wall. Spans are cleared first, so a null wall leaves a grid
        /// without merges. The pattern string's third '@' field holds '#'-separated entries of six
        /// comma-separated fields, and entries tagged "Z" merge cells. For example, "Z,0,0,2,2,x"
        /// passes row 0, column 0 and spans 2 and 2 to MergeCell. Field 5 is not read.
        /// </summary>
        public void SetVideoWall(VideoWall Wall, bool bAssginLayout)
        {
            wallpanel.m_fpSpreadWall_Sheet1.ClearSpanCells();

            if (Wall == null)
                return;

            wallpanel.MakeWallGrid((int)Wall.m_nRow, (int)Wall.m_nColumn);

            string[] patternFields = Wall.m_strWallPattern.Split('@');
            if (patternFields.Length > 2)
            {
                string[] asCustomCont = patternFields[2].Split('#');

                foreach (string sEach in asCustomCont)
                {
                    string[] sItem = sEach.Split(',');
                    // An entry without six fields, such as the empty one a trailing separator
                    // leaves, is skipped.
                    if (sItem.Length != 6)
                    {            
                        continue; // normal case
                    }

                    int nRow = 0;
                    int nColumn = 0;
                    int nRowSpan = 0;
                    int nColumnSpan = 0;

                    // TryParse leaves the value at 0 when a field is not a number, so a malformed
                    // entry merges with zero coordinates or spans.
                    Int32.TryParse(sItem[1], out nRow);
                    Int32.TryParse(sItem[2], out nColumn);
                    Int32.TryParse(sItem[3], out nRowSpan);
                    Int32.TryParse(sItem[4], out nColumnSpan);

                    if (sItem[0] == "Z") // special case
                    {
                        wallpanel.MergeCell(nRow, nColumn, nRowSpan, nColumnSpan);                                               
                    }                    
                }
            }
            
            uint wallrow = Wall.m_nRow;
            uint wallcolumn = Wall.m_nColumn;

            // Both branches fill the sheet the same way. With bAssginLayout set, the selected wall
            // layout's id and name are also recorded, and its pattern is applied only while the
            // wall-layout menu entry is active.
            if (bAssginLayout == true)
            {
                InitWallMonitorSheetLabel((int)wallrow, (int)wallcolumn, 0, Wall, true);

                WallLayout WL = GetSelectedWallLayout();

                if (WL != null)
                {
                    m_nCurrentWallLayoutID = WL.Uuid;

                    m_WallLayoutMenuTab.LastWallModeName = WL.Name;

                    if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX)
                    {
                        // Uses the m_Wall field and its wall type, not the Wall argument passed to
                        // this method.
                        wallpanel.SetWallLayoutPattern(m_Wall, m_Wall.m_nWallType, WL);

                        m_WallLayoutMenuTab.strText = string.Format("{0} : {1}",
                                                        Language.GetInstance().GetText("IDS_CMS_LAST_WL"),
                                                        WL.Name);
                    }
                }
            }
            else
            {
                InitWallMonitorSheetLabel((int)wallrow, (int)wallcolumn, 0, Wall, true);
            }
        }

        /// <summary>
        /// Resolves a camera id through m_DataCenter to the camera's name, and, when its parent
        /// unit is a Recorder, to that recorder's name and peer address. Any missing step leaves
        /// the matching strings empty. All five tile fields are overwritten on every call,
        /// including nCellIndex.
        /// </summary>
        public void ExtractCameraInfo(Guid nCamID, uint nCellIndex, ref MLTile mltile)
        {      
            string CameraName = "";
            string DeviceName = "";
            string IPPort = "";

            BaseUnit ChnlOrRewcoder = m_DataCenter.GetChannel(nCamID);
            if (ChnlOrRewcoder != null)
            {
                Camera ch = ChnlOrRewcoder as Camera;
                if (ch != null)
                {
                    CameraName = ch.Name;
                    BaseUnit bu2 = m_DataCenter.GetChannel(ch.ParentUuid);
                    
                    if (bu2 != null)
                    {
                        Recorder rc = bu2 as Recorder;
                        if (rc != null)
                        {
                            DeviceName = rc.Name;
                            // Formatting with "{0}" yields the address's ToString text, or an
                            // empty string if it is null.
                            IPPort = string.Format("{0}", rc.PeerAddress);
                        }
                    }
                }
            }

            mltile.nCamUID = nCamID;
            mltile.strCameraName = CameraName;
            mltile.strDeviceName = DeviceName;
            mltile.strIPPort = IPPort;
            mltile.nCellIndex = nCellIndex;
        }

        /// <summary>
        /// Writes a monitor cell's text. An empty camera shows only the cell number, and a camera
        /// shows the device name above the camera name, both in grey. The Tahoma font is set only
        /// on the camera branch, so a cell that once showed a camera keeps that font when later
        /// shown as a number.
        /// </summary>
        private void SetMLTileText(int nRow, int nCol, MLTile mTile)
        {
            if (mTile.nCamUID == Guid.Empty)
            {
                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].Value = mTile.nCellIndex.ToString();
                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].ForeColor = Color.FromArgb(155, 155, 155);
            }
            else
            {
                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].Font = new Font("Tahoma", 8);

                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].ForeColor = Color.FromArgb(155, 155, 155);
                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].Value = mTile.strDeviceName + Environment.NewLine + mTile.strCameraName;
            }
        }        
    }
}
