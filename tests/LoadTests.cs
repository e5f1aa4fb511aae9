using System;
using System.Linq;
using CommonLib;
using CommonLib.Channels;
using CommonLib.SVM;
using CommonCustomControlLib;
using Example;
using FarPoint.Win.Spread;
using Xunit;

namespace VirtualMatrixControl.Tests
{
    public class LoadTests
    {
        /// <summary>
        /// The item the wall runs is selected in its own menu; each is stored before another of its
        /// kind that comes first by name.
        /// </summary>
        [Theory]
        [InlineData(0, WALLMODE.ADVANCED_WALL_LAYOUT, "Morning")]
        [InlineData(1, WALLMODE.WALL_SEQUENCE, "Patrol")]
        [InlineData(2, WALLMODE.WALL_SPOT, "Alarm spot")]
        public void LoadShowsFirstWallAndRestoresTheItemItRuns(int nMenu, WALLMODE nMode, string strItem)
        {
            using (HostForm host = WallHelp.Start(x =>
            {
                x.m_Gateway.Add(new WallSequence { Uuid = Guid.NewGuid(), Name = "A patrol", m_WallUuid = x.m_Wall.Uuid, m_UserGroupUuid = x.m_UserGroup });
                x.m_Gateway.Add(new WallSpot { Uuid = Guid.NewGuid(), Name = "A spot", m_WallUuid = x.m_Wall.Uuid, m_UserGroupUuid = x.m_UserGroup });
                WallInfo mode = x.m_Gateway.GetWallMode(x.m_Wall.Uuid);
                mode.m_nWallMode = x.m_Wall.m_LastWallModeType = nMode;
                mode.m_WallItemUuid = x.m_Wall.m_LastWallModeUuid = new WallConfig[] { x.m_Morning, x.m_Sequence, x.m_Spot }[nMenu].Uuid;
            }))
            {
                Assert.Equal(new[] { "Wall 1" }, WallHelp.Items(host, "m_cbWallDeviceList"));
                Assert.Equal("Wall 1", WallHelp.Combo(host, "m_cbWallDeviceList").SelectedText);
                SheetView wall = WallHelp.WallSheet(host);
                Assert.Equal(2, wall.RowCount);
                Assert.Equal(3, wall.ColumnCount);
                Assert.Equal(2, wall.GetSpanCell(1, 0).RowCount);

                Assert.Single(Harness.Sent(host, REQ_TYPE.VMG_GET_SVM_OBJECT));
                Assert.NotEmpty(Harness.Sent(host, REQ_TYPE.VMG_LAST_WALLMODE_INFO_GET));
                Assert.NotEmpty(Harness.Sent(host, REQ_TYPE.VMG_IMPORT_CURRENT));
                // The replies: the wall's mode is kept and the item it runs is selected.
                Assert.Equal(nMode, Harness.Panel(host).GetCurrentWallMode());
                Assert.Equal(nMenu, WallHelp.Combo(host, "m_cbWallMeunList").SelectedIndex);
                Assert.Equal(strItem, WallHelp.Combo(host, "m_cbWallItemList").SelectedText);
                Assert.EndsWith(strItem, Harness.Part<MenuTab>(host, "m_WallLayoutMenuTab").strText);
                Assert.Equal("Stop", Harness.Part<MenuTab>(host, "m_WallLayoutMenuTab").m_btnExcuteWallMode.ToolTipText);
                Assert.Null(Harness.Part<CommonMessageForms.OneBtnForm>(host, "MessageBoxForm"));
            }
        }

        [Fact]
        public void ChoosingAnotherWallRebuildsGridAndItemsAndAsksItsState()
        {
            VideoWall second = null;
            using (HostForm host = WallHelp.Start(x =>
            {
                second = WallHelp.NewWall(x, "Wall 2", 1, 2, x.m_UserGroup);
                x.m_Gateway.Add(second);
                x.m_Gateway.Add(new WallLayout { Uuid = Guid.NewGuid(), Name = "Night", m_WallUuid = second.Uuid, m_UserGroupUuid = x.m_UserGroup });
            }))
            {
                CustomComboBoxEx walls = WallHelp.Combo(host, "m_cbWallDeviceList");
                int nSent = host.m_Gateway.m_lstRequest.Count;
                walls.SelectedIndex = 1;
                Harness.Pump(host);

                SheetView wall = WallHelp.WallSheet(host);
                Assert.Equal(1, wall.RowCount);
                Assert.Equal(2, wall.ColumnCount);
                Assert.Null(wall.GetSpanCell(0, 0));
                Assert.Equal(2u, ((MonitorTile)wall.Cells[0, 1].Tag).nWallMonitorIndex);
                Assert.Equal(new[] { "Night" }, WallHelp.Items(host, "m_cbWallItemList"));

                RequestObj[] arrSent = host.m_Gateway.m_lstRequest.Skip(nSent).ToArray();
                Assert.Equal(new[] { REQ_TYPE.VMG_LAST_WALLMODE_INFO_GET, REQ_TYPE.VMG_IMPORT_CURRENT }, arrSent.Select(x => x.m_nCommand).ToArray());
                Assert.Equal(second.Uuid, ((WallInfo)arrSent[0].m_lstData[0]).m_WallUuid);
                Assert.Equal(second.Uuid, ((WallInfoEx)arrSent[1].m_lstData[0]).m_WallUuid);
            }
        }

        /// <summary>
        /// Merges come from the "Z,row,col,rowSpan,colSpan,x" entries; other tags and entries
        /// without six fields, as a trailing separator leaves, are skipped; every monitor is labelled.
        /// </summary>
        [Theory]
        [InlineData("2x3@0@Z,1,1,2,1,0#Q,1,2,2,1,0#Z,1,3,2,1,0", "0,0,2,1;0,2,2,1")]
        [InlineData("2x3@0@Z,1,1,2,1,0#", "0,0,2,1")]
        public void WallPatternMergesZEntriesAndSkipsAMalformedOne(string strPattern, string strSpans)
        {
            using (HostForm host = WallHelp.Start(x => x.m_Wall.m_strWallPattern = strPattern))
            {
                SheetView wall = WallHelp.WallSheet(host);
                var cells = Enumerable.Range(0, 6).Select(n => new { r = n / 3, c = n % 3 });
                string strFound = string.Join(";", cells.Select(x => wall.GetSpanCell(x.r, x.c)).Where(x => x != null)
                    .Select(x => string.Format("{0},{1},{2},{3}", x.Row, x.Column, x.RowCount, x.ColumnCount)).Distinct());
                Assert.Equal(strSpans, strFound);
                Assert.All(cells, x => Assert.IsType<MonitorTile>(wall.Cells[x.r, x.c].Tag));
            }
        }
    }
}
