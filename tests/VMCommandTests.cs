using System;
using System.Linq;
using CommonLib;
using CommonLib.Channels;
using CommonLib.SVM;
using Xunit;

namespace VirtualMatrixControl.Tests
{
    public class VMCommandTests
    {
        private static readonly Guid s_Vmg = Guid.NewGuid();
        private static readonly Guid s_Wall = Guid.NewGuid();
        private static readonly Guid s_WallLayout = Guid.NewGuid();
        private static readonly Guid s_Layout = Guid.NewGuid();
        private static readonly Guid s_Device = Guid.NewGuid();
        private static readonly Guid s_Camera = Guid.NewGuid();

        /// <summary>
        /// Checks the header of a request and returns its one payload.
        /// </summary>
        private static T Payload<T>(RequestObj req, REQ_TYPE nCommand, SUB_REQ_TYPE nSubCommand, uint nSeqId) where T : BaseObj
        {
            Assert.Equal(nCommand, req.m_nCommand);
            Assert.Equal(nSubCommand, req.m_nSubCommand);
            Assert.Equal(nSeqId, req.m_nSeqID);
            return Assert.IsType<T>(req.m_lstData.Single());
        }

        private static void AssertCamera(VmgCameraItem item, uint nTile)
        {
            Assert.Equal(new object[] { s_Wall, s_WallLayout, s_Layout, 3u, nTile, s_Device, s_Camera },
                new object[] { item.m_WallUuid, item.m_WallLayoutUuid, item.m_MonitorLayoutUuid, item.m_CameraItem.m_nMonitorIndex, item.m_CameraItem.m_nTileIndex, item.m_CameraItem.m_DeviceUuid, item.m_CameraItem.m_CameraUuid });
        }

        private static void AssertMonitor(VmgMonitorLayoutInfo info, Guid wallLayout, MONITOR_ITEM_TYPE nType)
        {
            Assert.Equal(new object[] { s_Wall, wallLayout, 3u, s_Layout, nType },
                new object[] { info.m_WallUuid, info.m_WallLayoutUuid, info.m_MonitorLayoutInfo.m_nMonitorIndex, info.m_MonitorLayoutInfo.m_nMonitorItemUUID, info.m_MonitorLayoutInfo.m_nMonitorItemType });
        }

        private static void AssertWallInfo(WallInfo info, WALLMODE nMode, Guid item)
        {
            Assert.Equal(new object[] { s_Wall, nMode, item }, new object[] { info.m_WallUuid, info.m_nWallMode, info.m_WallItemUuid });
        }

        [Fact]
        public void WallModeAndImportBuilders()
        {
            VMCommand cmd = new VMCommand();

            AssertWallInfo(Payload<WallInfo>(cmd.ShowWallLayout(s_Vmg, 1, s_Wall, WALLMODE.WALL_SEQUENCE, s_Layout), REQ_TYPE.VMG_WALLLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_LAYOUT_CHANGE, 1), WALLMODE.WALL_SEQUENCE, s_Layout);
            AssertWallInfo(Payload<WallInfo>(cmd.GetLastWallMode(s_Vmg, 2, s_Wall), REQ_TYPE.VMG_LAST_WALLMODE_INFO_GET, SUB_REQ_TYPE.VIDEOWALL_JUST_WALLLAYOUT_SHOW, 2), WALLMODE.WALL_STOP, Guid.Empty);
            AssertWallInfo(Payload<WallInfo>(cmd.WallSpotReset(s_Vmg, 3, s_Wall, s_Layout), REQ_TYPE.VMG_WALL_SPOT_RESET, SUB_REQ_TYPE.VIDEOWALL_NONE, 3), WALLMODE.SPOT_MODE, s_Layout);
            RequestObj clear = cmd.WallLayoutEventClear(77, 4, s_Wall, WALLMODE.ADVANCED_WALL_LAYOUT, s_WallLayout);
            AssertWallInfo(Payload<WallInfo>(clear, REQ_TYPE.VMG_WALLLAYOUT_CLEAR, SUB_REQ_TYPE.VIDEOWALL_NONE, 4), WALLMODE.ADVANCED_WALL_LAYOUT, s_WallLayout);
            Assert.Equal(77u, clear.m_nSessID);

            RequestObj monitor = cmd.ImportCurrentMonitor(s_Vmg, 5, s_Wall, s_WallLayout, 3, true, 9);
            VmgMonitorLayoutInfoEx asked = Payload<VmgMonitorLayoutInfoEx>(monitor, REQ_TYPE.VMG_IMPORT_CURRENT, SUB_REQ_TYPE.VIDEOWALL_CURRENT_MONITOR_SHOW, 5);
            Assert.Equal(new object[] { s_Wall, s_WallLayout, 3u, 1 }, new object[] { asked.m_WallUuid, asked.m_WallLayoutUuid, asked.m_MonitorLayoutInfoEx.m_nMonitorIndex, monitor.m_nParam });
            Assert.Equal(0, cmd.ImportCurrentMonitor(s_Vmg, 5, s_Wall, s_WallLayout, 3, false).m_nParam);
            Assert.Equal(s_Wall, Payload<WallInfoEx>(cmd.ImportCurrentWallLayout(s_Vmg, 6, s_Wall), REQ_TYPE.VMG_IMPORT_CURRENT, SUB_REQ_TYPE.VIDEOWALL_CURRENT_WALLLAYOUT_SHOW, 6).m_WallUuid);
            Assert.Equal(s_Wall, Payload<WallInfoEx2>(cmd.ImportCurrentWall(s_Vmg, 7, s_Wall), REQ_TYPE.VMG_IMPORT_CURRENT, SUB_REQ_TYPE.VIDEOWALL_CURRENT_WALL_SHOW, 7).m_WallUuid);

            VideoWall wall = new VideoWall { Uuid = s_Wall, m_strWallOsdflag = "1011111211" };
            Assert.Same(wall, Payload<VideoWall>(cmd.SetWallInfo(wall), REQ_TYPE.VMG_SET_WALL, SUB_REQ_TYPE.VIDEOWALL_JUST_WALLLAYOUT_SHOW, 0));

            VmgMonitorOsdInfo osd = Payload<VmgMonitorOsdInfo>(cmd.ShowOSD(s_Vmg, 8, s_Wall, 3, 20, 5, 2, "0110113111"), REQ_TYPE.VMG_MONITOR_OSD_SHOW, SUB_REQ_TYPE.VIDEOWALL_NONE, 8);
            Assert.Equal(new object[] { s_Wall, 3u, "0110113111", 20u, 5u, 2u },
                new object[] { osd.m_WallUuid, osd.m_nVmgMonitorIndex, osd.strWallOsdFlag, osd.m_nOsdTextSize, osd.m_nOsdIconSize, osd.m_nMapTileSize });
        }

        [Fact]
        public void MonitorAndTileBuilders()
        {
            VMCommand cmd = new VMCommand();

            AssertCamera(Payload<VmgCameraItem>(cmd.ShowCamera(s_Vmg, 1, s_Wall, s_WallLayout, 3, s_Layout, 4, s_Device, s_Camera), REQ_TYPE.VMG_CAMERA_SHOW, SUB_REQ_TYPE.VIDEOWALL_NONE, 1), 4);
            VmgCameraItem playback = Payload<VmgCameraItem>(cmd.ShowPlayback(s_Vmg, 2, s_Wall, s_WallLayout, 3, s_Layout, 5, s_Device, s_Camera, 42), REQ_TYPE.VMG_PLAYBACK_SHOW, SUB_REQ_TYPE.VIDEOWALL_NONE, 2);
            AssertCamera(playback, 5);
            Assert.Equal(42u, playback.m_CameraItem.m_nPlaybackMediaID);
            // TileEventClear sets no sequence id.
            AssertCamera(Payload<VmgCameraItem>(cmd.TileEventClear(s_Vmg, 3, s_Wall, s_WallLayout, 3, s_Layout, 6, s_Device, s_Camera), REQ_TYPE.VMG_TILE_CLEAR, SUB_REQ_TYPE.VIDEOWALL_NONE, 0), 6);

            AssertMonitor(Payload<VmgMonitorLayoutInfo>(cmd.MonitorLayoutEventClear(s_Vmg, 4, s_Wall, s_WallLayout, 3, s_Layout), REQ_TYPE.VMG_MONITORLAYOUT_CLEAR, SUB_REQ_TYPE.VIDEOWALL_NONE, 4), s_WallLayout, 0);
            AssertMonitor(Payload<VmgMonitorLayoutInfo>(cmd.ShowMonitorLayout(s_Vmg, 5, s_Wall, s_WallLayout, 3, s_Layout, MONITOR_ITEM_TYPE.SUCCESSIVE), REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_MODIFY_SHOW, 5), s_WallLayout, MONITOR_ITEM_TYPE.SUCCESSIVE);
            AssertMonitor(Payload<VmgMonitorLayoutInfo>(cmd.ShowMonitorLayout(s_Vmg, 6, s_Wall, s_WallLayout, 3, s_Layout), REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_MODIFY_SHOW, 6), s_WallLayout, MONITOR_ITEM_TYPE.MONITOR_TYPE_ORG_LAYOUT);
            AssertMonitor(Payload<VmgMonitorLayoutInfo>(cmd.ShowMonitorLayout(s_Vmg, 7, s_Wall, 3, MONITOR_ITEM_TYPE.MONITOR_LAYOUT, s_Layout), REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_MODIFY_SHOW, 7), Guid.Empty, MONITOR_ITEM_TYPE.MONITOR_LAYOUT);
            // No item and type 0 falls back to the original layout.
            VmgMonitorLayoutInfo org = Payload<VmgMonitorLayoutInfo>(cmd.ShowMonitorLayout(s_Vmg, 8, s_Wall, 3, 0, Guid.Empty), REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_MODIFY_SHOW, 8);
            Assert.Equal(MONITOR_ITEM_TYPE.MONITOR_TYPE_ORG_LAYOUT, org.m_MonitorLayoutInfo.m_nMonitorItemType);

            MonitorLayoutInfoEx shown = new MonitorLayoutInfoEx { m_nMonitorIndex = 3, m_nPattern = LAYOUT_PATTERN._2x2, m_nMonitorLayoutUUID = s_Layout };
            shown.m_arrCamUUID[1] = s_Camera;
            VmgMonitorLayoutInfoEx temporary = Payload<VmgMonitorLayoutInfoEx>(cmd.ShowMonitorLayout(s_Vmg, 9, s_Wall, s_WallLayout, shown), REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_TEMPORARY_SHOW, 9);
            Assert.NotSame(shown, temporary.m_MonitorLayoutInfoEx);
            Assert.Equal(new object[] { s_Wall, s_WallLayout, 3u, LAYOUT_PATTERN._2x2, s_Camera, Guid.Empty, s_Layout },
                new object[] { temporary.m_WallUuid, temporary.m_WallLayoutUuid, temporary.m_MonitorLayoutInfoEx.m_nMonitorIndex, temporary.m_MonitorLayoutInfoEx.m_nPattern, temporary.m_MonitorLayoutInfoEx.m_arrCamUUID[1], temporary.m_MonitorLayoutInfoEx.m_nMonitorLayoutUUID, shown.m_nMonitorLayoutUUID });
        }
    }
}
