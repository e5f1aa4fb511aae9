/*
 * Keeps the video wall panel's combo boxes, wall grid and cached data in step with user selections
 * and with server responses and events. Res_GetSVMAllObject loads the first eligible video wall
 * and its wall spots. Evt_AddObject and Evt_UpdateObject feed later additions and changes into
 * m_SVMDataCenter, filtered by the owning user group against m_UserGroupID.
 * m_cbWallItemList_SelectionChanged turns a picked layout, sequence or spot into preview, icon and
 * title changes, and for wall layouts into a ShowWallLayout request. The combo box entries and the
 * parallel lists m_WallDeviceList, m_lstSpot, m_lstWallLayout and m_lstWallLayoutSeqUID are read
 * by the same index, so they are filled and cleared together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;

using CommonLib;
using CommonLib.Channels;
using DllSetupViewMan;

using CommonCustomControlLib;
using CommonLib.SVM;
using CommonMenuControlLib;
namespace VirtualMatrixControl
{
    public partial class VideoWallPanel : UserControl
    {
        /// <summary>
        /// Which branch runs depends on the active menu in m_cbWallMeunList: wall layout, sequence
        /// or spot. The selected item index is used directly as an index into m_lstWallLayout,
        /// m_lstWallLayoutSeqUID or m_lstSpot, so each list must hold its entries in the same order
        /// as the combo box.
        /// </summary>
        private void m_cbWallItemList_SelectionChanged(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, which ResetData and Res_GetSVMAllObject
            // set on purpose.
            if (m_cbWallItemList.SelectedIndex == -1)
                return;


            if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX)
            {
                // The running wall mode decides the outcome. With no mode, the layout is applied
                // and sent to the server. In advanced mode, it is applied only if it is the
                // advanced layout already running. In any other case a warning is shown and the
                // layout is only previewed.
                WALLMODE nMode = GetCurrentWallMode();

                WallLayout seletedConfig = m_lstWallLayout[m_cbWallItemList.SelectedIndex];

                if (seletedConfig == null)
                    return;

                // The selection is stored before branching, so the warning paths still leave
                // SelectedWallLayout pointing at the chosen layout.
                SelectedWallLayout = seletedConfig;


                if (nMode == WALLMODE.WALL_MODE_NONE)
                {
                    m_nCurrentWallLayoutID = seletedConfig.Uuid;
                    m_WallLayoutMenuTab.LastWallModeName = seletedConfig.Name;
                    wallpanel.SetWallLayoutPattern(m_Wall,
                       m_Wall.m_nWallType, seletedConfig);
                    m_WallLayoutMenuTab.strText = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_LAST_WL"), seletedConfig.Name);

                    // The monitor layout belonged to the previously shown wall layout, so it is
                    // cleared before SetInitMonitorLayout rebuilds the monitor side.
                    SelectedMonitorLayout = null;

                    {
                        // The post-increment gives each request its own sequence number, and the
                        // request object is handed to Del_Request by reference.
                        RequestObj RObj = MatrixCommand.ShowWallLayout(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid, WALLMODE.WALL_MODE_NONE, seletedConfig.Uuid);
                        Del_Request(ref RObj);
                    }

                    SetInitMonitorLayout();
                }
                else if (nMode == WALLMODE.ADVANCED_WALL_LAYOUT)
                {

                    // No request is sent in this branch; the layout is only adopted locally, with
                    // a play icon, when it matches the advanced layout the wall is already
                    // running.
                    if (GetCurrentAdvancedWallLayoutUID() == seletedConfig.Uuid)
                    {
                        m_nCurrentWallLayoutID = seletedConfig.Uuid;
                        m_WallLayoutMenuTab.LastWallModeName = seletedConfig.Name;
                        wallpanel.SetWallLayoutPattern(m_Wall,
                           m_Wall.m_nWallType, seletedConfig);
                        m_WallLayoutMenuTab.strText = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_LAST_WL"), seletedConfig.Name);

                        SelectedMonitorLayout = null;
                        SetInitMonitorLayout();

                        ChangeImage(PLAY_INDEX);
                    }
                    else
                    {
                        // The warning combines the localized "another wall mode" text with the
                        // name of the running mode; the advanced mode is named by an untranslated
                        // literal.
                        string strFullText = "";
                        if (nMode == WALLMODE.WALL_MODE_SPOT)
                            strFullText = string.Format("{0}\r\n[{1}]",
                                Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"),
                                Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"));
                        else if (nMode == WALLMODE.WALL_MODE_SEQUENCE)
                            strFullText = string.Format("{0}\r\n[{1}]",
                                Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"),
                                Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"));
                        else if (nMode == WALLMODE.ADVANCED_WALL_LAYOUT)
                            strFullText = string.Format("{0}\r\n[{1}]",
                                Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"),
                                "ADVANCED_WALL_LAYOUT");

                        // After the warning the pattern is still previewed, but
                        // m_nCurrentWallLayoutID and LastWallModeName stay unchanged and the stop
                        // icon shows that the layout is not running. The early return skips
                        // SelectTile and the menu enabling.
                        ShowMessage(strFullText);

                        m_WallLayoutMenuTab.strText = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_LAST_WL"), seletedConfig.Name);

                        wallpanel.SetWallLayoutPattern(m_Wall,
                           m_Wall.m_nWallType, seletedConfig);

                        SelectedMonitorLayout = null;

                        ChangeImage(ACTIONSTOP_INDEX);

                        SetInitMonitorLayout();

                        return;

                    }
                }
                else
                {
                    // This covers every mode other than none and advanced. For a mode not named in
                    // the chain, strFullText stays empty before it is passed to ShowMessage.
                    string strFullText = "";
                    if (nMode == WALLMODE.WALL_MODE_SPOT)
                        strFullText = string.Format("{0}\r\n[{1}]",
                            Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"),
                            Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"));
                    else if (nMode == WALLMODE.WALL_MODE_SEQUENCE)
                        strFullText = string.Format("{0}\r\n[{1}]",
                            Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"),
                            Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"));
                    else if (nMode == WALLMODE.ADVANCED_WALL_LAYOUT)
                        strFullText = string.Format("{0}\r\n[{1}]",
                            Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"),
                            "ADVANCED_WALL_LAYOUT");

                    ShowMessage(strFullText);

                    m_WallLayoutMenuTab.strText = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_LAST_WL"), seletedConfig.Name);
                    wallpanel.SetWallLayoutPattern(m_Wall,
                       m_Wall.m_nWallType, seletedConfig);

                    SelectedMonitorLayout = null;

                    SetInitMonitorLayout();
                    return;
                }

                // Only the no-mode branch and the matching-advanced branch reach this point. Both
                // select tile 1 and enable the monitor layout menu buttons.
                SelectTile(1);

                m_MonitorLayoutTab.EnableMenuButton(true);
            }
            else if (m_cbWallMeunList.SelectedIndex == SEQUENCE_INDEX)
            {
                Guid nSelectedSeqID = Guid.Empty;
                // m_WallStatusDic is enumerated only while m_WallStatusDicLock is held.
                lock (m_WallStatusDicLock)
                {
                    // The sequence UID at the same index is resolved through m_SVMDataCenter; the
                    // "as" cast yields null when the config is missing or is not a WallSequence.
                    WallSequence selectedItem =
                        m_SVMDataCenter.GetConfig(m_lstWallLayoutSeqUID[m_cbWallItemList.SelectedIndex]) as WallSequence;
                    WallInfo wallModeInfo = new WallInfo();

                    // This stops at the first status entry for the sequence's wall. A play icon
                    // means that wall is running this very sequence, and a stop icon means it runs
                    // another sequence or nothing. In other modes the icon is left unchanged, but
                    // the name, ID and title are still recorded.
                    foreach (KeyValuePair<Guid, WallInfo> info in m_WallStatusDic)
                    {
                        wallModeInfo = info.Value;
                        if (selectedItem != null && wallModeInfo.m_WallUuid == selectedItem.m_WallUuid)
                        {
                            if (selectedItem.Uuid == wallModeInfo.m_WallItemUuid && wallModeInfo.m_nWallMode == WALLMODE.WALL_MODE_SEQUENCE)
                            {
                                nSelectedSeqID = wallModeInfo.m_WallItemUuid;
                                ChangeImage(PLAY_INDEX);
                            }
                            else if ((selectedItem.Uuid != wallModeInfo.m_WallItemUuid && wallModeInfo.m_nWallMode == WALLMODE.WALL_MODE_SEQUENCE) || wallModeInfo.m_nWallMode == WALLMODE.WALL_MODE_NONE)
                            {
                                ChangeImage(ACTIONSTOP_INDEX);
                            }
                            if (selectedItem == null)
                                return;

                            m_WallLayoutMenuTab.LastWallModeName = selectedItem.Name;
                            m_nCurrentWallSeqID = selectedItem.Uuid;
                            m_WallLayoutMenuTab.strText = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"), selectedItem.Name);
                            break;
                        }
                    }
                }
            }
            else if (m_cbWallMeunList.SelectedIndex == SPOT_INDEX)
            {
                WallInfo WallSpotStatus = null;
                // The spot list is indexed by the combo position, so m_lstSpot must match the
                // order in which spot names were added to the item combo box.
                BaseConfig selectedSpot = m_lstSpot[m_cbWallItemList.SelectedIndex];
                bool bSpotActionPlay = false;

                if (selectedSpot == null)
                    return;

                Guid WallUuid = Guid.Empty;
                // The check compares exact types, so a subclass of WallSpot is not matched. In
                // that case WallUuid stays Guid.Empty, and only a status entry carrying that same
                // wall ID would be found below.
                if (selectedSpot.GetType() == typeof(WallSpot))
                {
                    WallUuid = ((WallSpot)selectedSpot).m_WallUuid;
                }
                lock (m_WallStatusDicLock)
                {

                    // The first status entry whose wall ID matches the spot's wall is taken.
                    foreach (KeyValuePair<Guid, WallInfo> info in m_WallStatusDic)
                    {
                        if (WallUuid == info.Value.m_WallUuid)
                        {
                            WallSpotStatus = info.Value;
                            break;
                        }
                    }
                }
                // Without a status entry for the wall, nothing is updated, including m_nSpotID and
                // the tab text.
                if (WallSpotStatus == null)
                {
                    return;
                }
                // Monitor spot, wall spot and quad wall modes all count as a spot action in
                // progress.
                if (WallSpotStatus.m_nWallMode == WALLMODE.MONITOR_SPOT || WallSpotStatus.m_nWallMode == WALLMODE.WALL_MODE_SPOT ||
                    WallSpotStatus.m_nWallMode == WALLMODE.QUAD_WALL)
                {
                    bSpotActionPlay = true;
                }

                if (selectedSpot != null)
                    m_nSpotID = selectedSpot.Uuid;
                else
                    m_nSpotID = Guid.Empty;
                string fulltext = "";

                // The play icon appears only when a spot action is running and the running item is
                // this spot; otherwise the stop icon is shown.
                if (bSpotActionPlay)
                {
                    if (selectedSpot.Uuid == WallSpotStatus.m_WallItemUuid)
                        ChangeImage(PLAY_INDEX);
                    else
                        ChangeImage(ACTIONSTOP_INDEX);

                    if (selectedSpot.GetType() == typeof(WallSpot))
                    {
                        WallSpot spot = (WallSpot)selectedSpot;
                        m_WallLayoutMenuTab.LastWallModeName = spot.Name;
                        fulltext = string.Format("{0} :{1}", Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"), spot.Name);
                    }
                }
                else
                {
                    ChangeImage(ACTIONSTOP_INDEX);

                    if (selectedSpot.GetType() == typeof(WallSpot))
                    {
                        WallSpot spot = (WallSpot)selectedSpot;
                        m_WallLayoutMenuTab.LastWallModeName = spot.Name;
                        fulltext = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"), spot.Name);
                    }
                }
                // When the selected spot is not exactly a WallSpot, fulltext stays empty and the
                // tab title is cleared.
                m_WallLayoutMenuTab.strText = fulltext;
            }

        }
        /// <summary>
        /// Raises the evhOSDSetInfo event when it has a subscriber. The null check avoids an exception when
        /// nothing is attached.
        /// </summary>
        private void m_btnOSD_Click(object sender, EventArgs e)
        {
            if (evhOSDSetInfo != null)
                evhOSDSetInfo(this, new EventArgs());
        }
        /// <summary>
        /// Returns the panel to an empty state. The wall grid cells are cleared for the current
        /// wall's size, and the monitor preview is rebuilt as a blank 4 by 4 grid. The titles are
        /// reset, the device and spot lists and combo boxes are emptied, and all selection state is
        /// dropped.
        /// </summary>
        private void ResetData()
        {
            if (m_Wall != null)
            {
                // The loop bounds come from m_Wall's row and column counts, so the wall sheet must
                // already have at least that many cells.
                for (int r = 0; r < m_Wall.m_nRow; r++)
                    for (int c = 0; c < m_Wall.m_nColumn; c++)
                    {
                        wallpanel.m_fpSpreadWall_Sheet1.Cells[r, c].Value = "";
                        wallpanel.m_fpSpreadWall_Sheet1.Cells[r, c].Tag = null;
                    }
                SelectedWallLayout = null;
            }

            // The monitor preview always returns to a fixed 4 by 4 grid, and the loop below blanks
            // all 16 of its cells.
            MonitorPanel.MakeWallGrid(4, 4);

            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                {
                    MonitorPanel.m_fpSpreadWall_Sheet1.Cells[r, c].Value = "";
                    MonitorPanel.m_fpSpreadWall_Sheet1.Cells[r, c].Tag = null;
                }

            ResetTitle(RESET_LAYOUT_TEXT, default(SUB_EVENT_TYPE));

            ResetTitle(RESET_WALLMODE_TEXT, SUB_EVENT_TYPE.WALLLAYOUT_UPDATE);

            // m_WallDeviceList and m_cbWallDeviceList are cleared together because they are read
            // by the same index.
            m_WallDeviceList.Clear();
            m_lstSpot.Clear();
            m_cbWallDeviceList.Clear();
            m_cbWallItemList.Clear();
            m_cbWallMeunList.SelectedIndex = -1;
            m_cbWallItemList.SelectedIndex = -1;
            m_ItemInfo.ClearCameraInformation();
            m_ItemInfo.Init();
            m_ItemInfo.ClearMonitorInformation();
            SelectedMonitorLayout = null;
            SelectedMonitorTile = null;
            SelectedWallLayout = null;
            m_WallLayoutMenuTab.LastWallModeName = "";
            m_MonitorLayoutTab.MonitorLayoutName = "";
            m_nSpotID = Guid.Empty;
            m_nCurrentWallSeqID = Guid.Empty;
        }

        /// <summary>
        /// Handles the response that lists all objects. The first VideoWall not of type USER_CONFIG
        /// becomes the current wall (m_Wall and nWallID) and is drawn by SetVideoWall. Later walls
        /// are only added to the combo box and the ID list. A WallSpot is kept only if it belongs
        /// to m_Wall as set at that point in the loop, so spots listed before the wall are matched
        /// against the previous m_Wall, or skipped when there is none. It always returns 0.
        /// </summary>
        public int Res_GetSVMAllObject(RequestObj ResObj)
        {
            bool IsFind = false;
            for (int idx = 0; idx < ResObj.m_lstData.Count; idx++)
            {
                // Exact type comparison, so subclasses of VideoWall or WallSpot fall through both
                // branches.
                if (ResObj.m_lstData[idx].GetType() == typeof(VideoWall))
                {
                    VideoWall videowall = ResObj.m_lstData[idx] as VideoWall;

                    if (videowall != null && videowall.m_nWallType != WALL_TYPE.USER_CONFIG)
                    {
                        if (videowall != null && !IsFind)
                        {
                            m_cbWallDeviceList.Add(videowall.Name);
                            nWallID = videowall.Uuid;
                            m_WallDeviceList.Add(videowall.Uuid);
                            m_Wall = videowall;
                            SetVideoWall(videowall, false);
                            IsFind = true;
                        }
                        else if (videowall != null)
                        {
                            m_cbWallDeviceList.Add(videowall.Name);
                            m_WallDeviceList.Add(videowall.Uuid);
                        }
                    }
                }
                else if (ResObj.m_lstData[idx].GetType() == typeof(WallSpot))
                {
                    BaseConfig item = ResObj.m_lstData[idx] as BaseConfig;


                    if (item != null && m_Wall != null && item.GetType() == typeof(WallSpot))
                    {
                        WallSpot spot = (WallSpot)item;
                        if (spot.m_WallUuid == m_Wall.Uuid)
                        {
                            m_lstSpot.Add(item);
                        }
                    }
                }
            }

            // After loading, the item selection is cleared, the menu is set to wall layouts and
            // the first device is selected. Tooltips and language texts are then refreshed for
            // every tab.
            m_cbWallItemList.SelectedIndex = -1;
            m_cbWallMeunList.SelectedIndex = WALLLAYOUT_INDEX;
            m_cbWallDeviceList.SelectedIndex = 0;

            m_WallLayoutMenuTab.SetToolTip();
            m_MonitorLayoutTab.SetToolTip();

            SetComponentLanguage();
            this.UpdateLanguage();
            m_ItemInfo.SetLanguage();
            m_WallLayoutMenuTab.SetLanguage();
            m_MonitorLayoutTab.SetLanguage();

            return 0;
        }

        /// <summary>
        /// Builds a group Layout from imported monitor layout info. It writes that layout's cameras
        /// and pattern into the tile at the wall sheet's active cell, then rebuilds the monitor
        /// layout table. This happens only when that tile is assigned and belongs to the selected
        /// monitor layout.
        /// </summary>
        private void ImportML(VmgMonitorLayoutInfoEx monitorLayoutInfoEx)
        {
            Layout newLayout = new Layout();
            newLayout.m_nPattern = monitorLayoutInfoEx.m_MonitorLayoutInfoEx.m_nPattern;
            newLayout.m_lstCamGUID = monitorLayoutInfoEx.m_MonitorLayoutInfoEx.m_arrCamUUID;
            newLayout.m_nLayoutType = (int)LAYOUT_TYPE.GROUP_LAYOUT;


            // The active cell's Tag is expected to hold a MonitorTile, or null for an empty cell.
            MonitorTile selectedTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex,
                wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;

            // The layout is looked up in m_DataCenter first and in m_SVMDataCenter otherwise. If
            // m_DataCenter holds it as a Layout with 4:3 or 16:10 screen mode, the import stops.
            var oldlayout = m_DataCenter.GetConfig(monitorLayoutInfoEx.m_MonitorLayoutInfoEx.m_nMonitorLayoutUUID);
            if (oldlayout != null)
            {
                if (oldlayout.GetType() == typeof(Layout))
                {
                    Layout layout = (Layout)oldlayout;
                    if (layout.m_nScreenMode == SCREEN_MODE.SCREEN_MODE_4_3 ||
                      layout.m_nScreenMode == SCREEN_MODE.SCREEN_MODE_16_10)
                    {
                        return;
                    }
                }
            }
            else
            {
                oldlayout = m_SVMDataCenter.GetConfig(monitorLayoutInfoEx.m_MonitorLayoutInfoEx.m_nMonitorLayoutUUID);
            }

            if (SelectedMonitorLayout != null && selectedTile != null &&
                selectedTile.strItemInfo != "Unassigned" &&
                selectedTile.nLayoutItemUID == SelectedMonitorLayout.Uuid)
            {
                // CopyTo writes into the tile's existing camera array from index 0, so that array
                // must be at least as long as the imported list, or CopyTo throws. Slots beyond
                // the imported length keep their old values.
                selectedTile.layoutCameraGroup.Uuid = newLayout.Uuid;
                newLayout.m_lstCamGUID.CopyTo(selectedTile.layoutCameraGroup.m_lstCamGUID, 0);
                selectedTile.layoutCameraGroup.m_nPattern = newLayout.m_nPattern;
                selectedTile.nLayoutPattern = newLayout.m_nPattern;
                // The updated tile is written back to the cell's Tag before the monitor layout
                // table is rebuilt from newLayout.
                wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex,
                wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag = selectedTile;
                MakeMonitorLayoutSpreadTable(newLayout);
            }
        }

        /// <summary>
        /// On a user group event, clears from the selected layout every camera slot whose camera no
        /// longer appears in the first site table. Only the first data item is checked, and it must
        /// be a UserGroup.
        /// </summary>
        public void UpdateAssginedDeviceVideo(EventObj EvtObj)
        {
            if (EvtObj.m_lstData == null || EvtObj.m_lstData.Count <= 0 ||
                EvtObj.m_lstData[0].GetType() != typeof(UserGroup))
                return;

            bool isChanged = false;
            Layout currentLayout = GetSelectedLayut();
            if (currentLayout == null)
                return;

            // For example, the slots [A, Empty, B] with B missing from the site table become [A,
            // Empty, Empty], and SetLayout is called once at the end.
            for (int i = 0; i < currentLayout.m_lstCamGUID.Length; i++)
            {
                if (currentLayout.m_lstCamGUID[i] != Guid.Empty)
                {
                    // The channel is looked up in m_SVMDataCenter first, then in m_DataCenter.
                    // Unknown IDs and channels that are not cameras keep their slot.
                    BaseUnit channel = m_SVMDataCenter.GetChannel(currentLayout.m_lstCamGUID[i]);
                    if (channel == null)
                        channel = m_DataCenter.GetChannel(currentLayout.m_lstCamGUID[i]);
                    if (channel != null)
                    {
                        Camera cam = channel as Camera;
                        if (cam != null)
                        {
                            // If no site-table config exists, the method returns here without
                            // calling SetLayout.
                            List<BaseConfig> basecfgs = m_DataCenter.GetConfigList(CONFIGURATION_TYPE.CONFIGURATION_TYPE_SITETABLE);
                            if (basecfgs == null || basecfgs.Count == 0)
                                return;
                            SiteTable siteTable = m_DataCenter.GetSiteTable(basecfgs[0].Uuid);
                            // Only the site table of the first config in the list is searched,
                            // matching nodes by camera UUID.
                            List<SiteTable.ChannelNode> matchingNodes = siteTable.List.FindAll(ch => ch.m_Uuid == cam.Uuid);
                            if (matchingNodes == null || matchingNodes.Count == 0)
                            {
                                currentLayout.m_lstCamGUID[i] = Guid.Empty;
                                isChanged = true;
                            }
                        }
                    }
                }
            }
            // SetLayout is called only when at least one slot was cleared.
            if (isChanged)
                SetLayout(currentLayout);
        }
        /// <summary>
        /// Handles update events for the panel. It first moves onto the UI thread, then dispatches
        /// on the sub-command: a language change, a video wall update, a user group change, or a
        /// config or VMG update.
        /// </summary>
        public void Evt_UpdateObject(EventObj EvtObj)
        {
            if (m_cbWallDeviceList.InvokeRequired == true)
            {
                // Invoke runs this method again on the UI thread and blocks until it finishes; the
                // return keeps the event from being handled twice.
                this.Invoke(new delegateChagneUI(Evt_UpdateObject), new object[] { EvtObj });
                return;
            }
            if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.SYSTEM_LANGUAGE)
            {
                // Only the first data item is checked; if it is not SystemInfo, nothing is
                // refreshed.
                SystemInfo systemInfo = EvtObj.m_lstData[0] as SystemInfo;
                if (systemInfo != null)
                {
                    m_WallLayoutMenuTab.SetToolTip();
                    m_MonitorLayoutTab.SetToolTip();
                    SetComponentLanguage();
                    this.UpdateLanguage();
                    m_ItemInfo.SetLanguage();
                    m_WallLayoutMenuTab.SetLanguage();
                    m_MonitorLayoutTab.SetLanguage();
                }

            }
            else if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.UPDATE)
            {
                try
                {
                    for (int i = 0; i < EvtObj.m_lstData.Count; i++)
                    {
                        BaseUnit item = EvtObj.m_lstData[i] as BaseUnit;
                        if (item != null)
                        {
                            VideoWall videowall = item as VideoWall;
                            // Only walls not of type USER_CONFIG and owned by this panel's user
                            // group are cached. If the updated wall is the current one, m_Wall is
                            // replaced, its combo text is renamed and it is redrawn with
                            // SetVideoWall(..., true).
                            if (videowall != null && videowall.m_nWallType != WALL_TYPE.USER_CONFIG && videowall.m_UserGroupUuid == m_UserGroupID)
                            {
                                m_SVMDataCenter.UpdateChannel(item);
                                if (m_Wall != null && m_Wall.Uuid == videowall.Uuid)
                                {
                                    m_Wall = videowall;
                                    // This guard keeps ReplaceText from being called with an index
                                    // past the end of the list.
                                    if (m_cbWallDeviceList.Count > m_cbWallDeviceList.SelectedIndex)
                                    {
                                        m_cbWallDeviceList.ReplaceText(m_cbWallDeviceList.SelectedIndex, videowall.Name);
                                    }
                                    SetVideoWall(videowall, true);
                                }
                            }
                        }
                    }

                }
                catch (Exception e) { }
            }
            else if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.USER_GROUP)
            {
                UpdateAssginedDeviceVideo(EvtObj);
            }
            else
            {
                // When the updated wall layout is the selected one and belongs to this group, the
                // pattern is redrawn and the monitor layout at the first selected cell is
                // re-selected. Only the first data item is considered.
                if ((uint)EvtObj.m_nSubCommand == (uint)SUB_EVENT_TYPE.WALLLAYOUT_UPDATE && EvtObj.m_lstData.Count != 0)
                {
                    WallLayout data = EvtObj.m_lstData[0] as WallLayout;
                    if (data != null && SelectedWallLayout != null && SelectedWallLayout.Uuid == data.Uuid && data.m_UserGroupUuid == m_UserGroupID)
                    {
                        wallpanel.SetWallLayoutPattern(m_Wall,
                            m_Wall.m_nWallType, data);
                        // GetSelection(0) returns the sheet's first selection range, or null when
                        // no cell is selected.
                        FarPoint.Win.Spread.Model.CellRange range =
                           wallpanel.m_fpSpreadWall_Sheet1.GetSelection(0);
                        if (range != null)
                        {
                            SelectMonitorLayout(range.Row, range.Column);
                        }
                    }
                }
                // Each config in these six update kinds is cached only if GetUserGroupUID returns
                // this panel's group. UpdateComboBoxItems then runs once per accepted item, so
                // three matching items refresh the combo boxes three times.
                if ((uint)EvtObj.m_nSubCommand == (uint)SUB_EVENT_TYPE.WALLLAYOUT_UPDATE ||
                    (uint)EvtObj.m_nSubCommand == (uint)SUB_EVENT_TYPE.MONITORSEQ_UPDATE ||
                    (uint)EvtObj.m_nSubCommand == (uint)SUB_EVENT_TYPE.MONITORSPOT_UPDATE ||
                    (uint)EvtObj.m_nSubCommand == (uint)SUB_EVENT_TYPE.TILESPOT_UPDATE ||
                    (uint)EvtObj.m_nSubCommand == (uint)SUB_EVENT_TYPE.WALLSPOT_UPDATE ||
                    EvtObj.m_nSubCommand == SUB_EVENT_TYPE.WALLSEQ_UPDATE)
                {
                    for (int i = 0; i < EvtObj.m_lstData.Count; i++)
                    {
                        BaseConfig item = EvtObj.m_lstData[i] as BaseConfig;



                        if (item != null)
                        {
                            Guid groupUid = Guid.Empty;

                            groupUid = GetUserGroupUID(item);

                            if (groupUid == m_UserGroupID)
                            {
                                m_SVMDataCenter.UpdateConfig(item);
                                UpdateComboBoxItems(EvtObj.m_Uuid);
                            }
                        }
                        else
                        {
                            // Items that are not BaseConfig are treated as units; only a Vmg of
                            // this user group updates the channel cache.
                            BaseUnit unit = EvtObj.m_lstData[i] as BaseUnit;
                            if (unit.GetType() == typeof(Vmg))
                            {

                                Guid vmgUsergruopUuid = ((Vmg)unit).m_UserGroupUuid;
                                if (vmgUsergruopUuid == m_UserGroupID)
                                {
                                    m_SVMDataCenter.UpdateChannel(unit);
                                    UpdateComboBoxItems(EvtObj.m_Uuid);
                                }
                            }
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Reads the owning user group from the six config types that carry one. The match is on
        /// exact type, so any other type, including a subclass, returns Guid.Empty.
        /// </summary>
        private Guid GetUserGroupUID(BaseConfig unitItem)
        {
            Guid ret = Guid.Empty;

            if (unitItem.GetType() == typeof(WallLayout))
            {
                ret = ((WallLayout)unitItem).m_UserGroupUuid;
            }
            else if (unitItem.GetType() == typeof(WallSequence))
            {
                ret = ((WallSequence)unitItem).m_UserGroupUuid;
            }
            else if (unitItem.GetType() == typeof(WallSpot))
            {
                ret = ((WallSpot)unitItem).m_UserGroupUuid;
            }
            else if (unitItem.GetType() == typeof(MonitorSpot))
            {
                ret = ((MonitorSpot)unitItem).m_UserGroupUuid;
            }
            else if (unitItem.GetType() == typeof(TileSpot))
            {
                ret = ((TileSpot)unitItem).m_UserGroupUuid;
            }
            else if (unitItem.GetType() == typeof(MonitorSequence))
            {
                ret = ((MonitorSequence)unitItem).m_UserGroupUuid;
            }

            return ret;
        }

        /// <summary>
        /// On an UPDATE sub-command, new units are added to m_SVMDataCenter: video walls must pass
        /// the type and user group filter, while other units are added directly. Every other
        /// sub-command except UPDATE_APP_INFO adds configs of this user group and updates matching
        /// VMG units.
        /// </summary>
        public void Evt_AddObject(EventObj EvtObj)
        {

            if ((uint)EvtObj.m_nSubCommand == (uint)SUB_EVENT_TYPE.UPDATE)
            {
                for (int i = 0; i < EvtObj.m_lstData.Count; i++)
                {
                    BaseUnit item = EvtObj.m_lstData[i] as BaseUnit;

                    if (EvtObj.m_lstData[i].GetType() == typeof(VideoWall))
                    {

                        if (item != null)
                        {
                            VideoWall videowall = (VideoWall)item;
                            if (videowall != null && videowall.m_nWallType != WALL_TYPE.USER_CONFIG && videowall.m_UserGroupUuid == m_UserGroupID)
                            {
                                m_SVMDataCenter.AddChannel(ref item);

                                // When the combo box is still empty, the first accepted wall
                                // becomes the current wall. It is selected and drawn, and a
                                // GetLastWallMode request is then sent with a fresh sequence
                                // number so the wall's running mode can be learned.
                                if (m_cbWallDeviceList.Count == 0)
                                {
                                    m_cbWallDeviceList.Add(videowall.Name);
                                    m_WallDeviceList.Add(videowall.Uuid);
                                    m_Wall = videowall;
                                    ChangeComboBoxIndex(0);
                                    SetVideoWall(videowall, false);
                                    RequestObj reqMsg = MatrixCommand.GetLastWallMode(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid);
                                    Del_Request(ref reqMsg);
                                }
                                else
                                {
                                    m_cbWallDeviceList.Add(videowall.Name);
                                    m_WallDeviceList.Add(videowall.Uuid);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Units other than video walls are added without a user group check.
                        if (item != null)
                        {
                            m_SVMDataCenter.AddChannel(ref item);
                        }
                    }
                }
            }
            else if((uint)EvtObj.m_nSubCommand != (uint)SUB_EVENT_TYPE.UPDATE_APP_INFO){
                // Configs are filtered by owner group through GetUserGroupUID before AddConfig.
                // Each accepted item triggers its own UpdateComboBoxItems call.
                for (int i = 0; i < EvtObj.m_lstData.Count; i++)
                {
                    BaseConfig item = EvtObj.m_lstData[i] as BaseConfig;


                    if (item != null)
                    {
                        Guid groupUid = Guid.Empty;

                        groupUid = GetUserGroupUID(item);

                        if (groupUid == m_UserGroupID)
                        {
                            m_SVMDataCenter.AddConfig(ref item);
                            UpdateComboBoxItems(EvtObj.m_Uuid);
                        }
                    }
                    else
                    {
                        // On this path a VMG of this user group is passed to UpdateChannel rather
                        // than AddChannel.
                        BaseUnit unit = EvtObj.m_lstData[i] as BaseUnit;
                        if (unit.GetType() == typeof(Vmg))
                        {

                            Guid vmgUsergruopUuid = ((Vmg)unit).m_UserGroupUuid;
                            if (vmgUsergruopUuid == m_UserGroupID)
                            {
                                m_SVMDataCenter.UpdateChannel(unit);
                                UpdateComboBoxItems(EvtObj.m_Uuid);
                            }
                        }
                    }
                }
            }
        }
    }
}
