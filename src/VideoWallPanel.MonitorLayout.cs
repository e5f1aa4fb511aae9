/*
 * Manages the camera layout of the selected wall monitor. It fills the layout grid from a saved
 * Layout, reads the grid back into a Layout for saving, reverts to the stored layout, and moves
 * the selection across wall monitors and layout tiles. The layout grid (MonitorPanel's sheet)
 * keeps an MLTile in each cell's Tag, and the wall grid (wallpanel's sheet) keeps a MonitorTile.
 * The active wall cell decides which monitor a layout is sent to. SetLayout writes the camera list
 * into cells in slot order and GetUpdatedMonitorLayout reads it back, so the two must agree on how
 * slots map to cells. Server work goes out as RequestObj through Del_Request, and each new
 * selection reports its tile's camera through CellClickEventHandler and m_ItemInfo.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;

using FarPoint.Win.Spread.Model;
using CommonMessageForms;

#endregion

namespace VirtualMatrixControl
{
    #region VideoWallPanel Class

    public partial class VideoWallPanel : UserControl
    {
        #region 선언부

        /// <summary>
        /// Writes the camera of each layout-grid tile into MonitorLayout.m_lstCamGUID, changing
        /// that array in place. Cells without a tile leave their slot as it was, which is why
        /// GetTileCameraLayout passes in a fresh zeroed array. How a cell maps to a slot depends on
        /// the pattern: grid patterns use each tile's own cell index, merged patterns count cells
        /// in row-major order, and PH22 has fixed slots.
        /// </summary>
        public void GetUpdatedMonitorLayout(ref Layout MonitorLayout)
        {
            // With no sheet or no active cell the layout is returned unchanged.
            if(MonitorPanel.m_fpSpreadWall_Sheet1 == null ||
                MonitorPanel.m_fpSpreadWall_Sheet1.ActiveColumn == null ||
                MonitorPanel.m_fpSpreadWall_Sheet1.ActiveRow == null
                )
            {
                return;
            }

            //이전의 카메라들을 먼저 가져옴
            uint nLastIndex = 1;
            // Patterns below PATTERN_3 and from PATTERN_4_1 up are treated as plain grids; nCellIndex is
            // 1-based, so index - 1 is checked against the camera array before it is used as a position.
            if(MonitorLayout.m_nPattern < LAYOUT_PATTERN.PATTERN_3 || MonitorLayout.m_nPattern >= LAYOUT_PATTERN.PATTERN_4_1)
            {
                // In grid patterns each tile's slot comes from its 1-based nCellIndex, so the scan
                // order does not matter. For example, a tile with nCellIndex 5 writes slot 4. A
                // tile with nCellIndex 0, or one beyond the array, is skipped by the two checks.
                for(int _i=0;_i < MonitorPanel.nMLRow; _i++)
                {
                    for(int _j=0;_j<MonitorPanel.nMLCol;_j++)
                    {
                        MLTile tile = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[_i, _j].Tag;
                        if(tile != null && tile.nCellIndex - 1 >= 0)
                        {
                            if(tile.nCellIndex - 1 < MonitorLayout.m_lstCamGUID.Length)
                            {
                                nLastIndex = tile.nCellIndex - 1;
                                MonitorLayout.m_lstCamGUID[nLastIndex] = tile.nCamUID;
                            }
                        }   
                    }
                }
            }
            else if(MonitorLayout.m_nPattern >= LAYOUT_PATTERN.PATTERN_3 && MonitorLayout.m_nPattern != LAYOUT_PATTERN.PH22)
            {
                // The g_nMerged values give the 1-based row and column of the large merged tile,
                // plus its row and column span. That tile's camera goes to slot 0, and every other
                // cell fills slots 1 onward in row-major order.
                int nMergedRow = MonitorPanel.g_nMergedRow;
                int nMergedCol = MonitorPanel.g_nMergedCol;
                int nMergedRowSpan = MonitorPanel.g_nMergedRowSpan;
                int nMergedColSpan = MonitorPanel.g_nMergedColSpan;
                
                // The merged area's top-left cell, converted to 0-based, holds the main tile.
                MLTile tile = (MLTile)MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[nMergedRow - 1, nMergedCol - 1].Tag;
                if (tile != null) MonitorLayout.m_lstCamGUID[0] = tile.nCamUID;

                for (int _i=0;_i<MonitorPanel.nMLRow; _i++)
                {
                    for(int _j=0;_j<MonitorPanel.nMLCol;_j++)
                    {
                        tile = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[_i, _j].Tag;

                        // Only cells outside the merged rectangle take a slot. The counter
                        // advances even for an empty cell, so later tiles keep their positions.
                        // Example: 3x3 grid, merged at row 1, column 1 with span 2x2. Cell (0,2)
                        // writes slot 1, (1,2) writes slot 2 and (2,0) writes slot 3.
                        if ( (_i < (nMergedRow - 1) || _i > (nMergedRow - 1 + nMergedRowSpan - 1)) ||
                                (_j < (nMergedCol - 1) || _j > (nMergedCol - 1 + nMergedColSpan - 1)))
                        {
                            nLastIndex++;
                            if (tile != null) MonitorLayout.m_lstCamGUID[nLastIndex - 1] = tile.nCamUID;
                        }
                    }
                }
            }
            else if(MonitorLayout.m_nPattern == LAYOUT_PATTERN.PH22)
            {
                // PH22 reads its two main tiles from cells (0,0) and (0,2) into slots 0 and 1.
                // Rows 0 and 1 are read only at those two cells.
                MLTile tile = (MLTile)MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[0, 0].Tag;

                if (tile != null) MonitorLayout.m_lstCamGUID[0] = tile.nCamUID;
                tile = (MLTile)MonitorPanel.m_fpSpreadWall.ActiveSheet.Cells[0, 2].Tag;
                if (tile != null) MonitorLayout.m_lstCamGUID[1] = tile.nCamUID;

                // From row 2 on, cells fill slots from 2 in row-major order. With nMLCol 4, cell
                // (3,1) goes to slot 2 + 1*4 + 1 = 7.
                for (int _i = 2; _i < MonitorPanel.nMLRow; _i++)
                {
                    for (int _j = 0; _j < MonitorPanel.nMLCol; _j++)
                    {
                        tile = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[_i, _j].Tag;
                        if (tile != null) MonitorLayout.m_lstCamGUID[2 + (_i - 2) * MonitorPanel.nMLCol + _j] = tile.nCamUID;
                    }
                }
            }
        }

        /// <summary>
        /// A copy of the layout holding the cameras that its tiles show now; an empty tile gives Guid.Empty.
        /// </summary>
        private Layout GetTileCameraLayout(Layout MonitorLayout)
        {
            Layout layout = MonitorLayout.Copy();
            // A new zeroed array replaces the copy's camera list. Slots that no tile writes end as
            // Guid.Empty instead of keeping the stored camera, and the selected layout's own array
            // is never written.
            layout.m_lstCamGUID = new Guid[layout.m_lstCamGUID.Length];
            GetUpdatedMonitorLayout(ref layout);
            return layout;
        }

        #endregion 선언부

        #region 레이아웃 메뉴 버튼 이벤트
        /// <summary>
        /// Asks for a name and sends the current tile cameras as a new layout under that name. The
        /// selected layout stays as it is.
        /// </summary>
        void m_btnSaveAs_MouseClick(object sender, MouseEventArgs e)
        {
            FilePathForm form = new FilePathForm("레이아웃 다른이름으로 저장", MSG_IMAGE_TYPE.QUESTION, 0, Screen.FromControl (this));
            form.MessageText = "Name : ";

            // The layout is taken before the dialog opens, so the selection current at the click
            // is the one saved.
            Layout saveMonitorLayout = SelectedMonitorLayout;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // A cancelled dialog or no selected layout sends nothing.
                if(saveMonitorLayout == null) return;

                // The new layout is a copy, so the stored layout keeps its name and its Uuid.
                saveMonitorLayout = GetTileCameraLayout(saveMonitorLayout);
                saveMonitorLayout.Name = form.FilePath;

                // The layout is sent as an Add request; AddMonitorLayout clears its Uuid.
                AddMonitorLayout(saveMonitorLayout);
            }
        }

        /// <summary>
        /// Sends the layout as an Add request for SVM. Clearing the Uuid changes the caller's
        /// object as well, so callers pass a copy when the original must keep its id.
        /// </summary>
        public void AddMonitorLayout(Layout monitorLayout)
        {
            monitorLayout.Uuid = System.Guid.Empty;

            RequestObj reqObject = new RequestObj();
            reqObject.m_nCommand = REQ_TYPE.Add;
            reqObject.m_nSubCommand = SUB_REQ_TYPE.SVM;
            reqObject.m_lstData.Add(monitorLayout);

            Del_Request(ref reqObject);
        }

        /// <summary>
        /// Overwrites the selected layout on the server with the cameras now on the grid.
        /// SelectedMonitorLayout itself is not changed here.
        /// </summary>
        void m_btnSave_MouseClick(object sender, MouseEventArgs e)
        {
            if (SelectedMonitorLayout == null) return;

            RequestObj reqObject = new RequestObj();
            reqObject.m_nCommand = REQ_TYPE.Set;
            reqObject.m_nSubCommand = SUB_REQ_TYPE.SVM;
            // A Set request carries the selected layout with the cameras its tiles show now.
            reqObject.m_lstData.Add(GetTileCameraLayout(SelectedMonitorLayout));

            Del_Request(ref reqObject);
        }

        /// <summary>
        /// After confirmation, reloads the stored layout of the selected wall monitor. It copies
        /// the layout's pattern, screen mode, cameras and Uuid into that monitor's tile, then
        /// rebuilds and reshows the layout grid.
        /// </summary>
        void m_btnRefresh_MouseClick(object sender, MouseEventArgs e)
        {
            DialogResult dr = DialogResult.None;
            TwoBtnForm _readForm = new TwoBtnForm(CommonLib.Language.GetInstance().GetText("IDS_CMS_RETURN_LAST_SAVE"), MSG_IMAGE_TYPE.QUESTION, MSG_FORM_TYPE.YESNO);
            _readForm.ParentScreeen = Screen.FromControl(this);
            _readForm.MessageText = CommonLib.Language.GetInstance().GetText("IDS_CMS_RETURN_LAST_SAVE_QUESTION");
            _readForm.TopMost = true;
            dr = _readForm.ShowDialog();

            // Only an OK result goes on; any other answer leaves the grid as it is.
            if (dr == DialogResult.OK)
            {
                MonitorTile monitorTile = wallpanel.GetSelectedMonitorTileTag();
                if (monitorTile == null || m_Wall == null) return;

                // The layout is looked up in m_DataCenter first and then in m_SVMDataCenter. If
                // neither has it, or the config is not a Layout, nothing changes.
                BaseConfig config = m_DataCenter.GetConfig(monitorTile.nLayoutItemUID);
                if(config == null)
                {
                    config = m_SVMDataCenter.GetConfig(monitorTile.nLayoutItemUID);
                    if(config == null) return;
                }

                Layout refreshLayout = config as Layout;
                if (refreshLayout != null)
                {
                    MonitorTile cTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;

                    cTile.layoutCameraGroup.m_nPattern = refreshLayout.m_nPattern;
                    cTile.nLayoutPattern = refreshLayout.m_nPattern;

                    cTile.nScreenMode = refreshLayout.m_nScreenMode;
                    cTile.layoutCameraGroup.m_nScreenMode = refreshLayout.m_nScreenMode;
                    // The monitor tile takes a copy of the saved layout's cameras, so the stored
                    // layout is left as it was.
                    cTile.layoutCameraGroup.m_lstCamGUID = (Guid[])refreshLayout.m_lstCamGUID.Clone();
                    cTile.layoutCameraGroup.Uuid = refreshLayout.Uuid;

                    // The edited tile is stored back into the active wall cell it was read from.
                    wallpanel.m_fpSpreadWall_Sheet1.Cells[
                    wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex,
                    wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag = cTile;

                    MakeMonitorLayoutSpreadTable(refreshLayout);

                    // Schematic and 360-view layouts go through SetMapLayout and disable the menu
                    // buttons. Clearing bExistRegularLayout makes DragOver refuse RequestObj
                    // drops. All other screen modes use the regular tile grid.
                    if (refreshLayout.m_nScreenMode == SCREEN_MODE.SCREEN_MODE_SCHEMATIC || refreshLayout.m_nScreenMode == SCREEN_MODE.SCREEN_MODE_360VIEW)
                    {
                        SetMapLayout(refreshLayout);
                        m_MonitorLayoutTab.EnableMenuButton(false);
                        bExistRegularLayout = false;
                    }
                    else
                    {
                        bExistRegularLayout = true;
                        SetLayout(refreshLayout);
                        m_MonitorLayoutTab.EnableMenuButton(true);
                    }
                }
            }
        }
        #endregion 레이아웃 메뉴 버튼 이벤트

        #region Layout 이벤트

        /// <summary>
        /// Decides the drop effect for the layout grid. Nothing can be dropped unless the wall is
        /// in DEFAULT mode. Without a regular layout only a Layout is accepted. With one, either a
        /// RequestObj or a Layout is copied in.
        /// </summary>
        private void m_fpSpreadWall_DragOver(object sender, DragEventArgs e)
        {
            WALLMODE nWallMode = GetCurrentWallMode();
            if(nWallMode != WALLMODE.DEFAULT)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if(bExistRegularLayout == false)
            {
                if (e.Data.GetDataPresent(typeof(RequestObj)))
                {
                    e.Effect  = DragDropEffects.None;
                }
                else if (e.Data.GetDataPresent(typeof(Layout)))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else // 일반 layout 변경
            {
                if (e.Data.GetDataPresent(typeof(RequestObj)) || e.Data.GetDataPresent(typeof(Layout)))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else // 장비삭제후 남아있는 엔티디를 끌어놓았을 때 
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Returns the parent Uuid of a camera channel, or Guid.Empty for an unknown or non-camera
        /// channel. Callers look up the result again to find the camera's recorder.
        /// </summary>
        public Guid GetParentUID(Guid uid)
        {
            BaseUnit baseUnit = m_DataCenter.GetChannel(uid);
            if (baseUnit != null)
            {
                if (baseUnit is Camera)
                {
                    Camera camera = (Camera)baseUnit;
                    return camera.ParentUuid;
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Rebuilds the grid for a map-type layout. In DEFAULT wall mode it asks the server to show
        /// that layout, by Uuid, on the monitor of the active wall cell.
        /// </summary>
        public void SetMapLayout(Layout layout)
        {
            if(layout == null)
            {
                return;
            }

            MakeMonitorLayoutSpreadTable(layout);

            WALLMODE nWallMode = GetCurrentWallMode();
            MonitorTile monitorTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;
            if (monitorTile != null && nWallMode == WALLMODE.DEFAULT)
            {
                // m_nSeqId++ gives each request its own sequence number.
                RequestObj reqObj = MatrixCommand.ShowMonitorLayout(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid, Guid.Empty, monitorTile.nSourceIndex, layout.Uuid);
                Del_Request(ref reqObj);
            }
        }

        /// <summary>
        /// Fills the layout grid from the layout's camera list, one tile per slot in row-major
        /// order, and applies the pattern. In DEFAULT wall mode it sends the camera list to the
        /// selected monitor. Finally it selects the first tile and reports it as if clicked.
        /// </summary>
        public void SetLayout(Layout layout)
        {
            if (layout == null)
            {
                return;
            }

            int nRowCount = MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount;
            int nColumnCount = MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount;

            // Every cell is cleared first, so no tile or text from the previous layout remains in
            // cells the new list does not reach.
            for (int _i = 0; _i < nRowCount; _i++)
            {
                for (int _j = 0; _j < nColumnCount; _j++)
                {
                    MonitorPanel.m_fpSpreadWall_Sheet1.Cells[_i, _j].Tag = null;
                    MonitorPanel.m_fpSpreadWall_Sheet1.Cells[_i, _j].Value = "";
                }
            }

            int nRow = 0;
            int nCol = 0;

            uint nCellIndex = 1;

            // A tile is made for every slot, even if its camera is unknown, so empty slots keep
            // their place. nCellIndex is the slot plus one, which the grid branch of
            // GetUpdatedMonitorLayout turns back into the slot. With nMLCol 3, slot 4 lands at
            // (1,1) with nCellIndex 5.
            for (int _n = 0; _n < layout.m_lstCamGUID.Length; _n++)
            {
                BaseUnit camera = m_DataCenter.GetChannel(layout.m_lstCamGUID[_n]);
                MLTile tile = new MLTile();

                if (camera != null)
                {
                    Camera newCamera = camera as Camera;
                    if (newCamera != null)
                    {
                        tile.nCamUID = newCamera.Uuid;
                        tile.strCameraName = newCamera.Name;
                        tile.strIPPort = string.Format("{0}", newCamera.PeerAddress);
                    }
                }

                // The recorder name comes from the camera's parent; an unknown camera gives
                // Guid.Empty, and then no device name is set.
                BaseUnit recorder = m_DataCenter.GetChannel(GetParentUID(layout.m_lstCamGUID[_n]));
                if (recorder != null)
                {
                    Recorder rec = recorder as Recorder;
                    if (rec != null)
                    {
                        tile.strDeviceName = rec.Name;
                    }
                }

                tile.nCellIndex = nCellIndex++;

                SetMLTileText(nRow, nCol, tile);
                // The cell keeps its own copy of the tile.
                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].Tag = tile.Copy();
                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].BackColor = Color.FromArgb(68, 68, 68);

                // At the last layout column the position wraps to the start of the next row.
                if (nCol + 1 == MonitorPanel.nMLCol)
                {
                    nRow++;
                    nCol = 0;
                }
                else nCol++;

                // Placement stops once the position leaves the sheet, so slots beyond the grid get
                // no cell.
                if (nRow >= MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount || nCol >= MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount) break;
            }

            MakeMonitorLayoutSpreadTable(layout);

            WALLMODE nWallMode = GetCurrentWallMode();
            if(nWallMode == WALLMODE.DEFAULT)
            {
                CommonLib.SVM.MonitorLayoutInfoEx sendLayout = new CommonLib.SVM.MonitorLayoutInfoEx();

                sendLayout.m_nPattern = layout.m_nPattern;
                sendLayout.m_nMonitorIndex = SelectedMonitorTile.nSourceIndex;
                sendLayout.m_nMonitorItemType = MONITOR_ITEM_TYPE.Layout;

                // ToArray sends a separate array, so the request does not share the layout's
                // camera list.
                sendLayout.m_arrCamUUID = layout.m_lstCamGUID.ToArray();
                RequestObj reqObj = MatrixCommand.ShowMonitorLayout(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid, Guid.Empty, sendLayout);
                Del_Request(ref reqObj);
            }

            // Cell (0,0) becomes the active selection, and its camera, or Guid.Empty for an empty
            // cell, is reported.
            MonitorPanel.m_fpSpreadWall_Sheet1.SetActiveCell(0, 0);
            MonitorPanel.m_fpSpreadWall_Sheet1.AddSelection(0, 0, 1, 1);

            MLTile selectedTile = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0, 0].Tag;

            if (CellClickEventHandler != null)
            {
                Guid camUID = Guid.Empty;

                if(selectedTile != null)
                {
                    camUID = selectedTile.nCamUID;
                }
                CellClickEventHandler(camUID, new EventArgs());
            }

            if (selectedTile != null)
            {
                m_ItemInfo.SetCameraInformation(selectedTile);
            }
            else
            {
                m_ItemInfo.ClearCameraInformation();
            }
        }

        /// <summary>
        /// Selects the wall cell of a 1-based monitor number counted in row-major order, then loads
        /// that monitor's layout. With 3 columns, monitor 5 is index 4 at row 1, column 1. Zero, or
        /// a number above nRow*nCol, does nothing.
        /// </summary>
        public void SelectWallMonitor(int nMonitorIndex)
        {
            if (nMonitorIndex == 0 || wallpanel.nRow * wallpanel.nCol < nMonitorIndex) return;

            wallpanel.m_fpSpreadWall_Sheet1.ClearSelection();

            int nCellIndex = 0;

            for (int _r = 0; _r < wallpanel.nRow; _r++)
            {
                for (int _c = 0; _c < wallpanel.nCol; _c++)
                {
                    // The break leaves only the inner loop; later rows cannot match again because
                    // the counter has already passed the target.
                    if (nMonitorIndex - 1 == nCellIndex)
                    {
                        wallpanel.m_fpSpreadWall_Sheet1.SetActiveCell(_r, _c);
                        wallpanel.m_fpSpreadWall_Sheet1.AddSelection(_r, _c, 1, 1);
                        nCellIndex++;
                        break;
                    }
                    else
                    {
                        nCellIndex++;
                    }
                }
            }

            // The selection just added is read back to get the row and column handed to
            // SelectMonitorLayout.
            CellRange cell = wallpanel.m_fpSpreadWall_Sheet1.GetSelection(0);
            if (cell == null) return;
            SelectMonitorLayout(cell.Row, cell.Column);
        }

        /// <summary>
        /// Moves the wall selection one cell forward in row-major order. On a 2x3 wall, (0,2) goes
        /// to (1,0). The last cell stays selected because the next row equals nRow.
        /// </summary>
        public void SelectNextWallMonitor()
        {
            CellRange selectedRange = wallpanel.m_fpSpreadWall_Sheet1.GetSelection(0);
            if (selectedRange == null) return;

            int nRow = selectedRange.Row;
            int nCol = selectedRange.Column;
            int nNextRow = 0;
            int nNextCol = 0;

            if ((nCol + 1) >= wallpanel.nCol)
            {
                nNextRow = nRow + 1;
                nNextCol = 0;
            }
            else
            {
                nNextRow = nRow;
                nNextCol = nCol + 1;
            }

            if (nNextRow == wallpanel.nRow) return;
            wallpanel.m_fpSpreadWall_Sheet1.ClearSelection();
            wallpanel.m_fpSpreadWall_Sheet1.SetActiveCell(nNextRow, nNextCol);
            wallpanel.m_fpSpreadWall_Sheet1.AddSelection(nNextRow, nNextCol, 1, 1);

            SelectMonitorLayout(nNextRow, nNextCol);
        }

        /// <summary>
        /// Moves the wall selection one cell back in row-major order, wrapping from column 0 to the
        /// last column of the row above. At (0,0) the row would be -1, so nothing changes.
        /// </summary>
        public void SelectPreWallMonitor()
        {
            CellRange selectedRange = wallpanel.m_fpSpreadWall_Sheet1.GetSelection(0);
            if (selectedRange == null) return;

            int nRow = selectedRange.Row;
            int nCol = selectedRange.Column;
            int nPreRow = 0;
            int nPreCol = 0;

            if ((nCol - 1) < 0)
            {
                nPreCol = wallpanel.nCol - 1;
                nPreRow = nRow - 1;
            }
            else
            {
                nPreCol = nCol - 1;
                nPreRow = nRow;
            }
            if (nPreRow < 0) return;
            wallpanel.m_fpSpreadWall_Sheet1.ClearSelection();
            wallpanel.m_fpSpreadWall_Sheet1.SetActiveCell(nPreRow, nPreCol);
            wallpanel.m_fpSpreadWall_Sheet1.AddSelection(nPreRow, nPreCol, 1, 1);

            SelectMonitorLayout(nPreRow, nPreCol);
        }

        /// <summary>
        /// Reports whether a layout cell lies inside a span and, if so, gives the span's start row,
        /// start column and size. The outputs are reset to 0 first, so a false result, including
        /// for a position off the sheet, leaves them all 0.
        /// </summary>
        private bool IsMergedCell(int nSelectedRow, int nSelectedCol, ref int nColStart, ref int nRowStart,
            ref int nColumnCount, ref int nRowCount)
        {
            nColumnCount = 0;
            nRowCount = 0;
            nColStart = 0;
            nRowStart = 0;
            bool bMergedCell = false;

            if (MonitorPanel.m_fpSpreadWall_Sheet1.ColumnCount <= nSelectedCol ||
                MonitorPanel.m_fpSpreadWall_Sheet1.RowCount <= nSelectedRow ||
                nSelectedCol < 0 || nSelectedRow < 0)
            {
                return false;
            }

            FarPoint.Win.Spread.Model.CellRange spanRange = MonitorPanel.m_fpSpreadWall_Sheet1.GetSpanCell(nSelectedRow, nSelectedCol);
            if ((spanRange != null) &&
                (spanRange.Column <= nSelectedCol) &&
                (spanRange.Column + spanRange.ColumnCount > nSelectedCol) &&
                (spanRange.Row <= nSelectedRow) && spanRange.Row + spanRange.RowCount > nSelectedRow)
            {
                bMergedCell = true;
                nRowStart = spanRange.Row;
                nColStart = spanRange.Column;
                nColumnCount = spanRange.ColumnCount;
                nRowCount = spanRange.RowCount;
            }

            return bMergedCell;
        }

        /// <summary>
        /// Moves the layout-grid selection one step in the given direction, stepping over merged
        /// tiles by their span. PH101, PH102 and PH103 use fixed targets next to their merged
        /// tiles. A target outside the grid leaves the selection as it is; otherwise the new tile
        /// is selected and reported as SetLayout does.
        /// </summary>
        public void MoveTileSelection(CONTROLLER_SUBCOMMAND directionCommand)
        {
            CellRange selectedRange = MonitorPanel.m_fpSpreadWall_Sheet1.GetSelection(0);
            if (selectedRange == null) return;
            int nRow = selectedRange.Row;
            int nCol = selectedRange.Column;

            bool mergedTile = false;
            int columnCount = 0;
            int rowCount = 0;
            int desRow = nRow;
            int desCol = nCol;
            int nColStart = 0;
            int nRowStart = 0;

            mergedTile = IsMergedCell(nRow, nCol, ref nColStart, ref nRowStart, ref columnCount, ref rowCount);

            switch (directionCommand)
            {
                #region CELLRIGHT
                case CONTROLLER_SUBCOMMAND.CELLRIGHT: // DX Keyboard Cell Right
                    if (mergedTile)
                    {
                        // From a merged tile the move skips its whole width, counted from the
                        // selected column.
                        desCol += columnCount;
                    }
                    else
                    {
                        // When the right neighbour is merged, the move skips its width. The PH10x
                        // patterns go straight to cell (1,1).
                        if (IsMergedCell(desRow, desCol + 1, ref nColStart, ref nRowStart, ref columnCount, ref rowCount))
                        {
                            if (MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH101 ||
                                MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH102 ||
                                MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH103
                                )
                            {
                                desCol = 1;
                                desRow = 1;
                            }
                            else
                            {
                                desCol += columnCount;
                            }
                        }
                        else
                        {
                            desCol++;
                        }
                    }
                    break;
                #endregion CELLRIGHT
                #region CELLLEFT
                case CONTROLLER_SUBCOMMAND.CELLLEFT: // DX Keyboard Cell Left
                    if (mergedTile)
                    {
                        if (MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH101 ||
                                MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH102 ||
                                MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH103
                                )
                        {
                            desCol = 0;
                            desRow = 1;
                        }
                        else
                        {
                            // From a merged tile the column moves left by the tile's width; the
                            // PH10x patterns go to (0,1).
                            desCol -= columnCount;
                        }
                    }
                    else
                    {
                        // When the left neighbour is merged, the move lands on its top row and
                        // moves left by its width. Example: from (2,3) with a span starting at
                        // (1,1) of width 2, the target is (1,1).
                        if (IsMergedCell(desRow, desCol - 1, ref nColStart, ref nRowStart, ref columnCount, ref rowCount))
                        {

                            desRow = nRowStart;
                            desCol -= columnCount;
                        }
                        else
                        {
                            desCol--;
                        }
                    }
                    break;
                #endregion CELLLEFT
                #region CELLUP

                case CONTROLLER_SUBCOMMAND.CELLUP: // DX Keyboard Cell Up
                    if (mergedTile)
                    {
                        if (MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH101 ||
                                MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH102 ||
                                MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH103
                            )
                        {
                            desRow = 0;
                        }
                        else
                        {
                            desRow -= rowCount;
                        }
                    }
                    else
                    {
                        int nCheckRow = desRow - 1;
                        int nCheckCol = desCol;
                        // In PH22 the cell above column 3 is checked at column 2.
                        if (MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH22)
                        {
                            if (nCheckCol == 3)
                            {
                                nCheckCol = 2;
                            }
                        }

                        // When the cell above is merged, the move goes up by its height to its
                        // start column. Example: from (2,1) below a span at (0,0) of height 2, the
                        // target is (0,0).
                        if (IsMergedCell(nCheckRow, nCheckCol, ref nColStart, ref nRowStart, ref columnCount, ref rowCount))
                        {
                            desRow -= rowCount;
                            desCol = nColStart;
                        }
                        else
                        {
                            desRow--;
                        }
                    }
                    break;
                #endregion CELLUP

                #region CELLDOWN
                case CONTROLLER_SUBCOMMAND.CELLDOWN: // DX Keyboard Cell Down
                    if (mergedTile)
                    {
                        desRow += rowCount;
                    }
                    else
                    {
                        // When the cell below is merged, the row moves down by its height, or to
                        // row 1 for the PH10x patterns, and the column goes to the span's start
                        // column.
                        if (IsMergedCell(desRow + 1, desCol, ref nColStart, ref nRowStart, ref columnCount, ref rowCount))
                        {
                            if (MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH101 ||
                                MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH102 ||
                                MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PH103
                                )
                            {
                                desRow = 1;
                            }
                            else
                            {
                                desRow += rowCount;
                            }

                            desCol = nColStart;
                        }
                        else
                        {
                            desRow++;
                        }
                    }
                    break;
                    #endregion CELLDOWN
            }

            // Moves that leave the grid are ignored, so the edges stop the selection.
            if (desRow >= MonitorPanel.m_fpSpreadWall_Sheet1.RowCount ||
                desCol >= MonitorPanel.m_fpSpreadWall_Sheet1.ColumnCount || desRow < 0 || desCol < 0)
            {
                return;
            }

            MonitorPanel.m_fpSpreadWall_Sheet1.ClearSelection();
            MonitorPanel.m_fpSpreadWall_Sheet1.SetActiveCell(desRow, desCol);
            MonitorPanel.m_fpSpreadWall_Sheet1.AddSelection(desRow, desCol, 1, 1);

            MLTile selectedTile = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[desRow, desCol].Tag;

            if (CellClickEventHandler != null)
            {
                Guid camUID = Guid.Empty;

                if(selectedTile != null)
                {
                    camUID = selectedTile.nCamUID;
                }
                CellClickEventHandler(camUID, new EventArgs());
            }

            if (selectedTile != null)
            {
                m_ItemInfo.SetCameraInformation(selectedTile);
            }
            else
            {
                m_ItemInfo.ClearCameraInformation();
            }
        }

        /// <summary>
        /// Puts the camera from a system-keyboard request onto the selected layout tile and opens
        /// its media on that cell. It first closes the media of any other tile that shows the same
        /// camera, or reopens the camera that is swapped out. Nothing happens without a selected
        /// layout, an assigned wall monitor, or a MediaReq as the request's first item.
        /// </summary>
        public void ShowCameraBySystemKeyboard(RequestObj ReqObj)
        {
            CellRange selectedRange = MonitorPanel.m_fpSpreadWall_Sheet1.GetSelection(0);
            if (selectedRange == null) return;

            int nRow = selectedRange.Row;
            int nCol = selectedRange.Column;

            MonitorTile monitorTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;
            {
                if(SelectedMonitorLayout != null)
                {
                    if (monitorTile != null && monitorTile.strItemInfo != "Unassigned")
                    {
                        if (ReqObj.m_lstData.Count == 0) return;

                        MLTile newTile = new MLTile();

                        MediaReq mediaReq = ReqObj.m_lstData[0] as MediaReq;
                        uint cIndex = 0;
                        if(mediaReq != null)
                        {
                            BaseUnit baseUnit = m_DataCenter.GetChannel(mediaReq.Uuid);

                            if (baseUnit != null)
                            {
                                // A known channel that is not a camera stops here. An unknown
                                // channel continues with the new tile's camera left unset.
                                if (baseUnit.ChannelType != CHANNEL_TYPE.CAMERA) return;

                                Camera tempCamera = baseUnit as Camera;
                                if (tempCamera != null)
                                {
                                    string strIP = "";
                                    ushort nPort = 0;
                                    tempCamera.NetInfo.GetAddress(ADDRESS_TYPE.DEFAULT, out strIP, out nPort);

                                    newTile.nCamUID = tempCamera.Uuid;
                                    newTile.strCameraName = tempCamera.Name;
                                    newTile.strIPPort = string.Format("{0}:{1}", strIP, nPort);

                                    // The tile is marked as playback when the request asks for the
                                    // SS_KEYFRAME stream.
                                    newTile.bPlayback = mediaReq.m_nStreamType == STREAM_TYPE.SS_KEYFRAME;
                                }
                            }

                            Recorder recorder = m_DataCenter.GetChannel(GetParentUID(mediaReq.Uuid)) as Recorder;
                            if (recorder != null)
                            {
                                newTile.strDeviceName = recorder.Name;
                            }

                            // The tile already in the selected cell decides whether the new camera
                            // fills an empty tile or replaces one.
                            MLTile tempTile = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].Tag;

                            if (tempTile != null)
                            {
                                newTile.nCellIndex = tempTile.nCellIndex;
                                cIndex = tempTile.nCellIndex;

                                // For an empty tile, RemoveExistTile returns any other tile
                                // showing this camera. The media on that tile's cell is closed,
                                // unless its cell index is 0.
                                if (tempTile.nCamUID == Guid.Empty)
                                {
                                    uint nReleaseIndex = 0;

                                    MLTile retTile = RemoveExistTile(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount, MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, newTile.nCamUID);

                                    if (retTile != null)
                                    {// 예전 타일에서 현재 타일로 변환이 되었다.
                                        nReleaseIndex = retTile.nCellIndex;

                                        if (nReleaseIndex != 0)
                                        {
                                            ReqSVMMediaClose(retTile.bPlayback, monitorTile.nWallMonitorIndex, nReleaseIndex, retTile.nMediaUID);
                                        }
                                    }
                                }
                                else
                                {
                                    // For a tile that already has a camera, SwicthTile may return
                                    // a tile. That tile's camera is opened again on its own cell,
                                    // with the same media id and a stream type chosen from its
                                    // playback flag.
                                    MLTile changeTile = SwicthTile(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount, MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, newTile.nCamUID, tempTile);

                                    if (changeTile != null)
                                    {
                                        MediaReq sendReq = new MediaReq();
                                        sendReq.Uuid = changeTile.nCamUID;
                                        sendReq.m_nMediaID = changeTile.nMediaUID;
                                        sendReq.m_nStreamType = (changeTile.bPlayback == true) ? STREAM_TYPE.SS_KEYFRAME : STREAM_TYPE.DS_UNICAST;

                                        ReqSVMMediaOpen(sendReq, monitorTile.nWallMonitorIndex, changeTile.nCellIndex, changeTile.nCamUID);
                                    }
                                }
                            }
                            else
                            {
                                // A cell without a tile gets a 1-based row-major index. With 4
                                // columns, cell (1,2) gets 4*1 + 3 = 7.
                                newTile.nCellIndex = (uint)(MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount * nRow + (nCol + 1));

                                cIndex = newTile.nCellIndex;

                                uint nReleaseIndex = 0;

                                MLTile retTile = RemoveExistTile(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount, MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, newTile.nCamUID);

                                if (retTile != null)
                                {
                                    nReleaseIndex = retTile.nCellIndex;

                                    if (nReleaseIndex != 0)
                                    {
                                        ReqSVMMediaClose(retTile.bPlayback, monitorTile.nWallMonitorIndex, nReleaseIndex, retTile.nMediaUID);
                                    }
                                }
                            }

                            // The new tile's text and a copy of the tile are stored in the
                            // selected cell before its media is opened on cIndex.
                            SetMLTileText(nRow, nCol, newTile);
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].Tag = newTile.Copy();

                            ReqSVMMediaOpen(mediaReq, monitorTile.nWallMonitorIndex, cIndex);
                        }
                    }
                }
            }
        }
        #endregion Layout 이벤트
    } 
    #endregion VideoWallPanel Class
}
