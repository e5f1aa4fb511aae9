/*
 * Drives the wall part of the virtual matrix control through the example host and checks what it
 * shows, stores and sends. WallHelp builds a HostForm and runs a callback that seeds the gateway
 * before the form is shown. It also reads combo items, the wall grid and the manager's SVM data
 * center. Tests act by setting combo selections, by passing EventObj instances to
 * host.m_Manager.OnEvent, or by passing RequestObj replies to OnResponse. The host is pumped after
 * each action. Assertions then cover combo contents, tab captions, grid sizes, store contents and
 * the requests the gateway recorded. Each test disposes its own host through a using block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonLib.SVM;
using CommonCustomControlLib;
using CommonMessageForms;
using Example;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Xunit;

namespace VirtualMatrixControl.Tests
{
    /// <summary>
    /// Setup and reading shared by the wall tests.
    /// </summary>
    static class WallHelp
    {
        /// <summary>
        /// Starts the example host after prepare has changed what the gateway holds.
        /// </summary>
        public static HostForm Start(Action<HostForm> prepare)
        {
            HostForm host = new HostForm();
            // prepare runs before Show, so objects added to m_Gateway are already there when the
            // host first loads, and the tests expect them in the combos.
            prepare(host);
            host.Show();
            // Pumping before returning lets callers assert on the control after its startup work
            // has been processed.
            Harness.Pump(host);
            return host;
        }

        /// <summary>
        /// Builds a wall of the given size under the host wall's parent. For example, 2 rows and 3
        /// columns give the pattern "2x3@0" and six tile monitors, indexed 1 to 6 and named
        /// "Monitor 1" to "Monitor 6".
        /// </summary>
        public static VideoWall NewWall(HostForm host, string strName, uint nRow, uint nColumn, Guid userGroup)
        {
            VideoWall wall = new VideoWall { Uuid = Guid.NewGuid(), ParentUuid = host.m_Wall.ParentUuid, Name = strName, m_nRow = nRow, m_nColumn = nColumn, m_UserGroupUuid = userGroup };
            wall.m_strWallPattern = nRow + "x" + nColumn + "@0";
            // The loop is 1-based and inclusive. A wall with 0 rows or columns gets no monitors,
            // because nRow * nColumn is then 0.
            for (uint n = 1; n <= nRow * nColumn; n++)
            {
                wall.m_lstWallMonitor.Add(new WallMonitor { m_nWallMonitorIndex = n, m_nSourceIndex = n, m_nMonitorSourceType = SVM_DEVICE_TYPE.TILE, m_strSourceName = "Monitor " + n });
            }
            return wall;
        }

        public static CustomComboBoxEx Combo(HostForm host, string strName)
        {
            // Harness.Part looks the control up in the host by name. The tests pass field names
            // such as "m_cbWallItemList".
            return Harness.Part<CustomComboBoxEx>(host, strName);
        }

        public static string[] Items(HostForm host, string strCombo)
        {
            // The custom combo keeps its entries in an inner ComboBox field named m_cbList. The
            // texts are returned in display order, so tests that compare sequences also check the
            // sort.
            ComboBox list = Harness.Get<ComboBox>(Combo(host, strCombo), "m_cbList");
            return list.Items.Cast<object>().Select(x => x.ToString()).ToArray();
        }

        public static SheetView WallSheet(HostForm host)
        {
            // The grid of monitors for the shown wall lives in the wall panel named "wallpanel".
            // Its RowCount and ColumnCount follow the wall's rows and columns.
            return Harness.Part<WallPanel>(host, "wallpanel").m_fpSpreadWall_Sheet1;
        }

        public static DataCenter Svm(HostForm host)
        {
            // Reads the store the manager keeps in its private m_SVMDataCenter field. Tests use it
            // to check which walls, VMGs and configs were kept or dropped.
            return Harness.Get<DataCenter>(host.m_Manager, "m_SVMDataCenter");
        }

        /// <summary>
        /// Hands a server event to the control as the host does.
        /// </summary>
        public static void Event(HostForm host, EVENT_TYPE nCommand, SUB_EVENT_TYPE nSubCommand, Guid uuid, params BaseObj[] arrData)
        {
            // With no arrData, as in delete events, the event carries an empty data list and only
            // the uuid names the object.
            EventObj evt = new EventObj { m_nCommand = nCommand, m_nSubCommand = nSubCommand, m_Uuid = uuid };
            evt.m_lstData.AddRange(arrData);
            // The event goes straight to the manager, the same entry point the host uses. The pump
            // afterwards lets resulting UI changes settle before the caller asserts.
            host.m_Manager.OnEvent(evt);
            Harness.Pump(host);
        }

        public static WallInfo Mode(HostForm host, WALLMODE nMode, Guid item)
        {
            // Builds the WallInfo payload of an SVMEVENT_WALLMODE event for the host's current
            // wall. The item uuid names the layout or sequence that runs, and WALL_STOP is paired
            // with Guid.Empty.
            return new WallInfo { m_WallUuid = host.m_Wall.Uuid, m_nWallMode = nMode, m_WallItemUuid = item };
        }
    }

    public class WallTests
    {
        [Fact]
        public void MenuComboListsThisWallsItemsSortedByName()
        {
            using (HostForm host = WallHelp.Start(x =>
            {
                // otherWall is a fresh uuid that belongs to no wall, so anything tied to it must
                // be filtered out of the item list.
                Guid otherWall = Guid.NewGuid();
                x.m_Gateway.Add(new WallSequence { Uuid = Guid.NewGuid(), Name = "Entrance", m_WallUuid = x.m_Wall.Uuid, m_UserGroupUuid = x.m_UserGroup });
                x.m_Gateway.Add(new WallSequence { Uuid = Guid.NewGuid(), Name = "Dock", m_WallUuid = otherWall, m_UserGroupUuid = x.m_UserGroup });
                x.m_Gateway.Add(new WallSpot { Uuid = Guid.NewGuid(), Name = "Aisle spot", m_WallUuid = x.m_Wall.Uuid, m_UserGroupUuid = x.m_UserGroup });
                x.m_Gateway.Add(new WallSpot { Uuid = Guid.NewGuid(), Name = "Dock spot", m_WallUuid = otherWall, m_UserGroupUuid = x.m_UserGroup });
                x.m_Gateway.Add(new WallLayout { Uuid = Guid.NewGuid(), Name = "Dock layout", m_WallUuid = otherWall, m_UserGroupUuid = x.m_UserGroup });
            }))
            {
                CustomComboBoxEx menu = WallHelp.Combo(host, "m_cbWallMeunList");
                MenuTab tab = Harness.Part<MenuTab>(host, "m_WallLayoutMenuTab");
                // Menu entries are layout, sequence and spot at indexes 0, 1 and 2, and the tab
                // caption follows the chosen entry.
                menu.SelectedIndex = 1;
                // "Patrol" comes from the harness's start-up data next to the seeded "Entrance".
                // "Dock" is absent because it belongs to otherWall.
                Assert.Equal(new[] { "Entrance", "Patrol" }, WallHelp.Items(host, "m_cbWallItemList"));
                Assert.Equal("Wall sequence :", tab.strText);
                menu.SelectedIndex = 2;
                // The list is sorted by name: "Aisle spot" comes before "Alarm spot" because 'i'
                // sorts before 'l'.
                Assert.Equal(new[] { "Aisle spot", "Alarm spot" }, WallHelp.Items(host, "m_cbWallItemList"));
                Assert.Equal("Wall spot :", tab.strText);
                menu.SelectedIndex = 0;
                Assert.Equal(new[] { "Evening", "Morning" }, WallHelp.Items(host, "m_cbWallItemList"));
                Assert.Equal("Wall layout :", tab.strText);
                // Switching the menu refills the list without selecting anything, which leaves
                // SelectedIndex at -1.
                Assert.Equal(-1, WallHelp.Combo(host, "m_cbWallItemList").SelectedIndex);
            }
        }

        [Fact]
        public void PickingALayoutOnAStoppedWallShowsItAndSelectsTheFirstAssignedMonitor()
        {
            using (HostForm host = Harness.Start())
            {
                // Index 0 of the sorted layout list is "Evening".
                WallHelp.Combo(host, "m_cbWallItemList").SelectedIndex = 0;
                Harness.Pump(host);

                // Evening puts Quad on monitor 3 only.
                SheetView wall = WallHelp.WallSheet(host);
                Assert.Equal(new object[] { "", "", "Quad" }, Enumerable.Range(0, 3).Select(c => wall.Cells[0, c].Value));
                // Each wall cell's Tag is a MonitorTile. A monitor that the layout leaves empty
                // reports "Unassigned".
                Assert.Equal("Unassigned", ((MonitorTile)wall.Cells[0, 0].Tag).strItemInfo);
                // Picking the layout sends exactly one show request. Its WallInfo names this wall
                // and Evening, in stop mode because nothing is running.
                WallInfo shown = (WallInfo)Assert.Single(Harness.Sent(host, REQ_TYPE.VMG_WALLLAYOUT_SHOW)).m_lstData[0];
                Assert.Equal(host.m_Wall.Uuid, shown.m_WallUuid);
                Assert.Equal(host.m_Evening.Uuid, shown.m_WallItemUuid);
                Assert.Equal(WALLMODE.WALL_STOP, shown.m_nWallMode);

                // The selection jumps to the first monitor that has a layout, which is row 0,
                // column 2, not the top-left cell.
                CellRange selected = wall.GetSelection(0);
                Assert.Equal(new[] { 0, 2 }, new[] { selected.Row, selected.Column });
                // The tile grid shows Quad as 2x2. Cell [1,1] is its fourth tile, holding the
                // recorder and camera names on two lines.
                SheetView tiles = Harness.TileGrid(host).ActiveSheet;
                Assert.Equal(2, tiles.RowCount);
                Assert.Equal(2, tiles.ColumnCount);
                Assert.Equal("Recorder 1" + Environment.NewLine + "Camera 4", tiles.Cells[1, 1].Value);
                Assert.Equal("Monitor layout : Quad", Harness.Part<MenuTab>(host, "m_MonitorLayoutTab").strText);
                Assert.Equal("Wall layout : Evening", Harness.Part<MenuTab>(host, "m_WallLayoutMenuTab").strText);

                // A host that fills the shared data center and does not call SetDataCenter.
                using (MiniVirualMatrixManager bare = new MiniVirualMatrixManager())
                {
                    // The fourth camera is copied into the DataCenter singleton, so bare can
                    // resolve "Camera 4" without the host's data center being handed to it.
                    BaseUnit camera = host.m_DataCenter.GetChannel(host.m_arrCamera[3]);
                    DataCenter.GetInstance().AddChannel(ref camera);
                    bare.SetUserGroupId(host.m_UserGroup);
                    // A no-op request delegate gives bare somewhere to send requests while nothing
                    // answers them.
                    bare.SetRequest((ref RequestObj req) => { });
                    RequestObj load = new RequestObj(REQ_TYPE.VMG_GET_SVM_ALL_OBJECT, SUB_REQ_TYPE.VMG_GET_LOADALLOBJECT);
                    load.m_lstData.AddRange(new BaseObj[] { host.m_Wall, host.m_Quad, host.m_Evening });
                    // A load-all reply holding the wall, Quad and Evening is all the data bare
                    // receives before the item is picked.
                    bare.OnResponse(load);
                    VideoWallPanel panel = Harness.Get<VideoWallPanel>(bare, "m_WallPanel");
                    Harness.Get<CustomComboBoxEx>(panel, "m_cbWallItemList").SelectedIndex = 0;
                    Assert.Equal("Camera 4", ((MLTile)Harness.Get<WallPanel>(panel, "MonitorPanel").m_fpSpreadWall_Sheet1.Cells[1, 1].Tag).strCameraName);
                }
            }
        }

        [Fact]
        public void PickingALayoutWhileASequenceRunsWarnsAndSendsNothing()
        {
            using (HostForm host = Harness.Start())
            {
                // The wall-mode event marks a sequence as running on this wall before the layout
                // is picked.
                WallHelp.Event(host, EVENT_TYPE.SVMEVENT_WALLMODE, 0, host.m_Wall.Uuid, WallHelp.Mode(host, WALLMODE.WALL_SEQUENCE, host.m_Sequence.Uuid));
                WallHelp.Combo(host, "m_cbWallItemList").SelectedIndex = 0;
                Harness.Pump(host);

                OneBtnForm message = Harness.Part<OneBtnForm>(host, "MessageBoxForm");
                Assert.True(message.Visible);
                // The message names the running mode in brackets on a second line after CRLF.
                Assert.Equal("Another wall mode is running.\r\n[Wall sequence]", message.MessageText);
                Assert.Empty(Harness.Sent(host, REQ_TYPE.VMG_WALLLAYOUT_SHOW));
                // The layout is still previewed on the wall grid.
                Assert.Equal("Quad", WallHelp.WallSheet(host).Cells[0, 2].Value);
            }
        }

        private static BaseConfig NewItem(int nMenu, HostForm host, Guid uuid, string strName, Guid userGroup)
        {
            // Menu index 0 gives a layout and 1 a sequence. Any other value, including 2, gives a
            // spot, so the theory's nMenu values line up with the menu entries.
            if (nMenu == 0)
                return new WallLayout { Uuid = uuid, Name = strName, m_WallUuid = host.m_Wall.Uuid, m_UserGroupUuid = userGroup };
            if (nMenu == 1)
                return new WallSequence { Uuid = uuid, Name = strName, m_WallUuid = host.m_Wall.Uuid, m_UserGroupUuid = userGroup };
            return new WallSpot { Uuid = uuid, Name = strName, m_WallUuid = host.m_Wall.Uuid, m_UserGroupUuid = userGroup };
        }

        /// <summary>
        /// Added and updated configs of another user group are ignored; a deleted item that is
        /// selected leaves the tab caption empty.
        /// </summary>
        [Theory]
        [InlineData(0, SUB_EVENT_TYPE.SVMLIB_WALLLAYOUT, SUB_EVENT_TYPE.WALLLAYOUT_UPDATE, "Wall layout")]
        [InlineData(1, SUB_EVENT_TYPE.SVMLIB_WALLSEQUENCE, SUB_EVENT_TYPE.WALLSEQ_UPDATE, "Wall sequence")]
        [InlineData(2, SUB_EVENT_TYPE.SVMLIB_WALLSPOT, SUB_EVENT_TYPE.WALLSPOT_UPDATE, "Wall spot")]
        public void ConfigEventsOfThisGroupAddRenameAndDeleteItems(int nMenu, SUB_EVENT_TYPE nLib, SUB_EVENT_TYPE nUpdate, string strTitle)
        {
            using (HostForm host = Harness.Start())
            {
                CustomComboBoxEx items = WallHelp.Combo(host, "m_cbWallItemList");
                MenuTab tab = Harness.Part<MenuTab>(host, "m_WallLayoutMenuTab");
                WallHelp.Combo(host, "m_cbWallMeunList").SelectedIndex = nMenu;
                // arrBefore holds the harness's items for the chosen menu, so the later assertions
                // measure only what the events change.
                string[] arrBefore = WallHelp.Items(host, "m_cbWallItemList");
                Guid uuid = Guid.NewGuid();
                Guid foreign = Guid.NewGuid();

                WallHelp.Event(host, EVENT_TYPE.SVMLIB_ADD_OBJECT, nLib, uuid, NewItem(nMenu, host, uuid, "Zulu", host.m_UserGroup));
                // The item from an unknown user group is not merely hidden: the assertion below
                // shows it never reaches the store.
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_ADD_OBJECT, nLib, foreign, NewItem(nMenu, host, foreign, "Foreign", Guid.NewGuid()));
                WallConfig otherWall = (WallConfig)NewItem(nMenu, host, Guid.NewGuid(), "Other wall", host.m_UserGroup);
                otherWall.m_WallUuid = Guid.NewGuid();
                // The third add has the right group but another wall. The list assertion shows it
                // does not appear among this wall's items.
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_ADD_OBJECT, nLib, otherWall.Uuid, otherWall);
                Assert.Equal(arrBefore.Concat(new[] { "Zulu" }), WallHelp.Items(host, "m_cbWallItemList"));
                Assert.Null(WallHelp.Svm(host).GetConfig(foreign));

                // Index arrBefore.Length is the just-added "Zulu" entry.
                items.SelectedIndex = arrBefore.Length;
                Harness.Pump(host);
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_UPDATE_OBJECT, nUpdate, uuid, NewItem(nMenu, host, uuid, "Yankee", host.m_UserGroup));
                // The second update carries another user group and is ignored, so the name stays
                // "Yankee".
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_UPDATE_OBJECT, nUpdate, uuid, NewItem(nMenu, host, uuid, "Xray", Guid.NewGuid()));
                Assert.Equal("Yankee", items.SelectedText);
                // Renaming the selected item also refreshes the tab caption, in the form "title :
                // name".
                Assert.Equal(strTitle + " : Yankee", tab.strText);

                // The delete carries no data and is matched by uuid only.
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_DELETE_OBJECT, nLib, uuid);
                Assert.Equal(arrBefore, WallHelp.Items(host, "m_cbWallItemList"));
                Assert.Null(WallHelp.Svm(host).GetConfig(uuid));
                // Deleting the selected item leaves the caption with an empty name, for example
                // "Wall spot :".
                Assert.Equal(strTitle + " :", tab.strText);
            }
        }

        [Fact]
        public void WallAndVmgEventsOfThisGroupAreFollowed()
        {
            VideoWall dock = null;
            WallLayout dockLayout = null;
            using (HostForm host = WallHelp.Start(x =>
            {
                // A second 1x1 wall with its own layout gives a wall that is not shown, to be
                // deleted first.
                dock = WallHelp.NewWall(x, "Dock", 1, 1, x.m_UserGroup);
                dockLayout = new WallLayout { Uuid = Guid.NewGuid(), Name = "Dock layout", m_WallUuid = dock.Uuid, m_UserGroupUuid = x.m_UserGroup };
                x.m_Gateway.Add(dock);
                x.m_Gateway.Add(dockLayout);
            }))
            {
                CustomComboBoxEx walls = WallHelp.Combo(host, "m_cbWallDeviceList");
                SheetView grid = WallHelp.WallSheet(host);
                DataCenter svm = WallHelp.Svm(host);

                // Another wall goes with its own items only.
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_DELETE_OBJECT, SUB_EVENT_TYPE.SVMLIB_WALL, dock.Uuid);
                Assert.Equal(new[] { "Wall 1" }, WallHelp.Items(host, "m_cbWallDeviceList"));
                Assert.Null(svm.GetConfig(dockLayout.Uuid));
                Assert.NotNull(svm.GetConfig(host.m_Morning.Uuid));

                // The shown wall goes with its items.
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_DELETE_OBJECT, SUB_EVENT_TYPE.SVMLIB_WALL, host.m_Wall.Uuid);
                Assert.Equal(0, walls.Count);
                // With no wall left, the wall grid falls back to 4x4.
                Assert.Equal(new[] { 4, 4 }, new[] { grid.RowCount, grid.ColumnCount });
                Assert.Equal(0, WallHelp.Combo(host, "m_cbWallItemList").Count);
                // Deleting the shown wall removes the wall itself and its configs, such as
                // Morning, from the store.
                Assert.Null(svm.GetChannel(host.m_Wall.Uuid));
                Assert.Null(svm.GetConfig(host.m_Morning.Uuid));

                // The first wall added to an empty list is shown; another group's wall and a user's
                // own wall are ignored.
                VideoWall lobby = WallHelp.NewWall(host, "Lobby", 1, 2, host.m_UserGroup);
                VideoWall foreign = WallHelp.NewWall(host, "Foreign", 1, 1, Guid.NewGuid());
                VideoWall userConfig = WallHelp.NewWall(host, "Mine", 1, 1, host.m_UserGroup);
                userConfig.m_nWallType = WALL_TYPE.USER_CONFIG;
                VideoWall hall = WallHelp.NewWall(host, "Hall", 2, 2, host.m_UserGroup);
                DecoderServer decoder = new DecoderServer { Uuid = Guid.NewGuid(), Name = "Decoder 2" };
                // nSent marks how many requests were recorded before the event, so only requests
                // caused by it are searched below.
                int nSent = host.m_Gateway.m_lstRequest.Count;
                // One add event carries five objects. The list keeps the accepted walls in event
                // order, "Lobby" then "Hall". The decoder is not a wall but is still stored as a
                // channel.
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_ADD_OBJECT, SUB_EVENT_TYPE.UPDATE, Guid.Empty, lobby, foreign, userConfig, hall, decoder);
                Assert.Equal(new[] { "Lobby", "Hall" }, WallHelp.Items(host, "m_cbWallDeviceList"));
                Assert.Equal("Lobby", walls.SelectedText);
                // The first accepted wall, Lobby at 1x2, becomes the shown wall. The control then
                // asks for its last wall mode.
                Assert.Equal(new[] { 1, 2 }, new[] { grid.RowCount, grid.ColumnCount });
                Assert.Contains(host.m_Gateway.m_lstRequest.Skip(nSent), x => x.m_nCommand == REQ_TYPE.VMG_LAST_WALLMODE_INFO_GET && ((WallInfo)x.m_lstData[0]).m_WallUuid == lobby.Uuid);
                Assert.Null(svm.GetChannel(foreign.Uuid));
                Assert.NotNull(svm.GetChannel(decoder.Uuid));

                VideoWall lobbyEast = WallHelp.NewWall(host, "Lobby east", 2, 3, host.m_UserGroup);
                // Reusing lobby's uuid makes this an update of Lobby, which renames it and resizes
                // the grid to 2x3.
                lobbyEast.Uuid = lobby.Uuid;
                VideoWall hallForeign = WallHelp.NewWall(host, "Hall X", 1, 1, Guid.NewGuid());
                // hallForeign reuses hall's uuid but has another user group, so Hall keeps its
                // name in the list and in the store.
                hallForeign.Uuid = hall.Uuid;
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_UPDATE_OBJECT, SUB_EVENT_TYPE.UPDATE, lobby.Uuid, lobbyEast, hallForeign);
                Assert.Equal(new[] { "Lobby east", "Hall" }, WallHelp.Items(host, "m_cbWallDeviceList"));
                Assert.Equal(new[] { 2, 3 }, new[] { grid.RowCount, grid.ColumnCount });
                Assert.Equal("Hall", svm.GetChannel(hall.Uuid).Name);

                // No update sub-command names VMGs; a VMG item is handled with any config update.
                Vmg vmg = new Vmg { Uuid = Guid.NewGuid(), Name = "VMG 2", m_UserGroupUuid = host.m_UserGroup };
                Vmg vmgForeign = new Vmg { Uuid = Guid.NewGuid(), Name = "VMG X", m_UserGroupUuid = Guid.NewGuid() };
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_ADD_OBJECT, SUB_EVENT_TYPE.SVMLIB_VIDEOWALL, vmg.Uuid, vmg, vmgForeign);
                // Assert.Same shows the store keeps the event's own Vmg instance.
                Assert.Same(vmg, svm.GetChannel(vmg.Uuid));
                Assert.Null(svm.GetChannel(vmgForeign.Uuid));
                Vmg vmgRenamed = new Vmg { Uuid = vmg.Uuid, Name = "VMG 2b", m_UserGroupUuid = host.m_UserGroup };
                // The sub-command is a wall layout one, yet the VMG in the data replaces the
                // stored instance.
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_UPDATE_OBJECT, SUB_EVENT_TYPE.WALLLAYOUT_UPDATE, vmg.Uuid, vmgRenamed);
                Assert.Same(vmgRenamed, svm.GetChannel(vmg.Uuid));
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_DELETE_OBJECT, SUB_EVENT_TYPE.SVMLIB_VIDEOWALL, vmg.Uuid);
                Assert.Null(svm.GetChannel(vmg.Uuid));
            }
        }

        [Fact]
        public void WallModeUserGroupAndLanguageEventsUpdateTheShownLayout()
        {
            using (HostForm host = Harness.Start())
            {
                CustomComboBoxEx items = WallHelp.Combo(host, "m_cbWallItemList");
                // Index 1 of the sorted layout list is "Morning".
                items.SelectedIndex = 1;
                Harness.Pump(host);
                CustomButtonEx execute = Harness.Part<MenuTab>(host, "m_WallLayoutMenuTab").m_btnExcuteWallMode;

                WallHelp.Event(host, EVENT_TYPE.SVMEVENT_WALLMODE, 0, host.m_Wall.Uuid, WallHelp.Mode(host, WALLMODE.ADVANCED_WALL_LAYOUT, host.m_Morning.Uuid));
                Assert.Equal(WALLMODE.ADVANCED_WALL_LAYOUT, Harness.Panel(host).GetCurrentWallMode());
                // While a mode runs, the execute button's tooltip offers "Stop". Once the wall is
                // stopped it offers "Start" again.
                Assert.Equal("Stop", execute.ToolTipText);
                WallHelp.Event(host, EVENT_TYPE.SVMEVENT_WALLMODE, 0, host.m_Wall.Uuid, WallHelp.Mode(host, WALLMODE.WALL_STOP, Guid.Empty));
                Assert.Equal("Start", execute.ToolTipText);

                // The user's group no longer sees camera 3: it leaves monitor 1's Quad.
                SiteTable site = new SiteTable { Uuid = Guid.NewGuid() };
                // The site table lists cameras at indexes 0, 1 and 3, leaving out index 2.
                site.List.AddRange(new[] { 0, 1, 3 }.Select(n => new SiteTable.ChannelNode { m_Uuid = host.m_arrCamera[n] }));
                BaseConfig config = site;
                host.m_DataCenter.AddConfig(ref config);
                // A user-group update, even with an empty UserGroup, makes the control recheck
                // camera visibility against the site table.
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_UPDATE_OBJECT, SUB_EVENT_TYPE.USER_GROUP, Guid.Empty, new UserGroup());
                SheetView tiles = Harness.TileGrid(host).ActiveSheet;
                // Tile [1,0] is Quad's third tile. Without a visible camera it shows only its
                // number, "3".
                Assert.Equal("3", tiles.Cells[1, 0].Value);
                Assert.Equal("Recorder 1" + Environment.NewLine + "Camera 4", tiles.Cells[1, 1].Value);
                VmgMonitorLayoutInfoEx sent = (VmgMonitorLayoutInfoEx)Assert.Single(Harness.Sent(host, REQ_TYPE.VMG_MONITORLAYOUT_SHOW)).m_lstData[0];
                // The resent layout keeps the other three cameras and puts Guid.Empty in slot 3.
                // Only the first four slots, one per Quad tile, are compared.
                Assert.Equal(new[] { host.m_arrCamera[0], host.m_arrCamera[1], Guid.Empty, host.m_arrCamera[3] }, sent.m_MonitorLayoutInfoEx.m_arrCamUUID.Take(4));

                // Texts left from another language are replaced; the choices stay.
                Label wallLabel = Harness.Part<Label>(host, "m_lbVideoWall");
                wallLabel.Text = "Videowand";
                // ReplaceText changes only entry 0. The later check of all three texts shows that
                // the language event rewrites it.
                WallHelp.Combo(host, "m_cbWallMeunList").ReplaceText(0, "Wandlayout");
                WallHelp.Event(host, EVENT_TYPE.SVMLIB_UPDATE_OBJECT, SUB_EVENT_TYPE.SYSTEM_LANGUAGE, Guid.Empty, new SystemInfo());
                Assert.Equal("Video wall", wallLabel.Text);
                Assert.Equal(new[] { "Wall layout", "Wall sequence", "Wall spot" }, WallHelp.Items(host, "m_cbWallMeunList"));
                // Relabelling keeps the selection on "Morning".
                Assert.Equal("Morning", items.SelectedText);
            }
        }

        [Fact]
        public void VirtualMatrixEventAndRepliesFillTheStoreAndLogoutClearsIt()
        {
            using (HostForm host = Harness.Start())
            {
                DataCenter svm = WallHelp.Svm(host);
                Layout cross = new Layout { Uuid = Guid.NewGuid(), Name = "Cross", m_nPattern = LAYOUT_PATTERN.PATTERN_3 };
                // The layout is added to the gateway after start-up, so it can only reach the
                // store through the request the event triggers.
                host.m_Gateway.Add(cross);
                WallHelp.Event(host, EVENT_TYPE.VIRTUALMATRIX_EVENT, 0, Guid.Empty);
                // The event leads to exactly one virtual matrix info request with the VMG layout
                // sub-command. Assert.Same below shows the gateway's Layout instance is stored as
                // is.
                Assert.Single(Harness.Sent(host, REQ_TYPE.VIRTUAL_MATRIX_INFO_REQ), x => x.m_nSubCommand == SUB_REQ_TYPE.VMI_VMG_LAYOUT_INFO);
                Assert.Same(cross, svm.GetConfig(cross.Uuid));

                // A mixed reply is split into units and configs; other items are skipped.
                Vmg vmg = new Vmg { Uuid = Guid.NewGuid(), Name = "VMG 2" };
                WallSequence sequence = new WallSequence { Uuid = Guid.NewGuid(), Name = "Night patrol", m_WallUuid = host.m_Wall.Uuid };
                RequestObj reply = new RequestObj(REQ_TYPE.VIRTUAL_MATRIX_INFO_REQ, SUB_REQ_TYPE.VMI_DATA_DEFAULT);
                // The UserGroup in the reply is neither a unit nor a config, so it is skipped. The
                // Vmg goes to channels and the sequence goes to configs.
                reply.m_lstData.AddRange(new BaseObj[] { vmg, new UserGroup(), sequence });
                host.m_Manager.OnResponse(reply);
                Assert.Same(vmg, svm.GetChannel(vmg.Uuid));
                Assert.Same(sequence, svm.GetConfig(sequence.Uuid));

                // Raising the OSD button's OnClick handler shows the OSD panel, giving the logout
                // something to hide.
                Harness.Raise(Harness.Part<CustomButtonEx>(host, "m_btnOSD"), "OnClick", EventArgs.Empty);
                Control osd = Harness.Get<Control>(host.m_Manager, "m_OSDPanel");
                Assert.True(osd.Visible);
                // Logout hides the OSD, brings the wall panel back and empties the store of both
                // walls and configs such as cross.
                host.m_Manager.OnResponse(new RequestObj(REQ_TYPE.USER_LOGOUT, SUB_REQ_TYPE.USERLOGOUT_EX));
                Assert.False(osd.Visible);
                Assert.True(Harness.Panel(host).Visible);
                Assert.Null(svm.GetChannel(host.m_Wall.Uuid));
                Assert.Null(svm.GetConfig(cross.Uuid));

                // The next user's load starts from an empty panel.
                RequestObj load = new RequestObj(REQ_TYPE.VMG_GET_SVM_ALL_OBJECT, SUB_REQ_TYPE.VMG_GET_LOADALLOBJECT);
                // Passing a fresh load-all request through the gateway reloads the start-up data.
                // Exactly one "Wall 1" shows that no entry survived from before the logout.
                host.m_Gateway.Del_Request(ref load);
                Harness.Pump(host);
                Assert.Equal(new[] { "Wall 1" }, WallHelp.Items(host, "m_cbWallDeviceList"));
            }
        }
    }
}
