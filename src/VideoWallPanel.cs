/*
 * Shows a video wall as a 4x4 spread grid with a monitor-layout grid below it, lets the user pick
 * a wall, a menu kind and an item, and sends wall commands through a request delegate. Wall status
 * arrives through Evt_WallModeChanged and Res_GetWallMode, which replace entries in
 * m_WallStatusDic under m_WallStatusDicLock. GetCurrentWallMode and
 * GetCurrentAdvancedWallLayoutUID read that dictionary for the wall selected in the device combo.
 * ChangeImage and SetTabText marshal onto the UI thread before touching the menu tab. The
 * constructor calls InitializeComponent before SetComponentLanguage and the event wiring, which
 * use the combo boxes, tabs and split containers.
 */
using CommonMenuControlLib;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;
using CommonLib.SVM;
using CommonMessageForms;
using CommonCustomControlLib;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;

using FarPointWin = FarPoint.Win;


namespace VirtualMatrixControl
{
    public partial class VideoWallPanel : UserControl
    {
        /// <summary>
        /// Request sender that the spot-reset handler invokes directly, so it must be assigned
        /// before that button is clicked.
        /// </summary>
        private CommonLib.IManager.DeleRequest Del_Request = null;
        public event EventHandler evhOSDSetInfo;

        #region Data Member

        /// <summary>
        /// Wall channel IDs kept in the same order as the entries of m_cbWallDeviceList; the status
        /// getters index this list with the combo's SelectedIndex, so the two must stay aligned.
        /// </summary>
        private List<Guid> m_WallDeviceList = new List<Guid>();
        /// <summary>
        /// 0, 1 and 2 match the layout, sequence and spot entries that SetComponentLanguage adds to
        /// m_cbWallMeunList in that order; PLAY_INDEX and ACTIONSTOP_INDEX are state codes passed
        /// to ChangeImage.
        /// </summary>
        private readonly int WALLLAYOUT_INDEX = 0;
        private readonly int PLAY_INDEX = 10;
        private readonly int ACTIONSTOP_INDEX = -1;
        private readonly int SEQUENCE_INDEX = 1;
        private readonly int SPOT_INDEX = 2;
        private Guid m_UserGroupID;

        private DataCenter m_DataCenter = null;
        private WallPanel wallpanel = new WallPanel();
        private WallPanel MonitorPanel = new WallPanel();
        private HitTestInformation m_MonitorHitInfo;
        private bool bExistRegularLayout = false;

        private DisplayRatioForm RatioSelectForm = new DisplayRatioForm();

        /// <summary>
        /// Guards m_WallStatusDic, which the event and response handlers write and the two getters
        /// read.
        /// </summary>
        protected object m_WallStatusDicLock = new object();
        /// <summary>
        /// Keyed by wall UUID; each value is the latest WallInfo received for that wall.
        /// </summary>
        protected Dictionary<Guid, WallInfo> m_WallStatusDic = new Dictionary<Guid, WallInfo>();

        SpreadSkin ucSpreadSkin = new SpreadSkin();
        EnhancedInterfaceRenderer ucEnhancedInterfaceRenderer = new EnhancedInterfaceRenderer();
        
        private DataCenter m_SVMDataCenter = null;
        private VideoWall m_Wall = null;
        
        // 선택된 모니터
        public MonitorTile SelectedMonitorTile { get; set; }
        public Layout SelectedMonitorLayout { get; set; }

        public int nMonIndex { get; set; }
        
        private FarPointWin.CompoundBorder m_compoundBorder;
        private FarPointWin.LineBorder m_LineBorder;
        private FarPointWin.BevelBorder bevelBorder1 = new FarPointWin.BevelBorder(FarPointWin.BevelBorderType.Lowered);
        private FarPointWin.BevelBorder bevelBorder2 = new FarPointWin.BevelBorder(FarPointWin.BevelBorderType.Raised);

        private bool m_bOpenInfo = false;
        private OneBtnForm MessageBoxForm = null;

        private int gFirst_cursorPositionX;
        private int gFirst_cursorPositionY;

        private CellRange gMouseDownCell = null;

        private int nSelectedColumn;
        private int nSelectedRow;

        private readonly int RESET_LAYOUT_TEXT = 0;
        private readonly int RESET_WALLMODE_TEXT = 1;

        private VMCommand MatrixCommand;
        /// <summary>
        /// These three IDs are compared in Evt_WallModeChanged to decide whether a running-mode
        /// update should refresh the wall mode text.
        /// </summary>
        private Guid m_nCurrentWallSeqID = Guid.Empty;
        private Guid m_nSpotID = Guid.Empty;
        private List<Guid> m_lstWallLayoutSeqUID = new List<Guid>();
        private List<WallLayout> m_lstWallLayout = new List<WallLayout>();
        private List<BaseConfig> m_lstSpot = new List<BaseConfig>();
        private Guid m_nCurrentWallLayoutID = Guid.Empty;
        /// <summary>
        /// Post-incremented once per request, so the first request carries 0; in the default
        /// unchecked context it wraps to 0 after uint.MaxValue.
        /// </summary>
        private uint m_nSeqId = 0;
        public Guid nWallID = Guid.Empty;
        private Point m_fpSpreadWallCursorPoint;
        private WallLayout SelectedWallLayout;

        public EventHandler CellClickEventHandler;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private CustomButtonEx m_btnOSD;
        private System.Windows.Forms.Label m_lbVideoWall;
        private CustomComboBoxEx m_cbWallDeviceList;
        private CustomComboBoxEx m_cbWallMeunList;
        private CustomComboBoxEx m_cbWallItemList;
        private MenuTab m_WallLayoutMenuTab;
        private MenuTab m_MonitorLayoutTab;
        private ItemInfo m_ItemInfo;
        private System.Windows.Forms.SplitContainer m_LayoutSplitContainer;
        private System.Windows.Forms.Panel m_MenuPanel;
        private System.Windows.Forms.Panel m_LayoutPanel;
        private System.Windows.Forms.SplitContainer m_InformationSpitContainer;
        private CommonMenuControlLib.HideButtonCotrol m_Framedown;

        #endregion

        public CommonLib.Channels.VideoWall CurrentWall
        {
            get
            {
                return m_Wall;
            }
        }

        

        public VideoWallPanel()
        {
            // Created here because the lines below set its text and menu buttons and wire its
            // button events.
            m_WallLayoutMenuTab = new MenuTab(1);

            InitializeComponent();
            SetComponentLanguage();

            m_compoundBorder = new FarPointWin.CompoundBorder(this.bevelBorder1, this.bevelBorder2);
            m_LineBorder = new FarPointWin.LineBorder(Color.Black);
            this.m_btnOSD.Click += m_btnOSD_Click;


            // 마지막 월 모드
            m_WallLayoutMenuTab.strText = string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_LAST_WL"));
            m_WallLayoutMenuTab.SetMeunButtonList(1);
            m_MonitorLayoutTab.strText = string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_MONITOR_LAYOUT"));
            
            // 모니터를 선택하지 않았을때.... 모니터 레이아웃
            m_MonitorLayoutTab.SetMeunButtonList(0);
            
            m_cbWallMeunList.SelectionChanged += new System.EventHandler(m_cbWallMeunList_SelectionChanged);
            m_cbWallDeviceList.SelectionChanged += new System.EventHandler(m_cbWallDeviceList_SelectionChanged);
            m_cbWallItemList.SelectionChanged += new System.EventHandler(m_cbWallItemList_SelectionChanged);

            

            // The wall grid is 270x150 and centred on the control's width at construction time, 32
            // pixels from the top; for example, a width of 330 gives X = (330 - 270) / 2 = 30.
            wallpanel.Size = new System.Drawing.Size(270, 150);
            wallpanel.Location = new System.Drawing.Point((this.Width - wallpanel.Size.Width) / 2, 32);
            this.m_LayoutSplitContainer.Panel1.Controls.Add(wallpanel);
            wallpanel.MakeWallGrid(4, 4);

            // Leaves a 10-pixel margin on each side of the monitor grid.
            MonitorPanel.Size = new System.Drawing.Size(this.Width - 20, 195);
            MonitorPanel.Location = new System.Drawing.Point(10, 5);
            this.m_InformationSpitContainer.Panel1.Controls.Add(MonitorPanel);

            // The wall grid handles clicks and mouse dragging, while the monitor grid below
            // accepts drops.
            wallpanel.m_fpSpreadWall.CellClick += new FarPoint.Win.Spread.CellClickEventHandler(this.wallpanelSpreadWall_CellClick);
            wallpanel.m_fpSpreadWall.MouseUp += new MouseEventHandler(m_fpSpreadWall_MouseUp);
            wallpanel.m_fpSpreadWall.MouseDown += new MouseEventHandler(m_fpSpreadWall_MouseDown);
            wallpanel.m_fpSpreadWall.MouseMove += new MouseEventHandler(m_fpSpreadWall_MouseMove);

            MonitorPanel.m_fpSpreadWall.CellClick += new CellClickEventHandler(this.MonitorPanelSpreadWall_CellClick);
            MonitorPanel.m_fpSpreadWall.AllowDrop = true;
            MonitorPanel.m_fpSpreadWall.DragOver += new DragEventHandler(m_fpSpreadWall_DragOver);
            MonitorPanel.m_fpSpreadWall.DragDrop += new DragEventHandler(m_fpSpreadWall_DragDrop);

            m_MonitorLayoutTab.m_btnRefresh.MouseClick += new MouseEventHandler(m_btnRefresh_MouseClick);
            m_MonitorLayoutTab.m_btnEventClear.MouseClick += new MouseEventHandler(m_btnEventClear_MouseClick);
            m_MonitorLayoutTab.m_btnSelectTilePattern.MouseClick += new MouseEventHandler(m_btnSelectTilePattern_MouseClick);
            m_MonitorLayoutTab.m_btnWallTileAllDelete.MouseClick += new MouseEventHandler(m_btnWallTileAllDelete_MouseClick);
            m_MonitorLayoutTab.m_btnWallTileDelete.MouseClick += new MouseEventHandler(m_btnWallTileDelete_MouseClick);
            RatioSelectForm.AddItemClickEventHandler(new EventHandler(SelectScreenRatio));
            m_MonitorLayoutTab.m_btnEventAllClear.MouseClick += new MouseEventHandler(m_btnEventAllClear_MouseClick);
            m_MonitorLayoutTab.m_btnSave.MouseClick += new MouseEventHandler(m_btnSave_MouseClick);
            m_MonitorLayoutTab.m_btnSaveAs.MouseClick += new MouseEventHandler(m_btnSaveAs_MouseClick);
            m_WallLayoutMenuTab.m_btnExcuteWallMode.MouseClick += new MouseEventHandler(m_btnExcuteWallMode_MouseClick);
            m_WallLayoutMenuTab.m_btnImport.MouseClick += new MouseEventHandler(m_btnImport_MouseClick);
            m_WallLayoutMenuTab.m_btnWallSpotReset.MouseClick += new MouseEventHandler(m_btnWallSpot_MouseClick);

            wallpanel.SetDataCenter(this.m_DataCenter);
            MonitorPanel.MakeWallGrid(4, 4);

            this.m_Framedown.GetSrcName("Below");
            this.m_Framedown.HideEvent += new CommonMenuControlLib.HideButtonCotrol.EventHandler(this.m_Framedown_HideEvent);
            this.MatrixCommand = new VMCommand();

            m_InformationSpitContainer.Panel2.Paint += new PaintEventHandler(Panel2_Paint);
            Paint += new PaintEventHandler(VideoWallPanel_Paint);
            
            // SetComponentLanguage selected index 0 on the combos during its first run; these
            // lines clear that so nothing is selected when the control opens.
            m_cbWallItemList.SelectedIndex = -1;
            m_cbWallMeunList.SelectedIndex = -1;
        }

        public WALLMODE GetCurrentWallMode()
        {
            if (m_WallDeviceList.Count == 0)
            {
                // With no walls loaded the wall counts as stopped.
                return WALLMODE.WALL_STOP;
            }

            // A wall must be selected in m_cbWallDeviceList, because an index of -1 would throw
            // from the list indexer.
            var currentWall = m_SVMDataCenter.GetChannel(m_WallDeviceList[m_cbWallDeviceList.SelectedIndex]) as VideoWall;

            if (currentWall != null)
            {
                lock (m_WallStatusDicLock)
                {
                    // Searches linearly by m_WallUuid and returns the mode of the first match; if
                    // there is no match, or the channel is not a VideoWall, the result is
                    // WALL_STOP.
                    foreach (KeyValuePair<Guid, CommonLib.SVM.WallInfo> valuePair in m_WallStatusDic)
                    {
                        if (currentWall.Uuid == valuePair.Value.m_WallUuid)
                        {
                            return valuePair.Value.m_nWallMode;
                        }
                    }
                }
            }

            return WALLMODE.WALL_STOP;
        }
        /// <summary>
        /// Uses the same lookup as GetCurrentWallMode but returns the status's item UUID. It
        /// returns Guid.Empty when no walls are loaded, the channel is not a VideoWall, or no
        /// status has arrived for the wall.
        /// </summary>
        public Guid GetCurrentAdvancedWallLayoutUID()
        {
            if (m_WallDeviceList.Count == 0)
            {
                return Guid.Empty;
            }

            var currentWall = m_SVMDataCenter.GetChannel(m_WallDeviceList[m_cbWallDeviceList.SelectedIndex]) as CommonLib.Channels.VideoWall;

            if (currentWall != null)
            {
                lock (m_WallStatusDicLock)
                {
                    foreach (KeyValuePair<Guid, CommonLib.SVM.WallInfo> valuePair in m_WallStatusDic)
                    {
                        if (currentWall.Uuid == valuePair.Value.m_WallUuid)
                        {
                            return valuePair.Value.m_WallItemUuid;
                        }
                    }
                }
            }

            return Guid.Empty;
        }

        public void SetComponentLanguage()
        {
            int nMenuIndex = 0;
            int nItemIndex = 0;
            // On the first call the menu combo is empty, so both saved indexes stay 0; later calls
            // remember the menu and item selections before the menu is rebuilt in the current
            // language.
            if (m_cbWallMeunList.Count != 0)
            {
                nMenuIndex = m_cbWallMeunList.SelectedIndex;
                m_cbWallMeunList.Clear();
                // Only the menu combo is cleared; the item combo keeps its entries and just gets
                // its index back.
                nItemIndex = m_cbWallItemList.SelectedIndex;
            }

            m_cbWallMeunList.Add(Language.GetInstance().GetText("IDS_CMS_WALL_LAYOUT"));
            m_cbWallMeunList.Add(Language.GetInstance().GetText("IDS_SVM_WALL_SEQUENCE"));
            m_cbWallMeunList.Add(Language.GetInstance().GetText("IDS_SVM_WALL_SPOT"));

            m_cbWallMeunList.SelectedIndex = nMenuIndex;
            m_cbWallItemList.SelectedIndex = nItemIndex;

            m_btnOSD.ToolTipText = Language.GetInstance().GetText("IDS_CMS_OSD");
            m_lbVideoWall.Text = Language.GetInstance().GetText("IDS_CMS_VIDEO_WALL");
            // Places the device combo 10 pixels right of the label and sizes it to fill the rest
            // of the row minus the OSD button and 15 pixels. For example, width 330, label 70 and
            // button 25 give X = 80 and width 330 - 70 - 25 - 15 = 220.
            Size labelSize = CommUtil.MeasureString(m_lbVideoWall.Text, m_lbVideoWall.Font);
            m_cbWallDeviceList.Location = new Point(labelSize.Width + 10, m_cbWallDeviceList.Location.Y);
            m_cbWallDeviceList.Size = new System.Drawing.Size(this.Width - labelSize.Width - m_btnOSD.Width - 15, m_cbWallDeviceList.Height);
        }
        public void UpdateLanguage()
        {
            // Refreshes only the text for the info mode currently shown; any other mode is left
            // untouched.
            if (m_ItemInfo.nMode == m_ItemInfo.CAMERA_INFO)
            {
                m_ItemInfo.UpdateCameraInfoText();
            }
            else if (m_ItemInfo.nMode == m_ItemInfo.MONITOR_INFO)
            {
                m_ItemInfo.UpdateMonitorInfoText();
            }
        }

        public void ChangeImage(int nIndex)
        {
            // InvokeRequired is checked on the menu tab but Invoke runs on this control; both
            // belong to the same UI thread.
            if (m_WallLayoutMenuTab.InvokeRequired)
            {
                this.Invoke(new delegateChangeImage(ChangeImage), new object[] { nIndex });
                return;
            }

            // Codes 1, 2, -1 and 0 show the play button and 10 shows the stop button; any other
            // value leaves the button as it was.
            if (nIndex == SEQUENCE_INDEX || nIndex == SPOT_INDEX || nIndex == ACTIONSTOP_INDEX || nIndex == WALLLAYOUT_INDEX) // Stop 상태인 경우 실행버튼을 표시한다.

            {
                m_WallLayoutMenuTab.m_btnExcuteWallMode.BackgroundImageSet = new Image[] { null, null, null, Properties.Resources.icon_play };
                m_WallLayoutMenuTab.m_btnExcuteWallMode.ToolTipText = Language.GetInstance().GetText("IDS_CMS_START");
            }
            else if (nIndex == PLAY_INDEX) // Play 상태인 경우 정지버튼을 표시한다.
            {
                m_WallLayoutMenuTab.m_btnExcuteWallMode.BackgroundImageSet = new Image[] { null, null, null, Properties.Resources.icon_stop };
                m_WallLayoutMenuTab.m_btnExcuteWallMode.ToolTipText = Language.GetInstance().GetText("IDS_CMS_STOP");
            }
        }

        private void VideoWallPanel_Paint(object sender, PaintEventArgs e)
        {
            // Width - 1 and Height - 1 keep the right and bottom edges inside the client area,
            // because DrawRectangle covers one pixel more than its size.
            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
        }

        private void Panel2_Paint(object sender, PaintEventArgs e)
        {
            using (Pen borderPen = new Pen(Color.FromArgb(0, 0, 0), 1f))
            {
                // Draws a two-pixel top edge, black at y 0 and dark grey at y 1; the length comes
                // from this control's width, not from Panel2's.
                e.Graphics.DrawLine(borderPen, new Point(0, 0), new Point(this.Width - 3, 0));
            }
            using (Pen borderPen = new Pen(Color.FromArgb(70, 70, 70), 1f))
            {
                e.Graphics.DrawLine(borderPen, new Point(0, 1), new Point(this.Width - 3, 1));
            }
        }

        private void m_LayoutSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        private void m_Framedown_HideEvent(object sender, EventArgs e)
        {
            // The sender is the source name string set with GetSrcName, so only the "Below" button
            // is handled.
            if (((string)sender).Equals("Below"))
            {

                // When the flag is false, Panel2 collapses and MonitorPanel grows into its space;
                // the next click reverses both. For example, with height 195 and info height 120,
                // the panel grows to 324 and then returns to 195.
                m_InformationSpitContainer.Panel2Collapsed = !(m_bOpenInfo);

                Layout camLayout = null;
                if (SelectedMonitorTile != null)
                {
                    // The active wall cell's Tag is cast to MonitorTile; a null tag gives null,
                    // and any other tag type throws.
                    MonitorTile activeTile = (MonitorTile)wallpanel.m_fpSpreadWall_Sheet1.Cells[wallpanel.m_fpSpreadWall_Sheet1.ActiveRowIndex, wallpanel.m_fpSpreadWall_Sheet1.ActiveColumnIndex].Tag;
                    if (activeTile != null)
                    {
                        camLayout = new Layout();

                        camLayout.Uuid = activeTile.layoutCameraGroup.Uuid;
                        camLayout.m_nPattern = activeTile.layoutCameraGroup.m_nPattern;
                        // The destination list must already be at least as long as the tile's
                        // list, or CopyTo throws.
                        activeTile.layoutCameraGroup.m_lstCamGUID.CopyTo(camLayout.m_lstCamGUID, 0);
                    }
                }


                if (!(m_bOpenInfo))
                {
                    // Opening adds 9 pixels plus the info height and closing takes them off again.
                    MonitorPanel.Height = MonitorPanel.Height + m_ItemInfo.Height + 9;
                    MonitorPanel.m_fpSpreadWall.Height = MonitorPanel.Height;
                    // The grid is rebuilt after every resize, as an empty 4x4 grid when there is
                    // no tile layout, or otherwise from the tile's pattern.
                    if (camLayout == null)
                    {
                        MonitorPanel.MakeWallGrid(4, 4);
                    }
                    else
                    {
                        MakeMonitorLayoutSpreadTable(camLayout);
                    }
                    
                }
                else
                {
                    MonitorPanel.Height = MonitorPanel.Height - m_ItemInfo.Height - 9;
                    MonitorPanel.m_fpSpreadWall.Height = MonitorPanel.Height;
                    if (camLayout == null)
                    {
                        MonitorPanel.MakeWallGrid(4, 4);
                    }
                    else
                    {
                        MakeMonitorLayoutSpreadTable(camLayout);
                    }
                    
                }

                m_bOpenInfo = !m_bOpenInfo;
            }
        }

        public int Evt_WallModeChanged(EventObj EvtObj)
        {

            if (EvtObj.m_lstData.Count == 0)
            {
                return 0;
            }

            WallInfo currentInfo = null;
            lock (m_WallStatusDicLock)
            {
                foreach (BaseUnit unit in EvtObj.m_lstData)
                {
                    // The cast throws if an event unit is not a WallInfo. Removing and re-adding
                    // lets the latest status for a wall replace the earlier one.
                    currentInfo = (WallInfo) unit;
                    if (m_WallStatusDic.ContainsKey(currentInfo.m_WallUuid))
                    {
                        m_WallStatusDic.Remove(currentInfo.m_WallUuid);
                        m_WallStatusDic.Add(currentInfo.m_WallUuid, currentInfo);
                    }
                    else
                    {
                        m_WallStatusDic.Add(currentInfo.m_WallUuid, currentInfo);
                    }

                }
            }

            // Only the last unit in the event drives the text update below.
            if (currentInfo == null)
            {
                return 0;
            }

            // The condition reduces to two cases: the wall stopped, or the running item matches
            // the current sequence, spot or layout ID. Updates for other running items only change
            // the dictionary.
            if (currentInfo.m_nWallMode == WALLMODE.WALLMODE_STOP ||
                (currentInfo.m_nWallMode != WALLMODE.WALLMODE_STOP && (m_nCurrentWallSeqID == currentInfo.m_WallItemUuid)) ||
                (currentInfo.m_nWallMode != WALLMODE.WALLMODE_STOP && (m_nSpotID == currentInfo.m_WallItemUuid)) ||
                (currentInfo.m_nWallMode != WALLMODE.WALLMODE_STOP && (m_nCurrentWallLayoutID == currentInfo.m_WallItemUuid)))
            {
                SetWallModeText(currentInfo);
            }

            return 0;
        }

        public int Res_GetWallMode(RequestObj ResObj)
        {
            // Responses to any other command are ignored; both handlers return 0 in every case.
            if (ResObj.m_nCommand == Command.CMD_VMB__VMG_GET_WALLMODE)
            {
                lock (m_WallStatusDicLock)
                {
                    foreach (WallInfo wallinfo in ResObj.m_lstData)
                    {
                        if (m_WallStatusDic.ContainsKey(wallinfo.m_WallUuid))
                        {
                            m_WallStatusDic.Remove(wallinfo.m_WallUuid);
                            m_WallStatusDic.Add(wallinfo.m_WallUuid, wallinfo);
                        }
                        else
                        {
                            m_WallStatusDic.Add(wallinfo.m_WallUuid, wallinfo);
                        }

                        // Unlike the event handler, this updates the text for every WallInfo in
                        // the response, while still holding the lock.
                        SetWallModeText(wallinfo);
                    }
                }
            }

            return 0;
        }

        public void SetTabText(string strText)
        {
            if (m_WallLayoutMenuTab.InvokeRequired)
            {
                this.Invoke(new DeleSetTabText(SetTabText), new object[] { strText });
                return;
            }

            // The assignment is skipped when the text is unchanged.
            if (m_WallLayoutMenuTab.strText != strText)
            {
                m_WallLayoutMenuTab.strText = strText;
            }
        }

        public void ShowMessage(string strText)
        {
            // One warning form is reused; the message text is set only when a form is created.
            if (MessageBoxForm == null)
            {
                MessageBoxForm = new OneBtnForm(Language.GetInstance().GetText("IDS_CMS_WARNING"), MSG_IMAGE_TYPE.MSG_WARNNING);
                MessageBoxForm.MessageText = strText;
                MessageBoxForm.ParentScreeen = Screen.FromControl(this);
                MessageBoxForm.TopMost = true;
                MessageBoxForm.Show();
                return;
            }
            // A form that still has a handle is brought forward as it is, keeping the text it
            // already shows.
            if (MessageBoxForm.IsHandleCreated)
            {
                MessageBoxForm.Activate();
                MessageBoxForm.Show();
                return;
            }
            // A form without a handle is disposed and replaced by a new one that shows strText.
            MessageBoxForm.Dispose();
            MessageBoxForm = null;
            MessageBoxForm = new OneBtnForm(Language.GetInstance().GetText("IDS_CMS_WARNING"), MSG_IMAGE_TYPE.MSG_WARNNING);
            MessageBoxForm.MessageText = strText;
            MessageBoxForm.ParentScreeen = Screen.FromControl(this);
            MessageBoxForm.TopMost = true;
            MessageBoxForm.Show();
        }

        private void m_btnWallSpot_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_Wall == null)
            {
                return;
            }
            // Sends the parent UUID, the next sequence number, the wall UUID and the wall's last
            // wall-mode UUID.
            RequestObj unit = MatrixCommand.WallSpotReset(m_Wall.ParentUuid, m_nSeqId++, m_Wall.Uuid, m_Wall.m_LastWallModeUuid);
            Del_Request(ref unit);
        }

        private void m_btnImport_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_cbWallItemList.SelectedIndex < 0 || m_Wall == null)
            {
                return;
            }

            // Import acts only on the wall layout menu; with sequence or spot selected, the click
            // does nothing.
            if (m_cbWallMeunList.SelectedIndex == WALLLAYOUT_INDEX) // 월 레이아웃 Index
            {
                ImportMonitor();
            }
        }

    }

}
