/*
 * Keeps the wall-item combo box in step with the chosen video wall. It lists that wall's layouts,
 * sequences or spots and shows the wall's reported mode on the tab text and action image. Choosing
 * a wall device sets m_Wall, asks for the last wall mode and the current layout, and switches the
 * menu to layout mode. The menu handler then clears the item combo and refills it through
 * AddWallLayouts, AddSequences or AddSpots. Each fill adds combo entries in step with a parallel
 * list (m_lstWallLayout, m_lstWallLayoutSeqUID or m_lstSpot). The GetSelected accessors and the
 * Update handlers index these lists by the combo's SelectedIndex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CommonLib;
using SVM = CommonLib.SVM;
using CommonLib.Channels;
using CommonCustomControlLib;
using CommonLib.SVM;

namespace VirtualMatrixControl
{
    public partial class VideoWallPanel : UserControl
    {
        #region Method
        /// <summary>
        /// Scans the wall's monitor list in order and returns the first monitor whose
        /// m_nWallMonitorIndex matches, or null when none matches or the list is empty.
        /// </summary>
        WallMonitor GetWallMonitorInfo(VideoWall wallInfo, uint nWallMonitorIndex)
        {
            WallMonitor wMonitor = null;
            for (int i = 0; i < wallInfo.m_lstWallMonitor.Count; i++)
            {
                if (wallInfo.m_lstWallMonitor[i].m_nWallMonitorIndex == nWallMonitorIndex)
                {
                    wMonitor = wallInfo.m_lstWallMonitor[i];
                    break;
                }
            }
            return wMonitor;
        }

        public void SetWallMode(Guid VMGUID, Guid nWallID, WALLMODE wallMode, Guid nWallModeIndex)
        {

            // m_nSeqId++ is a post-increment, so this command carries the current sequence id and
            // the counter then moves on for the next request.
            RequestObj obj = MatrixCommand.ShowWallLayout(VMGUID, m_nSeqId++, nWallID, wallMode, nWallModeIndex);
            Del_Request(ref obj);
        }

        #endregion

        // **************************//

        #region Method.Link UI

        private void m_cbWallDeviceList_SelectionChanged(object sender, EventArgs e)
        {
            
            // The device combo's SelectedIndex is used directly as a position in m_WallDeviceList,
            // so the two must hold the same devices in the same order and a selection must exist.
            BaseUnit bs = m_SVMDataCenter.GetChannel(m_WallDeviceList[m_cbWallDeviceList.SelectedIndex]);
            // When no channel is found, m_Wall keeps the previous wall. When the channel is not a
            // VideoWall, the as-cast sets m_Wall to null and the block below is skipped.
            if(bs != null)
            {
                m_Wall = bs as VideoWall;
            }
            if (m_Wall != null)
            {
                SetVideoWall(m_Wall, false);

                RequestObj request = MatrixCommand.GetLastWallMode(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid);
                Del_Request(ref request);

                // Drops the previous wall's items before the menu handler rebuilds them for the
                // new wall.
                if (m_cbWallItemList.Count != 0)
                    m_cbWallItemList.Clear();
                if (m_cbWallMeunList.Count != 0)
                {
                    // If the menu already shows layouts, the index does not change. The handler is
                    // called directly so the layout list is still rebuilt for the new wall.
                    if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX)
                        m_cbWallMeunList_SelectionChanged(null, EventArgs.Empty);
                    else
                        m_cbWallMeunList.SelectedIndex = WALLLAYOUT_INDEX;
                }

                // Resets the grid to 4 by 4 before the current layout of the wall is requested
                // below.
                MonitorPanel.MakeWallGrid(4, 4);

                request = MatrixCommand.ImportCurrentWallLayout(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid);
                Del_Request(ref request);
            }
        }

        /// <summary>
        /// nIdx is a 1-based tile number. Zero is ignored, and so are the PRESENT and CASCADE
        /// screen modes. ClearSelection runs before the search, so a tile number that matches no
        /// cell leaves nothing selected.
        /// </summary>
        public void SelectTile(int nIdx)
        {
            if (this.MonitorPanel.CurrentScreenMode == SCREEN_MODE.PRESENT || this.MonitorPanel.CurrentScreenMode == SCREEN_MODE.CASCADE)
                return;

            if (nIdx == 0)
                return;
            MonitorPanel.m_fpSpreadWall_Sheet1.ClearSelection();
            uint count = 1;
            if (SelectedMonitorLayout != null)
            {
                // Uniform patterns number the cells row by row from zero. Example: with 4 columns,
                // nIdx 6 matches nCnt 5 at row 1, column 1. The break leaves only the inner loop.
                // nCnt has already passed nIdx - 1, so later rows cannot match again.
                if (MonitorPanel.CurrentMLPattern < LAYOUT_PATTERN.PATTERN_3 || MonitorPanel.CurrentMLPattern >= LAYOUT_PATTERN.PATTERN_4_1)
                {
                    uint nCnt = 0;
                    for (int nRow = 0; nRow < MonitorPanel.nRow; nRow++)
                    {
                        for (int nCol = 0; nCol < MonitorPanel.nCol; nCol++)
                        {
                            if (nIdx - 1 == nCnt)
                            {
                                MonitorPanel.m_fpSpreadWall_Sheet1.SetActiveCell(nRow, nCol);
                                MonitorPanel.m_fpSpreadWall_Sheet1.AddSelection(nRow, nCol, 1, 1);
                                ++nCnt;
                                break;
                            }
                            else
                                ++nCnt;
                        }
                    }
                }
                else if (MonitorPanel.CurrentMLPattern >= LAYOUT_PATTERN.PATTERN_3 && MonitorPanel.CurrentMLPattern < LAYOUT_PATTERN.PATTERN_4_1 && MonitorPanel.CurrentMLPattern != LAYOUT_PATTERN.PATTERN_8)
                {
                    // The merged block counts as tile 1. g_nMergedRow and g_nMergedCol are
                    // 1-based, hence the minus one. Each cell outside the block raises count
                    // before the compare, so the first such cell is tile 2 and nIdx 1 selects
                    // nothing.
                    count = 1;
                    for (int nRow = 0; nRow < MonitorPanel.nRow; nRow++)
                    {
                        for (int nCol = 0; nCol < MonitorPanel.nCol; nCol++)
                        {
                            // Example: a 2 by 2 merge at row 1, column 1 of a 4 by 4 grid covers
                            // rows 0–1 and columns 0–1. Cells (0,0) and (0,1) are skipped, and
                            // (0,2) becomes tile 2.
                            if ((nRow < MonitorPanel.g_nMergedRow - 1
                                    || nRow > MonitorPanel.g_nMergedRow - 1 + MonitorPanel.g_nMergedRowSpan - 1
                                    || nCol < MonitorPanel.g_nMergedCol - 1
                                    || nCol > MonitorPanel.g_nMergedCol - 1 + MonitorPanel.g_nMergedColSpan - 1))
                            {
                                count++;
                                if (count == nIdx)
                                {
                                    MonitorPanel.m_fpSpreadWall_Sheet1.SetActiveCell(nRow, nCol);
                                    MonitorPanel.m_fpSpreadWall_Sheet1.AddSelection(nRow, nCol, 1, 1);
                                    break;
                                }
                            }
                        }
                    }

                }
                else if (MonitorPanel.CurrentMLPattern == LAYOUT_PATTERN.PATTERN_8)
                {
                    // PATTERN_8 reserves the first two rows, so scanning starts at row 2 and its
                    // first cell is tile 3. Example: with 4 columns, row 2 holds tiles 3–6 and
                    // nIdx 7 lands on row 3, column 0.
                    count = 2; //#1 Main Title, #2 VideoCell이름 Color Column.
                    for (int nRow = 2; nRow < MonitorPanel.nRow; nRow++)
                    {
                        for (int nCol = 0; nCol < MonitorPanel.nCol; nCol++)
                        {
                            count++;
                            if (count == nIdx)
                            {
                                MonitorPanel.m_fpSpreadWall_Sheet1.SetActiveCell(nRow, nCol);
                                MonitorPanel.m_fpSpreadWall_Sheet1.AddSelection(nRow, nCol, 1, 1);
                                break;
                            }
                        }
                    }
                }
                
            }
        }

        #endregion

        // **************************//

        #region Method.UI Link
        // Last Wall Layout을 Tab에 연결해준다.
        public void SetWallModeText(SVM.WallInfo wallinfo)
        {
            // The display changes only when the menu shows the category that matches the reported
            // mode. Otherwise the tab text and image stay as they are, and MONITOR returns at
            // once.
            switch (wallinfo.m_nWallMode)
            {
                case WALLMODE.NONE:
                    {
                        // With no active mode, the stop image is shown. The tab text gets a name
                        // only when the selected sequence resolves to a WallSequence.
                        if (m_cbWallMeunList.SelectedIndex == SEQUENCE_INDEX)
                        {
                            WallSequence wallSeq = null;

                            Guid seqUID = this.GetSelectedSeqUID();

                            if (seqUID != Guid.Empty)
                            {
                                wallSeq = m_SVMDataCenter.GetConfig(seqUID) as WallSequence;
                                if (wallSeq != null)
                                {
                                    SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"), wallSeq.Name));
                                    ChangeImage(ACTIONSTOP_INDEX);
                                }
                            }
                            else
                            {
                                ChangeImage(ACTIONSTOP_INDEX);
                            }
                        }
                        else if (m_cbWallMeunList.SelectedIndex == SPOT_INDEX)// wall spot
                        {
                            BaseConfig spot = this.GetSelectedSpot();
                            if (spot != null)
                            {
                                ChangeImage(ACTIONSTOP_INDEX);
                                // GetType() is compared for exact type equality, so only these
                                // three concrete classes produce a tab label.
                                if (spot.GetType() == typeof(TileSpot))
                                {
                                    TileSpot tileSpot = (TileSpot)spot;
                                    SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_TILE_SPOT"), tileSpot.Name));
                                }
                                else if (spot.GetType() == typeof(MonitorSpot))
                                {
                                    MonitorSpot monitorSpot = (MonitorSpot)spot;
                                    SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_MONITOR_SPOT"), monitorSpot.Name));
                                }
                                else if (spot.GetType() == typeof(WallSpot))
                                {
                                    WallSpot wallSpot = (WallSpot)spot;
                                    SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"), wallSpot.Name));
                                }
                            }
                        }
                        else if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX)//wallLayout
                        {
                            WallLayout wallLayout = this.GetSelectedWallLayout();
                            if (wallLayout != null)
                            {
                                SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_LAST_WL"), wallLayout.Name));
                            }
                            else
                            {
                                // No layout is selected, so the label is shown without a name.
                                SetTabText(string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_LAST_WL")));
                            }
                            ChangeImage(ACTIONSTOP_INDEX);
                        }
                    }
                    break;
                case WALLMODE.SEQUENCE:
                    {
                        if (m_cbWallMeunList.SelectedIndex == SEQUENCE_INDEX)
                        {

                            WallSequence wallSeq = null;

                            Guid seqUID = this.GetSelectedSeqUID();
                            if (seqUID != Guid.Empty)
                            {
                                wallSeq = m_SVMDataCenter.GetConfig(seqUID) as WallSequence;
                                if (wallSeq != null)
                                {
                                    SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"), wallSeq.Name));
                                    // Play image only when the selected sequence resolves.
                                    // Otherwise the previous text and image remain.
                                    ChangeImage(PLAY_INDEX);
                                }
                            }
                        }
                    }
                    break;
                case WALLMODE.WALLSPOT:
                    {
                        if (m_cbWallMeunList.SelectedIndex == SPOT_INDEX)// wall spot
                        {
                            BaseConfig spot = this.GetSelectedSpot();
                            // A spot of another type leaves the display unchanged even though the
                            // mode is WALLSPOT.
                            if (spot != null && spot.GetType() == typeof(WallSpot))
                            {
                                WallSpot wallSpot = (WallSpot)spot;
                                SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"), wallSpot.Name));
                                ChangeImage(PLAY_INDEX);
                            }
                        }
                    }
                    break;
                case WALLMODE.MONITORSPOT:
                    {
                        if (m_cbWallMeunList.SelectedIndex == SPOT_INDEX)// wall spot
                        {
                            BaseConfig spot = this.GetSelectedSpot();
                            if (spot != null && spot.GetType() == typeof(MonitorSpot))
                            {
                                MonitorSpot monitorSpot = (MonitorSpot)spot;
                                SetTabText(string.Format("{0} :{1}", Language.GetInstance().GetText("IDS_CMS_MONITOR_SPOT"), monitorSpot.Name));
                                ChangeImage(PLAY_INDEX);
                            }
                        }
                    }
                    break;
                case WALLMODE.TILESPOT:
                    {
                        if (m_cbWallMeunList.SelectedIndex == SPOT_INDEX)// wall spot
                        {
                            BaseConfig spot = this.GetSelectedSpot();
                            if (spot != null && spot.GetType() == typeof(TileSpot))
                            {
                                TileSpot tileSpot = (TileSpot)spot;
                                SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_TILE_SPOT"), tileSpot.Name));
                                ChangeImage(PLAY_INDEX);
                            }
                        }
                    }
                    break;
                case WALLMODE.WALLLAYOUT:
                    {
                        if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX)
                        {
                            // Only the image changes here. The layout name on the tab comes from
                            // the menu handler or UpdateWallLayout.
                            ChangeImage(PLAY_INDEX);
                        }
                    }
                    break;
                case WALLMODE.MONITOR:
                    return;
                default:
                    break;
            }
        }

        public WallLayout GetSelectedWallLayout()
        {
            WallLayout layout = null;

            // Relies on m_lstWallLayout holding the same entries in the same order as the item
            // combo. Returns null when nothing is selected or no layouts are loaded.
            if (m_cbWallItemList.SelectedIndex != -1 && m_lstWallLayout.Count != 0)
                layout = m_lstWallLayout[m_cbWallItemList.SelectedIndex];

            return layout;
        }

        public Guid GetSelectedSeqUID()
        {
            Guid uid = Guid.Empty;

            // Returns Guid.Empty when nothing is selected. Otherwise the combo index is used
            // straight into the sequence id list, which must be aligned with it.
            if (m_cbWallItemList.SelectedIndex != -1)
                uid = m_lstWallLayoutSeqUID[m_cbWallItemList.SelectedIndex];

            return uid;
        }

        public BaseConfig GetSelectedSpot()
        {
            BaseConfig spot = null;

            // Null when nothing is selected. The returned entry may be any spot subtype, and
            // callers tell them apart by GetType().
            if (m_cbWallItemList.SelectedIndex != -1)
                spot = m_lstSpot[m_cbWallItemList.SelectedIndex];

            return spot;
        }

        public void AddWallLayouts()
        {
            if (m_Wall == null)
                return;

            // Only the backing list is cleared here. The combo is cleared by the menu handler
            // before this runs, which keeps the indices aligned.
            if (m_lstWallLayout.Count != 0)
                m_lstWallLayout.Clear();

            // Find and Add Wall Layouts
            List<BaseConfig> configList = m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALL_LAYOUT);
            // Sorted by name with string.CompareTo, which is culture-sensitive, so the combo shows
            // layouts in that order.
            configList.Sort((BaseConfig x, BaseConfig y) =>
            {
                return x.Name.CompareTo(y.Name);
            });
            for (int i = 0; i < configList.Count; i++)
            {
                WallLayout wallLayout = configList[i] as WallLayout;
                // An entry that is not a WallLayout ends the whole fill, and later entries are not
                // added.
                if (wallLayout == null)
                    return;
                if (wallLayout.m_WallUuid == m_Wall.Uuid)
                    if (configList != null)
                    {
                        // The combo entry and the list entry are added together so that equal
                        // positions refer to the same layout.
                        m_cbWallItemList.Add(wallLayout.Name);
                        m_lstWallLayout.Add(wallLayout);
                    }
            }
        }

        public void UpdateWallLayout(Guid uid)
        {
            // Three outcomes. If the layout is listed and still exists, it is replaced. If it is
            // listed but gone, it is removed. If it is not listed and belongs to this wall, it is
            // appended.
            WallLayout findWallLayout = m_lstWallLayout.Find(x => x.Uuid == uid);

            if (findWallLayout != null)
            {
                int findIndex = m_lstWallLayout.FindIndex(x => x.Uuid == uid);
                WallLayout config = m_SVMDataCenter.GetConfig(uid) as WallLayout;
                if (config != null)
                {
                    m_lstWallLayout[findIndex] = config;
                    // The refreshed config replaces the old entry at the same position, and the
                    // combo text is renamed in place so the selection index stays valid.
                    m_cbWallItemList.ReplaceText(findIndex, m_lstWallLayout[findIndex].Name);

                    if (this.SelectedWallLayout != null)
                    {
                        if (m_cbWallItemList.SelectedIndex == findIndex)
                        {
                            SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_LAST_WL"), config.Name));
                        }
                    }
                }
                else
                {
                    // The match is by displayed name. If the removed layout was the selected one,
                    // the tab label and selection text are cleared before the entry goes.
                    if (findWallLayout.Name == m_cbWallItemList.SelectedText)
                    {
                        SetTabText(string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_LAST_WL")));
                        m_cbWallItemList.SelectedText = "";
                    }
                    // Both the list entry and the combo entry are removed at the same index to
                    // keep them aligned.
                    m_lstWallLayout.Remove(findWallLayout);
                    m_cbWallItemList.RemoveAt(findIndex);
                }
               
            }
            else
            {
                WallLayout layout = m_SVMDataCenter.GetConfig(uid) as WallLayout;
                if (layout != null && m_Wall != null && layout.m_WallUuid == m_Wall.Uuid)
                {
                    // New layouts of this wall are appended after the sorted entries.
                    m_lstWallLayout.Add(layout);
                    m_cbWallItemList.Add(layout.Name);
                }
            }
        }

        public void UpdateSequence(Guid uid)
        {
            // List<Guid>.Find returns Guid.Empty when no id matches, so the check below tells
            // known sequences from new ones.
            Guid findWallLayoutSeq = m_lstWallLayoutSeqUID.Find(id => id == uid);
            if (findWallLayoutSeq != Guid.Empty)
            {
                WallSequence config = m_SVMDataCenter.GetConfig(findWallLayoutSeq) as WallSequence;
                int findIndex = m_lstWallLayoutSeqUID.FindIndex(id => id == uid);

                if (config != null)
                {
                    // The id is written back at the same position. The visible change is the
                    // renamed combo entry.
                    m_lstWallLayoutSeqUID[findIndex] = config.Uuid;

                    m_cbWallItemList.ReplaceText(findIndex, config.Name);

                    if (m_cbWallItemList.SelectedIndex == findIndex)
                    {
                        SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"), config.Name));
                    }
                }
                else
                {
                    // The config no longer resolves to a WallSequence, so the id and its combo
                    // entry are dropped together.
                    m_lstWallLayoutSeqUID.Remove(findWallLayoutSeq);
                    m_cbWallItemList.RemoveAt(findIndex);
                }
            }
            else
            {
                // New sequences of this wall are appended.
                WallSequence config = m_SVMDataCenter.GetConfig(uid) as WallSequence;

                if (config != null && m_Wall != null && config.m_WallUuid == m_Wall.Uuid)
                {
                    m_lstWallLayoutSeqUID.Add(uid);
                    m_cbWallItemList.Add(config.Name);
                }
            }
        }

        public void UpdateSpot(Guid uid)
        {
            // No wall is selected, so no spot can be matched to it.
            if (m_Wall == null)
                return;
            BaseConfig findSpot = m_lstSpot.Find(x => x.Uuid == uid);

            if (findSpot != null)
            {
                // Only a WallSpot counts as still present. If the id no longer resolves to one,
                // the listed entry is removed below.
                WallSpot config = m_SVMDataCenter.GetConfig(uid) as WallSpot;
                int findIndex = m_lstSpot.FindIndex(x => x.Uuid == uid);

                if (config != null)
                {
                    m_lstSpot[findIndex] = config;

                    m_cbWallItemList.ReplaceText(findIndex, config.Name);

                    // The tab label is refreshed only when the renamed spot is the selected one.
                    if (m_cbWallItemList.SelectedIndex == findIndex)
                    {
                        SetTabText(string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"), config.Name));
                    }
                }
                else
                {
                    m_lstSpot.Remove(findSpot);
                    m_cbWallItemList.RemoveAt(findIndex);
                }
            }
            else
            {
                WallSpot config = m_SVMDataCenter.GetConfig(uid) as WallSpot;

                // New spots are appended after the sorted entries, and only when they belong to
                // the current wall.
                if (config != null && config.m_WallUuid == m_Wall.Uuid)
                {
                    m_lstSpot.Add(config);
                    m_cbWallItemList.Add(config.Name);
                }
            }
        }

        public void AddSequences()
        {
            // Unlike the other fills, there is no early return for a missing wall. Each entry is
            // checked against m_Wall instead, so a null wall gives an empty list.
            if (m_lstWallLayoutSeqUID.Count != 0)
                m_lstWallLayoutSeqUID.Clear();

            List<BaseConfig> configList = m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALL_SEQ);
            // Same culture-sensitive name sort as the other fills, so sequences are listed
            // alphabetically.
            configList.Sort((BaseConfig x, BaseConfig y) =>
            {
                return x.Name.CompareTo(y.Name);
            });
            for (int i = 0; i < configList.Count; i++)
            {

                WallSequence wallSequence = configList[i] as WallSequence;
                if (wallSequence != null && m_Wall != null)
                    if (wallSequence.m_WallUuid == m_Wall.Uuid)
                    {
                        m_cbWallItemList.Add(wallSequence.Name);
                        m_lstWallLayoutSeqUID.Add(wallSequence.Uuid);
                    }
            }
        }

        public void AddSpots()
        {
            if (m_Wall == null)
                return;
            if (m_lstSpot.Count != 0)
                m_lstSpot.Clear();

            List<BaseConfig> configList = m_SVMDataCenter.GetConfigList(CONFIGURATION_TYPE.WALL_SPOT);
            configList.Sort((BaseConfig x, BaseConfig y) =>
            {
                return x.Name.CompareTo(y.Name);
            });
            for (int i = 0; i < configList.Count; i++)
            {
                // This direct cast requires every WALL_SPOT config to be a WallSpot. Any other
                // type throws InvalidCastException.
                WallSpot wallSpot = (WallSpot)configList[i];
                if (wallSpot.m_WallUuid == m_Wall.Uuid)
                {
                    // The base config is stored, so GetSelectedSpot and UpdateSpot work on the
                    // same object that the combo entry names.
                    m_lstSpot.Add(configList[i]);
                    m_cbWallItemList.Add(wallSpot.Name);
                }
            }
        }
        
        public void ResetInformation()
        {
            // When called from another thread, the call is marshalled onto the UI thread with
            // Invoke. It re-enters this method there and takes the else branch.
            if (this.m_cbWallItemList.InvokeRequired)
            {
                this.Invoke(new delegateResetInformation(ResetInformation));
            }
            else
            {
                // Resets the info panel, then clears its camera and monitor sections.
                m_ItemInfo.Init();
                m_ItemInfo.ClearCameraInformation();
                m_ItemInfo.ClearMonitorInformation();
            }
        }

        #endregion

        // ***************** //

        #region Method.Link UI

        private void m_cbWallMeunList_SelectionChanged(object sender, EventArgs e)
        {
            
            // Clears the item combo first, because each Add method appends and only clears its own
            // backing list.
            if (m_cbWallItemList.Count != 0)
                m_cbWallItemList.Clear();

           
            // Each branch sets the image, the empty tab label and the tab mode, then fills the
            // combo. Layout mode keeps the info panel, while sequence and spot modes reset it.
            if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX)// wallLayout
            {
                ChangeImage(WALLLAYOUT_INDEX);
                SetTabText(string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_LAST_WL")));
                m_WallLayoutMenuTab.Mode = WALLLAYOUT_INDEX;
                AddWallLayouts();
            }
            else if (m_cbWallMeunList.SelectedIndex == SEQUENCE_INDEX)// wall Seq
            {
                ChangeImage(SEQUENCE_INDEX);
                SetTabText(string.Format("{0} :", Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE")));
                m_WallLayoutMenuTab.Mode = SEQUENCE_INDEX;
                AddSequences();
                ResetInformation();
            }
            else if (m_cbWallMeunList.SelectedIndex == SPOT_INDEX)// wall spot
            {
                ChangeImage(SPOT_INDEX);
                SetTabText(string.Format("{0} :", Language.GetInstance().GetText("IDS_SVM_WALL_SPOT")));
                m_WallLayoutMenuTab.Mode = SPOT_INDEX;
                AddSpots();
                ResetInformation();
            }
            else
            {
                // Any other index falls back to layout mode but loads no items, so the item combo
                // stays empty.
                m_WallLayoutMenuTab.Mode = WALLLAYOUT_INDEX;
                ChangeImage(WALLLAYOUT_INDEX);
                SetTabText(string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_LAST_WL")));
                ResetInformation();
            }
            // Outside layout mode, the grid is rebuilt as a blank 4 by 4 with cell values and tags
            // cleared. The monitor layout title is reset, the selected monitor layout is dropped
            // and the menu buttons are enabled again.
            if (m_cbWallMeunList.SelectedIndex != WALLLAYOUT_INDEX)
            {
                SetVideoWall(m_Wall, false);
                MonitorPanel.MakeWallGrid(4, 4);
                for (int nRow = 0; nRow < 4; nRow++)
                    for (int nCol = 0; nCol < 4; nCol++)
                    {
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].Value = "";
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRow, nCol].Tag = null;
                    }
                
                m_MonitorLayoutTab.ResetTitle(RESET_LAYOUT_TEXT, SUB_EVENT_TYPE.MONITOR_2_WALL);
                SelectedMonitorLayout = null;
                m_MonitorLayoutTab.EnableMenuButton(true);
            }
            // Leaves the freshly filled combo unselected, so the GetSelected accessors return
            // their empty results until the user picks an item.
            m_cbWallItemList.SelectedIndex = -1;
        }

        #endregion
    }

}
