// Stand-in for the virtual-matrix gateway (the server that commands the decoders and the wall
// monitors; it is not rebuilt here). It keeps the objects it is given and the mode of each wall,
// answers the requests the control's handlers read, and records and prints every request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonLib.SVM;

namespace VirtualMatrixGateway
{
    public class VmgGateway
    {
        private readonly Control m_Target;
        private readonly Func<RequestObj, int> m_OnResponse;
        private readonly Func<EventObj, int> m_OnEvent;
        private readonly object m_Lock = new object();
        private readonly List<BaseObj> m_lstObject = new List<BaseObj>();
        private readonly Dictionary<Guid, WallInfo> m_WallMode = new Dictionary<Guid, WallInfo>();
        private readonly Dictionary<string, MonitorLayoutInfoEx> m_MonitorShown = new Dictionary<string, MonitorLayoutInfoEx>();
        private int m_nPending;

        /// <summary>
        /// Every request received, in order.
        /// </summary>
        public readonly List<RequestObj> m_lstRequest = new List<RequestObj>();

        /// <summary>
        /// Replies and events are posted to the thread of target and handed to onResponse and onEvent.
        /// </summary>
        public VmgGateway(Control target, Func<RequestObj, int> onResponse, Func<EventObj, int> onEvent)
        {
            m_Target = target;
            m_OnResponse = onResponse;
            m_OnEvent = onEvent;
        }

        /// <summary>
        /// Replies posted and not yet handed on.
        /// </summary>
        public int PendingCount
        {
            get { lock (m_Lock) { return m_nPending; } }
        }

        public void Add(BaseObj obj)
        {
            lock (m_Lock)
            {
                m_lstObject.Add(obj);
            }
        }

        public WallInfo GetWallMode(Guid wallUuid)
        {
            lock (m_Lock)
            {
                WallInfo info;
                if (!m_WallMode.TryGetValue(wallUuid, out info))
                {
                    info = new WallInfo();
                    info.Uuid = Guid.NewGuid();
                    info.m_WallUuid = wallUuid;
                    info.m_nWallMode = WALLMODE.WALL_STOP;
                    m_WallMode.Add(wallUuid, info);
                }
                return info;
            }
        }

        /// <summary>
        /// The DeleRequest target.
        /// </summary>
        public void Del_Request(ref RequestObj req)
        {
            RequestObj request = req;
            lock (m_Lock)
            {
                m_lstRequest.Add(request);
            }
            Console.WriteLine(Describe(request));

            switch (request.m_nCommand)
            {
                case REQ_TYPE.VIRTUAL_MATRIX_INFO_REQ:
                    if (request.m_nSubCommand == SUB_REQ_TYPE.VMI_VMG_LAYOUT_INFO)
                        Reply(request.m_nCommand, request.m_nSubCommand, Objects().OfType<Layout>());
                    break;
                case REQ_TYPE.VMG_GET_SVM_ALL_OBJECT:
                    Reply(request.m_nCommand, SUB_REQ_TYPE.VMG_GET_LOADALLOBJECT, Objects());
                    break;
                case REQ_TYPE.VMG_GET_SVM_OBJECT:
                    Reply(request.m_nCommand, request.m_nSubCommand, Objects().OfType<VideoWall>());
                    break;
                case REQ_TYPE.VMG_LAST_WALLMODE_INFO_GET:
                    Reply(Command.CMD_VMB__VMG_GET_WALLMODE, request.m_nSubCommand,
                        request.m_lstData.OfType<WallInfo>().Select(x => CopyOf(GetWallMode(x.m_WallUuid))));
                    break;
                case REQ_TYPE.VMG_WALLLAYOUT_SHOW:
                case REQ_TYPE.VMG_WALL_SPOT_RESET:
                    foreach (WallInfo info in request.m_lstData.OfType<WallInfo>())
                        ChangeWallMode(info);
                    break;
                case REQ_TYPE.VMG_IMPORT_CURRENT:
                    ImportCurrent(request);
                    break;
                case REQ_TYPE.VMG_MONITORLAYOUT_SHOW:
                    foreach (VmgMonitorLayoutInfoEx info in request.m_lstData.OfType<VmgMonitorLayoutInfoEx>())
                        SetMonitorShown(info.m_WallUuid, info.m_MonitorLayoutInfoEx.m_nMonitorIndex, info.m_MonitorLayoutInfoEx.Copy());
                    foreach (VmgMonitorLayoutInfo info in request.m_lstData.OfType<VmgMonitorLayoutInfo>())
                        SetMonitorShown(info.m_WallUuid, info.m_MonitorLayoutInfo.m_nMonitorIndex, FromLayout(info.m_MonitorLayoutInfo.m_nMonitorItemUUID, info.m_MonitorLayoutInfo.m_nMonitorIndex));
                    break;
                case REQ_TYPE.VMG_CAMERA_SHOW:
                case REQ_TYPE.VMG_PLAYBACK_SHOW:
                    foreach (VmgCameraItem item in request.m_lstData.OfType<VmgCameraItem>())
                    {
                        MonitorLayoutInfoEx shown = GetMonitorShown(item.m_WallUuid, item.m_CameraItem.m_nMonitorIndex);
                        if (item.m_CameraItem.m_nTileIndex >= 1 && item.m_CameraItem.m_nTileIndex <= shown.m_arrCamUUID.Length)
                            shown.m_arrCamUUID[item.m_CameraItem.m_nTileIndex - 1] = item.m_CameraItem.m_CameraUuid;
                    }
                    break;
            }
        }

        private List<BaseObj> Objects()
        {
            lock (m_Lock)
            {
                return new List<BaseObj>(m_lstObject);
            }
        }

        private static WallInfo CopyOf(WallInfo info)
        {
            WallInfo copy = new WallInfo();
            copy.Uuid = info.Uuid;
            copy.m_WallUuid = info.m_WallUuid;
            copy.m_nWallMode = info.m_nWallMode;
            copy.m_WallItemUuid = info.m_WallItemUuid;
            return copy;
        }

        private void ChangeWallMode(WallInfo requested)
        {
            WallInfo info = GetWallMode(requested.m_WallUuid);
            lock (m_Lock)
            {
                info.m_nWallMode = requested.m_nWallMode;
                info.m_WallItemUuid = requested.m_WallItemUuid;
            }
            VideoWall wall = Objects().OfType<VideoWall>().FirstOrDefault(x => x.Uuid == requested.m_WallUuid);
            if (wall != null && requested.m_WallItemUuid != Guid.Empty)
            {
                // A layout shown on a stopped wall is still the wall's current layout.
                wall.m_LastWallModeType = requested.m_nWallMode == WALLMODE.WALL_STOP ? WALLMODE.ADVANCED_WALL_LAYOUT : requested.m_nWallMode;
                wall.m_LastWallModeUuid = requested.m_WallItemUuid;
            }
            // A wall layout puts its monitor layouts on the wall's monitors.
            WallLayout wallLayout = Objects().OfType<WallLayout>().FirstOrDefault(x => x.Uuid == requested.m_WallItemUuid);
            if (wallLayout != null)
            {
                foreach (MonitorLayoutInfo monitor in wallLayout.m_lstMonitorLayout)
                    SetMonitorShown(requested.m_WallUuid, monitor.m_nMonitorIndex, FromLayout(monitor.m_nMonitorItemUUID, monitor.m_nMonitorIndex));
            }
            EventObj evt = new EventObj();
            evt.m_nCommand = EVENT_TYPE.SVMEVENT_WALLMODE;
            evt.m_Uuid = requested.m_WallUuid;
            evt.m_lstData.Add(CopyOf(info));
            Post(() => m_OnEvent(evt));
        }

        private void ImportCurrent(RequestObj request)
        {
            RequestObj res = new RequestObj(REQ_TYPE.VMG_IMPORT_SVM, SUB_REQ_TYPE.VMG_IMPORT_ML_RSP);
            res.m_nSeqID = request.m_nSeqID;
            if (request.m_nSubCommand == SUB_REQ_TYPE.VIDEOWALL_CURRENT_WALLLAYOUT_SHOW)
            {
                res.m_nSubCommand = SUB_REQ_TYPE.VMG_IMPORT_WALLCURLAYOUT_RSP;
                foreach (WallInfoEx asked in request.m_lstData.OfType<WallInfoEx>())
                {
                    WallInfoEx info = new WallInfoEx();
                    info.m_WallUuid = asked.m_WallUuid;
                    info.m_WallLayoutUuid = GetWallMode(asked.m_WallUuid).m_WallItemUuid;
                    res.m_lstData.Add(info);
                }
            }
            else if (request.m_nSubCommand == SUB_REQ_TYPE.VIDEOWALL_CURRENT_MONITOR_SHOW)
            {
                foreach (VmgMonitorLayoutInfoEx asked in request.m_lstData.OfType<VmgMonitorLayoutInfoEx>())
                {
                    VmgMonitorLayoutInfoEx info = new VmgMonitorLayoutInfoEx();
                    info.m_WallUuid = asked.m_WallUuid;
                    info.m_WallLayoutUuid = asked.m_WallLayoutUuid;
                    info.m_MonitorLayoutInfoEx = GetMonitorShown(asked.m_WallUuid, asked.m_MonitorLayoutInfoEx.m_nMonitorIndex).Copy();
                    res.m_lstData.Add(info);
                }
            }
            else
            {
                return;
            }
            Post(() => m_OnResponse(res));
        }

        private MonitorLayoutInfoEx FromLayout(Guid layoutUuid, uint nMonitorIndex)
        {
            MonitorLayoutInfoEx shown = new MonitorLayoutInfoEx();
            shown.m_nMonitorIndex = nMonitorIndex;
            shown.m_nMonitorLayoutUUID = layoutUuid;
            Layout layout = Objects().OfType<Layout>().FirstOrDefault(x => x.Uuid == layoutUuid);
            if (layout != null)
            {
                shown.m_nPattern = layout.m_nPattern;
                layout.m_lstCamGUID.CopyTo(shown.m_arrCamUUID, 0);
            }
            return shown;
        }

        private MonitorLayoutInfoEx GetMonitorShown(Guid wallUuid, uint nMonitorIndex)
        {
            lock (m_Lock)
            {
                MonitorLayoutInfoEx shown;
                if (!m_MonitorShown.TryGetValue(wallUuid + "/" + nMonitorIndex, out shown))
                {
                    shown = new MonitorLayoutInfoEx();
                    shown.m_nMonitorIndex = nMonitorIndex;
                    m_MonitorShown.Add(wallUuid + "/" + nMonitorIndex, shown);
                }
                return shown;
            }
        }

        private void SetMonitorShown(Guid wallUuid, uint nMonitorIndex, MonitorLayoutInfoEx shown)
        {
            lock (m_Lock)
            {
                m_MonitorShown[wallUuid + "/" + nMonitorIndex] = shown;
            }
        }

        private void Reply(REQ_TYPE command, SUB_REQ_TYPE subCommand, IEnumerable<BaseObj> data)
        {
            RequestObj res = new RequestObj(command, subCommand);
            res.m_lstData.AddRange(data);
            Post(() => m_OnResponse(res));
        }

        private void Post(Action reply)
        {
            lock (m_Lock)
            {
                m_nPending++;
            }
            m_Target.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    reply();
                }
                finally
                {
                    lock (m_Lock)
                    {
                        m_nPending--;
                    }
                }
            }));
        }

        private static string Describe(RequestObj req)
        {
            string strText = string.Format("request {0}/{1} seq {2}", req.m_nCommand, req.m_nSubCommand, req.m_nSeqID);
            foreach (BaseObj obj in req.m_lstData)
            {
                strText += " " + obj.GetType().Name;
                WallInfo wallInfo = obj as WallInfo;
                if (wallInfo != null)
                    strText += string.Format("(mode {0}, item {1})", wallInfo.m_nWallMode, wallInfo.m_WallItemUuid);
                VmgCameraItem camera = obj as VmgCameraItem;
                if (camera != null)
                    strText += string.Format("(monitor {0}, tile {1}, camera {2})", camera.m_CameraItem.m_nMonitorIndex, camera.m_CameraItem.m_nTileIndex, camera.m_CameraItem.m_CameraUuid);
                VmgMonitorLayoutInfoEx layoutEx = obj as VmgMonitorLayoutInfoEx;
                if (layoutEx != null)
                    strText += string.Format("(monitor {0}, pattern {1}, cameras {2})", layoutEx.m_MonitorLayoutInfoEx.m_nMonitorIndex, layoutEx.m_MonitorLayoutInfoEx.m_nPattern, layoutEx.m_MonitorLayoutInfoEx.m_arrCamUUID.Count(x => x != Guid.Empty));
                VmgMonitorOsdInfo osd = obj as VmgMonitorOsdInfo;
                if (osd != null)
                    strText += string.Format("(flags {0}, text {1}, icon {2}, map tile {3})", osd.strWallOsdFlag, osd.m_nOsdTextSize, osd.m_nOsdIconSize, osd.m_nMapTileSize);
                Layout layout = obj as Layout;
                if (layout != null)
                    strText += string.Format("({0}, id {1}, pattern {2}, cameras on tiles {3})", layout.Name, layout.Uuid, layout.m_nPattern,
                        string.Join(",", Enumerable.Range(0, layout.m_lstCamGUID.Length).Where(x => layout.m_lstCamGUID[x] != Guid.Empty).Select(x => x + 1)));
                VideoWall wall = obj as VideoWall;
                if (wall != null)
                    strText += string.Format("({0}, osd {1})", wall.Name, wall.m_strWallOsdflag);
            }
            return strText;
        }
    }
}
