/*
 * Routes data-center events and request responses to the video wall panel and keeps its combo
 * boxes, title tabs and two spread grids (the wall grid in wallpanel and the monitor grid in
 * MonitorPanel) in step with them. OnEvent dispatches add, delete, update and wall-mode events,
 * and OnResponse passes every response to wallpanel before handling load-all, wall list, wall
 * mode, import and playback messages itself. The methods that touch controls check InvokeRequired
 * and, off the UI thread, replay themselves through Invoke with a matching delegate, so callers on
 * any thread can use them. Deleting a wall first deletes its child configs, then the wall channel.
 * The size handlers lay out both grids again, and Dispose releases the owned forms and controls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using CommonCustomControlLib;
using FarPoint.Win.Spread;

using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonMessageForms;
using CommonLib.SVM;
using CommonMenuControlLib;


namespace VirtualMatrixControl
{
    /// <summary>
    /// This class represents a video wall panel.
    /// </summary>
    public partial class VideoWallPanel : UserControl
    {
        #region public methods
        public delegate void DeleteObject(EventObj EvtObj);
        public delegate void TipFormDisplayOK();
        /// <summary>
        /// delegateResetTitle, DelegateChangeComboBoxIndex, DelegateUpdateComboBoxItems and
        /// delegateChagneUI match the signatures of the methods below that pass themselves to
        /// Invoke, so the same call is repeated with the same arguments on the UI thread.
        /// </summary>
        public delegate void delegateResetTitle(int nType, SUB_EVENT_TYPE subEvtType);

        public delegate void DelegateChangeComboBoxIndex(int nIndex);

        public delegate void DelegateUpdateComboBoxItems(System.Guid uid);
        public delegate void delegateChagneUI(EventObj EvtObj);
        /// <summary>
        /// Removes a deleted wall from the wall device list.
        /// </summary>
        /// <param name="EvtObj">event obj</param>
        public void DeleteWall(EventObj EvtObj)
        {
            // Off the UI thread the call is replayed through Invoke, which waits until the
            // UI-thread run has finished before returning.
            if (m_cbWallDeviceList.InvokeRequired)
            {
                this.Invoke(new delegateChagneUI(DeleteWall), EvtObj);
            }
            else
            {
                // The code relies on m_WallDeviceList and m_cbWallDeviceList sharing index
                // positions, because the same nIndex removes the entry from both at the end; -1
                // means the wall is not listed and nothing changes.
                int nIndex = m_WallDeviceList.FindIndex(x => x == EvtObj.m_Uuid);
                if (nIndex != -1)
                {
                    // The channel is still in the data center here because Evt_DeleteObject calls
                    // DeleteWall before DeleteChannel; if the lookup finds nothing, the as-cast
                    // yields null and both lists keep the entry.
                    VideoWall videoWall = m_SVMDataCenter.GetChannel(m_WallDeviceList[nIndex]) as VideoWall;
                    if (videoWall != null)
                    {
                        // Only non-virtual walls of the current user group are removed from the
                        // lists; virtual walls and walls of other groups are left in place.
                        if (videoWall.m_nWallType != WALL_TYPE.VIRTUAL && videoWall.m_UserGroupUuid == m_UserGroupID)
                        {
                            // When the deleted wall is the one named in the device combo box, both
                            // grids drop back to an empty 4 by 4 grid and the cached spot, layout,
                            // layout-sequence and item lists are emptied before the entry is
                            // removed.
                            string wallname = m_cbWallDeviceList.SelectedText;
                            if (videoWall.Name == wallname)
                            {
                                wallpanel.MakeWallGrid(4, 4);
                                m_lstSpot.Clear();
                                m_lstWallLayout.Clear();
                                m_lstWallLayoutSeqUID.Clear();
                                m_cbWallItemList.Clear();
                                MonitorPanel.MakeWallGrid(4, 4);
                            }
                            m_cbWallDeviceList.RemoveAt(nIndex);
                            m_WallDeviceList.RemoveAt(nIndex);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// delegate void ResetIndex()
        /// </summary>
        public delegate void DeleResetIndex();
        /// <summary>
        /// Puts the menu combo box back on the wall-layout entry; the return after Invoke keeps the
        /// calling thread from setting the control itself.
        /// </summary>
        public void ResetIndex()
        {
            if (m_cbWallMeunList.InvokeRequired)
            {
                this.Invoke(new DeleResetIndex(ResetIndex));
                return;
            }
            m_cbWallMeunList.SelectedIndex = WALLLAYOUT_INDEX;
        }

        /// <summary>
        /// Handles a delete event by its sub-command, ignoring an empty Guid. Wall and video-wall
        /// deletions return early; spot, layout and sequence deletions, and any other sub-command,
        /// fall through to DeleteConfig and an item-list refresh at the end.
        /// </summary>
        public void Evt_DeleteObject(EventObj EvtObj)
        {
            if (EvtObj.m_Uuid != Guid.Empty)
            {
                if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.SVMLIB_WALL)
                {
                    // All five wall config kinds are gathered into one list so the children of the
                    // deleted wall can be found in a single pass.
                    List<BaseConfig> Config = m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALLMODE);
                    Config.AddRange(m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALLLAYOUT));
                    Config.AddRange(m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALLINFO));
                    Config.AddRange(m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALLSEQUENCE));
                    Config.AddRange(m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALLSPOT));
                    lock (Config)
                    {
                        for (int i = 0; i < Config.Count; i++)
                        {
                            Guid ParentID = Guid.Empty;
                            Guid DelID = Guid.Empty;
                            // Exact type comparison is used, so only WallSpot, WallSequence and
                            // WallLayout objects get a parent and own Guid; any other type,
                            // subclasses included, keeps both Guids empty and is skipped.
                            if (Config[i].GetType() == typeof(WallSpot))
                            {
                                ParentID = ((WallSpot)Config[i]).m_WallUuid;
                                DelID = ((WallSpot)Config[i]).Uuid;
                            }
                            else if (Config[i].GetType() == typeof(WallSequence))
                            {
                                ParentID = ((WallSequence)Config[i]).m_WallUuid;
                                DelID = ((WallSequence)Config[i]).Uuid;
                            }
                            else if (Config[i].GetType() == typeof(WallLayout))
                            {
                                ParentID = ((WallLayout)Config[i]).m_WallUuid;
                                DelID = ((WallLayout)Config[i]).Uuid;
                            }
                            if (ParentID != Guid.Empty && DelID != Guid.Empty)
                            {
                                // Child configs are deleted when they belong to the deleted wall.
                                if (m_Wall != null)
                                {
                                    // Nothing is deleted while m_Wall is null, whichever wall the
                                    // event names; with a wall loaded, the match is made against
                                    // the event's Guid.
                                    if (EvtObj.m_Uuid == ParentID)
                                        m_SVMDataCenter.DeleteConfig(DelID);
                                }                            
                            }
                        }
                    }
                    // The layout title is reset with a sub type of 0 and the wall-mode title with
                    // SVMLIB_WALLLAYOUT before the wall entry and channel are removed.
                    ResetTitle(RESET_LAYOUT_TEXT, 0);
                    ResetTitle(RESET_WALLMODE_TEXT, SUB_EVENT_TYPE.SVMLIB_WALLLAYOUT);
                    // ResetIndex selects WALLLAYOUT_INDEX, so the UpdateComboBoxItems call below
                    // takes its UpdateWallLayout branch.
                    ResetIndex();
                    DeleteWall(EvtObj);
                    m_SVMDataCenter.DeleteChannel(EvtObj.m_Uuid);
                    UpdateComboBoxItems(EvtObj.m_Uuid);
                    return;
                }
                else if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.SVMLIB_VIDEOWALL)
                {
                    // A video wall only loses its channel; no config is deleted and no list is
                    // refreshed.
                    m_SVMDataCenter.DeleteChannel(EvtObj.m_Uuid);
                    return;
                }
                else if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.SVMLIB_WALLSPOT)
                {
                    // Looks for the deleted spot in the cached spot list; the wall-mode title is
                    // reset only when that spot is the current one in m_nSpotID. The config itself
                    // is deleted after the branch chain.
                    for (int i = 0; i < m_lstSpot.Count; i++)
                    {
                        BaseConfig Config = m_lstSpot[i];
                        if (EvtObj.m_Uuid == Config.Uuid)
                        {
                            if (m_nSpotID == Config.Uuid)
                                ResetTitle(RESET_WALLMODE_TEXT, EvtObj.m_nSubCommand);
                            break;
                        }
                    }
                }
                else if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.SVMLIB_WALLLAYOUT)
                {
                    // Only the layout currently shown is cleared: every wall cell within m_Wall's
                    // row and column counts is blanked, and SelectedWallLayout is set to null only
                    // when m_Wall is set.
                    if (SelectedWallLayout != null)
                    {
                        if (SelectedWallLayout.Uuid == EvtObj.m_Uuid)
                        {
                            if (m_Wall != null)
                            {
                                for (int i = 0; i < m_Wall.m_nRow; i++)
                                    for (int j = 0; j < m_Wall.m_nColumn; j++)
                                    {
                                        wallpanel.m_fpSpreadWall_Sheet1.Cells[i, j].Value = "";
                                        wallpanel.m_fpSpreadWall_Sheet1.Cells[i, j].Tag = null;
                                    }
                                SelectedWallLayout = null;
                            }
                            // The monitor grid is rebuilt as 4 by 4 and its 16 cells blanked,
                            // whether or not a wall is loaded.
                            MonitorPanel.MakeWallGrid(4, 4);
                            for (int i = 0; i < 4; i++)
                                for (int j = 0; j < 4; j++)
                                {
                                    MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, j].Value = "";
                                    MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, j].Tag = null;
                                }
                            ResetTitle(RESET_LAYOUT_TEXT, EvtObj.m_nSubCommand);
                        }
                    }
                }
                else if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.SVMLIB_WALLSEQUENCE)
                {
                    // The wall-mode title is reset only when the deleted sequence is the one being
                    // run.
                    if (m_nCurrentWallSeqID == EvtObj.m_Uuid)
                        ResetTitle(RESET_WALLMODE_TEXT, EvtObj.m_nSubCommand);
                }
                // Spot, layout, sequence and any other sub-command with a non-empty Guid end here:
                // the config is removed from the data center and the active item list is rebuilt.
                m_SVMDataCenter.DeleteConfig(EvtObj.m_Uuid);
                UpdateComboBoxItems(EvtObj.m_Uuid);
            }
        }

        /// <summary>
        /// nType picks the tab: RESET_WALLMODE_TEXT goes to the wall layout menu tab and
        /// RESET_LAYOUT_TEXT to the monitor layout tab, each getting nType unchanged; any other
        /// value does nothing.
        /// </summary>
        public void ResetTitle(int nType, SUB_EVENT_TYPE subEvtType)
        {
            if (m_WallLayoutMenuTab.InvokeRequired)
            {
                this.Invoke(new delegateResetTitle(ResetTitle), nType, subEvtType); 
            }
            else
            {
                if (nType == RESET_WALLMODE_TEXT)
                    m_WallLayoutMenuTab.ResetTitle(nType, subEvtType);
                else if (nType == RESET_LAYOUT_TEXT)
                    m_MonitorLayoutTab.ResetTitle(nType, subEvtType);
            }
        }

        /// <summary>
        /// Sets the selected wall device from any thread by marshalling to the UI thread first.
        /// </summary>
        public void ChangeComboBoxIndex(int nIndex)
        {
            if (m_cbWallDeviceList.InvokeRequired)
            {
                this.Invoke(new DelegateChangeComboBoxIndex(ChangeComboBoxIndex), nIndex);
            }
            else
            {
                m_cbWallDeviceList.SelectedIndex = nIndex;
            }
        }

        /// <summary>
        /// Refreshes the item list for whichever menu entry is selected, layout, sequence or spot,
        /// passing uid on; with any other menu index nothing is refreshed.
        /// </summary>
        public void UpdateComboBoxItems(Guid uid)
        {
            if (m_cbWallItemList.InvokeRequired)
            {
                this.Invoke(new DelegateUpdateComboBoxItems(UpdateComboBoxItems), uid);
            }
            else
            {
                if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX)
                    UpdateWallLayout(uid);
                else if (m_cbWallMeunList.SelectedIndex == SEQUENCE_INDEX)
                    UpdateSequence(uid);
                else if (m_cbWallMeunList.SelectedIndex == SPOT_INDEX)
                    UpdateSpot(uid);
            }
        }

        /// <summary>
        /// Commands other than the four listed are ignored; the return value is 0 in every case.
        /// </summary>
        public int OnEvent(EventObj EvtObj)
        {
            switch (EvtObj.m_nCommand)
            {
                case EVENT_TYPE.SVMLIB_ADD_OBJECT:
                    Evt_AddObject(EvtObj);
                    break;

                case EVENT_TYPE.SVMLIB_DELETE_OBJECT:
                    Evt_DeleteObject(EvtObj);
                    break;

                case EVENT_TYPE.SVMLIB_UPDATE_OBJECT:
                    Evt_UpdateObject(EvtObj);
                    break;

                case EVENT_TYPE.SVMEVENT_WALLMODE:
                    Evt_WallModeChanged(EvtObj);
                    break;
            }
            return 0;
        }

        /// <summary>
        /// wallpanel sees every response before this panel handles it; the return value is 0 in
        /// every case.
        /// </summary>
        public int OnResponse(RequestObj ResObj)
        {
            wallpanel.OnResponse(ResObj);
            switch (ResObj.m_nCommand)
            {
                case REQ_TYPE.VMG_GET_SVM_ALL_OBJECT: // Get All
                    
                    // Load-all resets local data, stores the response, then sends a wall-list
                    // request carrying the same data list; the VMG_GET_WALLLIST case below handles
                    // the matching response.
                    if (ResObj.m_nSubCommand == SUB_REQ_TYPE.VMG_GET_LOADALLOBJECT)
                    {
                        ResetData();
                        Res_GetSVMAllObject(ResObj);
                        RequestObj reqMsg = new RequestObj(REQ_TYPE.VMG_GET_SVM_OBJECT, SUB_REQ_TYPE.VMG_GET_WALLLIST);
                        reqMsg.m_lstData = ResObj.m_lstData;
                        Del_Request(ref reqMsg);
                    }
                    break;
           
                case REQ_TYPE.VMG_GET_SVM_OBJECT:
                    if(ResObj.m_nSubCommand == SUB_REQ_TYPE.VMG_GET_WALLLIST)
                    {
                        // With a wall loaded, its last wall mode and current layout are requested;
                        // m_nSeqId is post-incremented, so the two requests carry consecutive
                        // numbers, e.g. 7 then 8, leaving m_nSeqId at 9.
                        if (m_Wall != null)
                        {
                            RequestObj reqMsg = MatrixCommand.GetLastWallMode(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid);
                            Del_Request(ref reqMsg);
                            reqMsg = MatrixCommand.ImportCurrentWallLayout(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid);
                            Del_Request(ref reqMsg);
                        }
                    }
                    else if (ResObj.m_nSubCommand == SUB_REQ_TYPE.DELETE_WALLSEQUENCE)
                    {
                        // A sequence-deletion response clears local data.
                        ResetData();
                    }
                    break;

                case REQ_TYPE.VMG_GET_WALLMODE:
                case REQ_TYPE.VMG_GET_LASTWALLMODE:
                    Res_GetWallMode(ResObj);
                    break;

                case REQ_TYPE.VMG_IMPORT_SVM:
                    Res_ImportSVM(ResObj);
                    break;
                case REQ_TYPE.VMG_GET_MSG:
                    // Only the first data item is read; a recorded-video stream updates the
                    // playback state of the monitor grid tiles for that media's Guid, using the
                    // active sheet's current row and column counts.
                    MediaReq mediaReq = ResObj.m_lstData[0] as MediaReq;
                    if (mediaReq != null)
                        if (mediaReq.m_nStreamType == STREAM_TYPE.VIDEO_REC)
                            ChangeTilePlaybackStatus(MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount,
                                MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount, mediaReq.Uuid);
                    break;
            }
            return 0;
        }

        /// <summary>
        /// A monitor layout response is passed to ImportML; a current-wall-layout response selects
        /// the menu entry and item that match the wall's last mode of spot, sequence or wall
        /// layout. Other sub-commands are ignored.
        /// </summary>
        private void Res_ImportSVM(RequestObj ResObj)
        {
            if (ResObj.m_nSubCommand == SUB_REQ_TYPE.VMG_IMPORT_ML_RSP)
            {
                VmgMonitorLayoutInfoEx ML = ResObj.m_lstData[0] as VmgMonitorLayoutInfoEx;
                if (ML != null)
                    ImportML(ML);
            }
            else if (ResObj.m_nSubCommand == SUB_REQ_TYPE.VMG_IMPORT_WALLCURLAYOUT_RSP)
            {
                if (m_Wall == null)
                    return;
                // In spot mode the current layout response is matched against the spots of this
                // wall; the first non-layout data item or non-spot config ends the whole handler.
                if (m_Wall.m_LastWallModeType == WALLMODE.SPOT)
                {
                    List<BaseConfig> lstSpot = m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALLSPOT);
                    // Spots are filtered to this wall and put in name order so that the loop index
                    // matches the position of the item in the per-wall item list passed to ChangeSelectedIndex.
                    var spotList = lstSpot.Where(x => x.ParentUuid == m_Wall.Uuid);
                    List<BaseConfig> templstSpot = spotList.OrderBy(x => x.Name).ToList();
                    foreach (BaseObj obj in ResObj.m_lstData)
                    {
                        WallInfoEx layout = obj as WallInfoEx;
                        if (layout == null)
                            return;
                        for (int i = 0; i < templstSpot.Count; i++)
                        {
                            WallSpot spot = templstSpot[i] as WallSpot;
                            if (spot == null)
                                return;
                            // The filter above used ParentUuid; here m_WallUuid must match as well
                            // before the layout's Guid is compared with the spot's.
                            if (spot.m_WallUuid == m_Wall.Uuid)
                                if (templstSpot != null && layout.m_WallLayoutUuid == spot.Uuid)
                                {
                                    // Selects the spot menu entry and item i, then calls
                                    // SelectMonitorLayout with 0, 0; the break keeps only the
                                    // first matching spot for this data item.
                                    ChangeSelectedIndex(SPOT_INDEX, i);
                                    SelectMonitorLayout(0, 0);
                                    break;
                                }
                        }
                    }
                }
                else if (m_Wall.m_LastWallModeType == WALLMODE.SEQUENCE)
                {
                    // Unlike the spot case, the response data is not read; the sequence is matched
                    // against the wall's m_LastWallModeUuid.
                    List<BaseConfig> lstSeqence = m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALLSEQUENCE);
                    var seqenceList = lstSeqence.Where(x => x.ParentUuid == m_Wall.Uuid);
                    List<BaseConfig> templstSeqence = seqenceList.OrderBy(x => x.Name).ToList();
                    for (int i = 0; i < templstSeqence.Count; i++)
                    {
                        // The index found is the position among this wall's sequences in name order,
                        // which is what the item combo box expects; if no sequence matches, the
                        // selection is left as it is.
                        if (templstSeqence[i].Uuid == m_Wall.m_LastWallModeUuid)
                        {
                            ChangeSelectedIndex(SEQUENCE_INDEX, i);
                            break;
                        }
                    }
                }
                else if (m_Wall.m_LastWallModeType == WALLMODE.WALLLAYOUT)
                {
                    List<BaseConfig> lstWallLayout = m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALLLAYOUT);
                    var layoutList = lstWallLayout.Where(x => x.ParentUuid == m_Wall.Uuid);
                    // In name order, as AddWallLayouts fills the item list.
                    List<BaseConfig> templstWallLayout = layoutList.OrderBy(x => x.Name).ToList();
                    for (int i = 0; i < templstWallLayout.Count; i++)
                    {
                        if (templstWallLayout[i].Uuid == m_Wall.m_LastWallModeUuid)
                        {
                            ChangeSelectedIndex(WALLLAYOUT_INDEX, i);
                            break;
                        }
                    }
                }
            }
        }

        public delegate void delegateChangeSelectedIndex(int nMenuIndex, int nItemIndex);
        /// <summary>
        /// The menu entry is set before the item, since callers compute nItemIndex as a position
        /// within that menu entry's list.
        /// </summary>
        public void ChangeSelectedIndex(int nMenuIndex, int nItemIndex)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new delegateChangeSelectedIndex(ChangeSelectedIndex), nMenuIndex, nItemIndex); 
            }
            else
            {
                m_cbWallMeunList.SelectedIndex = nMenuIndex;
                m_cbWallItemList.SelectedIndex = nItemIndex;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// event void VideoWallPanel_SizeChanged(object sender, EventArgs e)
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event argument</param>
        private void VideoWallPanel_SizeChanged(object sender, EventArgs e)
        {
            // Centres m_Framedown horizontally with a 3 px shift, 7 px above the bottom of the
            // information panel's top half; e.g. width 800 and frame width 100 give x = 353.
            m_Framedown.Location = new System.Drawing.Point((this.Width - m_Framedown.Size.Width) / 2 + 3, m_InformationSpitContainer.Panel1.Height - 7);
            Layout layout = null;
            // With a tile selected, the layout in the wall grid's active cell is copied first so
            // the monitor grid can be rebuilt for it after resizing; otherwise the monitor grid is
            // only resized.
            if (SelectedMonitorTile != null)
            {
                // The tile is read from the Tag of the wall grid's active cell, not from
                // SelectedMonitorTile itself.
                MonitorTile monitorTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;
                if (monitorTile != null)
                {
                    layout = new Layout();
                    layout.Uuid = monitorTile.layoutCameraGroup.Uuid;
                    layout.m_nPattern = monitorTile.layoutCameraGroup.m_nPattern;
                    monitorTile.layoutCameraGroup.m_lstCamGUID.CopyTo(layout.m_lstCamGUID, 0);
                }
            }
            m_LayoutSplitContainer.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height);
            // The wall grid fills the top panel less the menu tab height and a 4 px margin; e.g. a
            // 600 px panel and a 30 px tab give 566 px.
            wallpanel.Height = m_LayoutSplitContainer.Panel1.Height - m_WallLayoutMenuTab.Height - 4;
            wallpanel.m_fpSpreadWall.Height = wallpanel.Height;
            wallpanel.ResizeWallGrid(TypeWallPanelmonitor.WallForWallConfig);
            // Monitor labels are redrawn for the new grid size only when a wall is loaded.
            if (m_Wall != null)
                InitWallMonitorSheetLabel(wallpanel.m_fpSpreadWall_Sheet1.RowCount, wallpanel.m_fpSpreadWall_Sheet1.ColumnCount, 0, m_Wall, false);

            m_InformationSpitContainer.Size = new System.Drawing.Size(m_LayoutSplitContainer.Panel2.ClientSize.Width, m_LayoutSplitContainer.Panel2.ClientSize.Height - m_MonitorLayoutTab.Height);
            // The monitor grid takes the top half of the information container less the tab
            // height, plus 13 px; e.g. 300 px and a 30 px tab give 283 px.
            MonitorPanel.Height = m_InformationSpitContainer.Panel1.Height - m_MonitorLayoutTab.Height + 13;
            MonitorPanel.m_fpSpreadWall.Height = MonitorPanel.Height;
            if (layout == null)
            {
                MonitorPanel.ResizeWallGrid(TypeWallPanelmonitor.MonitorPanel);
            }
            else
            {
                MakeMonitorLayoutSpreadTable(layout);
            }
          
        }

        /// <summary>
        /// event void m_InformationSpitContainer_Panel1_SizeChanged(object sender, EventArgs e)
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event argument</param>
        private void m_InformationSpitContainer_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // Same x formula as the control's size handler, but the frame sits 10 px above the
            // bottom of the top half instead of 7, so its height depends on which handler ran
            // last.
            m_Framedown.Location = new System.Drawing.Point((this.Width - m_Framedown.Size.Width) / 2 + 3, m_InformationSpitContainer.Panel1.Height - 10);
        }

        #endregion      

        /// <summary>
        /// Disposes designer components and the base control, then each owned form and control,
        /// nulling every field so a repeated call skips what was already released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                
            }
            base.Dispose(disposing);
            if (RatioSelectForm != null)
            {
                RatioSelectForm.Dispose();
                RatioSelectForm = null;
            }
            if (MessageBoxForm != null)
            {
                MessageBoxForm.Dispose();
                MessageBoxForm = null;
            }
            if (m_btnOSD != null)
            {
                m_btnOSD.Dispose();
                m_btnOSD = null;
            }
            if (m_cbWallDeviceList != null)
            {
                m_cbWallDeviceList.Dispose();
                m_cbWallDeviceList = null;
            }
            if (m_cbWallMeunList != null)
            {
                m_cbWallMeunList.Dispose();
                m_cbWallMeunList = null;
            }
            if (m_WallLayoutMenuTab != null)
            {
                m_WallLayoutMenuTab.Dispose();
                m_WallLayoutMenuTab = null;
            }
            if (m_ItemInfo != null)
            {
                m_ItemInfo.Dispose();
                m_ItemInfo = null;
            }
            if (m_Framedown != null)
            {
                m_Framedown.Dispose();
                m_Framedown = null;
            }
        }
    }
}
