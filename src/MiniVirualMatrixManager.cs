/*
 * A user control that stacks a video wall panel and an OSD settings panel, showing only one of
 * them at a time. Outgoing requests go through the delegate passed to SetRequest. Incoming events
 * and responses are handled here first and then always forwarded to the wall panel. A private data
 * center, owned by this control, collects configs and channels from layout and default-data
 * responses. The wall panel gets both that private store and the shared one. SetRequest must be
 * called before OK is clicked or a layout is requested, because Del_Request is invoked directly.
 */
using System;
using System.Windows.Forms;
using CommonLib;
using System.Collections.Generic;
using CommonLib.Channels;
using CommonLib.Control;

namespace VirtualMatrixControl
{
    public partial class MiniVirualMatrixManager : UserControl {
		private VMCommand MatrixCommand = new VMCommand();
		/// <summary>
		/// Sequence number for ShowOSD requests. It is post-incremented, so the first OSD request
		/// carries 0 and the next carries 1.
		/// </summary>
		uint m_nSeqId;
		private Guid m_UserGroupID;
		private DataCenter m_DataCenter;
		private DataCenter m_SVMDataCenter;
		/// <summary>
		/// True only while the OSD panel was opened with a current wall. UpdateOSDInfo uses it to
		/// decide whether to refresh the panel's fields.
		/// </summary>
		bool m_OSDOn;

		public int nMonIndex { get { return m_WallPanel.nMonIndex; } }

		public MiniVirualMatrixManager () {
			InitializeComponent();
			// Created here, cleared on logout and in Dispose, and handed to the wall panel at the
			// end of the constructor. The shared instance is used until SetDataCenter replaces it.
			m_SVMDataCenter = new DataCenter();
			m_DataCenter = DataCenter.GetInstance();
			m_WallPanel.SetDataCenter(m_DataCenter);
			m_WallPanel.evhOSDSetInfo+=m_WallPanel_evhOSDSetInfo;
			m_OSDPanel.btn_OK.BtnClick += btn_OK_BtnClick;
			m_OSDPanel.btn_Cancel.BtnClick += btn_Cancel_BtnClick;
			m_WallPanel.SetSVMDataCenter(m_SVMDataCenter);
		}

		public void SetDataCenter(DataCenter dataCenter){
			// Both this control and the wall panel are replaced together, so they keep pointing at
			// the same store.
			m_DataCenter = dataCenter;
			m_WallPanel.SetDataCenter(dataCenter);
		}

		public void SetUserGroupId(Guid usrGroupID){
			m_UserGroupID = usrGroupID;
			m_WallPanel.SetUserGroupId(usrGroupID);
		}

		/// <summary>
		/// If there is no current wall, the OSD panel still opens but keeps its previous values,
		/// and m_OSDOn stays false.
		/// </summary>
		private void m_WallPanel_evhOSDSetInfo(object sender, EventArgs e) {
			if (m_WallPanel.CurrentWall != null) {
				m_OSDPanel.SetOSDInfo(m_WallPanel.CurrentWall.m_strWallOsdflag);
				m_OSDPanel.SetIconSize(m_WallPanel.CurrentWall.m_nOsdIconSize);
				m_OSDPanel.SetTextSize(m_WallPanel.CurrentWall.m_nOsdTextSize);
				m_OSDPanel.SetMapTileSize(m_WallPanel.CurrentWall.m_nMapTileSize);
				m_OSDOn = true;
			}
			if (!m_OSDPanel.Visible) {
				m_OSDPanel.Visible = true;
				m_WallPanel.Visible = false;
			}
		}

		/// <summary>
		/// Writes the edited values onto the current wall. It then sends SetWallInfo before
		/// ShowOSD, and returns to the wall view whether or not a wall was selected.
		/// </summary>
		private void btn_OK_BtnClick (object sender, EventArgs e) {
			RequestObj resquest;
			string strWallOsdFlag = m_OSDPanel.GetOSDInfo();

			if (m_WallPanel.CurrentWall != null) {
				m_WallPanel.CurrentWall.m_strWallOsdflag = strWallOsdFlag;
				m_WallPanel.CurrentWall.m_nOsdIconSize = m_OSDPanel.GetIconSize();
				m_WallPanel.CurrentWall.m_nOsdTextSize = m_OSDPanel.GetTextSize();
				m_WallPanel.CurrentWall.m_nMapTileSize = m_OSDPanel.GetMapTileSize();
				resquest = MatrixCommand.SetWallInfo(m_WallPanel.CurrentWall);
				Del_Request(ref resquest);

				// Arguments are parent uuid, sequence, wall uuid, OSD type WALL, then text, icon
				// and map tile sizes, and the flag string.
				resquest = MatrixCommand.ShowOSD(m_WallPanel.CurrentWall.ParentUuid, m_nSeqId++, m_WallPanel.CurrentWall.Uuid, (uint)E_OSD_TYPE.WALL, m_OSDPanel.GetTextSize(), m_OSDPanel.GetIconSize(), m_OSDPanel.GetMapTileSize(), strWallOsdFlag);
				Del_Request(ref resquest);
			}
			if (m_OSDPanel.Visible) {
				m_OSDPanel.Visible = false;
				m_WallPanel.Visible = true;
			}
			m_OSDOn = false;
		}

		/// <summary>
		/// Edits are dropped without touching the current wall, because values are copied back only
		/// by OK.
		/// </summary>
		private void btn_Cancel_BtnClick(object sender, EventArgs e) {
			if (m_OSDPanel.Visible) {
				m_OSDPanel.Visible = false;
				m_WallPanel.Visible = true;
			}
			m_OSDOn = false;
		}

		public void SetToopTipText(){
		}

		public void SetRequest( CommonLib.IManager.DeleRequest Send_Request )
		{
			Del_Request = Send_Request;
			// The same delegate is given to the wall panel, so both send through one channel.
			m_WallPanel.SetRequest(Send_Request);
		}
		
		public void DeleteUnit(EventObj EvtObj)	{
			m_SVMDataCenter.DeleteChannel(EvtObj.m_Uuid);
		}

		/// <summary>
		/// VMG의 배치 정보 요청 (VMGI_GET_VMG_LAYOUT)
		/// </summary>
		public void Req_GetVMGLayout() {
			// Only type and subcommand are set. The answer arrives later through OnResponse with
			// the VMI_VMG_LAYOUT_INFO subcommand.
			RequestObj resObj = new RequestObj(REQ_TYPE.VIRTUAL_MATRIX_INFO_REQ, SUB_REQ_TYPE.VMI_VMG_LAYOUT_INFO);
			Del_Request(ref resObj);
		}

		public void UpdateVMGLayout() {
			Req_GetVMGLayout();
		}

		// 이벤트에 대한 처리작업
		public int OnEvent( EventObj EvtObj )  {
			// Always returns 0, and every event reaches the wall panel after the switch, even when
			// no case matches.
			switch(EvtObj.m_nCommand) {
			case EVENT_TYPE.LAYOUT_CHANGED:
				if ( EvtObj.m_nSubCommand == SUB_EVENT_TYPE.DELETE_COMPLETE ) {
					m_OSDPanel.SetLanguage();
				}
				else if ( EvtObj.m_nSubCommand == SUB_EVENT_TYPE.SET_COMPLET ) {
					UpdateOSDInfo(EvtObj);
				}
				break;
			case EVENT_TYPE.VIRTUALMATRIX_EVENT:
				// Any virtual matrix event triggers a fresh layout request.
				UpdateVMGLayout();
				break;
			}

			m_WallPanel.OnEvent(EvtObj);

			return 0;
		}

		public void UpdateOSDInfo(EventObj EvtObj) {
			foreach (BaseObj e in EvtObj.m_lstData) {
				VideoWall wall;
				// Exact type match, so subclasses of VideoWall are skipped. Only the wall whose
				// Uuid equals the current wall's is applied.
				if (e.GetType() == typeof(VideoWall)) {
					wall = (VideoWall)e;
					if (m_WallPanel.CurrentWall != null && m_WallPanel.CurrentWall.Uuid == wall.Uuid) {
						string strOsdInfo = wall.m_strWallOsdflag;
						m_WallPanel.CurrentWall.m_strWallOsdflag = strOsdInfo;
						m_WallPanel.CurrentWall.m_nOsdIconSize = wall.m_nOsdIconSize;
						m_WallPanel.CurrentWall.m_nOsdTextSize = wall.m_nOsdTextSize;
						m_WallPanel.CurrentWall.m_nMapTileSize = wall.m_nMapTileSize;
						// The panel is refreshed only while it is open for editing. Otherwise the
						// new values show up the next time it opens.
						if (m_OSDOn) {
							m_OSDPanel.SetOSDInfo(strOsdInfo);
							m_OSDPanel.SetIconSize(m_WallPanel.CurrentWall.m_nOsdIconSize);
							m_OSDPanel.SetTextSize(m_WallPanel.CurrentWall.m_nOsdTextSize);
							m_OSDPanel.SetMapTileSize(m_WallPanel.CurrentWall.m_nMapTileSize);
						}
					}
				}
			}
		}
		
		public int OnResponse( RequestObj ResObj )	{
			switch(ResObj.m_nCommand) {
			case REQ_TYPE.VIRTUAL_MATRIX_INFO_REQ:
				if ( ResObj.m_nSubCommand == SUB_REQ_TYPE.VMI_VMG_LAYOUT_INFO ) {
					for (int i=0; i<ResObj.m_lstData.Count; i++) {
						BaseConfig con = new BaseConfig();
						// Every item is cast to BaseConfig. An item of another type throws
						// InvalidCastException.
						con = (BaseConfig)ResObj.m_lstData[i];
						m_SVMDataCenter.AddConfig(ref con);
					}
				}
				else if (ResObj.m_nSubCommand == SUB_REQ_TYPE.VMI_DATA_DEFAULT) {
					for (int i=0; i<ResObj.m_lstData.Count; i++) {
						// Units and configs are split by type, and other item types are ignored.
						// SetLanguage runs once after the loop.
						if (ResObj.m_lstData[i] is BaseUnit) {
							BaseUnit unit = (BaseUnit)ResObj.m_lstData[i];
							m_SVMDataCenter.AddChannel(ref unit);
						}
						else if (ResObj.m_lstData[i] is BaseConfig) {
							BaseConfig config = (BaseConfig)ResObj.m_lstData[i];
							m_SVMDataCenter.AddConfig(ref config);
						}
					}
					m_OSDPanel.SetLanguage(); 
				}
				break;

			case REQ_TYPE.USER_LOGOUT:
				if (ResObj.m_nSubCommand == SUB_REQ_TYPE.USERLOGOUT_EX) {
					// On logout the control returns to the wall view and drops all collected
					// configs and channels.
					m_OSDPanel.Visible = false;
					m_WallPanel.Visible = true; 
					m_SVMDataCenter.Clear(); // 이미지 List 초기화
				}
				break;
			}
			// Forwarded after local handling, so the private data center is already filled when
			// the wall panel sees the response.
			m_WallPanel.OnResponse(ResObj);
			
			return 0;
		}

		/// <summary>
		/// 시스템키보드로 입력한 키값에 따라 이벤트 전체 해제
		/// </summary>
		public void EventAllClearBySystemKeyboard() {
			m_WallPanel.EventAllClear();
		}

		/// <summary>
		/// 시스템키보드에서 지정한 이벤트에 따라 분할라인 변경
		/// </summary>
		/// <param name="consoleLayout"></param>
		public void SetLayoutBySystemKeyboard(Layout consoleLayout) {
			m_WallPanel.SetConsoleLayout(consoleLayout);
		}

		public void SetVMTile(int nVMTileIdx)
		{
			m_WallPanel.SelectTile(nVMTileIdx);
		}

		public void SetLayoutPatternBySystemKeyboard(int nIndex) {
			// 1 to 6 map to the matching NxN pattern, 7 to 8x8 and 8 to 10x10. Any other value
			// does nothing. For example, nIndex 7 selects _8x8.
			if (nIndex == 1) {
				m_WallPanel.SelectScreenRatio(LAYOUT_PATTERN._1x1, EventArgs.Empty);
			}
			if (nIndex == 2) {
				m_WallPanel.SelectScreenRatio(LAYOUT_PATTERN._2x2, EventArgs.Empty);
			}
			if (nIndex == 3) {
				m_WallPanel.SelectScreenRatio(LAYOUT_PATTERN._3x3, EventArgs.Empty);
			}
			if (nIndex == 4) {
				m_WallPanel.SelectScreenRatio(LAYOUT_PATTERN._4x4, EventArgs.Empty);
			}
			if (nIndex == 5) {
				m_WallPanel.SelectScreenRatio(LAYOUT_PATTERN._5x5, EventArgs.Empty);
			}
			if (nIndex == 6) {
				m_WallPanel.SelectScreenRatio(LAYOUT_PATTERN._6x6, EventArgs.Empty);
			}
			if (nIndex == 7) {
				m_WallPanel.SelectScreenRatio(LAYOUT_PATTERN._8x8, EventArgs.Empty);
			}
			if (nIndex == 8) {
				m_WallPanel.SelectScreenRatio(LAYOUT_PATTERN._10x10, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 시스템키보드에서 입력된 카메라를 선택된 타일에 재생 요청.
		/// </summary>
		/// <param name="nCamUID">재생할 카메라 UID</param>
		public void MediaOpen(Guid nCamUID) {
			// The request is not sent through Del_Request here. It goes to the wall panel, which
			// plays the camera on the selected tile.
			RequestObj resObj = new RequestObj();
			resObj.m_DestMan = MAN_TYPE.VIRTUAL_MATRIX;
			resObj.m_nCommand = REQ_TYPE.CONTROLLER_REQ;
			resObj.m_nSubCommand = SUB_REQ_TYPE.CON_MEDIA_OPEN;

			MediaReq media = new MediaReq();
			media.Uuid = nCamUID;
			media.m_nStreamType = STREAM_TYPE.PLAY;
			resObj.m_lstData.Add(media);
			m_WallPanel.ShowCameraBySystemKeyboard(resObj);
		}

		/// <summary>
		/// 시스템키보드에서 입력되었을 때, 방향키에 따라 타일 선택 이동.
		/// </summary>
		/// <param name="directionCommand">시스템키보드로부터 입력된 방향키(좌,우,상,하)</param>
		public void MoveTileSelection(CONTROLLER_SUBCOMMAND directionCommand) {
			m_WallPanel.MoveTileSelection(directionCommand);
		}

		public void SelectWallMonitor(int nIndex) {
			m_WallPanel.SelectWallMonitor(nIndex);
		}
		public void SelectedNextWallMonitor() {
			m_WallPanel.SelectNextWallMonitor();
		}
		public void SelectedPreWallMonitor() {
			m_WallPanel.SelectPreWallMonitor();
		}

		public void AddItemCellClickEventHandler(EventHandler e) {
			m_WallPanel.AddItemCellClickEventHandler(e);
		}
	}
}
