/*
 * Handles the video wall panel's buttons: starting and stopping wall modes (advanced wall layout,
 * wall sequence, wall spot), importing a monitor, picking a tile pattern, clearing tile events and
 * deleting tiles. The wall-mode handler reads the chosen item, finds that wall's WallInfo in
 * m_WallStatusDic under m_WallStatusDicLock, and then does one of two things. It toggles the mode
 * through SetWallMode, DoWallSequence or DoSpot, writing the result back with UpdateWallInfo and
 * ChangeImage. Or it shows a message naming the mode already running on that wall. Matrix commands
 * are built by MatrixCommand, numbered with m_nSeqId++ and passed to Del_Request. Tile operations
 * read ids from the Tag objects (MonitorTile, MLTile) of the active cell of wallpanel's sheet and
 * of MonitorPanel's selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonMessageForms;
using CommonLib.Channels;
using CommonLib;
using CommonLib.SVM;
using System.Threading;
using CommonMenuControlLib;
using System.Drawing;
using FarPoint.Win.Spread.Model;

namespace VirtualMatrixControl
{
    public partial class VideoWallPanel : UserControl
    {
        #region Wall mode
        /// <summary>
        /// Toggles the mode for the item chosen in m_cbWallItemList, branching on whether
        /// m_cbWallMeunList shows wall layouts, sequences or spots. Nothing happens when no item is
        /// selected or no wall is loaded.
        /// </summary>
        private void m_btnExcuteWallMode_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_cbWallItemList.SelectedIndex < 0 || m_Wall == null)
                return;

            // Wall layout branch. A stopped wall starts this layout, and a wall running this same
            // layout is stopped. Any other running mode only produces a message.
            if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX)
            {
                WallLayout wallLayout = GetSelectedWallLayout();
                WallInfo wallinfo = null;

                if (wallLayout == null)
                    return;
                
                // The wall is matched on the layout's m_WallUuid against entry values, not keys,
                // and the first match wins. The lock is the one UpdateWallInfo takes when it
                // replaces entries.
                lock (m_WallStatusDicLock)
                {
                    foreach (KeyValuePair<Guid, WallInfo> entry in m_WallStatusDic)
                    {
                        if (wallLayout.m_WallUuid == entry.Value.m_WallUuid)
                        {
                            wallinfo = entry.Value;
                            break;
                        }
                    }
                }

                if (wallinfo == null)
                    return;

                // Starting a layout records it as SelectedWallLayout and as the last-run name, and
                // redraws wallpanel with its pattern. It then sends the mode command and updates
                // the local WallInfo, so the next click sees ADVANCED_WALL_LAYOUT with this Uuid
                // and takes the stop path.
                if (wallinfo.m_nWallMode == WALLMODE.WALL_STOP)
                {
                    if (wallLayout != null)
                    {
                        SelectedWallLayout = wallLayout;
                        this.m_WallLayoutMenuTab.LastWallModeName = wallLayout.Name;

                        wallpanel.SetWallLayoutPattern(m_Wall, m_Wall.m_nWallType, wallLayout);

                        // The tab label combines the localized last-wall-layout caption with the
                        // layout name, such as "caption : Name".
                        this.m_WallLayoutMenuTab.strText = String.Format("{0} : {1}", CommonLib.Language.GetInstance().GetText("IDS_CMS_LAST_WL"), wallLayout.Name);

                        SetWallMode(m_Wall.ParentUuid, m_Wall.Uuid, WALLMODE.ADVANCED_WALL_LAYOUT, wallLayout.Uuid);
                        wallinfo.m_nWallMode = WALLMODE.ADVANCED_WALL_LAYOUT;
                        wallinfo.m_WallItemUuid = wallLayout.Uuid;
                        UpdateWallInfo(wallinfo);
                        ChangeImage(PLAY_INDEX);
                    }
                }
                else
                {
                    if (wallinfo.m_nWallMode == WALLMODE.ADVANCED_WALL_LAYOUT)
                    {
                        // The same layout is running, so the wall is stopped with Guid.Empty as
                        // the item id. m_WallItemUuid keeps the old layout id, but only the mode
                        // is checked on later clicks.
                        if (wallinfo.m_WallItemUuid == wallLayout.Uuid)
                        {
                            SetWallMode(m_Wall.ParentUuid, m_Wall.Uuid, WALLMODE.WALL_STOP, Guid.Empty);
                            wallinfo.m_nWallMode = WALLMODE.WALL_STOP;
                            UpdateWallInfo(wallinfo);
                            ChangeImage(ACTIONSTOP_INDEX);
                        }
                        else
                        {
                            // A different layout is running on this wall. Inside this branch the
                            // mode is ADVANCED_WALL_LAYOUT, so the message names that mode.
                            String strText = "";

                            if (wallinfo.m_nWallMode == WALLMODE.WALL_SPOT)
                                strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), CommonLib.Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"));
                            else if (wallinfo.m_nWallMode == WALLMODE.ADVANCED_WALL_LAYOUT)
                                strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), "ADVANCED_WALL_LAYOUT");
                            else if (wallinfo.m_nWallMode == WALLMODE.WALL_SEQUENCE)
                                strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), CommonLib.Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"));

                            ShowMessage(strText);

                            return;
                        }
                    }
                    else
                    {
                        // The wall runs some mode other than stop or advanced layout. The message
                        // names spot or sequence; for any other mode no text is appended before
                        // ShowMessage.
                        String strText = "";
                        if (wallinfo.m_nWallMode == WALLMODE.WALL_SPOT)
                            strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), CommonLib.Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"));
                        else if (wallinfo.m_nWallMode == WALLMODE.ADVANCED_WALL_LAYOUT)
                            strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), "ADVANCED_WALL_LAYOUT");
                        else if (wallinfo.m_nWallMode == WALLMODE.WALL_SEQUENCE)
                            strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), CommonLib.Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"));

                        ShowMessage(strText);
                    }
                }
            }
            else if (m_cbWallMeunList.SelectedIndex == SEQUENCE_INDEX)
            {
                // Sequence branch. The selected id is resolved through m_SVMDataCenter, and a
                // config that is not a WallSequence becomes null through the as cast and ends the
                // click.
                if (this.m_lstWallLayoutSeqUID.Count == 0)
                    return;

                Guid uid = Guid.Empty;
                WallInfo wallinfo = null;
                WallSequence WallSeqTmp = null;
                Guid WallSeqID = GetSelectedSeqUID();

                if (WallSeqID != Guid.Empty)
                {
                    WallSeqTmp = m_SVMDataCenter.GetConfig(WallSeqID) as WallSequence;
                }

                if (WallSeqTmp == null)
                    return;

                // Finds the wall's status by the sequence's m_WallUuid, with the same lookup and
                // lock as the layout branch.
                lock (this.m_WallStatusDicLock)
                {
                    foreach (KeyValuePair<Guid, WallInfo> entry in this.m_WallStatusDic)
                    {
                        if (WallSeqTmp.m_WallUuid == entry.Value.m_WallUuid)
                        {
                            wallinfo = entry.Value;
                            break;
                        }
                    }
                }

                if (wallinfo == null)
                    return;

                // If a sequence is already running, it is stopped only when it is the selected
                // one, because DoWallSequence turns WALL_SEQUENCE into WALL_STOP. A different
                // running sequence produces a message instead.
                if (wallinfo.m_nWallMode == WALLMODE.WALL_SEQUENCE)
                {
                    uid = wallinfo.m_WallItemUuid;

                    if (WallSeqID == uid)
                    {
                        this.DoWallSequence(WallSeqID, wallinfo);
                    }
                    else
                    {
                        WallSequence WallSeq = m_SVMDataCenter.GetConfig(WallSeqID) as WallSequence;

                        String strText = "";

                        if (WallSeq != null)
                            strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), CommonLib.Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"));

                        ShowMessage(strText);

                        return;
                    }
                }
                else if (wallinfo.m_nWallMode == WALLMODE.WALL_STOP)
                {
                    this.DoWallSequence(WallSeqID, wallinfo);
                }
                else
                {
                    // A spot or advanced layout is running, so the sequence is refused and the
                    // running mode is named.
                    String strText = "";
                    if (wallinfo.m_nWallMode == WALLMODE.WALL_SPOT)
                        strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), CommonLib.Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"));
                    else if (wallinfo.m_nWallMode == WALLMODE.ADVANCED_WALL_LAYOUT)
                        strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), "ADVANCED_WALL_LAYOUT");

                    ShowMessage(strText);
                }
            }
            else if (m_cbWallMeunList.SelectedIndex == SPOT_INDEX)
            {
                // Spot branch. It needs at least one spot and a selected index still within the
                // item list.
                if (this.m_lstSpot.Count == 0)
                    return;

                if (m_cbWallItemList.SelectedIndex >= m_cbWallItemList.Count)
                    return;

                Guid uid = Guid.Empty;
                BaseConfig tmpUnit = GetSelectedSpot();

                if (tmpUnit != null)
                {
                    WallInfo wallinfo = null;

                    Guid deviceId = Guid.Empty;

                    // The type check is exact, so only a WallSpot supplies a wall id. For any
                    // other BaseConfig, deviceId stays Guid.Empty and matches only a WallInfo
                    // whose m_WallUuid is Guid.Empty.
                    if (tmpUnit.GetType() == typeof(CommonLib.Channels.WallSpot))
                    {
                        WallSpot spot = (WallSpot)tmpUnit;
                        deviceId = spot.m_WallUuid;
                    }

                    lock (this.m_WallStatusDicLock)
                    {
                        foreach (KeyValuePair<Guid, WallInfo> entry in this.m_WallStatusDic)
                        {
                            if (deviceId == entry.Value.m_WallUuid)
                            {
                                wallinfo = entry.Value;
                                // uid keeps the id of the item currently running on that wall; the
                                // comparison below uses it.
                                uid = entry.Value.m_WallItemUuid;
                                break;
                            }
                        }
                    }

                    if (wallinfo == null)
                        return;

                    // A running sequence or advanced layout blocks any spot; the user is told
                    // which one is running.
                    if (wallinfo.m_nWallMode == WALLMODE.WALL_SEQUENCE || wallinfo.m_nWallMode == WALLMODE.ADVANCED_WALL_LAYOUT)
                    {
                        String strText = "";

                        if (wallinfo.m_nWallMode == WALLMODE.WALL_SEQUENCE)
                            strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), CommonLib.Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"));
                        else
                            strText += String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), "ADVANCED_WALLLAYOUT");

                        ShowMessage(strText);
                    }
                    else
                    {
                        // A stopped wall starts the spot. If the same spot is running, DoSpot sees
                        // a spot mode and stops it. If a different item is running, a message
                        // names the spot kind. When uid is Guid.Empty, nothing is shown.
                        if (wallinfo.m_nWallMode == WALLMODE.WALL_STOP)
                        {
                            this.DoSpot(tmpUnit, wallinfo);
                        }
                        else
                        {
                            if (tmpUnit.Uuid == uid)
                            {
                                this.DoSpot(tmpUnit, wallinfo);
                            }
                            else
                            {
                                if (uid != Guid.Empty)
                                {
                                    String strText = "";

                                    if (wallinfo.m_nWallMode == WALLMODE.MONITOR_SPOT)
                                        strText = CommonLib.Language.GetInstance().GetText("IDS_CMS_MONITOR_SPOT");
                                    else if (wallinfo.m_nWallMode == WALLMODE.WALL_SPOT)
                                        strText = CommonLib.Language.GetInstance().GetText("IDS_SVM_WALL_SPOT");
                                    else if (wallinfo.m_nWallMode == WALLMODE.TILE_SPOT)
                                        strText = CommonLib.Language.GetInstance().GetText("IDS_CMS_TILE_SPOT");

                                    ShowMessage(String.Format("{0}\r\n[{1}]", CommonLib.Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE"), strText));

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the monitor import dialog. On OK it stores the chosen index in nMonIndex, and if a
        /// monitor tile is selected it requests ImportCurrentMonitor for that tile. The request
        /// carries the tile's nWallMonitorIndex, not nMonIndex.
        /// </summary>
        public void ImportMonitor()
        {
            MonitorImportForm f = new MonitorImportForm(CommonLib.Language.GetInstance().GetText("IDS_CMS_PREVIEW_MODE"), MSG_IMAGE_TYPE.Questioin, null);
            f.ParentScreeen = Screen.FromControl(this);
            if (f.ShowDialog() == DialogResult.OK)
            {
                nMonIndex = f.nMonitorIndex; 
                MonitorTile tmpTile = wallpanel.GetSelectedMonitorTileTag();
                if (tmpTile != null)
                {
                    // m_nSeqId++ is a post-increment. With m_nSeqId at 5, this request is numbered
                    // 5 and the next one gets 6.
                    RequestObj ReqObj = MatrixCommand.ImportCurrentMonitor(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid, Guid.Empty, tmpTile.nWallMonitorIndex, false, 0);
                    Del_Request(ref ReqObj);
                }
            }
        }

        /// <summary>
        /// Toggles a sequence on the current wall, and acts only when m_WallStatusDic has a key for
        /// m_Wall.Uuid. WALL_SEQUENCE becomes WALL_STOP whatever WallSeqID is, so callers must
        /// check that the running sequence is the chosen one. Other modes are left unchanged.
        /// </summary>
        public void DoWallSequence(Guid WallSeqID, WallInfo wallinfo)
        {
            if (m_WallStatusDic.ContainsKey(m_Wall.Uuid))
            {
                if (wallinfo.m_nWallMode == WALLMODE.WALL_SEQUENCE)
                {
                    SetWallMode(m_Wall.ParentUuid, m_Wall.Uuid, WALLMODE.WALL_STOP, Guid.Empty);
                    wallinfo.m_nWallMode = WALLMODE.WALL_STOP;
                    UpdateWallInfo(wallinfo);
                    ChangeImage(ACTIONSTOP_INDEX);
                }
                else if (wallinfo.m_nWallMode == WALLMODE.WALL_STOP)
                {
                    // The sequence id is stored as m_WallItemUuid, so a later click can tell
                    // whether the running sequence is the selected one.
                    SetWallMode(m_Wall.ParentUuid, m_Wall.Uuid, WALLMODE.WALL_SEQUENCE, WallSeqID);
                    wallinfo.m_nWallMode = WALLMODE.WALL_SEQUENCE;
                    wallinfo.m_WallItemUuid = WallSeqID;
                    UpdateWallInfo(wallinfo);
                    ChangeImage(PLAY_INDEX);
                }
            }
        }

        /// <summary>
        /// Starts or stops a spot on the current wall. For a WallSpot it records the spot's Uuid in
        /// m_nSpotID, picks WALL_SPOT and shows the play image before the branch is chosen.
        /// Stopping then replaces that image with the stop image.
        /// </summary>
        public void DoSpot(BaseConfig tmpUnit, WallInfo wallinfo)
        {
            // For a non-WallSpot unit, nWallMode stays WALL_STOP and m_nSpotID keeps its previous
            // value. Starting such a unit sends WALL_STOP.
            WALLMODE nWallMode = WALLMODE.WALL_STOP;

            if (tmpUnit.GetType() == typeof(CommonLib.Channels.WallSpot))
            {
                WallSpot spot = (WallSpot)tmpUnit;
                this.m_nSpotID = spot.Uuid;
                nWallMode = WALLMODE.WALL_SPOT;
                this.ChangeImage(PLAY_INDEX);
            }

            // Trace: a stopped wall and a WallSpot with id S send SetWallMode(WALL_SPOT, S), and
            // WallInfo becomes WALL_SPOT with item S.
            if (wallinfo.m_nWallMode == WALLMODE.WALL_STOP)
            {
                SetWallMode(m_Wall.ParentUuid, m_Wall.Uuid, nWallMode, m_nSpotID);
                wallinfo.m_nWallMode = nWallMode;
                wallinfo.m_WallItemUuid = m_nSpotID;
            }
            else if (wallinfo.m_nWallMode == WALLMODE.WALL_SPOT || wallinfo.m_nWallMode == WALLMODE.MONITOR_SPOT || wallinfo.m_nWallMode == WALLMODE.TILE_SPOT)
            {
                SetWallMode(m_Wall.ParentUuid, m_Wall.Uuid, WALLMODE.WALL_STOP, Guid.Empty);
                wallinfo.m_nWallMode = WALLMODE.WALL_STOP;
                ChangeImage(ACTIONSTOP_INDEX);
            }

            // Written back in every case, including when neither branch changed the WallInfo.
            UpdateWallInfo(wallinfo);
        }

        /// <summary>
        /// Replaces the status entry keyed by wallinfo.m_WallUuid under the shared lock. A WallInfo
        /// for a wall with no entry is not added.
        /// </summary>
        public void UpdateWallInfo(WallInfo wallinfo)
        {
            lock (this.m_WallStatusDicLock)
            {
                if (m_WallStatusDic.ContainsKey(wallinfo.m_WallUuid))
                {
                    m_WallStatusDic.Remove(wallinfo.m_WallUuid);
                    m_WallStatusDic.Add(wallinfo.m_WallUuid, wallinfo);
                }
            }
        }

        /// <summary>
        /// Stores the SVM data center and passes it to wallpanel. The sequence lookup and the
        /// decoder list in this panel read m_SVMDataCenter, so this must be set before those
        /// buttons are used.
        /// </summary>
        public void SetSVMDataCenter(DataCenter datCenter)
        {
            this.m_SVMDataCenter = datCenter;
            this.wallpanel.SetSVMDataCenter(datCenter);
        }

        /// <summary>
        /// Stores the data center used to resolve tile cameras in the event-clear handler, and
        /// passes it on to wallpanel.
        /// </summary>
        public void SetDataCenter(DataCenter dataCenter)
        {
            this.m_DataCenter = dataCenter;
            this.wallpanel.SetDataCenter(dataCenter);
        }

        /// <summary>
        /// Returns a new Layout copied from SelectedMonitorLayout (pattern, Uuid, ParentUuid and
        /// each camera guid), or null when no monitor layout is selected. The element-by-element
        /// copy needs the new Layout's m_lstCamGUID to be at least as long as the source array.
        /// </summary>
        public Layout GetSelectedLayut()
        {
            Layout tmpLayout = new Layout();

            if (this.SelectedMonitorLayout != null)
            {
                tmpLayout.m_nPattern = this.SelectedMonitorLayout.m_nPattern;
                tmpLayout.Uuid = this.SelectedMonitorLayout.Uuid;
                tmpLayout.ParentUuid = this.SelectedMonitorLayout.ParentUuid;
                for (int i = 0; i < this.SelectedMonitorLayout.m_lstCamGUID.Length; i++)
                    tmpLayout.m_lstCamGUID[i] = this.SelectedMonitorLayout.m_lstCamGUID[i];
            }
            else
            {
                return null;
            }

            return tmpLayout;
        }

        /// <summary>
        /// Applies a chosen pattern to the active monitor tile. sender must be the boxed
        /// LAYOUT_PATTERN value, or the cast throws.
        /// </summary>
        public void SelectScreenRatio(object sender, EventArgs e)
        {
            LAYOUT_PATTERN nLayoutPattern = (LAYOUT_PATTERN)sender;

            Layout newlay = new Layout();
            MonitorTile tagInfo = (MonitorTile)this.wallpanel.m_fpSpreadWall_Sheet1.Cells[this.wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, this.wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;
            // Only an assigned tile that belongs to the selected monitor layout is changed. Any
            // other active cell leaves everything as it was.
            if (this.SelectedMonitorLayout != null && tagInfo != null && tagInfo.strItemInfo != "Unassigned" && tagInfo.nLayoutItemUID == this.SelectedMonitorLayout.Uuid)
            {
                // The new Layout keeps the tile's camera guids and layout id, so only the pattern
                // changes before SetLayout runs.
                tagInfo.layoutCameraGroup.m_lstCamGUID.CopyTo(newlay.m_lstCamGUID, 0);
                newlay.m_nPattern = nLayoutPattern;
                newlay.Uuid = tagInfo.layoutCameraGroup.Uuid;

                SetLayout(newlay);

                // After SetLayout, the pattern is mirrored into the tile's own fields and the tag
                // is stored back on the active cell.
                tagInfo.nLayoutPattern = newlay.m_nPattern;
                tagInfo.layoutCameraGroup.m_nPattern = newlay.m_nPattern;

                this.wallpanel.m_fpSpreadWall_Sheet1.Cells[this.wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, this.wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag = tagInfo;
            }
        }

       

        /// <summary>
        /// Opens the pattern picker 32 pixels below the button's screen position. It starts the
        /// picker in MODE2x2 and preselects the selected tile's current pattern.
        /// </summary>
        private void m_btnSelectTilePattern_MouseClick(object sender, MouseEventArgs e)
        {
            Point tmpPt = m_MonitorLayoutTab.m_btnSelectTilePattern.PointToScreen(Point.Empty);
            Win32API.MoveWindow(this.RatioSelectForm.Handle, tmpPt.X, tmpPt.Y + 32, this.RatioSelectForm.Width, this.RatioSelectForm.Height, true);

            this.RatioSelectForm.SetScreenMode(SCREEN_MODE.MODE2x2);
            MonitorTile tagInfo = this.wallpanel.GetSelectedMonitorTileTag();

            if (tagInfo != null)
            {
                this.RatioSelectForm.SetCurrentLayoutPattern(tagInfo.layoutCameraGroup.m_nPattern);
            }

            // The tile-count cap comes from the decoder whose Uuid equals the active tile's
            // nDecoderUID. Every DECODER channel is cast to DecoderServer. The cap is 0 when there
            // is no tile or no matching decoder.
            List<BaseUnit> lstDecoderUnits = this.m_SVMDataCenter.GetChannelList(CHANNEL_TYPE.DECODER);
            MonitorTile monitortag = (MonitorTile)this.wallpanel.m_fpSpreadWall_Sheet1.Cells[this.wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, this.wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;
            if (monitortag != null)
            {
                bool isFind = false;

                foreach (BaseUnit unit in lstDecoderUnits)
                {
                    DecoderServer tmpSever = (DecoderServer)unit;
                    if (tmpSever.Uuid == monitortag.nDecoderUID)
                    {
                        this.RatioSelectForm.SetMaxTileForVirtualMatrix(tmpSever.m_nTilePatternCap);
                        isFind = true;
                        break;
                    }
                }

                if (!isFind)
                {
                    this.RatioSelectForm.SetMaxTileForVirtualMatrix(0);
                }
            }
            else
            {
                this.RatioSelectForm.SetMaxTileForVirtualMatrix(0);
            }
            this.RatioSelectForm.Show();            
        }

        /// <summary>
        /// Clears events on every cell of MonitorPanel's first selection range. Each cell whose
        /// MLTile camera is found in m_DataCenter gets its own TileEventClear request, with the
        /// camera's ParentUuid as the site id.
        /// </summary>
        private void m_btnEventClear_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.m_cbWallItemList.Count == 0)
                return;
            
            CellRange cr = MonitorPanel.m_fpSpreadWall.ActiveSheet.GetSelection(0);
            if (null == cr)
                return;

            MonitorTile monitortag = this.wallpanel.GetSelectedMonitorTileTag();
            WallLayout wallLayout = this.SelectedWallLayout;

            // With Row 1, RowCount 2, Column 0 and ColumnCount 3, the loops visit cells (1,0) to
            // (2,2) and send at most six requests.
            for (int RowIndex = cr.Row; RowIndex < cr.Row + cr.RowCount; RowIndex++)
            {
                for (int ColIndex = cr.Column; ColIndex < cr.Column + cr.ColumnCount; ColIndex++)
                {
                    MLTile tagInfo = MonitorPanel.GetMLTileTag(RowIndex, ColIndex);

                    // The wall, layout and monitor checks do not depend on the cell, so when any
                    // of them fails every cell is skipped.
                    if (this.m_Wall != null && this.SelectedWallLayout != null && monitortag != null && tagInfo != null)
                    {
                        Guid tmpSiteUid = Guid.Empty;

                        Camera tmpCam = m_DataCenter.GetChannel(tagInfo.nCamUID) as Camera;

                        if (tmpCam != null)
                        {
                            tmpSiteUid = tmpCam.ParentUuid;
                            RequestObj ReqObj = MatrixCommand.TileEventClear(this.m_Wall.ParentUuid, m_nSeqId++, this.m_Wall.Uuid, wallLayout.Uuid, monitortag.nWallMonitorIndex, monitortag.nLayoutItemUID, tagInfo.nCellIndex, tmpSiteUid, tagInfo.nCamUID);
                            Del_Request(ref ReqObj);
                            // A 30 ms pause follows each request on the calling UI thread, so six
                            // requests add about 180 ms.
                            Thread.Sleep(30);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mouse handler that runs EventAllClear.
        /// </summary>
        public void m_btnEventAllClear_MouseClick(object sender, MouseEventArgs e)
        {
            EventAllClear();
        }

        /// <summary>
        /// Sends one MonitorLayoutEventClear for the monitor layout item of the selected monitor
        /// tile within the selected wall layout. It does nothing when the item list is empty or
        /// either selection is missing.
        /// </summary>
        public void EventAllClear()
        {
            if (this.m_cbWallItemList.Count == 0)
                return;

            MonitorTile monitortag = this.wallpanel.GetSelectedMonitorTileTag();

            if ((monitortag != null) && (this.SelectedWallLayout != null))
            {
                RequestObj ReqObj = MatrixCommand.MonitorLayoutEventClear(this.m_Wall.ParentUuid, m_nSeqId++, this.m_Wall.Uuid, this.SelectedWallLayout.Uuid, monitortag.nWallMonitorIndex, monitortag.nLayoutItemUID);
                Del_Request(ref ReqObj);
            }
        }

        #endregion

        #region Tile delete
        /// <summary>
        /// Deletes one tile after a confirmation. Deleting is refused while a wall layout is
        /// running, and the handler returns silently for tiles in MODE2x1 or MODE1x2.
        /// </summary>
        private void m_btnWallTileDelete_MouseClick(object sender, MouseEventArgs e)
        {
            WALLMODE WallMode = GetCurrentWallMode();
            if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX && WallMode != WALLMODE.WALL_STOP)
            {
                ShowMessage(CommonLib.Language.GetInstance().GetText("IDS_SVM_MSG_WALLMODE_RUNNING"));
                return;
            }

            TwoBtnForm f = new TwoBtnForm(CommonLib.Language.GetInstance().GetText("IDS_CMS_DELETE_SELECTED_TILE"), MSG_IMAGE_TYPE.Questioin, MSG_FORM_TYPE.CommonMessage, null);
            f.ParentScreeen = Screen.FromControl(this);
            f.MessageText = CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_DEL_SELECTED_TILE");
            f.TopMost = true;
            if (f.ShowDialog() == DialogResult.OK)
            {
                CellRange cr = MonitorPanel.m_fpSpreadWall.ActiveSheet.GetSelection(0);
                if (null == cr)
                    return;

                if (SelectedMonitorLayout != null)
                {
                    MonitorTile monitortag = (MonitorTile)this.wallpanel.m_fpSpreadWall_Sheet1.Cells[this.wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, this.wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;
                    if (monitortag != null)
                    {
                        if ((monitortag.nScreenMode == SCREEN_MODE.MODE2x1) || (monitortag.nScreenMode == SCREEN_MODE.MODE1x2))
                        {
                            return;
                        }
                    }

                    // Only the top-left cell of the selection is deleted, even when several cells
                    // are selected.
                    int nRowIndex = cr.Row;
                    int ColIndex = cr.Column;

                    MLTile tagInfo = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRowIndex, ColIndex].Tag;
                    if (this.SelectedWallLayout != null && tagInfo != null && monitortag != null)
                    {
                        // ShowCamera with Guid.Empty as both site and camera asks the device to
                        // empty that cell. The spreadsheet cell is then reset to show its index
                        // and loses its tag.
                        RequestObj ReqObj = MatrixCommand.ShowCamera(this.m_Wall.ParentUuid, m_nSeqId++, this.m_Wall.Uuid, this.SelectedWallLayout.Uuid, monitortag.nWallMonitorIndex, this.SelectedMonitorLayout.Uuid, tagInfo.nCellIndex, Guid.Empty, Guid.Empty);
                        Del_Request(ref ReqObj);

                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRowIndex, ColIndex].Value = tagInfo.nCellIndex.ToString();
                        MonitorPanel.m_fpSpreadWall_Sheet1.Cells[nRowIndex, ColIndex].Tag = null;
                        m_ItemInfo.ClearCameraInformation();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes all tiles after a confirmation, with the same running-layout check as single
        /// delete. Every tagged cell of MonitorPanel's sheet is reset locally before any request is
        /// built, so the grid is cleared even when the code returns early below.
        /// </summary>
        private void m_btnWallTileAllDelete_MouseClick(object sender, MouseEventArgs e)
        {
            WALLMODE WallMode = GetCurrentWallMode();
            if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX && WallMode != WALLMODE.WALL_STOP)
            {
                ShowMessage(CommonLib.Language.GetInstance().GetText("IDS_SVM_MSG_WALLMODE_RUNNING"));
                return;
            }

            TwoBtnForm f = new TwoBtnForm(CommonLib.Language.GetInstance().GetText("IDS_CMS_DELETE_ALL_TILES"), MSG_IMAGE_TYPE.Questioin, MSG_FORM_TYPE.CommonMessage, null);
            f.ParentScreeen = Screen.FromControl(this);
            f.MessageText = CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_DEL_ALL_TILES");
            f.TopMost = true;
            if (f.ShowDialog() == DialogResult.OK)
            {
                int RowCount = MonitorPanel.m_fpSpreadWall.ActiveSheet.RowCount;
                int ColCount = MonitorPanel.m_fpSpreadWall.ActiveSheet.ColumnCount;

                for (int i = 0; i < RowCount; i++)
                {
                    for (int j = 0; j < ColCount; j++)
                    {
                        if (MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, j].Tag != null)
                        {
                            MLTile tagInfo = (MLTile)MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, j].Tag;

                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, j].Value = tagInfo.nCellIndex.ToString();
                            MonitorPanel.m_fpSpreadWall_Sheet1.Cells[i, j].Tag = null;
                        }
                    }
                }

                if (SelectedMonitorLayout != null)
                {
                    // newlay takes only the tile's Uuid and pattern. Its camera array is whatever
                    // a new Layout holds, and that array is what the request sends.
                    Layout newlay = new Layout();
                    MonitorTile tagInfo = (MonitorTile)this.wallpanel.m_fpSpreadWall_Sheet1.Cells[this.wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, this.wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;

                    if (tagInfo != null)
                    {
                        newlay.Uuid = tagInfo.layoutCameraGroup.Uuid;
                        newlay.m_nPattern = tagInfo.layoutCameraGroup.m_nPattern;
                        // Writes the unchanged tag back to the active cell.
                        this.wallpanel.m_fpSpreadWall_Sheet1.Cells[this.wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, this.wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag = tagInfo;
                    }
                    else
                        return;

                    // The request describes the monitor by the tile's nSourceIndex as a
                    // MONITOR_LAYOUT item with the tile's pattern, and is sent with Guid.Empty as
                    // the wall layout id.
                    MonitorLayoutInfoEx tmpMonitorLayout = new MonitorLayoutInfoEx();

                    tmpMonitorLayout.m_nPattern = newlay.m_nPattern;
                    tmpMonitorLayout.m_nMonitorIndex = tagInfo.nSourceIndex;
                    tmpMonitorLayout.m_nMonitorItemType = MONITOR_ITEM_TYPE.MONITOR_LAYOUT;
                    tmpMonitorLayout.m_arrCamUUID = newlay.m_lstCamGUID;


                    RequestObj ReqObj = MatrixCommand.ShowMonitorLayout(this.m_Wall.ParentUuid, m_nSeqId++, this.m_Wall.Uuid, Guid.Empty, tmpMonitorLayout);
                    Del_Request(ref ReqObj);
                    m_ItemInfo.ClearCameraInformation();
                }
            }
        }
        #endregion
    }
}
