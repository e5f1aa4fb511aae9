/*
 * Handles drag-and-drop and mouse editing on two spreadsheet grids. In the wall grid (wallpanel),
 * cells carry MonitorTile tags; in the monitor grid (MonitorPanel), cells carry MLTile tags for
 * the camera tiles of the active wall cell's monitor. A drop is routed by its payload: one media
 * request goes to ShowCamera, several go to SetDragedItem, and a Layout goes to SetConsoleLayout.
 * ShowCamera uses RemoveExistTile and SwicthTile so a camera ends up in one tile, then sends show
 * or clear commands through ReqSVMMediaOpen and ReqSVMMediaClose, while SetDragedItem sends a
 * single monitor layout command. Every command takes the next m_nSeqId and is passed to
 * Del_Request, and all drop paths read the MonitorTile from the wall grid's active cell, which
 * SetInitMonitorLayout sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using CommonLib.Channels;
using CommonLib;
using CommonMessageForms;
using DllSetupViewMan;
using CommonLib.SVM;
using CommonLib.Control;

namespace VirtualMatrixControl
{
    public partial class VideoWallPanel : UserControl
    {
        /// <summary>
        /// Places the first media request of a drop on the monitor-grid cell under the cursor. The
        /// drop only takes effect when the active wall cell holds an assigned MonitorTile that
        /// belongs to the selected monitor layout.
        /// </summary>
        public void ShowCamera(RequestObj ReqObj)
        {
            // The cursor position, not the drag event coordinates, picks the target cell, and the
            // hit result is kept in m_MonitorHitInfo.
            Point pos = MonitorPanel.m_fpSpreadWall.PointToClient(Cursor.Position);
            m_MonitorHitInfo = MonitorPanel.m_fpSpreadWall.HitTest(pos.X, pos.Y);
            if (m_MonitorHitInfo == null)
            {
                return;
            }

            // The MonitorTile comes from the wall grid's active cell, not from the drop point, and
            // its nWallMonitorIndex addresses every command sent below.
            MonitorTile monitorTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;

            if (SelectedMonitorLayout != null && monitorTile != null && monitorTile.strItemInfo != "Unassigned" && monitorTile.nLayoutItemUID == SelectedMonitorLayout.Uuid)
            {

                int row = m_MonitorHitInfo.ViewportInfo.Row;
                int column = m_MonitorHitInfo.ViewportInfo.Column;
                // An empty request list changes nothing.
                if (ReqObj.m_lstData.Count == 0)
                {
                    return;
                }
                MLTile mlTile = new MLTile();
                // Only the first entry is used. If it is not a MediaReq, the drop does nothing.
                CommonLib.Control.MediaReq mreq = ReqObj.m_lstData[0] as CommonLib.Control.MediaReq;
                uint cellIndex = 0;
                if (mreq != null)
                {
                    BaseUnit baseUnit = m_DataCenter.GetChannel(mreq.Uuid);
                    CommonLib.Channels.Camera camera;
                    if (baseUnit != null)
                    {
                        // A channel that exists but is not a camera aborts the drop before the
                        // grid changes.
                        if (baseUnit.ChannelType != CHANNEL_TYPE.CAMERA)
                        {
                            return;
                        }
                        camera = baseUnit as CommonLib.Channels.Camera;
                        if (camera != null)
                        {
                            mlTile.nCamUID = camera.Uuid;
                            mlTile.strCameraName = camera.Name;

                            // The address here is PeerAddress alone, while SetDragedItem builds
                            // ip:port from NetInfo.
                            mlTile.strIPPort =
                           string.Format("{0}", camera.PeerAddress);

                            mlTile.nMediaUID = mreq.m_nMediaID;
                            // This flag later decides whether ShowPlayback or ShowCamera is used
                            // when the tile is cleared or swapped.
                            mlTile.bPlayback = mreq.m_nStreamType == STREAM_TYPE.CMD_STREAM_TYPE_PLAYBACK;
                        }
                    }
                    // The device name comes from the parent channel and is only set when that
                    // parent is a Recorder.
                    BaseUnit devcie = m_DataCenter.GetChannel(GetParentUID(mreq.Uuid));
                    if (devcie != null)
                    {
                        CommonLib.Channels.Recorder recorder = devcie as CommonLib.Channels.Recorder;
                        if (recorder != null)
                        {
                            mlTile.strDeviceName = recorder.Name;
                        }
                    }


                    // The target cell's current tile decides the mode. An existing tile keeps its
                    // cell index, and an existing camera in it triggers a swap.
                    MLTile mltileInfo = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[row, column].Tag;
                    if (mltileInfo != null)
                    {
                        mlTile.nCellIndex = mltileInfo.nCellIndex;
                        // cellIndex is the tile index sent in the open command at the end of the
                        // method.
                        cellIndex = mltileInfo.nCellIndex;  // Replay Cell index copy.

                        // The target tile has no camera, so if the dragged camera already shows in
                        // another cell, that cell is cleared and its media closed, leaving the
                        // camera in one tile only. A removed tile whose index is 0 is cleared in
                        // the grid without a close command.
                        if (mltileInfo.nCamUID == Guid.Empty)
                        {
                            MLTile removedTile = RemoveExistTile(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount, MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, mlTile.nCamUID);
                            if (removedTile != null && removedTile.nCellIndex != 0)
                            {
                                ReqSVMMediaClose(removedTile.bPlayback, monitorTile.nWallMonitorIndex, removedTile.nCellIndex, removedTile.nMediaUID);
                            }
                        }
                        else
                        {
                            // The target already shows a camera, so SwicthTile moves the target's
                            // old tile into the cell where the dragged camera was and gives it
                            // that cell's index, and the moved camera is reopened there. If the
                            // dragged camera shows nowhere else, nothing moves and the old camera
                            // is simply replaced by the open at the end.
                            MLTile switchedTile = SwicthTile(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount, MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, mlTile.nCamUID, mltileInfo);
                            if (switchedTile != null)
                            {
                                // The open request for the moved tile is rebuilt from its stored
                                // state: camera id, media id, and main or playback stream.
                                MediaReq mreqSwitch = new MediaReq();
                                mreqSwitch.Uuid = switchedTile.nCamUID;
                                mreqSwitch.m_nMediaID = switchedTile.nMediaUID;
                                mreqSwitch.m_nStreamType = switchedTile.bPlayback ? STREAM_TYPE.CMD_STREAM_TYPE_PLAYBACK : STREAM_TYPE.CMD_STREAM_TYPE_MAIN;

                                // The four-argument overload takes switchedTile.nCamUID for the
                                // parent and child ids instead of the request's camera.
                                ReqSVMMediaOpen(mreqSwitch, monitorTile.nWallMonitorIndex, switchedTile.nCellIndex, switchedTile.nCamUID);
                            }
                        }
                    }
                    else
                    {
                        // A cell with no tile gets a 1-based row-major index. For example, with 4
                        // columns, row 1 and column 2 give 4*1 + 3 = 7.
                        cellIndex = (uint)(MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount * row + (column + 1));
                        mlTile.nCellIndex = cellIndex;

                        MLTile removedTile = RemoveExistTile(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount, MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, mlTile.nCamUID);
                        if (removedTile != null && removedTile.nCellIndex != 0)
                        {
                            ReqSVMMediaClose(removedTile.bPlayback, monitorTile.nWallMonitorIndex, removedTile.nCellIndex, removedTile.nMediaUID);
                        }
                    }
                    SetMLTileText(row, column, mlTile);

                    // The tag is written after the swap or removal above, so the target cell ends
                    // up holding the new camera's tile.
                    MonitorPanel.m_fpSpreadWall_Sheet1.Cells[row, column].Tag = mlTile.Copy();
                    // The open is sent last, after the grid shows the new camera and any displaced
                    // media has been closed or reopened.
                    ReqSVMMediaOpen(mreq, monitorTile.nWallMonitorIndex, cellIndex);
                }
            }
        }
        /// <summary>
        /// Builds a show command for one tile of a wall monitor and passes it to Del_Request. A
        /// main stream becomes ShowCamera, a playback stream becomes ShowPlayback with the media
        /// id, and the parent id comes from GetParentUID. m_Wall, SelectedWallLayout and
        /// SelectedMonitorLayout must be set.
        /// </summary>
        public void ReqSVMMediaOpen(CommonLib.Control.MediaReq mediaReq, uint nWallMonitorIndex, uint nTileIndex)
        {
            RequestObj selectedReqObj = null;

            Guid nParentUID = GetParentUID(mediaReq.Uuid);
            Guid nChildUID = mediaReq.Uuid;

            // For a stream type other than main or playback, no command is built and
            // selectedReqObj is still null when it is passed on.
            if (mediaReq.m_nStreamType == STREAM_TYPE.CMD_STREAM_TYPE_MAIN)
            {
                // m_nSeqId++ sends the current sequence number and advances it, so each command
                // gets a fresh one.
                selectedReqObj = MatrixCommand.ShowCamera(m_Wall.ParentUuid,
                                                          m_nSeqId++,
                                                          m_Wall.Uuid,
                                                          SelectedWallLayout.Uuid,
                                                          nWallMonitorIndex,
                                                          SelectedMonitorLayout.Uuid,
                                                          nTileIndex,
                                                          nParentUID,
                                                          nChildUID);
            }
            else if (mediaReq.m_nStreamType == STREAM_TYPE.CMD_STREAM_TYPE_PLAYBACK)
            {
                selectedReqObj = MatrixCommand.ShowPlayback(m_Wall.ParentUuid,
                                                           m_nSeqId++,
                                                           m_Wall.Uuid,
                                                           SelectedWallLayout.Uuid,
                                                           nWallMonitorIndex,
                                                           SelectedMonitorLayout.Uuid,
                                                           nTileIndex,
                                                           nParentUID,
                                                           nChildUID,
                                                           mediaReq.m_nMediaID);
            }
            if (mediaReq != null)
            {
                Del_Request(ref selectedReqObj);
            }
        }
        /// <summary>
        /// Works like the three-argument overload, except that a non-empty nSwitchCamUID replaces
        /// the request's camera for the parent and child ids. Stream type and media id still come
        /// from mediaReq.
        /// </summary>
        public void ReqSVMMediaOpen(CommonLib.Control.MediaReq mediaReq, uint nWallMonitorIndex, uint nTileIndex, Guid nSwitchCamUID)
        {
            RequestObj selectedReqObj = null;

            // With nSwitchCamUID empty, both ids resolve exactly as in the three-argument
            // overload.
            Guid nParentUID = (nSwitchCamUID == Guid.Empty) ? GetParentUID(mediaReq.Uuid) : GetParentUID(nSwitchCamUID);
            Guid nChildUID = (nSwitchCamUID == Guid.Empty) ? mediaReq.Uuid : nSwitchCamUID;

            if (mediaReq.m_nStreamType == STREAM_TYPE.CMD_STREAM_TYPE_MAIN)
            {
                selectedReqObj = MatrixCommand.ShowCamera(m_Wall.ParentUuid,
                                                          m_nSeqId++,
                                                          m_Wall.Uuid,
                                                          SelectedWallLayout.Uuid,
                                                          nWallMonitorIndex,
                                                          SelectedMonitorLayout.Uuid,
                                                          nTileIndex,
                                                          nParentUID,
                                                          nChildUID);
            }
            else if (mediaReq.m_nStreamType == STREAM_TYPE.CMD_STREAM_TYPE_PLAYBACK)
            {
                selectedReqObj = MatrixCommand.ShowPlayback(m_Wall.ParentUuid,
                                                           m_nSeqId++,
                                                           m_Wall.Uuid,
                                                           SelectedWallLayout.Uuid,
                                                           nWallMonitorIndex,
                                                           SelectedMonitorLayout.Uuid,
                                                           nTileIndex,
                                                           nParentUID,
                                                           nChildUID,
                                                           mediaReq.m_nMediaID);
            }
            if (mediaReq != null)
            {
                Del_Request(ref selectedReqObj);
            }
        }
        /// <summary>
        /// Clears a tile by sending the same show command with empty parent and child ids.
        /// bPlayback picks ShowPlayback, which also carries the media id being closed.
        /// </summary>
        public void ReqSVMMediaClose(bool bPlayback, uint nWallMonitorIndex, uint nTileIndex, uint nMediaUID)
        {
            RequestObj selectedReqObj = null;

            if (bPlayback == false)
            {
                selectedReqObj = MatrixCommand.ShowCamera(m_Wall.ParentUuid,
                                                         m_nSeqId++,
                                                         m_Wall.Uuid,
                                                         SelectedWallLayout.Uuid,
                                                         nWallMonitorIndex,
                                                         SelectedMonitorLayout.Uuid,
                                                         nTileIndex,
                                                         Guid.Empty,
                                                         Guid.Empty);
            }
            else if (bPlayback == true)
            {
                selectedReqObj = MatrixCommand.ShowPlayback(m_Wall.ParentUuid,
                                                           m_nSeqId++,
                                                           m_Wall.Uuid,
                                                           SelectedWallLayout.Uuid,
                                                           nWallMonitorIndex,
                                                           SelectedMonitorLayout.Uuid,
                                                           nTileIndex,
                                                           Guid.Empty,
                                                           Guid.Empty,
                                                           nMediaUID);
            }
            // Unlike the open overloads, the command is always passed on, because one of the two
            // branches always runs.
            Del_Request(ref selectedReqObj);
        }
        /// <summary>
        /// Fills consecutive monitor-grid cells with several dropped cameras, starting at the cell
        /// under the cursor. It then sends one monitor layout command for the whole monitor instead
        /// of one open command per tile. It applies the same active-cell and selected-layout checks
        /// as ShowCamera.
        /// </summary>
        public void SetDragedItem(RequestObj ReqObj)
        {
            Point pos = MonitorPanel.m_fpSpreadWall.PointToClient(Cursor.Position);
            m_MonitorHitInfo = MonitorPanel.m_fpSpreadWall.HitTest(pos.X, pos.Y);
            if (m_MonitorHitInfo == null)
            {
                return;
            }

            MonitorTile monitorTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;

            if (SelectedMonitorLayout != null && monitorTile != null && monitorTile.strItemInfo != "Unassigned" && monitorTile.nLayoutItemUID == SelectedMonitorLayout.Uuid)
            {
                int row = m_MonitorHitInfo.ViewportInfo.Row;
                int column = m_MonitorHitInfo.ViewportInfo.Column;

                // Entries that are not MediaReq are skipped without using a cell, so the next
                // camera lands in the same cell.
                for (int i = 0; i < ReqObj.m_lstData.Count; i++)
                {
                    CommonLib.Control.MediaReq mreq = ReqObj.m_lstData[i] as CommonLib.Control.MediaReq;
                    if (mreq != null)
                    {
                        MLTile mlTile = new MLTile();
                        // A channel id the data center doesn't return still produces a tile,
                        // filled only by the device lookup below.
                        BaseUnit baseUnit = m_DataCenter.GetChannel(mreq.Uuid);
                        if (baseUnit != null)
                        {
                            if (baseUnit.ChannelType != CHANNEL_TYPE.CAMERA)
                            {
                                // A non-camera channel stops the loop; the layout command after
                                // the loop carries the tiles filled so far.
                                break;
                            }
                            CommonLib.Channels.Camera camera = baseUnit as CommonLib.Channels.Camera;
                            if (camera != null)
                            {
                                string strIP = "";
                                ushort nPort = 0;
                                // The address is the DVR network address, formatted as ip:port.
                                camera.NetInfo.GetAddress(ADDRESS_TYPE.CMD_ADDRESS_NET_DVR, out strIP, out nPort);
                                mlTile.nCamUID = camera.Uuid;
                                mlTile.strCameraName = camera.Name;
                                mlTile.strIPPort =
                               string.Format("{0}:{1}", strIP, nPort);
                            }
                        }
                        BaseUnit devcie = m_DataCenter.GetChannel(GetParentUID(mreq.Uuid));
                        if (devcie != null)
                        {
                            CommonLib.Channels.Recorder recorder = devcie as CommonLib.Channels.Recorder;
                            if (recorder != null)
                            {
                                mlTile.strDeviceName = recorder.Name;
                            }
                        }

                        MLTile mltileInfo = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[row, column].Tag;
                        // As in ShowCamera, an existing target tile keeps its cell index and
                        // either frees the camera's old cell or swaps with it. No open or close
                        // command is sent here; the layout command after the loop carries the
                        // result.
                        if (mltileInfo != null)
                        {
                            mlTile.nCellIndex = mltileInfo.nCellIndex;

                            if (mltileInfo.nCamUID == Guid.Empty)
                            {
                                RemoveExistTile(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount, MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, mlTile.nCamUID);
                            }
                            else
                            {
                                SwicthTile(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount, MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, mlTile.nCamUID, mltileInfo);
                            }
                        }
                        else
                        {
                            // This is the same 1-based row-major index as in ShowCamera.
                            mlTile.nCellIndex = (uint)(MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount * row + (column + 1));

                            RemoveExistTile(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount, MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, mlTile.nCamUID);
                        }
                        SetMLTileText(row, column, mlTile);

                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[row, column].Tag = mlTile.Copy();


                        // Advances row-major, wrapping past the last column to column 0 of the
                        // next row. For example, with 3 columns, the cell after (0,2) is (1,0).
                        if (column + 1 == MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount)
                        {
                            row++;
                            column = 0;
                        }
                        else
                        {
                            column++;
                        }
                        // Filling stops at the end of the sheet and any remaining items are not
                        // placed. For example, on a 3x3 sheet starting at (2,2), row becomes 3
                        // after one item and the loop ends.
                        if (row >= MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount ||
                            column >= MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount)
                        {
                            break;
                        }
                    }
                }

                // The layout is seeded with the monitor's camera group id and pattern, then passed
                // by reference to GetUpdatedMonitorLayout. Its resulting id and camera list are
                // written back into the monitor tile.
                Layout monitorLayout = new Layout();
                monitorLayout.Uuid = monitorTile.layoutCameraGroup.Uuid;
                monitorLayout.m_nPattern = monitorTile.nLayoutPattern;
                GetUpdatedMonitorLayout(ref monitorLayout);

                monitorTile.layoutCameraGroup.Uuid = monitorLayout.Uuid;
                // The camera GUIDs are written into the tile's existing camera list starting at
                // index 0.
                monitorLayout.m_lstCamGUID.CopyTo(monitorTile.layoutCameraGroup.m_lstCamGUID, 0);

                // The tile is stored back in the active wall cell so later reads see the updated
                // camera group.
                wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag = monitorTile;

                MonitorLayoutInfoEx layoutInfo = new MonitorLayoutInfoEx();
                layoutInfo.m_nPattern = monitorLayout.m_nPattern;
                // The monitor index comes from SelectedMonitorTile, not from the monitorTile read
                // above.
                layoutInfo.m_nMonitorIndex = SelectedMonitorTile.nSourceIndex;
                layoutInfo.m_nMonitorItemType = MONITOR_ITEM_TYPE.CMD_VIDEO_MODE;
                layoutInfo.m_arrCamUUID = monitorLayout.m_lstCamGUID;

                // Guid.Empty is passed where ShowCamera and ShowPlayback pass the wall layout id.
                RequestObj objRequest = MatrixCommand.ShowMonitorLayout(m_Wall.ParentUuid,
                                                           m_nSeqId++,
                                                           m_Wall.Uuid,
                                                           Guid.Empty,
                                                           layoutInfo);

                Del_Request(ref objRequest);
            }
        }
        /// <summary>
        /// Drop handler for the spread. A RequestObj with more than one entry goes to SetDragedItem
        /// and any other RequestObj to ShowCamera, which ignores an empty list. A Layout goes to
        /// SetConsoleLayout, and other payloads are ignored.
        /// </summary>
        private void m_fpSpreadWall_DragDrop(object sender, DragEventArgs e)
        {
            RequestObj reqObj = null;

            if (e.Data.GetDataPresent(typeof(RequestObj)))
            {
                reqObj = (RequestObj)e.Data.GetData(typeof(RequestObj));
                if (reqObj.m_lstData.Count > 1)
                {
                    SetDragedItem(reqObj);
                    return;
                }
                else
                {
                    ShowCamera(reqObj);
                }
                return;
            }
            else if (e.Data.GetDataPresent(typeof(Layout)))
            {
                SetConsoleLayout((Layout)e.Data.GetData(typeof(Layout)));
            }
        }

        /// <summary>
        /// Applies a dropped layout to the active wall cell's monitor. The active cell must hold an
        /// assigned tile and a monitor layout must be selected. Then either the tile must belong to
        /// that layout, or the dropped layout must be in freedom or map screen mode, which is
        /// accepted for any layout.
        /// </summary>
        public void SetConsoleLayout(Layout ConsoleLayout)
        {
            MonitorTile monitorTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;
            if ((SelectedMonitorLayout != null && monitorTile != null && monitorTile.strItemInfo != "Unassigned" &&
                   monitorTile.nLayoutItemUID == SelectedMonitorLayout.Uuid) ||
                 (SelectedMonitorLayout != null && monitorTile != null && monitorTile.strItemInfo != "Unassigned" &&
                     (ConsoleLayout.m_nScreenMode == SCREEN_MODE.CMD_SCREEN_TYPE_FREEDOM || ConsoleLayout.m_nScreenMode == SCREEN_MODE.CMD_SCREEN_TYPE_MAP)))
            {
                // Map and freedom layouts disable the layout tab's menu buttons, and other modes
                // enable them.
                if (ConsoleLayout.m_nScreenMode == SCREEN_MODE.CMD_SCREEN_TYPE_MAP ||
                    ConsoleLayout.m_nScreenMode == SCREEN_MODE.CMD_SCREEN_TYPE_FREEDOM)
                {
                    m_MonitorLayoutTab.EnableMenuButton(false);
                }
                else
                {
                    m_MonitorLayoutTab.EnableMenuButton(true);
                }

                monitorTile.layoutCameraGroup.Uuid = ConsoleLayout.Uuid;
                // The dropped camera GUIDs are written into the tile's existing group list from
                // index 0.
                ConsoleLayout.m_lstCamGUID.CopyTo(monitorTile.layoutCameraGroup.m_lstCamGUID, 0);
                // Pattern and screen mode are kept both on the tile and on its camera group.
                monitorTile.layoutCameraGroup.m_nPattern = ConsoleLayout.m_nPattern;
                monitorTile.nLayoutPattern = ConsoleLayout.m_nPattern;
                monitorTile.nScreenMode = ConsoleLayout.m_nScreenMode;
                monitorTile.layoutCameraGroup.m_nScreenMode = ConsoleLayout.m_nScreenMode;
                wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag = monitorTile;

                // bExistRegularLayout records whether the monitor now has a layout that is neither
                // map nor freedom mode, and the matching builder draws it.
                if (ConsoleLayout.m_nScreenMode == SCREEN_MODE.CMD_SCREEN_TYPE_MAP ||
                    ConsoleLayout.m_nScreenMode == SCREEN_MODE.CMD_SCREEN_TYPE_FREEDOM)
                {
                    bExistRegularLayout = false;
                    SetMapLayout(ConsoleLayout);
                }
                else
                {
                    bExistRegularLayout = true;
                    SetLayout(ConsoleLayout);
                }
            }
        }
        /// <summary>
        /// Scans row-major for the first monitor-grid cell whose tile shows nCamUID and moves
        /// mltile into it. mltile takes that cell's index, becomes its tag and has its text
        /// refreshed, and the method returns it, or null when no cell matches. For example,
        /// dropping camera A, shown at index 2, onto index 5 holding B moves B's tile to index 2
        /// before ShowCamera writes A into index 5.
        /// </summary>
        public MLTile SwicthTile(int rowCount, int columnCount, Guid nCamUID, MLTile mltile)
        {
            for (int i = 0; i < rowCount; i++)
            {
                for (int y = 0; y < columnCount; y++)
                {
                    MLTile mltileInfo = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, y].Tag;
                    if (mltileInfo != null && mltileInfo.nCamUID == nCamUID)
                    {
                        // The passed object is changed in place, so the caller's reference also
                        // sees the new index.
                        mltile.nCellIndex = mltileInfo.nCellIndex;
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, y].Tag = mltile;

                        SetMLTileText(i, y, mltile);
                        return mltile;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Clears the first cell, row-major, whose tile shows nCamUID: the tag becomes null and the
        /// cell shows only its index number. Returns the removed tile so the caller can close its
        /// media with its playback flag, index and media id, or returns null when no cell matches.
        /// </summary>
        public MLTile RemoveExistTile(int rowCount, int columnCount, Guid nCamUID)
        {
            for (int i = 0; i < rowCount; i++)
            {
                for (int y = 0; y < columnCount; y++)
                {
                    MLTile mltileInfo = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, y].Tag;
                    if (mltileInfo != null && mltileInfo.nCamUID == nCamUID)
                    {
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, y].Tag = null;
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, y].Value = mltileInfo.nCellIndex.ToString();

                        return mltileInfo;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Sets bPlayback to false on every tile showing nCamUID, not just the first, changing the
        /// tile objects in place.
        /// </summary>
        public void ChangeTilePlaybackStatus(int rowCount, int columnCount, Guid nCamUID)
        {
            for (int i = 0; i < rowCount; i++)
            {
                for (int y = 0; y < columnCount; y++)
                {
                    MLTile mltileInfo = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, y].Tag;
                    if (mltileInfo != null && mltileInfo.nCamUID == nCamUID)
                    {
                        mltileInfo.bPlayback = false;
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, y].Tag = mltileInfo;
                    }
                }
            }
        }
        /// <summary>
        /// Resets the info panel and layout tab, then scans the wall grid row-major and selects the
        /// first assigned monitor tile. For each tile reached, the monitor grid is rebuilt, so the
        /// grid and bExistRegularLayout end up matching the last cell visited.
        /// </summary>
        public void SetInitMonitorLayout()
        {
            wallpanel.m_fpSpreadWall_Sheet1.ClearSelection();
            bool bSelected = false;
            m_ItemInfo.ClearCameraInformation();
            m_ItemInfo.ClearMonitorInformation();

            m_ItemInfo.Init();

            m_MonitorLayoutTab.ResetTitle(RESET_LAYOUT_TEXT, default(SUB_EVENT_TYPE));

            for (int i = 0; i < wallpanel.m_fpSpreadWall_Sheet1.RowCount; i++)
            {
                for (int y = 0; y < wallpanel.m_fpSpreadWall_Sheet1.ColumnCount; y++)
                {
                    MonitorTile monitorTile = wallpanel.m_fpSpreadWall_Sheet1.Cells[i, y].Tag as MonitorTile;
                    if (monitorTile != null)
                    {
                        // The lookup falls back to the SVM data center when the main one has no
                        // Layout with that id.
                        Layout layout = m_DataCenter.GetConfig(monitorTile.nLayoutItemUID) as Layout;
                        if (layout == null)
                        {
                            layout = m_SVMDataCenter.GetConfig(monitorTile.nLayoutItemUID) as Layout;
                        }

                        if (layout != null)
                        {
                            MakeMonitorLayoutSpreadTable(layout);
                            if (layout.m_nScreenMode == SCREEN_MODE.CMD_SCREEN_TYPE_MAP ||
                            layout.m_nScreenMode == SCREEN_MODE.CMD_SCREEN_TYPE_FREEDOM)
                            {
                                bExistRegularLayout = false;
                            }
                            else
                            {
                                bExistRegularLayout = true;
                            }
                            m_MonitorLayoutTab.strText = string.Format("{0} : {1}", CommonLib.Language.GetInstance().GetText("IDS_CMS_MONITOR_LAYOUT"), layout.Name);
                            m_MonitorLayoutTab.MonitorLayoutName = layout.Name;
                        }
                        else
                        {
                            // With no layout, the monitor grid becomes a single cell that shows
                            // the name of the config, if it is a MonitorSpot, TileSpot or
                            // MonitorSequence.
                            MonitorPanel.nMLRow = 1;
                            MonitorPanel.nMLCol = 1;

                            MonitorPanel.MakeWallGrid(MonitorPanel.nMLRow, MonitorPanel.nMLCol);

                            BaseConfig currentConfig = m_SVMDataCenter.GetConfig(monitorTile.nLayoutItemUID);

                            MonitorSpot monitorSpot = currentConfig as MonitorSpot;
                            if (monitorSpot != null)
                            {
                                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0, 0].Value = monitorSpot.Name;
                            }

                            TileSpot tileSpot = currentConfig as TileSpot;
                            if (tileSpot != null)
                            {
                                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0, 0].Value = tileSpot.Name;
                            }

                            MonitorSequence monitorSequence = currentConfig as MonitorSequence;
                            if (monitorSequence != null)
                            {
                                MonitorPanel.m_fpSpreadWall_Sheet1.Cells[0, 0].Value = monitorSequence.Name;
                            }

                            // The menu buttons are disabled because this monitor has no layout to
                            // edit.
                            m_MonitorLayoutTab.EnableMenuButton(false);
                        }

                        // The first assigned tile becomes the selection. SelectedMonitorLayout
                        // keeps its previous value when no layout was found.
                        if (monitorTile != null && monitorTile.strItemInfo != "Unassigned")
                        {
                            if (layout != null)
                            {
                                SelectedMonitorLayout = layout;
                            }
                            SelectedMonitorTile = monitorTile;
                            m_ItemInfo.SetMonitorInformation(monitorTile);
                            wallpanel.m_fpSpreadWall_Sheet1.SetActiveCell(i, y);
                            wallpanel.m_fpSpreadWall_Sheet1.AddSelection(i, y, 1, 1);
                            bSelected = true;
                            break;
                        }
                    }
                    else
                    {
                        // A wall cell without a MonitorTile clears the flag.
                        bExistRegularLayout = false;
                    }
                }
                // bSelected also breaks the outer loop, so scanning ends at the selected tile.
                if (bSelected)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Sets the cursor while the mouse moves over the wall grid. On wall-layout spreads it
        /// shows a hand over merged spans and over cells cellRange doesn't report; over merged
        /// spans of other spread types it shows the default cursor.
        /// </summary>
        private void m_fpSpreadWall_MouseMove(object sender, MouseEventArgs e)
        {
            FarPoint.Win.Spread.HitTestInformation hitInfo = null;
            int x;
            int y;

            Point pos = wallpanel.m_fpSpreadWall.PointToClient(Cursor.Position);
            x = pos.X;
            y = wallpanel.m_fpSpreadWall.PointToClient(Cursor.Position).Y;
            hitInfo = wallpanel.m_fpSpreadWall.HitTest(x, y);

            // The cell under the pointer is resolved in the active viewport from the event's own
            // coordinates.
            int nViewortRow = wallpanel.m_fpSpreadWall.GetActiveRowViewportIndex();
            int nViewortCol = wallpanel.m_fpSpreadWall.GetActiveColumnViewportIndex();
            CellRange cellChangeInfo = wallpanel.m_fpSpreadWall.GetCellFromPixel(nViewortRow, nViewortCol, e.X, e.Y);
            if (cellChangeInfo == null)
            {
                return;
            }
            // A negative row plus column, such as -1 and -1, means no cell is under the pointer.
            if (cellChangeInfo.Row + cellChangeInfo.Column < 0)
            {
                return;
            }
            if (hitInfo == null)
            {
                return;
            }

            // The Tag holds the spread's SPREAD_TYPE, and without it the cursor is left alone.
            if (wallpanel.m_fpSpreadWall.Tag == null)
            {
                return;
            }

            CellRange spreadCellRange = cellRange(cellChangeInfo.Row, cellChangeInfo.Column);
            if (spreadCellRange != null)
            {
                // A sum above 2 means the span covers more than one cell, since a 1x1 span gives
                // 2. A single-cell span leaves the cursor unchanged.
                if (spreadCellRange.RowCount + spreadCellRange.ColumnCount > 2)
                {
                    wallpanel.m_fpSpreadWall.SetCursor(FarPoint.Win.Spread.CursorType.Normal, Cursors.Default);

                    if ((SPREAD_TYPE)wallpanel.m_fpSpreadWall.Tag == SPREAD_TYPE.WALLLAYOUT_SPREAD)
                    {
                        wallpanel.m_fpSpreadWall.SetCursor(FarPoint.Win.Spread.CursorType.Normal, Cursors.Hand);
                        return;
                    }
                }
            }
            else
            {
                if ((SPREAD_TYPE)wallpanel.m_fpSpreadWall.Tag == SPREAD_TYPE.WALLLAYOUT_SPREAD)
                {
                    wallpanel.m_fpSpreadWall.SetCursor(FarPoint.Win.Spread.CursorType.Normal, Cursors.Hand);
                }
            }
        }

        /// <summary>
        /// After a drag on the wall grid, swaps the tile in the selected cell with the tile in the
        /// cell under the mouse. Both tiles need nonzero source indices and the TILE device type,
        /// and navigator spreads are excluded.
        /// </summary>
        private void m_fpSpreadWall_MouseUp(object sender, MouseEventArgs e)
        {
            // The first selection range is the drag source.
            CellRange selectedRange = wallpanel.m_fpSpreadWall.ActiveSheet.GetSelection(0);
            if (selectedRange == null)
            {
                return;
            }

            SPREAD_TYPE src_type = SPREAD_TYPE.WALLLAYOUT_SPREAD;
            MonitorTile MonitorTileI_src = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[selectedRange.Row, selectedRange.Column].Tag;
            if (MonitorTileI_src == null)
            {
                src_type = SPREAD_TYPE.WALL_NONE_SPREAD;
            }
            else
            {
                src_type = SPREAD_TYPE.WALLLAYOUT_SPREAD;
                if ((SPREAD_TYPE)wallpanel.m_fpSpreadWall.Tag == SPREAD_TYPE.WALLLAYOUT_NAVIGATOR)
                {
                    return;
                }
            }

            int nViewortRow = wallpanel.m_fpSpreadWall.GetActiveRowViewportIndex();
            int nViewortCol = wallpanel.m_fpSpreadWall.GetActiveColumnViewportIndex();
            CellRange cellChangeInfo = wallpanel.m_fpSpreadWall.GetCellFromPixel(nViewortRow, nViewortCol, e.X, e.Y);
            int NewRow = 0;
            int NewColumn = 0;
            CellRange spreadCellRange = cellRange(cellChangeInfo.Row, cellChangeInfo.Column);
            if (spreadCellRange != null)
            {
                if (spreadCellRange.ColumnCount + spreadCellRange.RowCount > 2)
                {
                    // For a merged span, the span's anchor cell is the target.
                    NewRow = spreadCellRange.Row;
                    NewColumn = spreadCellRange.Column;
                }
            }
            else
            {
                NewRow = cellChangeInfo.Row;
                NewColumn = cellChangeInfo.Column;
            }

            if (NewRow < 0 || NewColumn < 0)
            {
                return;
            }
            // Releasing over the source cell is not a move.
            if (NewRow == selectedRange.Row && NewColumn == selectedRange.Column)
            {
                return;
            }

            if (src_type != SPREAD_TYPE.WALLLAYOUT_SPREAD)
            {
                return;
            }

            // A source tile with index 0 can't be swapped.
            if (MonitorTileI_src.nSourceIndex == 0)
            {
                return;
            }

            MonitorTile MonitorTileI_info = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[NewRow, NewColumn].Tag;
            if (MonitorTileI_info == null)
            {
                return;
            }
            uint nSourceIndex_info = MonitorTileI_info.nSourceIndex;
            string strLabelName_info = MonitorTileI_info.strMLName;

            MonitorTile MonitorTileI_src_new = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[selectedRange.Row, selectedRange.Column].Tag;
            uint nSourceIndex_src = MonitorTileI_src_new.nSourceIndex;
            string strLabelName_src = MonitorTileI_src_new.strMLName;

            if (MonitorTileI_info.nSourceIndex != 0 && MonitorTileI_src_new.nSourceIndex != 0)
            {
                if (MonitorTileI_src_new.nSourceIndex == 0 && MonitorTileI_info.nSourceIndex == 0)
                {
                    return;
                }
                if (MonitorTileI_src_new.nDeviceType != SVM_DEVICE_TYPE.TILE || MonitorTileI_info.nDeviceType != SVM_DEVICE_TYPE.TILE)
                {
                    return;
                }

                // The tile objects and labels trade cells while each cell keeps its source index.
                // For example, if source (0,0) holds A with index 1 and target (0,1) holds B with
                // index 2, then afterwards (0,1) holds A with index 2 and (0,0) holds B with index
                // 1.
                wallpanel.m_fpSpreadWall_Sheet1.Cells[NewRow, NewColumn].Value = strLabelName_src;
                MonitorTileI_src_new.nSourceIndex = nSourceIndex_info;
                wallpanel.m_fpSpreadWall_Sheet1.Cells[NewRow, NewColumn].Tag = MonitorTileI_src_new;

                wallpanel.m_fpSpreadWall_Sheet1.Cells[selectedRange.Row, selectedRange.Column].Value = strLabelName_info;
                MonitorTileI_info.nSourceIndex = nSourceIndex_src;
                wallpanel.m_fpSpreadWall_Sheet1.Cells[selectedRange.Row, selectedRange.Column].Tag = MonitorTileI_info;

                /*Create Monitor Index And Set Data*/
                InitWMonitorindex(SPREAD_TYPE.WALLLAYOUT_SPREAD, m_Wall.m_nRow, m_Wall.m_nColumn);
                // After the wall's monitor indexes are rebuilt, the selection follows the moved
                // tile to the target cell, and both changed cells are passed to
                // ShowUnsavedMonitorTile.
                wallpanel.m_fpSpreadWall_Sheet1.SetActiveCell(NewRow, NewColumn);
                wallpanel.m_fpSpreadWall.ActiveSheet.AddSelection(NewRow, NewColumn, 1, 1);
                ShowUnsavedMonitorTile(NewRow, NewColumn, false);

                ShowUnsavedMonitorTile(selectedRange.Row, selectedRange.Column, false);
            }
        }
    }



}
