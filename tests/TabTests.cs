/*
 * Drives the monitor layout tab on a started HostForm with wall layout Morning picked. Each test
 * presses the tab's buttons or calls the manager's system keyboard methods, then checks the tile
 * grid's active sheet and the requests the harness recorded. Data and LastShown pull typed
 * payloads out of those recorded requests, and Selected reads the grid selection back as a
 * "row,column" string. AnswerOk and the FilePathForm handler are set up just before the press that
 * opens their dialog, so the dialog gets answered. SetPattern and Move change the pattern or step
 * the selection through the manager, which the cell-navigation tests chain into paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Channels;
using CommonLib.SVM;
using CommonMenuControlLib;
using CommonMessageForms;
using Example;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Xunit;

namespace VirtualMatrixControl.Tests
{
    /// <summary>
    /// The monitor layout tab's buttons, the system keyboard calls and the hide button under the
    /// tile grid, on wall layout "Morning": monitor 1 shows "Quad" (2x2), monitor 2 "Ten tiles".
    /// </summary>
    public class TabTests
    {
        /// <summary>
        /// Every test starts here, so monitor 1 begins as Quad's 2x2 grid holding m_arrCamera[0] to
        /// [3]; the tests read CameraText(n) as the text for m_arrCamera[n - 1].
        /// </summary>
        private static HostForm StartOnMorning()
        {
            HostForm host = Harness.Start();
            Harness.PickMorning(host);
            return host;
        }

        private static CustomButtonEx Button(HostForm host, string strName)
        {
            // Buttons are found by field name inside the m_MonitorLayoutTab part, so renaming a
            // button field breaks these lookups.
            return Harness.Get<CustomButtonEx>(Harness.Part<MenuTab>(host, "m_MonitorLayoutTab"), strName);
        }

        private static List<T> Data<T>(HostForm host, REQ_TYPE nCommand)
        {
            // Flattens the payloads of every request sent with that command and keeps those of
            // type T, in send order; with none sent the list is empty, so Last() throws and
            // Assert.Single fails.
            return Harness.Sent(host, nCommand).SelectMany(x => x.m_lstData.OfType<T>()).ToList();
        }

        private static MonitorLayoutInfoEx LastShown(HostForm host)
        {
            // The newest monitor layout show payload, that is, what the monitor was last told to
            // display; throws when no such request was sent.
            return Data<VmgMonitorLayoutInfoEx>(host, REQ_TYPE.VMG_MONITORLAYOUT_SHOW).Last().m_MonitorLayoutInfoEx;
        }

        private static string Selected(HostForm host)
        {
            // Only the first selection range is read, and only its top-left row and column.
            CellRange cr = Harness.TileGrid(host).ActiveSheet.GetSelection(0);
            // "none" instead of null makes a missing selection fail as a plain string mismatch.
            return cr == null ? "none" : cr.Row + "," + cr.Column;
        }

        private static void AnswerOk()
        {
            // Clicks m_btnOK on the TwoBtnForm confirmation; callers place it right before the
            // press that asks to confirm.
            Harness.Answer<TwoBtnForm>(f => Harness.Click(f, "m_btnOK"));
        }

        private static void SetPattern(HostForm host, LAYOUT_PATTERN nPattern)
        {
            // Quad's Uuid makes the layout apply to the selected monitor 1, and copying Quad's
            // cameras means only the pattern changes.
            Layout layout = new Layout { Uuid = host.m_Quad.Uuid, m_nPattern = nPattern };
            // CopyTo needs the new layout's camera slots to be at least as long as Quad's list.
            host.m_Quad.m_lstCamGUID.CopyTo(layout.m_lstCamGUID, 0);
            host.m_Manager.SetLayoutBySystemKeyboard(layout);
        }

        [Fact]
        public void RefreshGoesBackToLastSavedLayout()
        {
            using (HostForm host = StartOnMorning())
            {
                // Keyboard pattern 4 redraws monitor 1 with four rows; the drop below then changes
                // this layout without saving it.
                host.m_Manager.SetLayoutPatternBySystemKeyboard(4);
                Assert.Equal(4, Harness.TileGrid(host).ActiveSheet.RowCount);
                // Drops m_arrCamera[3] and [2] from the top-left tile onward, so the shown grid no
                // longer matches the stored Quad.
                Harness.Drop(host, 0, 0, Harness.Cameras(STREAM_TYPE.CMD_STREAM_TYPE_MAIN, host.m_arrCamera[3], host.m_arrCamera[2]));

                // Refresh asks for confirmation first; OK must already be queued or the press
                // would stop at the dialog.
                AnswerOk();
                Harness.Press(Button(host, "m_btnRefresh"), host);

                // After refresh the grid is Quad again: 2x2, camera 1 at [0,0], camera 4 at [1,1],
                // and a 2x2 show request.
                Assert.Equal(2, Harness.TileGrid(host).ActiveSheet.RowCount);
                Assert.Equal(2, Harness.TileGrid(host).ActiveSheet.ColumnCount);
                Assert.Equal(Harness.CameraText(1), Harness.TileGrid(host).ActiveSheet.Cells[0, 0].Value);
                Assert.Equal(Harness.CameraText(4), Harness.TileGrid(host).ActiveSheet.Cells[1, 1].Value);
                Assert.Equal(LAYOUT_PATTERN._2x2, LastShown(host).m_nPattern);
                // The stored layout's first slot is still m_arrCamera[0], so neither the pattern
                // key nor the drop reached m_Quad.
                Assert.Equal(host.m_arrCamera[0], host.m_Quad.m_lstCamGUID[0]);
            }
        }

        [Fact]
        public void PatternPickerOffersPatternsUpToDecoderCapAndAppliesThePick()
        {
            using (HostForm host = StartOnMorning())
            {
                // The picker holds one button per offered pattern, named m_btnPattern plus the
                // pattern's numeric value; 4x4 and PH22 are offered, 5x5 is not.
                Harness.Press(Button(host, "m_btnSelectTilePattern"), host);

                DisplayRatioForm picker = Harness.Part<DisplayRatioForm>(host, "RatioSelectForm");
                Assert.True(picker.Visible);
                List<string> lstName = picker.Controls.Cast<Control>().Select(x => x.Name).ToList();
                Assert.Contains("m_btnPattern" + (int)LAYOUT_PATTERN._4x4, lstName);
                Assert.Contains("m_btnPattern" + (int)LAYOUT_PATTERN.PH22, lstName);
                Assert.DoesNotContain("m_btnPattern" + (int)LAYOUT_PATTERN._5x5, lstName);

                // Counted before the click so exactly one more show request is expected.
                int nShown = Harness.Sent(host, REQ_TYPE.VMG_MONITORLAYOUT_SHOW).Count;
                Harness.Click(picker, "m_btnPattern" + (int)LAYOUT_PATTERN._3x3);
                // The checks follow Harness.Pump so the click's hide and redraw have taken effect.
                Harness.Pump(host);

                Assert.False(picker.Visible);
                Assert.Equal(3, Harness.TileGrid(host).ActiveSheet.RowCount);
                Assert.Equal(3, Harness.TileGrid(host).ActiveSheet.ColumnCount);
                // In the 3x3 grid tile 4 is row 1, column 0, and it still holds m_arrCamera[3]:
                // cameras keep their tile numbers when the pattern changes.
                Assert.Equal(Harness.CameraText(4), Harness.TileGrid(host).ActiveSheet.Cells[1, 0].Value);
                Assert.Equal(nShown + 1, Harness.Sent(host, REQ_TYPE.VMG_MONITORLAYOUT_SHOW).Count);
                MonitorLayoutInfoEx shown = LastShown(host);
                Assert.Equal(LAYOUT_PATTERN._3x3, shown.m_nPattern);
                // The monitor index is sent as 1 for the first monitor, and slot 3 keeps
                // m_arrCamera[3].
                Assert.Equal(1u, shown.m_nMonitorIndex);
                Assert.Equal(host.m_arrCamera[3], shown.m_arrCamUUID[3]);
            }
        }

        [Fact]
        public void DeleteTileAndDeleteAllEmptyTheTiles()
        {
            using (HostForm host = StartOnMorning())
            {
                // Tile 4 is [1,1] in the 2x2 grid; Delete asks to confirm, so OK is queued before
                // the press.
                host.m_Manager.SetVMTile(4);
                AnswerOk();
                Harness.Press(Button(host, "m_btnWallTileDelete"), host);

                // Deleting sends a camera show for tile 4 on monitor 1 with Guid.Empty as the
                // camera.
                VmgCameraItem item = Data<VmgCameraItem>(host, REQ_TYPE.VMG_CAMERA_SHOW).Last();
                Assert.Equal(4u, item.m_CameraItem.m_nTileIndex);
                Assert.Equal(1u, item.m_CameraItem.m_nMonitorIndex);
                Assert.Equal(Guid.Empty, item.m_CameraItem.m_CameraUuid);
                // The emptied cell falls back to its tile number text and loses its Tag.
                Assert.Equal("4", Harness.TileGrid(host).ActiveSheet.Cells[1, 1].Value);
                Assert.Null(Harness.TileGrid(host).ActiveSheet.Cells[1, 1].Tag);

                // Delete all sends one layout show instead of a camera show per tile.
                int nShown = Harness.Sent(host, REQ_TYPE.VMG_MONITORLAYOUT_SHOW).Count;
                AnswerOk();
                Harness.Press(Button(host, "m_btnWallTileAllDelete"), host);

                Assert.Equal(nShown + 1, Harness.Sent(host, REQ_TYPE.VMG_MONITORLAYOUT_SHOW).Count);
                MonitorLayoutInfoEx shown = LastShown(host);
                // The pattern stays 2x2 while every slot is emptied; cells show tile numbers row
                // by row, so [0,0] is 1 and [1,0] is 3.
                Assert.Equal(LAYOUT_PATTERN._2x2, shown.m_nPattern);
                Assert.Equal(1u, shown.m_nMonitorIndex);
                Assert.All(shown.m_arrCamUUID, x => Assert.Equal(Guid.Empty, x));
                Assert.Equal("1", Harness.TileGrid(host).ActiveSheet.Cells[0, 0].Value);
                Assert.Equal("3", Harness.TileGrid(host).ActiveSheet.Cells[1, 0].Value);
            }
        }

        [Fact]
        public void EventClearAndEventAllClearAreSentForTheSelectedTileAndMonitor()
        {
            using (HostForm host = StartOnMorning())
            {
                // Tile 3 holds m_arrCamera[2] on Quad, so the clear must name that camera.
                host.m_Manager.SetVMTile(3);
                Harness.Press(Button(host, "m_btnEventClear"), host);

                VmgCameraItem item = Assert.Single(Data<VmgCameraItem>(host, REQ_TYPE.VMG_TILE_CLEAR));
                // After the send the m_nSeqId counter stands one above the id the request used.
                Assert.Equal(Harness.Part<uint>(host, "m_nSeqId") - 1, Harness.Sent(host, REQ_TYPE.VMG_TILE_CLEAR)[0].m_nSeqID);
                Assert.Equal(3u, item.m_CameraItem.m_nTileIndex);
                Assert.Equal(host.m_arrCamera[2], item.m_CameraItem.m_CameraUuid);
                Assert.Equal(host.m_Morning.Uuid, item.m_WallLayoutUuid);
                Assert.Equal(host.m_Quad.Uuid, item.m_MonitorLayoutUuid);

                // Event all clear sends one layout clear for the whole monitor, naming the wall,
                // Morning, monitor 1 and Quad.
                Harness.Press(Button(host, "m_btnEventAllClear"), host);

                VmgMonitorLayoutInfo info = Assert.Single(Data<VmgMonitorLayoutInfo>(host, REQ_TYPE.VMG_MONITORLAYOUT_CLEAR));
                Assert.Equal(host.m_Wall.Uuid, info.m_WallUuid);
                Assert.Equal(host.m_Morning.Uuid, info.m_WallLayoutUuid);
                Assert.Equal(1u, info.m_MonitorLayoutInfo.m_nMonitorIndex);
                Assert.Equal(host.m_Quad.Uuid, info.m_MonitorLayoutInfo.m_nMonitorItemUUID);
            }
        }

        [Fact]
        public void SaveSetsAndSaveAsAddsTheSelectedMonitorLayout()
        {
            using (HostForm host = StartOnMorning())
            {
                // Kept so later checks can show Quad's Uuid survives Save As.
                Guid quad = host.m_Quad.Uuid;
                // Deleting tile 2 empties slot 1, so Save must send that empty slot between
                // cameras 0 and 2.
                host.m_Manager.SetVMTile(2);
                AnswerOk();
                Harness.Press(Button(host, "m_btnWallTileDelete"), host);
                Harness.Press(Button(host, "m_btnSave"), host);

                // Save sends exactly one Set, carrying Quad's own Uuid and name.
                Layout saved = Assert.Single(Data<Layout>(host, REQ_TYPE.Set));
                Assert.Equal(quad, saved.Uuid);
                Assert.Equal("Quad", saved.Name);
                // Only the first four slots are compared, the ones the 2x2 pattern uses.
                Assert.Equal(new[] { host.m_arrCamera[0], Guid.Empty, host.m_arrCamera[2], host.m_arrCamera[3] }, saved.m_lstCamGUID.Take(4));

                AnswerOk();
                Harness.Press(Button(host, "m_btnWallTileAllDelete"), host);

                // Save As opens a FilePathForm; the handler types the new name and clicks OK.
                Harness.Answer<FilePathForm>(f =>
                {
                    f.Controls.Find("m_txtPath", true)[0].Text = "Night";
                    Harness.Click(f, "m_btnOK");
                });
                Harness.Press(Button(host, "m_btnSaveAs"), host);

                // Save As sends exactly one Add, holding the emptied 2x2 grid under the new name.
                Layout added = Assert.Single(Data<Layout>(host, REQ_TYPE.Add));
                Assert.Equal("Night", added.Name);
                // The added layout goes out with Guid.Empty, not Quad's id.
                Assert.Equal(Guid.Empty, added.Uuid);
                Assert.Equal(LAYOUT_PATTERN._2x2, added.m_nPattern);
                Assert.All(added.m_lstCamGUID, x => Assert.Equal(Guid.Empty, x));

                // The stored layout keeps its name and Uuid, so the monitor still takes a drop.
                Assert.Equal("Quad", Harness.Panel(host).SelectedMonitorLayout.Name);
                // Counting camera show requests around the drop proves the drop is still sent
                // after Save As.
                int nShown = Harness.Sent(host, REQ_TYPE.VMG_CAMERA_SHOW).Count;
                Harness.Drop(host, 0, 0, Harness.Cameras(STREAM_TYPE.CMD_STREAM_TYPE_MAIN, host.m_arrCamera[1]));
                Assert.Equal(nShown + 1, Harness.Sent(host, REQ_TYPE.VMG_CAMERA_SHOW).Count);
            }
        }

        [Fact]
        public void KeyboardPatternKeysAndLayoutRedrawTheSelectedMonitor()
        {
            using (HostForm host = StartOnMorning())
            {
                // The key number is not the row count: key 4 gave four rows above, key 7 gives
                // eight rows and an 8x8 show here.
                host.m_Manager.SetLayoutPatternBySystemKeyboard(7);
                Assert.Equal(8, Harness.TileGrid(host).ActiveSheet.RowCount);
                Assert.Equal(LAYOUT_PATTERN._8x8, LastShown(host).m_nPattern);

                // Quad's Uuid routes the layout to monitor 1; PH101 with cameras only in slots 0
                // and 1.
                Layout layout = new Layout { Uuid = host.m_Quad.Uuid, m_nPattern = LAYOUT_PATTERN.PH101 };
                layout.m_lstCamGUID[0] = host.m_arrCamera[1];
                layout.m_lstCamGUID[1] = host.m_arrCamera[2];
                host.m_Manager.SetLayoutBySystemKeyboard(layout);
                Harness.Pump(host);

                // PH101 draws three rows with a block spanning two rows at [1,1].
                Assert.Equal(3, Harness.TileGrid(host).ActiveSheet.RowCount);
                Assert.Equal(2, Harness.TileGrid(host).ActiveSheet.GetSpanCell(1, 1).RowCount);
                // Slot 0's m_arrCamera[1] lands in that block and slot 1's m_arrCamera[2] at
                // [0,0], so tile 1 is the block and tile 2 the top-left cell.
                Assert.Equal(Harness.CameraText(2), Harness.TileGrid(host).ActiveSheet.Cells[1, 1].Value);
                Assert.Equal(Harness.CameraText(3), Harness.TileGrid(host).ActiveSheet.Cells[0, 0].Value);
                MonitorLayoutInfoEx shown = LastShown(host);
                Assert.Equal(LAYOUT_PATTERN.PH101, shown.m_nPattern);
                Assert.Equal(host.m_arrCamera[1], shown.m_arrCamUUID[0]);
            }
        }

        [Fact]
        public void KeyboardOpensCameraOnSelectedTileAndClearsMonitorEvents()
        {
            using (HostForm host = StartOnMorning())
            {
                // The keyboard selects monitor 2 (Ten tiles) and its tile 5, then opens
                // m_arrCamera[0] there.
                host.m_Manager.SelectWallMonitor(2);
                host.m_Manager.SetVMTile(5);
                host.m_Manager.MediaOpen(host.m_arrCamera[0]);
                Harness.Pump(host);

                VmgCameraItem item = Data<VmgCameraItem>(host, REQ_TYPE.VMG_CAMERA_SHOW).Last();
                Assert.Equal(2u, item.m_CameraItem.m_nMonitorIndex);
                Assert.Equal(5u, item.m_CameraItem.m_nTileIndex);
                Assert.Equal(host.m_arrCamera[0], item.m_CameraItem.m_CameraUuid);
                // Tile 5 of the Ten tiles layout is cell [2,2].
                Assert.Equal(Harness.CameraText(1), Harness.TileGrid(host).ActiveSheet.Cells[2, 2].Value);

                // The keyboard all-clear follows the selected monitor, so it names monitor 2 and
                // the Ten layout, not monitor 1.
                host.m_Manager.EventAllClearBySystemKeyboard();

                VmgMonitorLayoutInfo info = Assert.Single(Data<VmgMonitorLayoutInfo>(host, REQ_TYPE.VMG_MONITORLAYOUT_CLEAR));
                Assert.Equal(2u, info.m_MonitorLayoutInfo.m_nMonitorIndex);
                Assert.Equal(host.m_Ten.Uuid, info.m_MonitorLayoutInfo.m_nMonitorItemUUID);
            }
        }

        [Fact]
        public void HideButtonFoldsAndOpensInformationAndRedrawsTheTiles()
        {
            using (HostForm host = StartOnMorning())
            {
                // Monitor 2's Ten tiles grid has merged blocks, so its spans show whether the
                // tiles were redrawn after each fold.
                host.m_Manager.SelectWallMonitor(2);
                SplitContainer split = Harness.Part<SplitContainer>(host, "m_InformationSpitContainer");
                HideButtonCotrol hide = Harness.Part<HideButtonCotrol>(host, "m_Framedown");
                // Height taken before folding; collapsing the information panel must give the
                // monitor panel more room.
                int nHeight = Harness.Part<WallPanel>(host, "MonitorPanel").Height;

                // OnClick is raised directly on the hide control; each raise toggles the fold.
                Harness.Raise(hide, "OnClick", EventArgs.Empty);

                Assert.True(split.Panel2Collapsed);
                Assert.True(Harness.Part<WallPanel>(host, "MonitorPanel").Height > nHeight);
                // Folded, the grid is rebuilt with the two-column block at [1,3] and camera 4 back
                // at [0,0].
                Assert.Equal(2, Harness.TileGrid(host).ActiveSheet.GetSpanCell(1, 3).ColumnCount);
                Assert.Equal(Harness.CameraText(4), Harness.TileGrid(host).ActiveSheet.Cells[0, 0].Value);

                Harness.Raise(hide, "OnClick", EventArgs.Empty);

                Assert.False(split.Panel2Collapsed);
                // Opened again, the block and the cameras come back too, for example camera 2 at
                // [2,0].
                Assert.Equal(2, Harness.TileGrid(host).ActiveSheet.GetSpanCell(1, 3).ColumnCount);
                Assert.Equal(Harness.CameraText(2), Harness.TileGrid(host).ActiveSheet.Cells[2, 0].Value);
            }
        }

        /// <summary>
        /// Each row gives a pattern, a tile number and the cell it selects; tile 6 of 4x4 is row
        /// (6-1)/4 = 1, column (6-1)%4 = 1.
        /// </summary>
        [Theory]
        [InlineData(LAYOUT_PATTERN._4x4, 6, "1,1")]
        [InlineData(LAYOUT_PATTERN.PH102, 7, "1,3")]
        [InlineData(LAYOUT_PATTERN.PH22, 3, "2,0")]
        [InlineData(LAYOUT_PATTERN.PATTERN_4_1, 2, "0,1")]
        public void TileNumberSelectsItsCell(LAYOUT_PATTERN nPattern, int nTile, string strCell)
        {
            using (HostForm host = StartOnMorning())
            {
                SetPattern(host, nPattern);
                host.m_Manager.SetVMTile(nTile);
                Assert.Equal(strCell, Selected(host));
                // The active cell must match the selection range as well.
                Assert.Equal(strCell, Harness.TileGrid(host).ActiveSheet.ActiveRowIndex + "," + Harness.TileGrid(host).ActiveSheet.ActiveColumnIndex);
            }
        }

        private static string Move(HostForm host, CONTROLLER_SUBCOMMAND nDirection)
        {
            // One arrow step, then the new selection, so chains of moves read as a path.
            host.m_Manager.MoveTileSelection(nDirection);
            return Selected(host);
        }

        [Fact]
        public void ArrowsStepOverMergedBlocksOfTenTilePattern()
        {
            using (HostForm host = StartOnMorning())
            {
                SetPattern(host, LAYOUT_PATTERN.PH22);
                // Tile 3 of PH22 starts at [2,0].
                host.m_Manager.SetVMTile(3);
                // Up lands on [0,0] and right jumps to column 2, so the block there covers two
                // rows and two columns.
                Assert.Equal("0,0", Move(host, CONTROLLER_SUBCOMMAND.CELLUP));
                Assert.Equal("0,2", Move(host, CONTROLLER_SUBCOMMAND.CELLRIGHT));
                // Down from [0,2] skips to row 2, so the block at [0,2] also covers two rows.
                Assert.Equal("2,2", Move(host, CONTROLLER_SUBCOMMAND.CELLDOWN));
                Assert.Equal("2,3", Move(host, CONTROLLER_SUBCOMMAND.CELLRIGHT));
                // Up from [2,3] lands on [0,2], the top-left cell of the block covering column 3.
                Assert.Equal("0,2", Move(host, CONTROLLER_SUBCOMMAND.CELLUP));
                Assert.Equal("0,0", Move(host, CONTROLLER_SUBCOMMAND.CELLLEFT));
                // A second left at column 0 stays put: moves stop at the edge.
                Assert.Equal("0,0", Move(host, CONTROLLER_SUBCOMMAND.CELLLEFT));
            }
        }

        [Fact]
        public void ArrowsIntoAndOutOfBlockOfPH102LandOnItsFixedCells()
        {
            using (HostForm host = StartOnMorning())
            {
                SetPattern(host, LAYOUT_PATTERN.PH102);
                // Tile 8 of PH102 is [2,0].
                host.m_Manager.SetVMTile(8);
                Assert.Equal("2,0", Selected(host));
                // Right enters the block at its top-left [1,1]; right again leaves to [1,3], so
                // the block covers columns 1 and 2.
                Assert.Equal("1,1", Move(host, CONTROLLER_SUBCOMMAND.CELLRIGHT));
                Assert.Equal("1,3", Move(host, CONTROLLER_SUBCOMMAND.CELLRIGHT));
                Assert.Equal("1,1", Move(host, CONTROLLER_SUBCOMMAND.CELLLEFT));
                // Leaving the block leftward lands in row 1, the block's top row, not row 2 where
                // the path entered.
                Assert.Equal("1,0", Move(host, CONTROLLER_SUBCOMMAND.CELLLEFT));
                Assert.Equal("0,0", Move(host, CONTROLLER_SUBCOMMAND.CELLUP));
                Assert.Equal("0,1", Move(host, CONTROLLER_SUBCOMMAND.CELLRIGHT));
                // Down from [0,1] enters at [1,1] and down again exits at [3,1], so the block
                // covers rows 1 and 2.
                Assert.Equal("1,1", Move(host, CONTROLLER_SUBCOMMAND.CELLDOWN));
                Assert.Equal("3,1", Move(host, CONTROLLER_SUBCOMMAND.CELLDOWN));
                // Up from below also returns to the block's top-left cell before leaving to row 0.
                Assert.Equal("1,1", Move(host, CONTROLLER_SUBCOMMAND.CELLUP));
                Assert.Equal("0,1", Move(host, CONTROLLER_SUBCOMMAND.CELLUP));
            }
        }
    }
}
