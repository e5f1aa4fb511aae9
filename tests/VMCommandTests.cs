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

        /// <summary>
        /// The builders the control never calls, and what it never sends: the user-click flag of a
        /// monitor import, the original layout for no item, and the temporary layout sent without
        /// its id. The requests the control sends are checked by the other tests.
        /// </summary>
        [Fact]
        public void BuildersNoJobSends()
        {
            VMCommand cmd = new VMCommand();

            RequestObj clear = cmd.WallLayoutEventClear(77, 4, s_Wall, WALLMODE.ADVANCED_WALL_LAYOUT, s_WallLayout);
            WallInfo info = Payload<WallInfo>(clear, REQ_TYPE.VMG_WALLLAYOUT_CLEAR, SUB_REQ_TYPE.VIDEOWALL_NONE, 4);
            Assert.Equal(new object[] { s_Wall, WALLMODE.ADVANCED_WALL_LAYOUT, s_WallLayout, 77u }, new object[] { info.m_WallUuid, info.m_nWallMode, info.m_WallItemUuid, clear.m_nSessID });
            Assert.Equal(s_Wall, Payload<WallInfoEx2>(cmd.ImportCurrentWall(s_Vmg, 7, s_Wall), REQ_TYPE.VMG_IMPORT_CURRENT, SUB_REQ_TYPE.VIDEOWALL_CURRENT_WALL_SHOW, 7).m_WallUuid);

            Assert.Equal(1, cmd.ImportCurrentMonitor(s_Vmg, 5, s_Wall, s_WallLayout, 3, true).m_nParam);
            Assert.Equal(0, cmd.ImportCurrentMonitor(s_Vmg, 5, s_Wall, s_WallLayout, 3, false).m_nParam);

            // Type 0 falls back to the original layout only when no item is given.
            foreach (Guid item in new[] { Guid.Empty, s_Layout })
            {
                VmgMonitorLayoutInfo org = Payload<VmgMonitorLayoutInfo>(cmd.ShowMonitorLayout(s_Vmg, 8, s_Wall, 3, 0, item), REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_MODIFY_SHOW, 8);
                Assert.Equal(item == Guid.Empty ? MONITOR_ITEM_TYPE.MONITOR_TYPE_ORG_LAYOUT : 0, org.m_MonitorLayoutInfo.m_nMonitorItemType);
            }

            MonitorLayoutInfoEx shown = new MonitorLayoutInfoEx { m_nMonitorIndex = 3, m_nMonitorLayoutUUID = s_Layout };
            VmgMonitorLayoutInfoEx temporary = (VmgMonitorLayoutInfoEx)cmd.ShowMonitorLayout(s_Vmg, 9, s_Wall, s_WallLayout, shown).m_lstData.Single();
            Assert.Equal(new object[] { 3u, Guid.Empty, s_Layout }, new object[] { temporary.m_MonitorLayoutInfoEx.m_nMonitorIndex, temporary.m_MonitorLayoutInfoEx.m_nMonitorLayoutUUID, shown.m_nMonitorLayoutUUID });
        }
    }
}
