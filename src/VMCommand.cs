/*
 * Builds outgoing request objects for a video-wall matrix controller. Each public method creates a
 * fresh RequestObj with a command and sub-command pair, fills one SVM payload record with wall,
 * layout, monitor, tile or camera identifiers, and appends that record to the request's m_lstData
 * list. Every builder except SetWallInfo copies the caller's sequence id onto the request. The
 * class has no fields, so calls share no state and can be made in any order. Several
 * ShowMonitorLayout overloads funnel into the same payload shape with different defaults for the
 * monitor item type.
 */
using System;
using CommonLib;
using SVM = CommonLib.SVM;
using CommonLib.Channels;







namespace VirtualMatrixControl
{
	public class VMCommand
	{
		/// <summary>
		/// Does nothing; because the class holds no state, one instance can serve any number of
		/// callers.
		/// </summary>
		public VMCommand()
		{

		}

		/// <summary>
		/// Requests the on-screen display for one wall monitor, carrying text, icon and map tile
		/// sizes plus a flag string in a VmgMonitorOsdInfo record.
		/// </summary>
		public RequestObj ShowOSD(Guid VMGUID, uint nSeqId, Guid nWallID,uint nWallMonitorIndex, uint nTextSize, uint nIconSize, uint nMapTileSize, string strWallOSDFlags)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_MONITOR_OSD_SHOW, SUB_REQ_TYPE.VIDEOWALL_NONE);
			obj.m_nSeqID = nSeqId;

			SVM.VmgMonitorOsdInfo monitorOsdInfo = new SVM.VmgMonitorOsdInfo();
			monitorOsdInfo.m_WallUuid = nWallID;
            monitorOsdInfo.m_nVmgMonitorIndex = nWallMonitorIndex;


			// String.Clone returns the same string instance, so this is a plain assignment in
			// effect; a null strWallOSDFlags throws NullReferenceException here before the request
			// is returned.
			monitorOsdInfo.strWallOsdFlag = (string)strWallOSDFlags.Clone();

			monitorOsdInfo.m_nOsdTextSize = nTextSize;
			monitorOsdInfo.m_nOsdIconSize = nIconSize;
			monitorOsdInfo.m_nMapTileSize = nMapTileSize;

			obj.m_lstData.Add(monitorOsdInfo);

			return obj;
		}

		/// <summary>
		/// Builds a tile-clear request from the same VmgCameraItem shape used by ShowCamera, so the
		/// server can match the tile by wall, layout, monitor and tile index.
		/// </summary>
		public RequestObj TileEventClear(Guid VMGUID, uint nSeqId, Guid nWallUID, Guid nWallLayoutUID,uint nWallMonitorIndex, Guid nMonitorLayoutUID, uint nTileIndex, Guid nDeviceUID, Guid nCameraUID)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_TILE_CLEAR, SUB_REQ_TYPE.VIDEOWALL_NONE);
			obj.m_nSeqID = nSeqId;

			SVM.VmgCameraItem cameraObj = new SVM.VmgCameraItem();
			cameraObj.m_WallUuid = nWallUID;
			cameraObj.m_WallLayoutUuid = nWallLayoutUID;

			// The monitor index, tile index, device and camera ids go into the nested
			// m_CameraItem, while the wall, wall layout and monitor layout ids sit on the outer
			// record.
			cameraObj.m_CameraItem.m_nMonitorIndex = nWallMonitorIndex;

			cameraObj.m_MonitorLayoutUuid = nMonitorLayoutUID;

			cameraObj.m_CameraItem.m_nTileIndex = nTileIndex;
			cameraObj.m_CameraItem.m_DeviceUuid = nDeviceUID;
			cameraObj.m_CameraItem.m_CameraUuid = nCameraUID;

			obj.m_lstData.Add(cameraObj);

			return obj;
		}

		/// <summary>
		/// Takes a session id in place of the VMG guid and is the only builder here that sets
		/// m_nSessID; the payload is the same WallInfo shape that ShowWallLayout sends.
		/// </summary>
		public RequestObj WallLayoutEventClear(uint nSessID, uint nSeqId, Guid nWallUID, WALLMODE wallMode, Guid nWallItem)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_WALLLAYOUT_CLEAR, SUB_REQ_TYPE.VIDEOWALL_NONE);
			obj.m_nSeqID = nSeqId;
            obj.m_nSessID = nSessID;
			SVM.WallInfo wallInfo = new SVM.WallInfo();
			wallInfo.m_WallUuid = nWallUID;
			wallInfo.m_nWallMode = wallMode;
			wallInfo.m_WallItemUuid = nWallItem;

			obj.m_lstData.Add(wallInfo);

			return obj;
		}

		/// <summary>
		/// Only the monitor index and layout id are set inside m_MonitorLayoutInfo, so the item
		/// type keeps whatever default the record starts with.
		/// </summary>
		public RequestObj MonitorLayoutEventClear(Guid VMGUID, uint nSeqId, Guid nWallUID, Guid nWallLayoutUID, uint nWallMonitorIndex, Guid nMonitorLayoutUID)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_MONITORLAYOUT_CLEAR, SUB_REQ_TYPE.VIDEOWALL_NONE);
			obj.m_nSeqID = nSeqId;

			SVM.VmgMonitorLayoutInfo wallMonitorInfo = new SVM.VmgMonitorLayoutInfo();
			wallMonitorInfo.m_WallUuid = nWallUID;
			wallMonitorInfo.m_WallLayoutUuid = nWallLayoutUID;

			wallMonitorInfo.m_MonitorLayoutInfo.m_nMonitorIndex = nWallMonitorIndex;
			wallMonitorInfo.m_MonitorLayoutInfo.m_nMonitorItemUUID = nMonitorLayoutUID;

			obj.m_lstData.Add(wallMonitorInfo);
            
			return obj;
		}

		/// <summary>
		/// Uses the VIDEOWALL_LAYOUT_CHANGE sub-command rather than NONE, with mode and item id
		/// chosen by the caller.
		/// </summary>
		public RequestObj ShowWallLayout(Guid VMGUID, uint nSeqId, Guid nWallUID, WALLMODE wallMode, Guid nWallItem)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_WALLLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_LAYOUT_CHANGE);
			obj.m_nSeqID = nSeqId;

			SVM.WallInfo wallInfo = new SVM.WallInfo();
			wallInfo.m_WallUuid = nWallUID;
			wallInfo.m_nWallMode = wallMode;
            wallInfo.m_WallItemUuid = nWallItem;

			obj.m_lstData.Add(wallInfo);

			return obj;
		}

		/// <summary>
		/// All three import builders share VMG_IMPORT_CURRENT and differ only in sub-command and
		/// payload type: VmgMonitorLayoutInfoEx for a monitor, WallInfoEx for a wall layout,
		/// WallInfoEx2 for a whole wall.
		/// </summary>
		public RequestObj ImportCurrentMonitor(Guid VMGUID, uint nSeqId, Guid nWallUID, Guid nWallLayoutUID, uint nWallMonitorIndex,bool nUserClicked, uint nVmdMonitorIndex = 0)
		{
			// Uses the parameterless constructor and then sets the command fields directly, which
			// gives the same command pair as the two-argument constructor used elsewhere.
			RequestObj obj = new RequestObj();
			obj.m_nCommand = REQ_TYPE.VMG_IMPORT_CURRENT;
			obj.m_nSubCommand = SUB_REQ_TYPE.VIDEOWALL_CURRENT_MONITOR_SHOW;
			obj.m_nSeqID = nSeqId;
			// The click flag travels as a number: true becomes 1 and false becomes 0.
			obj.m_nParam = nUserClicked ? 1 : 0;

			SVM.VmgMonitorLayoutInfoEx wallMonitorInfo = new SVM.VmgMonitorLayoutInfoEx();
			wallMonitorInfo.m_WallUuid = nWallUID;
			wallMonitorInfo.m_WallLayoutUuid = nWallLayoutUID;


			wallMonitorInfo.m_MonitorLayoutInfoEx.m_nMonitorIndex = nWallMonitorIndex;

			obj.m_lstData.Add(wallMonitorInfo);
           
			return obj;
		}

		public RequestObj ImportCurrentWallLayout(Guid VMGUID, uint nSeqId, Guid nWallUID)
		{
			RequestObj obj = new RequestObj();
			obj.m_nCommand = REQ_TYPE.VMG_IMPORT_CURRENT;
			obj.m_nSubCommand = SUB_REQ_TYPE.VIDEOWALL_CURRENT_WALLLAYOUT_SHOW;
			obj.m_nSeqID = nSeqId;

			SVM.WallInfoEx wallInfo = new SVM.WallInfoEx();
			wallInfo.m_WallUuid = nWallUID;

			obj.m_lstData.Add(wallInfo);

			return obj;
		}

		public RequestObj ImportCurrentWall(Guid VMGUID, uint nSeqId, Guid nWallUID)
		{
			RequestObj obj = new RequestObj();
			obj.m_nCommand = REQ_TYPE.VMG_IMPORT_CURRENT;
			obj.m_nSubCommand = SUB_REQ_TYPE.VIDEOWALL_CURRENT_WALL_SHOW;
			obj.m_nSeqID = nSeqId;

			SVM.WallInfoEx2 wallInfo = new SVM.WallInfoEx2();
			wallInfo.m_WallUuid = nWallUID;

			obj.m_lstData.Add(wallInfo);

			return obj;
		}

        
		/// <summary>
		/// Sends a caller-supplied monitor layout with the TEMPORARY_SHOW sub-command instead of
		/// naming a stored layout by id.
		/// </summary>
		public RequestObj ShowMonitorLayout(Guid VMGUID, uint nSeqId, Guid nWallUID, Guid nWallLayoutUID, SVM.MonitorLayoutInfoEx monitorLayoutInfoEx)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_TEMPORARY_SHOW);
			obj.m_nSeqID = nSeqId;

			SVM.VmgMonitorLayoutInfoEx wallMonitorInfo = new SVM.VmgMonitorLayoutInfoEx();
			wallMonitorInfo.m_WallUuid = nWallUID;
			wallMonitorInfo.m_WallLayoutUuid = nWallLayoutUID;

			wallMonitorInfo.m_MonitorLayoutInfoEx = monitorLayoutInfoEx.Copy();

			// The layout UUID is cleared on the record returned by Copy, so the server receives
			// the layout contents with Guid.Empty as its id.
			wallMonitorInfo.m_MonitorLayoutInfoEx.m_nMonitorLayoutUUID = Guid.Empty;

			obj.m_lstData.Add(wallMonitorInfo);

			return obj;
		}

		/// <summary>
		/// Same payload as the six-argument overload below, but the caller chooses the monitor item
		/// type instead of it being fixed.
		/// </summary>
		public RequestObj ShowMonitorLayout(Guid VMGUID, uint nSeqId, Guid nWallUID, Guid nWallLayoutUID, uint nWallMonitorIndex, Guid nMonitorLayoutUID, MONITOR_ITEM_TYPE nMonitorItemType)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_MODIFY_SHOW);
			obj.m_nSeqID = nSeqId;

			SVM.VmgMonitorLayoutInfo wallMonitorInfo = new SVM.VmgMonitorLayoutInfo();
			wallMonitorInfo.m_WallUuid = nWallUID;
			wallMonitorInfo.m_WallLayoutUuid = nWallLayoutUID;

			wallMonitorInfo.m_MonitorLayoutInfo.m_nMonitorIndex = nWallMonitorIndex;
			wallMonitorInfo.m_MonitorLayoutInfo.m_nMonitorItemUUID = nMonitorLayoutUID;
			wallMonitorInfo.m_MonitorLayoutInfo.m_nMonitorItemType = nMonitorItemType;

			obj.m_lstData.Add(wallMonitorInfo);
            
			return obj;
		}

        public RequestObj ShowMonitorLayout(Guid VMGUID, uint nSeqId, Guid nWallID, uint nWallMonitorIndex, MONITOR_ITEM_TYPE monitorItemType, Guid nMonitorItemID)
        {
            // An empty item id together with a zero-valued type counts as "nothing chosen" and
            // falls back to the original layout. For example, (Guid.Empty, 0) becomes
            // MONITOR_TYPE_ORG_LAYOUT, while a non-empty id with type 0 keeps 0.
            if (nMonitorItemID == Guid.Empty && monitorItemType==0)
            {
                monitorItemType = MONITOR_ITEM_TYPE.MONITOR_TYPE_ORG_LAYOUT;
            }
            // Delegates with Guid.Empty as the wall layout id, so this overload never targets a
            // specific wall layout.
            return ShowMonitorLayout(VMGUID, nSeqId, nWallID, Guid.Empty, nWallMonitorIndex, nMonitorItemID, monitorItemType);
        }
		/// <summary>
		/// Behaves like the explicit-type overload with the item type always set to
		/// MONITOR_TYPE_ORG_LAYOUT.
		/// </summary>
		public RequestObj ShowMonitorLayout(Guid VMGUID, uint nSeqId, Guid nWallUID, Guid nWallLayoutUID, uint nWallMonitorIndex, Guid nMonitorLayoutUID)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_MONITORLAYOUT_SHOW, SUB_REQ_TYPE.VIDEOWALL_MONITORLAYOUT_MODIFY_SHOW);
			obj.m_nSeqID = nSeqId;

			SVM.VmgMonitorLayoutInfo wallMonitorInfo = new SVM.VmgMonitorLayoutInfo();
			wallMonitorInfo.m_WallUuid = nWallUID;
			wallMonitorInfo.m_WallLayoutUuid = nWallLayoutUID;

			wallMonitorInfo.m_MonitorLayoutInfo.m_nMonitorIndex = nWallMonitorIndex;
			wallMonitorInfo.m_MonitorLayoutInfo.m_nMonitorItemUUID = nMonitorLayoutUID;
			wallMonitorInfo.m_MonitorLayoutInfo.m_nMonitorItemType = MONITOR_ITEM_TYPE.MONITOR_TYPE_ORG_LAYOUT;

			obj.m_lstData.Add(wallMonitorInfo);

			return obj;
		}

		/// <summary>
		/// Only the wall UUID is filled; mode and item id stay at their WallInfo defaults.
		/// </summary>
		public RequestObj GetLastWallMode(Guid VMGUID, uint nSeqId, Guid nWallID)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_LAST_WALLMODE_INFO_GET, SUB_REQ_TYPE.VIDEOWALL_JUST_WALLLAYOUT_SHOW);
			obj.m_nSeqID = nSeqId;

			SVM.WallInfo WallInfo = new SVM.WallInfo();
			WallInfo.m_WallUuid = nWallID;

			obj.m_lstData.Add(WallInfo);

			return obj;
		}

        /// <summary>
        /// Adds the caller's VideoWall object itself to the list, not a copy. No sequence id is
        /// assigned, so m_nSeqID keeps whatever RequestObj's constructor sets.
        /// </summary>
        public RequestObj SetWallInfo(VideoWall wallDeviceInfo)
        {
            RequestObj obj = new RequestObj(REQ_TYPE.VMG_SET_WALL, SUB_REQ_TYPE.VIDEOWALL_JUST_WALLLAYOUT_SHOW);
            
            obj.m_lstData.Add(wallDeviceInfo);

            return obj;
        }
		/// <summary>
		/// Builds the same VmgCameraItem shape as TileEventClear, sent under VMG_CAMERA_SHOW so the
		/// server places the camera in that tile.
		/// </summary>
		public RequestObj ShowCamera(Guid VMGUID, uint nSeqId, Guid nWallUID, Guid nWallLayoutUID, uint nWallMonitorIndex, Guid nMonitorLayoutUID, uint nTileIndex, Guid nDeviceUID, Guid nCameraUID)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_CAMERA_SHOW, SUB_REQ_TYPE.VIDEOWALL_NONE);
			obj.m_nSeqID = nSeqId;
			SVM.VmgCameraItem cameraObj = new SVM.VmgCameraItem();
			cameraObj.m_WallUuid = nWallUID;
			cameraObj.m_WallLayoutUuid = nWallLayoutUID;

			cameraObj.m_CameraItem.m_nMonitorIndex = nWallMonitorIndex;
			cameraObj.m_MonitorLayoutUuid = nMonitorLayoutUID;

			cameraObj.m_CameraItem.m_nTileIndex = nTileIndex;
			cameraObj.m_CameraItem.m_DeviceUuid = nDeviceUID;
			cameraObj.m_CameraItem.m_CameraUuid = nCameraUID;

			obj.m_lstData.Add(cameraObj);

			return obj;
		}

		/// <summary>
		/// Identical to ShowCamera apart from the command type and the playback media id written
		/// into the camera item.
		/// </summary>
		public RequestObj ShowPlayback(Guid VMGUID, uint nSeqId, Guid nWallUID, Guid nWallLayoutUID, uint nWallMonitorIndex, Guid nMonitorLayoutUID, uint nTileIndex, Guid nDeviceUID, Guid nCameraUID, uint nMediaUID)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_PLAYBACK_SHOW, SUB_REQ_TYPE.VIDEOWALL_NONE);
			obj.m_nSeqID = nSeqId;
			SVM.VmgCameraItem cameraObj = new SVM.VmgCameraItem();
			cameraObj.m_WallUuid = nWallUID;
			cameraObj.m_WallLayoutUuid = nWallLayoutUID;

			cameraObj.m_CameraItem.m_nMonitorIndex = nWallMonitorIndex;
			cameraObj.m_MonitorLayoutUuid = nMonitorLayoutUID;

			cameraObj.m_CameraItem.m_nTileIndex = nTileIndex;
			cameraObj.m_CameraItem.m_DeviceUuid = nDeviceUID;
			cameraObj.m_CameraItem.m_CameraUuid = nCameraUID;
			cameraObj.m_CameraItem.m_nPlaybackMediaID = nMediaUID;
			obj.m_lstData.Add(cameraObj);

			return obj;
		}

		/// <summary>
		/// Forces the wall mode to SPOT_MODE and carries the spot id in the wall item UUID field,
		/// so callers cannot reset a wall in any other mode through this method.
		/// </summary>
		public RequestObj WallSpotReset(Guid VMGUID, uint nSeqId, Guid nWallUID, Guid nWallSpotUID)
		{
			RequestObj obj = new RequestObj(REQ_TYPE.VMG_WALL_SPOT_RESET, SUB_REQ_TYPE.VIDEOWALL_NONE);
			obj.m_nSeqID = nSeqId;

			SVM.WallInfo wallInfo = new SVM.WallInfo();
			wallInfo.m_WallUuid = nWallUID;
			wallInfo.m_nWallMode = WALLMODE.SPOT_MODE;
            wallInfo.m_WallItemUuid = nWallSpotUID;

			obj.m_lstData.Add(wallInfo);

			return obj;
		}
	}
}
