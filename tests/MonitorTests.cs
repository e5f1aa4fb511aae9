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
using static VirtualMatrixControl.Tests.Harness;

namespace VirtualMatrixControl.Tests
{
    /// <summary>
    /// Jobs 6-9 and 11: choosing a monitor on the wall grid, moving monitors, and putting cameras
    /// and layouts on a monitor's tiles. Every test starts with the wall layout "Morning" picked:
    /// monitor 1 (merged over both rows) shows "Quad" (2x2, cameras 1-4), monitor 2 "Ten tiles"
    /// (camera 4 on tile 1, camera 2 on tile 3), monitor 3 a map, monitor 4 "Row" (1x4, empty) and
    /// monitor 5 "Six tiles" (a 3x3 grid with a 2x2 block); monitor 6 is unassigned.
    /// </summary>
    public class MonitorTests
    {
        [Fact]
        public void SelectingAMonitorShowsItsLayoutOnTheTileGrid()
        {
            using (HostForm host = StartOnMorning())
            {
                // Wall cell (0,1) is monitor 2, because monitor 1 is merged over both rows of
                // column 0. "Ten tiles" draws as a 4x4 grid with a two-column span at (1,3); tile
                // 3 sits at (2,0).
                Click(host, WallGrid(host), 0, 1);
                AssertSize(host, 4, 4);
                Assert.Equal(2, TileGrid(host).ActiveSheet.GetSpanCell(1, 3).ColumnCount);
                Assert.Equal(host.m_arrCamera[3], Tile(host, 0, 0).nCamUID);
                Assert.Equal(host.m_arrCamera[1], Tile(host, 2, 0).nCamUID);
                Assert.EndsWith(": Ten tiles", InfoText(host, "m_lbMonLayout"));
                Assert.Equal("2", Harness.Get<CustomComboBoxEx>(Info(host), "m_cbMonSource").SelectedText);

                // Stepping back from monitor 2 lands on monitor 1's "Quad", where camera 4 is the
                // last of four tiles in row order, at (1,1).
                host.m_Manager.SelectedPreWallMonitor();
                AssertSize(host, 2, 2);
                Assert.Equal(CameraText(4), TileGrid(host).ActiveSheet.Cells[1, 1].Value);

                // Two steps forward from monitor 1 pass monitor 2 and land on monitor 3. A map
                // layout draws as a single "MAP" cell, not as tiles.
                host.m_Manager.SelectedNextWallMonitor();
                host.m_Manager.SelectedNextWallMonitor();
                AssertSize(host, 1, 1);
                Assert.Equal("MAP", TileGrid(host).ActiveSheet.Cells[0, 0].Value);

                // In the Six tiles pattern the first camera slot is the 2x2 block anchored at
                // (1,1), so GetSpanCell(2,2) reports its two rows; slot 2 is (0,0).
                host.m_Manager.SelectWallMonitor(5);
                AssertSize(host, 3, 3);
                Assert.Equal(2, TileGrid(host).ActiveSheet.GetSpanCell(2, 2).RowCount);
                Assert.Equal(host.m_arrCamera[0], Tile(host, 1, 1).nCamUID);
                Assert.Equal(host.m_arrCamera[1], Tile(host, 0, 0).nCamUID);
                Assert.EndsWith(": Six tiles", InfoText(host, "m_lbMonLayout"));
            }
        }

        [Fact]
        public void DraggingAMonitorOntoAnotherSwapsTheirSources()
        {
            using (HostForm host = StartOnMorning())
            {
                FpSpread wall = WallGrid(host);
                // The request count is taken after the press and before the release, so only the
                // requests caused by the drop are checked.
                Harness.Raise(wall, "OnMouseDown", MouseAt(wall, 0, 1));
                int nSent = host.m_Gateway.m_lstRequest.Count;
                Harness.Raise(wall, "OnMouseUp", MouseAt(wall, 0, 2));
                // The swap is only visible after the host's message loop runs.
                Harness.Pump(host);

                // Monitor 2's layout now shows on source 3, the map on source 2.
                MonitorTile moved = (MonitorTile)wall.ActiveSheet.Cells[0, 2].Tag;
                MonitorTile other = (MonitorTile)wall.ActiveSheet.Cells[0, 1].Tag;
                Assert.Equal("Ten tiles", wall.ActiveSheet.Cells[0, 2].Value);
                Assert.Equal("Site map", wall.ActiveSheet.Cells[0, 1].Value);
                Assert.Equal(host.m_Ten.Uuid, moved.nLayoutItemUID);
                Assert.Equal(3u, moved.nSourceIndex);
                Assert.Equal(2u, other.nSourceIndex);

                List<MonitorLayoutInfo> lstShown = host.m_Gateway.m_lstRequest.Skip(nSent)
                    .Where(x => x.m_nCommand == REQ_TYPE.VMG_MONITORLAYOUT_SHOW)
                    .Select(x => ((VmgMonitorLayoutInfo)x.m_lstData[0]).m_MonitorLayoutInfo).ToList();
                // Order matters: the dragged monitor's new source (3) is sent first, then the
                // monitor it displaced (2).
                Assert.Equal(new[] { 3u, 2u }, lstShown.Select(x => x.m_nMonitorIndex));
                Assert.Equal(new[] { host.m_Ten.Uuid, other.nLayoutItemUID }, lstShown.Select(x => x.m_nMonitorItemUUID));
            }
        }

        [Fact]
        public void ClickingATileShowsItsCameraAndTellsTheHandler()
        {
            using (HostForm host = StartOnMorning())
            {
                List<Guid> lstClicked = new List<Guid>();
                // The handler receives the clicked tile's camera Guid as the sender, not the grid.
                host.m_Manager.AddItemCellClickEventHandler((sender, e) => lstClicked.Add((Guid)sender));

                // Tile (1,0) of the 2x2 "Quad" is tile 3 in row order, so camera 3.
                Click(host, TileGrid(host), 1, 0);
                Assert.Equal(host.m_arrCamera[2], lstClicked.Last());
                Assert.EndsWith(": Recorder 1", InfoText(host, "m_lbDeviceName"));
                Assert.EndsWith(": Camera 3", InfoText(host, "m_lbCamName"));
                Assert.EndsWith(": 127.0.0.1:8000", InfoText(host, "m_lbIPPortName"));

                host.m_Manager.SelectWallMonitor(2);
                Click(host, TileGrid(host), 0, 2);
                // An empty tile still raises the handler, with Guid.Empty, and leaves the camera
                // label with nothing after its colon.
                Assert.Equal(Guid.Empty, lstClicked.Last());
                Assert.EndsWith(":", InfoText(host, "m_lbCamName").TrimEnd());
            }
        }

        [Fact]
        public void DroppingOneCameraShowsItOnThatTile()
        {
            using (HostForm host = StartOnMorning())
            {
                host.m_Manager.SelectWallMonitor(2);
                int nSent = host.m_Gateway.m_lstRequest.Count;
                // On "Ten tiles", cell (3,3) is tile 10 and (3,2) is tile 9. A single camera goes
                // out as a per-tile camera request, not as a layout.
                Drop(host, 3, 3, Cameras(STREAM_TYPE.CMD_STREAM_TYPE_MAIN, host.m_arrCamera[0]));
                Drop(host, 3, 2, Cameras(STREAM_TYPE.CMD_STREAM_TYPE_PLAYBACK, host.m_arrCamera[2]));

                // A playback drop uses VMG_PLAYBACK_SHOW and carries a media ID, which
                // CameraRequests appends only when it is non-zero.
                Assert.Equal(new[] { "VMG_CAMERA_SHOW 2/10 Camera 1", "VMG_PLAYBACK_SHOW 2/9 Camera 3 media 7" }, CameraRequests(host, nSent));
                Assert.Equal(CameraText(1), TileGrid(host).ActiveSheet.Cells[3, 3].Value);
                Assert.Equal(CameraText(3), TileGrid(host).ActiveSheet.Cells[3, 2].Value);
                Assert.True(Tile(host, 3, 2).bPlayback);
            }
        }

        /// <summary>
        /// Each case picks a start tile whose right-hand neighbour is free, so the second camera
        /// lands one column over: the 2x2, the 4x4 "Ten tiles", the Six tiles top row and the 1x4
        /// "Row".
        /// </summary>
        [Theory]
        [InlineData(1, 1, 0)]
        [InlineData(2, 2, 2)]
        [InlineData(5, 0, 1)]
        [InlineData(4, 0, 1)]
        public void DroppingSeveralCamerasSendsOneLayoutHoldingThem(int nMonitor, int nRow, int nCol)
        {
            using (HostForm host = StartOnMorning())
            {
                host.m_Manager.SelectWallMonitor(nMonitor);
                int nSent = host.m_Gateway.m_lstRequest.Count;
                Drop(host, nRow, nCol, Cameras(STREAM_TYPE.CMD_STREAM_TYPE_MAIN, host.m_arrCamera[0], host.m_arrCamera[2]));

                Assert.Equal(host.m_arrCamera[0], Tile(host, nRow, nCol).nCamUID);
                Assert.Equal(host.m_arrCamera[2], Tile(host, nRow, nCol + 1).nCamUID);

                // The layout sent holds each tile's camera at the tile's place.
                Guid[] arrExpected = new Guid[DEF_VALUE.MAX_SCREEN_TILE_NUM];
                SheetView tiles = TileGrid(host).ActiveSheet;
                for (int r = 0; r < tiles.RowCount; r++)
                {
                    for (int c = 0; c < tiles.ColumnCount; c++)
                    {
                        MLTile tile = tiles.Cells[r, c].Tag as MLTile;
                        if (tile != null && tile.nCamUID != Guid.Empty)
                            arrExpected[tile.nCellIndex - 1] = tile.nCamUID;
                    }
                }
                // Several cameras must go out as exactly one VMG_MONITORLAYOUT_SHOW, never as one
                // camera request each.
                RequestObj sent = Assert.Single(host.m_Gateway.m_lstRequest.Skip(nSent));
                Assert.Equal(REQ_TYPE.VMG_MONITORLAYOUT_SHOW, sent.m_nCommand);
                MonitorLayoutInfoEx shown = ((VmgMonitorLayoutInfoEx)sent.m_lstData[0]).m_MonitorLayoutInfoEx;
                Assert.Equal((uint)nMonitor, shown.m_nMonitorIndex);
                Assert.Equal(arrExpected, shown.m_arrCamUUID);
            }
        }

        [Fact]
        public void DroppingASavedLayoutPutsItOnTheMonitor()
        {
            using (HostForm host = StartOnMorning())
            {
                host.m_Manager.SelectWallMonitor(2);
                int nSent = host.m_Gateway.m_lstRequest.Count;
                // A saved layout replaces the monitor's layout whatever tile it is dropped on, so
                // (0,0) is as good as any.
                Drop(host, 0, 0, host.m_Quad);

                AssertSize(host, 2, 2);
                Assert.Equal(host.m_arrCamera[3], Tile(host, 1, 1).nCamUID);
                // The wall cell's tag must point at the dropped layout too, not only the tile
                // grid.
                MonitorTile monitor = (MonitorTile)WallGrid(host).ActiveSheet.Cells[0, 1].Tag;
                Assert.Equal(host.m_Quad.Uuid, monitor.layoutCameraGroup.Uuid);
                Assert.Equal(LAYOUT_PATTERN._2x2, monitor.nLayoutPattern);

                RequestObj sent = Assert.Single(host.m_Gateway.m_lstRequest.Skip(nSent));
                MonitorLayoutInfoEx shown = ((VmgMonitorLayoutInfoEx)sent.m_lstData[0]).m_MonitorLayoutInfoEx;
                Assert.Equal(2u, shown.m_nMonitorIndex);
                Assert.Equal(LAYOUT_PATTERN._2x2, shown.m_nPattern);
                Assert.Equal(host.m_Quad.m_lstCamGUID, shown.m_arrCamUUID);
            }
        }

        [Fact]
        public void DropIsTakenOnlyOnAStoppedWallAndAMonitorHoldingALayout()
        {
            using (HostForm host = StartOnMorning())
            {
                // Monitor 6 has no layout in "Morning", so the drop must send nothing and leave
                // tile 1 showing only its number.
                host.m_Manager.SelectWallMonitor(6);
                int nSent = host.m_Gateway.m_lstRequest.Count;
                Drop(host, 0, 0, Cameras(STREAM_TYPE.CMD_STREAM_TYPE_MAIN, host.m_arrCamera[0]));
                Assert.Equal(nSent, host.m_Gateway.m_lstRequest.Count);
                Assert.Equal("1", TileGrid(host).ActiveSheet.Cells[0, 0].Value);

                // On a monitor holding a layout a drag is taken until another console starts the
                // sequence.
                host.m_Manager.SelectWallMonitor(1);
                // DragOver clears the effect first, so Copy here can only come from the grid
                // accepting the drag.
                Assert.Equal(DragDropEffects.Copy, DragOver(host));
                RequestObj start = new RequestObj(REQ_TYPE.VMG_WALLLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_LAYOUT_CHANGE);
                start.m_lstData.Add(new WallInfo { m_WallUuid = host.m_Wall.Uuid, m_nWallMode = WALLMODE.WALL_SEQUENCE, m_WallItemUuid = host.m_Sequence.Uuid });
                // The wall-show in sequence mode is pushed into the host through the gateway; Pump
                // lets the host handle it before the next drag test.
                host.m_Gateway.Del_Request(ref start);
                Harness.Pump(host);
                Assert.Equal(DragDropEffects.None, DragOver(host));
            }
        }

        [Fact]
        public void DropOntoAnOccupiedTileSwapsTheTwoCameras()
        {
            using (HostForm host = StartOnMorning())
            {
                host.m_Manager.SelectWallMonitor(1);
                int nSent = host.m_Gateway.m_lstRequest.Count;
                // Tile (1,1) of "Quad" is tile 4, which holds camera 4, while camera 1 sits on
                // tile 1.
                Drop(host, 1, 1, Cameras(STREAM_TYPE.CMD_STREAM_TYPE_MAIN, host.m_arrCamera[0]));

                // The displaced camera is sent to the dropped camera's old tile first, then the
                // dropped camera to the target tile.
                Assert.Equal(new[] { "VMG_CAMERA_SHOW 1/1 Camera 4", "VMG_CAMERA_SHOW 1/4 Camera 1" }, CameraRequests(host, nSent));
                Assert.Equal(CameraText(4), TileGrid(host).ActiveSheet.Cells[0, 0].Value);
                Assert.Equal(host.m_arrCamera[0], Tile(host, 1, 1).nCamUID);
            }
        }

        [Fact]
        public void DropOfACameraShownElsewhereMovesIt()
        {
            using (HostForm host = StartOnMorning())
            {
                host.m_Manager.SelectWallMonitor(2);
                int nSent = host.m_Gateway.m_lstRequest.Count;
                // Camera 2 already sits on tile 3 of this monitor.
                Drop(host, 3, 3, Cameras(STREAM_TYPE.CMD_STREAM_TYPE_MAIN, host.m_arrCamera[1]));

                // The old tile is cleared first ("none"), then the camera is shown on tile 10. The
                // old cell falls back to its tile number with no tag.
                Assert.Equal(new[] { "VMG_CAMERA_SHOW 2/3 none", "VMG_CAMERA_SHOW 2/10 Camera 2" }, CameraRequests(host, nSent));
                Assert.Equal("3", TileGrid(host).ActiveSheet.Cells[2, 0].Value);
                Assert.Null(Tile(host, 2, 0));
                Assert.Equal(host.m_arrCamera[1], Tile(host, 3, 3).nCamUID);
            }
        }

        [Fact]
        public void ImportPutsWhatTheGatewayShowsOnTheSelectedMonitor()
        {
            using (HostForm host = StartOnMorning())
            {
                host.m_Manager.SelectWallMonitor(2);
                // Another console has put cameras 1-4 in a 2x2 pattern on monitor 2.
                VmgMonitorLayoutInfoEx other = new VmgMonitorLayoutInfoEx { m_WallUuid = host.m_Wall.Uuid };
                other.m_MonitorLayoutInfoEx.m_nMonitorIndex = 2;
                other.m_MonitorLayoutInfoEx.m_nPattern = LAYOUT_PATTERN._2x2;
                host.m_Quad.m_lstCamGUID.CopyTo(other.m_MonitorLayoutInfoEx.m_arrCamUUID, 0);
                RequestObj show = new RequestObj(REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_TEMPORARY_SHOW);
                show.m_lstData.Add(other);
                host.m_Gateway.Del_Request(ref show);

                // The reply is set up before the button is pressed, because the import dialog
                // opens during the press.
                Harness.Answer<MonitorImportForm>(form =>
                {
                    ((NumericUpDown)form.Controls.Find("m_numMonitor", true)[0]).Value = 2;
                    Harness.Click(form, "m_btnOK");
                });
                Harness.Press(Harness.Part<MenuTab>(host, "m_WallLayoutMenuTab").m_btnImport, host);

                // Import asks the gateway for what is currently shown on the chosen monitor, and
                // the selected monitor follows that choice.
                RequestObj import = Harness.Sent(host, REQ_TYPE.VMG_IMPORT_CURRENT).Last();
                Assert.Equal(SUB_REQ_TYPE.VIDEOWALL_CURRENT_MONITOR_SHOW, import.m_nSubCommand);
                Assert.Equal(2u, ((VmgMonitorLayoutInfoEx)import.m_lstData[0]).m_MonitorLayoutInfoEx.m_nMonitorIndex);
                Assert.Equal(2, host.m_Manager.nMonIndex);

                AssertSize(host, 2, 2);
                Assert.Equal(host.m_arrCamera[3], Tile(host, 1, 1).nCamUID);
                MonitorTile monitor = (MonitorTile)WallGrid(host).ActiveSheet.Cells[0, 1].Tag;
                Assert.Equal(LAYOUT_PATTERN._2x2, monitor.nLayoutPattern);
                // The monitor's layout must take on the imported cameras, not keep the Ten tiles
                // set.
                Assert.Equal(host.m_arrCamera[0], monitor.layoutCameraGroup.m_lstCamGUID[0]);
            }
        }

        /// <summary>
        /// The example host with a map on monitor 3, a 1x4 layout on monitor 4 and a merged-block
        /// layout on monitor 5 of "Morning", after the load, with "Morning" picked in the item list.
        /// </summary>
        private static HostForm StartOnMorning()
        {
            // Layouts and monitor items are added before Show so the load picks them up. Monitor 6
            // is left out on purpose, so it stays unassigned.
            HostForm host = new HostForm();
            Layout map = new Layout { Uuid = Guid.NewGuid(), Name = "Site map", m_nScreenMode = SCREEN_MODE.MAP };
            Layout six = new Layout { Uuid = Guid.NewGuid(), Name = "Six tiles", m_nPattern = LAYOUT_PATTERN.PH101 };
            // Six tiles holds camera 1 in slot 1 (the merged block) and camera 2 in slot 2.
            six.m_lstCamGUID[0] = host.m_arrCamera[0];
            six.m_lstCamGUID[1] = host.m_arrCamera[1];
            host.m_Gateway.Add(map);
            host.m_Gateway.Add(six);
            Layout row = new Layout { Uuid = Guid.NewGuid(), Name = "Row", m_nPattern = LAYOUT_PATTERN.PATTERN_4_1 };
            host.m_Gateway.Add(row);
            host.m_Morning.m_lstMonitorLayout.Add(new MonitorLayoutInfo { m_nMonitorIndex = 3, m_nMonitorItemUUID = map.Uuid, m_nMonitorItemType = MONITOR_ITEM_TYPE.MONITOR_LAYOUT });
            host.m_Morning.m_lstMonitorLayout.Add(new MonitorLayoutInfo { m_nMonitorIndex = 4, m_nMonitorItemUUID = row.Uuid, m_nMonitorItemType = MONITOR_ITEM_TYPE.MONITOR_LAYOUT });
            host.m_Morning.m_lstMonitorLayout.Add(new MonitorLayoutInfo { m_nMonitorIndex = 5, m_nMonitorItemUUID = six.Uuid, m_nMonitorItemType = MONITOR_ITEM_TYPE.MONITOR_LAYOUT });
            host.Show();
            Harness.Pump(host);
            Harness.PickMorning(host);
            return host;
        }

        private static FpSpread WallGrid(HostForm host)
        {
            return Harness.Part<WallPanel>(host, "wallpanel").m_fpSpreadWall;
        }

        private static ItemInfo Info(HostForm host)
        {
            return Harness.Part<ItemInfo>(host, "m_ItemInfo");
        }

        private static string InfoText(HostForm host, string strLabel)
        {
            return Harness.Get<Control>(Info(host), strLabel).Text;
        }

        private static void AssertSize(HostForm host, int nRows, int nCols)
        {
            Assert.Equal(nRows, TileGrid(host).ActiveSheet.RowCount);
            Assert.Equal(nCols, TileGrid(host).ActiveSheet.ColumnCount);
        }

        private static string Name(HostForm host, Guid camera)
        {
            // Gives the 1-based place in m_arrCamera, e.g. m_arrCamera[0] reads "Camera 1". A Guid
            // not in the array reads "Camera 0".
            return camera == Guid.Empty ? "none" : "Camera " + (Array.IndexOf(host.m_arrCamera, camera) + 1);
        }

        private static List<string> CameraRequests(HostForm host, int nSkip)
        {
            // Every request after nSkip is cast to a camera item, so this throws if any other
            // request was sent in that window.
            return host.m_Gateway.m_lstRequest.Skip(nSkip).Select(x =>
            {
                VmgCameraItem item = (VmgCameraItem)x.m_lstData[0];
                // Produces text such as "VMG_CAMERA_SHOW 2/10 Camera 1": command, monitor/tile,
                // camera.
                string strText = string.Format("{0} {1}/{2} {3}", x.m_nCommand, item.m_CameraItem.m_nMonitorIndex, item.m_CameraItem.m_nTileIndex, Name(host, item.m_CameraItem.m_CameraUuid));
                return item.m_CameraItem.m_nPlaybackMediaID == 0 ? strText : strText + " media " + item.m_CameraItem.m_nPlaybackMediaID;
            }).ToList();
        }

        private static MouseEventArgs MouseAt(FpSpread grid, int nRow, int nCol)
        {
            Point pt = CellPoint(grid, nRow, nCol);
            // A left button with a click count of 1 at the cell's point.
            return new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
        }

        private static void Click(HostForm host, FpSpread grid, int nRow, int nCol)
        {
            Harness.Raise(grid, "OnMouseDown", MouseAt(grid, nRow, nCol));
            // Down and up on the same cell is a click; a different cell on release would be a
            // drag, as in the monitor swap test.
            Harness.Raise(grid, "OnMouseUp", MouseAt(grid, nRow, nCol));
            Harness.Pump(host);
        }

        private static DragDropEffects DragOver(HostForm host)
        {
            DragEventArgs e = DragAt(host, 0, 0, Cameras(STREAM_TYPE.CMD_STREAM_TYPE_MAIN, host.m_arrCamera[0]));
            // Reset so that an effect of None means the grid refused the drag.
            e.Effect = DragDropEffects.None;
            Harness.Raise(TileGrid(host), "OnDragOver", e);
            return e.Effect;
        }
    }
}
