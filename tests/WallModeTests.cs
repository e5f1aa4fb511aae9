/*
 * Drives the wall mode tab and the OSD panel on a HostForm. Tests choose a menu and item in the
 * tab's two combo boxes and press execute to start or stop a wall layout, sequence or spot. Each
 * run checks the VMG_WALLLAYOUT_SHOW requests, the mode kept by both the panel and the gateway,
 * and the execute button's tooltip. Warning reads the one-button message form and closes it, so
 * every check also clears the way for the next warning. Other tests hand server events and
 * responses straight to host.m_Manager: a wall-set event refreshes the open OSD panel, and a
 * playback message changes a tile's playback flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonLib.SVM;
using CommonMessageForms;
using Example;
using FarPoint.Win.Spread;
using Xunit;

namespace VirtualMatrixControl.Tests
{
    public class WallModeTests
    {
        private static MenuTab Tab(HostForm host)
        {
            return Harness.Part<MenuTab>(host, "m_WallLayoutMenuTab");
        }

        /// <summary>
        /// Picks a menu (0 wall layout, 1 sequence, 2 spot) and an item by name, as a user would.
        /// </summary>
        private static void Choose(HostForm host, int nMenu, string strItem)
        {
            // The menu is set before the item so the item name is looked up in that menu's list.
            Harness.Part<CustomComboBoxEx>(host, "m_cbWallMeunList").SelectedIndex = nMenu;
            Harness.Part<CustomComboBoxEx>(host, "m_cbWallItemList").SelectedText = strItem;
            Harness.Pump(host);
        }

        private static void Execute(HostForm host)
        {
            Harness.Press(Tab(host).m_btnExcuteWallMode, host);
        }

        /// <summary>
        /// The text of the open warning, which is then closed; null when none is open.
        /// </summary>
        private static string Warning(HostForm host)
        {
            OneBtnForm form = Harness.Part<OneBtnForm>(host, "MessageBoxForm");
            // Null for a missing or hidden form; because it is closed after reading, a later call
            // sees a warning only if a new one opened.
            if (form == null || !form.Visible)
                return null;
            string strText = form.MessageText;
            form.Close();
            return strText;
        }

        private static WallInfo LastWallMode(HostForm host)
        {
            // Single() fails if the newest wall layout show carries anything other than one
            // payload.
            return (WallInfo)Harness.Sent(host, REQ_TYPE.VMG_WALLLAYOUT_SHOW).Last().m_lstData.Single();
        }

        private static WallInfo CopyOf(WallInfo info)
        {
            // Holds the running mode's values as they were at this point, whatever later happens
            // to the object the gateway returned.
            return new WallInfo { m_WallUuid = info.m_WallUuid, m_nWallMode = info.m_nWallMode, m_WallItemUuid = info.m_WallItemUuid };
        }

        private static void AssertMode(HostForm host, WALLMODE nMode, Guid item)
        {
            // The same mode is checked in three places: the panel, the gateway's record for the
            // wall, and the tooltip, which offers start while stopped and stop while running.
            Assert.Equal(nMode, Harness.Panel(host).GetCurrentWallMode());
            Assert.Equal(item, Harness.Panel(host).GetCurrentAdvancedWallLayoutUID());
            Assert.Equal(nMode, host.m_Gateway.GetWallMode(host.m_Wall.Uuid).m_nWallMode);
            string strTip = Language.GetInstance().GetText(nMode == WALLMODE.WALL_STOP ? "IDS_CMS_START" : "IDS_CMS_STOP");
            Assert.Equal(strTip, Tab(host).m_btnExcuteWallMode.ToolTipText);
        }

        [Theory]
        [InlineData(0, WALLMODE.ADVANCED_WALL_LAYOUT)]
        [InlineData(1, WALLMODE.WALL_SEQUENCE)]
        [InlineData(2, WALLMODE.WALL_SPOT)]
        public void ExecuteStartsAndStopsTheChosenItem(int nMenu, WALLMODE nMode)
        {
            using (HostForm host = Harness.Start())
            {
                // Morning, Sequence or Spot, indexed like the menu numbers in Choose.
                BaseConfig item = new BaseConfig[] { host.m_Morning, host.m_Sequence, host.m_Spot }[nMenu];
                Choose(host, nMenu, item.Name);
                int nSent = Harness.Sent(host, REQ_TYPE.VMG_WALLLAYOUT_SHOW).Count;

                Execute(host);
                WallInfo start = LastWallMode(host);
                Assert.Equal(host.m_Wall.Uuid, start.m_WallUuid);
                Assert.Equal(nMode, start.m_nWallMode);
                Assert.Equal(item.Uuid, start.m_WallItemUuid);
                AssertMode(host, nMode, item.Uuid);
                // The tab text ends with the started item's name.
                Assert.EndsWith(item.Name, Tab(host).strText);

                // A second press on the running item stops it: WALL_STOP with an empty item.
                Execute(host);
                WallInfo stop = LastWallMode(host);
                Assert.Equal(WALLMODE.WALL_STOP, stop.m_nWallMode);
                Assert.Equal(Guid.Empty, stop.m_WallItemUuid);
                AssertMode(host, WALLMODE.WALL_STOP, Guid.Empty);
                // Exactly two show requests so far, the start and the stop.
                Assert.Equal(nSent + 2, Harness.Sent(host, REQ_TYPE.VMG_WALLLAYOUT_SHOW).Count);
                Assert.Null(Warning(host));

                // The second press comes before the gateway's wall mode event.
                Harness.Raise(Tab(host).m_btnExcuteWallMode, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                // The mouse click and the press send two more requests, a start then a stop, with
                // no warning, and the wall ends stopped.
                Execute(host);
                Assert.Null(Warning(host));
                Assert.Equal(nSent + 4, Harness.Sent(host, REQ_TYPE.VMG_WALLLAYOUT_SHOW).Count);
                AssertMode(host, WALLMODE.WALL_STOP, Guid.Empty);
            }
        }

        /// <summary>
        /// While one item runs, pressing execute on an item of another kind, or on another
        /// sequence, only warns: nothing is sent and the running mode stays.
        /// </summary>
        [Theory]
        [InlineData(1, "Patrol", 1, "Night", "Wall sequence")]
        [InlineData(1, "Patrol", 0, "Morning", "Wall sequence")]
        [InlineData(0, "Morning", 2, "Alarm spot", "ADVANCED_WALLLAYOUT")]
        public void ExecuteIsRefusedWhileAnotherModeRuns(int nRunMenu, string strRun, int nMenu, string strItem, string strMode)
        {
            // The form is built directly so a second sequence, Night, is in the gateway before
            // Show.
            using (HostForm host = new HostForm())
            {
                host.m_Gateway.Add(new WallSequence { Uuid = Guid.NewGuid(), Name = "Night", m_WallUuid = host.m_Wall.Uuid, m_UserGroupUuid = host.m_UserGroup });
                host.Show();
                Harness.Pump(host);
                Choose(host, nRunMenu, strRun);
                Execute(host);
                // Copied because the running mode is compared after the refused press.
                WallInfo running = CopyOf(host.m_Gateway.GetWallMode(host.m_Wall.Uuid));
                Assert.NotEqual(WALLMODE.WALL_STOP, running.m_nWallMode);

                // Picking a wall layout while another mode runs already warns; that one is closed.
                Choose(host, nMenu, strItem);
                Warning(host);
                // Counted over every request the gateway received, so the refusal may send nothing
                // at all.
                int nSent = host.m_Gateway.m_lstRequest.Count;
                Execute(host);

                // The warning is the localized text, a line break, then the running mode's name in
                // brackets, for example [Wall sequence] while Patrol runs.
                Assert.Equal(Language.GetInstance().GetText("IDS_CMS_ANOTHER_WALLMODE") + "\r\n[" + strMode + "]", Warning(host));
                Assert.Equal(nSent, host.m_Gateway.m_lstRequest.Count);
                // Both the mode and the running item on the panel stay as they were.
                Assert.Equal(running.m_nWallMode, Harness.Panel(host).GetCurrentWallMode());
                Assert.Equal(running.m_WallItemUuid, Harness.Panel(host).GetCurrentAdvancedWallLayoutUID());
            }
        }

        [Fact]
        public void SpotResetSendsTheWallsLastModeItem()
        {
            using (HostForm host = Harness.Start())
            {
                Choose(host, 2, host.m_Spot.Name);
                Execute(host);
                // Spot reset is pressed while the spot runs.
                Harness.Press(Tab(host).m_btnWallSpotReset, host);

                RequestObj reset = Harness.Sent(host, REQ_TYPE.VMG_WALL_SPOT_RESET).Single();
                WallInfo info = (WallInfo)reset.m_lstData.Single();
                Assert.Equal(host.m_Wall.Uuid, info.m_WallUuid);
                Assert.Equal(WALLMODE.WALL_SPOT, info.m_nWallMode);
                Assert.Equal(host.m_Spot.Uuid, info.m_WallItemUuid);
                // The reset goes out after the spot's start: its sequence id is higher.
                Assert.True(reset.m_nSeqID > Harness.Sent(host, REQ_TYPE.VMG_WALLLAYOUT_SHOW).Last().m_nSeqID);
                // Reset leaves the spot running.
                AssertMode(host, WALLMODE.WALL_SPOT, host.m_Spot.Uuid);
            }
        }

        private static OsdDisplayPannel OpenOsd(HostForm host)
        {
            // Raising OnClick on m_btnOSD opens the panel, which is read from the manager's
            // m_OSDPanel field.
            Harness.Raise(Harness.Part<CustomButtonEx>(host, "m_btnOSD"), "OnClick", EventArgs.Empty);
            return Harness.Get<OsdDisplayPannel>(host.m_Manager, "m_OSDPanel");
        }

        /// <summary>
        /// The server's notice that a wall was set, carrying new OSD values.
        /// </summary>
        private static EventObj WallSet(HostForm host, string strFlags, uint nText, uint nIcon, uint nMapTile)
        {
            // A SET_COMPLET of LAYOUT_CHANGED for this wall, carrying a VideoWall with the given
            // flags and sizes.
            EventObj evt = new EventObj { m_nCommand = EVENT_TYPE.LAYOUT_CHANGED, m_nSubCommand = SUB_EVENT_TYPE.SET_COMPLET, m_Uuid = host.m_Wall.Uuid };
            evt.m_lstData.Add(new VideoWall { Uuid = host.m_Wall.Uuid, Name = host.m_Wall.Name, m_strWallOsdflag = strFlags, m_nOsdTextSize = nText, m_nOsdIconSize = nIcon, m_nMapTileSize = nMapTile });
            return evt;
        }

        [Fact]
        public void OsdPanelShowsTheWallAndOkSendsTheEditedValues()
        {
            using (HostForm host = Harness.Start())
            {
                OsdDisplayPannel osd = OpenOsd(host);
                Assert.True(osd.Visible);
                // The OSD panel replaces the wall panel while open.
                Assert.False(Harness.Panel(host).Visible);
                // The started wall's OSD: flags 1011111211, text size 12, icon 3, map tile 1.
                Assert.Equal("1011111211", osd.GetOSDInfo());
                Assert.Equal(new uint[] { 12, 3, 1 }, new[] { osd.GetTextSize(), osd.GetIconSize(), osd.GetMapTileSize() });

                // The event alone refreshes the open panel; nothing is pressed.
                host.m_Manager.OnEvent(WallSet(host, "0110113111", 20, 5, 2));
                Assert.Equal("0110113111", osd.GetOSDInfo());
                Assert.Equal(new uint[] { 20, 5, 2 }, new[] { osd.GetTextSize(), osd.GetIconSize(), osd.GetMapTileSize() });

                // Unchecking m_CheckIVRules turns the third flag to 0, so 0110113111 becomes
                // 0010113111.
                Harness.Get<CustomCheckBoxEx>(osd, "m_CheckIVRules").Checked = false;
                Harness.Raise(osd.btn_OK, "OnClick", EventArgs.Empty);
                Harness.Pump(host);

                List<RequestObj> lstSent = host.m_Gateway.m_lstRequest;
                // The set request is followed directly by an OSD show request carrying the same
                // flags and sizes.
                int n = lstSent.FindIndex(x => x.m_nCommand == REQ_TYPE.VMG_SET_WALL);
                VideoWall wall = (VideoWall)lstSent[n].m_lstData.Single();
                Assert.Equal(host.m_Wall.Uuid, wall.Uuid);
                Assert.Equal("0010113111", wall.m_strWallOsdflag);
                Assert.Equal(new uint[] { 20, 5, 2 }, new[] { wall.m_nOsdTextSize, wall.m_nOsdIconSize, wall.m_nMapTileSize });
                Assert.Equal(REQ_TYPE.VMG_MONITOR_OSD_SHOW, lstSent[n + 1].m_nCommand);
                VmgMonitorOsdInfo show = (VmgMonitorOsdInfo)lstSent[n + 1].m_lstData.Single();
                Assert.Equal(host.m_Wall.Uuid, show.m_WallUuid);
                Assert.Equal("0010113111", show.strWallOsdFlag);
                Assert.Equal(new uint[] { 20, 5, 2 }, new[] { show.m_nOsdTextSize, show.m_nOsdIconSize, show.m_nMapTileSize });
                // OK closes the OSD panel and brings the wall panel back.
                Assert.False(osd.Visible);
                Assert.True(Harness.Panel(host).Visible);

                // Cancel closes without sending.
                OpenOsd(host);
                // The reopened panel shows the values just sent.
                Assert.Equal("0010113111", osd.GetOSDInfo());
                Harness.Get<CustomCheckBoxEx>(osd, "m_CheckIVRules").Checked = true;
                Harness.Raise(osd.btn_Cancel, "OnClick", EventArgs.Empty);
                Harness.Pump(host);
                // Still one of each request: Cancel sends nothing, even after the checkbox was
                // changed.
                Assert.Single(Harness.Sent(host, REQ_TYPE.VMG_SET_WALL));
                Assert.Single(Harness.Sent(host, REQ_TYPE.VMG_MONITOR_OSD_SHOW));
                Assert.False(osd.Visible);
            }
        }

        /// <summary>
        /// A flag string of another length than ten or with a non-digit leaves the open panel as it was.
        /// </summary>
        [Fact]
        public void BadOsdFlagsChangeNothing()
        {
            using (HostForm host = Harness.Start())
            {
                OsdDisplayPannel osd = OpenOsd(host);
                // One string nine characters long, one ten long with an x.
                foreach (string strFlags in new[] { "101111121", "10111102x1" })
                {
                    host.m_Manager.OnEvent(WallSet(host, strFlags, 12, 3, 1));
                    // The panel keeps its starting flags after each bad event.
                    Assert.Equal("1011111211", osd.GetOSDInfo());
                }
            }
        }

        [Fact]
        public void PlaybackEndMessageMarksThatCamerasTileLive()
        {
            using (HostForm host = Harness.Start())
            {
                Choose(host, 0, host.m_Morning.Name);
                // Two playback drops on the first two tiles of Morning.
                Harness.Drop(host, 0, 0, Harness.Cameras(STREAM_TYPE.CMD_STREAM_TYPE_PLAYBACK, host.m_arrCamera[0]));
                Harness.Drop(host, 0, 1, Harness.Cameras(STREAM_TYPE.CMD_STREAM_TYPE_PLAYBACK, host.m_arrCamera[1]));
                // Each drop sends its own playback show and marks its tile as playback.
                Assert.Equal(2, Harness.Sent(host, REQ_TYPE.VMG_PLAYBACK_SHOW).Count);
                Assert.True(Harness.Tile(host, 0, 0).bPlayback);
                Assert.True(Harness.Tile(host, 0, 1).bPlayback);

                // A message of another stream type marks nothing.
                foreach (STREAM_TYPE nStream in new[] { STREAM_TYPE.CMD_STREAM_TYPE_PLAYBACK, STREAM_TYPE.VIDEO_REC })
                {
                    // A VMG_GET_MSG response for camera 0, sent once with the playback stream type
                    // and once with VIDEO_REC.
                    RequestObj msg = new RequestObj { m_nCommand = REQ_TYPE.VMG_GET_MSG };
                    msg.m_lstData.Add(new MediaReq { Uuid = host.m_arrCamera[0], m_nStreamType = nStream });
                    host.m_Manager.OnResponse(msg);
                    // Only the VIDEO_REC message clears tile [0,0]'s playback flag; the
                    // playback-stream message leaves it set.
                    Assert.Equal(nStream != STREAM_TYPE.VIDEO_REC, Harness.Tile(host, 0, 0).bPlayback);
                }

                // The camera stays on its tile, and the other camera's tile keeps playback.
                Assert.Equal(host.m_arrCamera[0], Harness.Tile(host, 0, 0).nCamUID);
                Assert.True(Harness.Tile(host, 0, 1).bPlayback);
            }
        }
    }
}
