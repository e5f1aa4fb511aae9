/*
 * Builds a demo host: a form that holds the matrix control, a data center with one recorder and
 * four cameras under it, and a gateway holding a VMG, a decoder, a 2x3 wall, two monitor layouts
 * and four wall configurations. The gateway gets the manager's OnResponse and OnEvent as its
 * callbacks, and the manager gets the gateway's Del_Request, so requests and replies pass between
 * them. Everything is added to the gateway in the constructor before the all-object load request
 * goes out from the Shown handler.
 */
using System;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonLib.SVM;
using VirtualMatrixControl;
using VirtualMatrixGateway;

namespace Example
{
    /// <summary>
    /// The host's part: a form holding the control, a data center with a recorder and its cameras,
    /// and the gateway stand-in holding one small wall. The stand-in prints each request it gets.
    /// </summary>
    public class HostForm : Form
    {
        /// <summary>
        /// One group id is put on the VMG, the wall and every wall configuration and is also handed
        /// to the manager, so all of them carry the same value.
        /// </summary>
        public readonly Guid m_UserGroup = Guid.NewGuid();
        public readonly MiniVirualMatrixManager m_Manager = new MiniVirualMatrixManager();
        public readonly DataCenter m_DataCenter = new DataCenter();
        public readonly VmgGateway m_Gateway;
        /// <summary>
        /// The cameras' Uuids, kept so the layouts below can refer to them; m_Quad copies all four
        /// of them.
        /// </summary>
        public readonly Guid[] m_arrCamera = new Guid[4];
        public readonly VideoWall m_Wall;
        public readonly Layout m_Quad;
        public readonly Layout m_Ten;
        public readonly WallLayout m_Morning;
        public readonly WallLayout m_Evening;
        public readonly WallSequence m_Sequence;
        public readonly WallSpot m_Spot;

        public HostForm()
        {
            Text = "Virtual matrix";
            ClientSize = new System.Drawing.Size(400, 640);
            m_Manager.Dock = DockStyle.Fill;
            // Added once the form has its handle, so the split panels have their sizes when the
            // control lays out its grids.
            Load += (sender, e) => Controls.Add(m_Manager);

            // Declared as BaseUnit because AddChannel takes it by ref, and a ref argument must be
            // a variable of exactly the parameter's type.
            BaseUnit recorder = new Recorder { Uuid = Guid.NewGuid(), Name = "Recorder 1", PeerAddress = "127.0.0.1:8000" };
            m_DataCenter.AddChannel(ref recorder);
            for (int i = 0; i < m_arrCamera.Length; i++)
            {
                BaseUnit camera = new Camera { Uuid = Guid.NewGuid(), ParentUuid = recorder.Uuid, Name = "Camera " + (i + 1), PeerAddress = "127.0.0.1:" + (554 + i) };
                m_DataCenter.AddChannel(ref camera);
                m_arrCamera[i] = camera.Uuid;
            }

            m_Gateway = new VmgGateway(m_Manager, m_Manager.OnResponse, m_Manager.OnEvent);
            Vmg vmg = new Vmg { Uuid = Guid.NewGuid(), Name = "VMG 1", m_UserGroupUuid = m_UserGroup };
            m_Gateway.Add(vmg);
            // The decoder shares the wall's parent (the VMG), which is how SetWallLayoutPattern
            // finds a wall's decoder, by ParentUuid == wall.ParentUuid.
            m_Gateway.Add(new DecoderServer { Uuid = Guid.NewGuid(), ParentUuid = vmg.Uuid, Name = "Decoder 1", m_nTilePatternCap = 16 });

            // Two rows of three monitors; monitor 1 is merged over both rows of the first column.
            m_Wall = new VideoWall { Uuid = Guid.NewGuid(), ParentUuid = vmg.Uuid, Name = "Wall 1", m_nRow = 2, m_nColumn = 3, m_UserGroupUuid = m_UserGroup };
            // The third '@' field "Z,1,1,2,1,0" reads as a merge with its origin at row 1, column
            // 1, spanning 2 rows and 1 column.
            m_Wall.m_strWallPattern = "2x3@0@Z,1,1,2,1,0";
            m_Wall.m_strWallOsdflag = "1011111211";
            m_Wall.m_nOsdTextSize = 12;
            m_Wall.m_nOsdIconSize = 3;
            m_Wall.m_nMapTileSize = 1;
            // Indices 1 to 6 match the 2x3 grid, which SetWallLayoutPattern numbers as r * columns
            // + c + 1; for example, cell (1, 2) is 1 * 3 + 2 + 1 = 6.
            for (uint n = 1; n <= 6; n++)
            {
                m_Wall.m_lstWallMonitor.Add(new WallMonitor { m_nWallMonitorIndex = n, m_nSourceIndex = n, m_nMonitorSourceType = SVM_DEVICE_TYPE.TILE, m_strSourceName = "Monitor " + n });
            }
            m_Gateway.Add(m_Wall);

            m_Quad = new Layout { Uuid = Guid.NewGuid(), Name = "Quad", m_nPattern = LAYOUT_PATTERN._2x2 };
            // Array.Copy throws unless m_lstCamGUID has room for four entries; the _2x2 pattern
            // has four tiles.
            Array.Copy(m_arrCamera, m_Quad.m_lstCamGUID, 4);
            m_Ten = new Layout { Uuid = Guid.NewGuid(), Name = "Ten tiles", m_nPattern = LAYOUT_PATTERN.PH22 };
            // PH22 is the 4x4 ten-tile pattern; only entries 0 and 2 get a camera, and the rest
            // stay Guid.Empty.
            m_Ten.m_lstCamGUID[0] = m_arrCamera[3];
            m_Ten.m_lstCamGUID[2] = m_arrCamera[1];
            m_Gateway.Add(m_Quad);
            m_Gateway.Add(m_Ten);

            m_Morning = new WallLayout { Uuid = Guid.NewGuid(), Name = "Morning", m_WallUuid = m_Wall.Uuid, m_UserGroupUuid = m_UserGroup };
            // Morning puts Quad on monitor 1, the merged one, and Ten on monitor 2; monitors 3 to
            // 6 have no entry, so SetWallLayoutPattern shows them as "Unassigned".
            m_Morning.m_lstMonitorLayout.Add(new MonitorLayoutInfo { m_nMonitorIndex = 1, m_nMonitorItemUUID = m_Quad.Uuid, m_nMonitorItemType = MONITOR_ITEM_TYPE.MONITOR_LAYOUT });
            m_Morning.m_lstMonitorLayout.Add(new MonitorLayoutInfo { m_nMonitorIndex = 2, m_nMonitorItemUUID = m_Ten.Uuid, m_nMonitorItemType = MONITOR_ITEM_TYPE.MONITOR_LAYOUT });
            m_Evening = new WallLayout { Uuid = Guid.NewGuid(), Name = "Evening", m_WallUuid = m_Wall.Uuid, m_UserGroupUuid = m_UserGroup };
            m_Evening.m_lstMonitorLayout.Add(new MonitorLayoutInfo { m_nMonitorIndex = 3, m_nMonitorItemUUID = m_Quad.Uuid, m_nMonitorItemType = MONITOR_ITEM_TYPE.MONITOR_LAYOUT });
            // The sequence and the spot carry only their wall and group, with no steps or
            // contents.
            m_Sequence = new WallSequence { Uuid = Guid.NewGuid(), Name = "Patrol", m_WallUuid = m_Wall.Uuid, m_UserGroupUuid = m_UserGroup };
            m_Spot = new WallSpot { Uuid = Guid.NewGuid(), Name = "Alarm spot", m_WallUuid = m_Wall.Uuid, m_UserGroupUuid = m_UserGroup };
            m_Gateway.Add(m_Morning);
            m_Gateway.Add(m_Evening);
            m_Gateway.Add(m_Sequence);
            m_Gateway.Add(m_Spot);

            m_Manager.SetDataCenter(m_DataCenter);
            m_Manager.SetUserGroupId(m_UserGroup);
            // The manager sends its requests through the gateway, the same delegate the Shown
            // handler calls directly.
            m_Manager.SetRequest(m_Gateway.Del_Request);

            // The all-object load goes out once the form is up, so the replies can be posted to it.
            Shown += (sender, e) =>
            {
                // Kept in a local because Del_Request takes the request by ref.
                RequestObj load = new RequestObj(REQ_TYPE.VMG_GET_SVM_ALL_OBJECT, SUB_REQ_TYPE.VMG_GET_LOADALLOBJECT);
                m_Gateway.Del_Request(ref load);
            };
        }
    }

    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Shows the form and runs its message loop until the form is closed.
            Application.Run(new HostForm());
        }
    }
}
