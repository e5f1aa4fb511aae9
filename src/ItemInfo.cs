/*
 * Shows either a camera's details or a monitor tile's layout and source in one small panel, with
 * localized captions. Both info panels are docked to fill the control and overlap, so the Set
 * methods choose one by toggling Visible and record the choice in nMode. Camera values are cached
 * in string fields so UpdateCameraInfoText can rebuild the captions after a language change, and
 * the Clear methods reset the labels to bare captions.
 */
#region using
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;

using System.Windows.Forms.VisualStyles;
using CommonLib;
using CommonCustomControlLib;

#endregion

namespace VirtualMatrixControl
{
    ///<summary>
    ///아이템 정보를 확인하고 수정할 수 있는 컨트롤이다.
    ///</summary>
    public class ItemInfo : System.Windows.Forms.UserControl
    {
        #region Property

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel m_MonitorInfoPanel;
        private DoubleBufferLabel m_lbMonLayout;
        private DoubleBufferLabel m_lbMonitorSource;
        private CustomComboBoxEx m_cbMonSource;
        /// <summary>
        /// A DoubleBufferLabel used as a container: it holds the four camera labels in place of a
        /// Panel.
        /// </summary>
        private DoubleBufferLabel m_CameraInfoPanel;
        private DoubleBufferLabel m_lbIPPortName;
        private DoubleBufferLabel m_lbCamName;
        private DoubleBufferLabel m_lbDeviceName;
        private DoubleBufferLabel m_lbCamInfo;

        /// <summary>
        /// 카메라 정보
        /// </summary>
        public readonly int CAMERA_INFO = 1;

        /// <summary>
        /// 모니터 정보
        /// </summary>
        public readonly int MONITOR_INFO;

        /// <summary>
        /// Holds CAMERA_INFO (1) or MONITOR_INFO (0, the default of an unassigned readonly int),
        /// whichever Set method ran last.
        /// </summary>
        public int nMode;
        /// <summary>
        /// Cached camera values that UpdateCameraInfoText re-reads, so the text survives a caption
        /// refresh.
        /// </summary>
        private string strDeviceName = string.Empty;
        private string strCamName = string.Empty;
        private string strIPPort = string.Empty;
        private string strMonitorIndex = string.Empty;
        private string strMonitorName = string.Empty;


        #endregion Property

        #region Constructor
        public ItemInfo()
        {
            InitializeComponent();

           
            // InitializeComponent adds only the monitor panel to the control, so the camera panel
            // is added here; both fill the control and overlap.
            this.Controls.Add(m_CameraInfoPanel);
            


            m_MonitorInfoPanel.Paint += new PaintEventHandler(InfoPanel_Paint);
            m_CameraInfoPanel.Paint += new PaintEventHandler(InfoPanel_Paint);

            m_lbMonLayout.Text = string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_MONITOR_LAYOUT"));

            m_lbMonitorSource.Text = Language.GetInstance().GetText("IDS_CMS_SOURCE_NUMBER_");
            // Puts the combo one pixel right of the source label, e.g. label X 9 plus width 45
            // gives combo X 55.
            m_cbMonSource.Location = new System.Drawing.Point(m_lbMonitorSource.Location.X + m_lbMonitorSource.Width + 1, m_cbMonSource.Location.Y);
        }
        #endregion

        #region Method
        public void SetLanguage()
        {
            m_lbCamInfo.Text = Language.GetInstance().GetText("IDS_CMS_CAMERA_INFORMATION");            
        }

        /// <summary>
        /// Both panels share this handler and fill the control, so the control's own size fits
        /// either one. The width and height are each reduced by 1 so the right and bottom edges of
        /// the rectangle fall inside the visible area.
        /// </summary>
        private void InfoPanel_Paint(object sender, PaintEventArgs e)
        {
            // Draw a border by drawing a rectangle inside the control's borders.
            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, this.Width - 1,
                this.Height - 1));
        }

        private delegate void delegateSetCameraInformation(MLTile EvtObj);
        public void SetCameraInformation(MLTile mtile)
        {
            // The panel is created on the same thread as this control, so its check decides
            // whether the work must move to the UI thread; Invoke blocks the caller until it is
            // done, and the return stops the body from running twice.
            if (m_MonitorInfoPanel.InvokeRequired == true)
            {
                this.Invoke(new delegateSetCameraInformation(SetCameraInformation), new object[] { mtile });
                return;
            }

            nMode = CAMERA_INFO;

            m_MonitorInfoPanel.Visible = false;
            m_CameraInfoPanel.Visible = true;

            strDeviceName = mtile.strDeviceName;
            strCamName = mtile.strCameraName;
            strIPPort = mtile.strIPPort;
            UpdateCameraInfoText();
        }

        /// <summary>
        /// Switches to the monitor view without changing nMode.
        /// </summary>
        public void Init()
        {
            m_MonitorInfoPanel.Visible = true;
            m_CameraInfoPanel.Visible = false;
        }

        //중앙 카메라 정보 업데이트
        public void UpdateCameraInfoText()
        {
            m_lbDeviceName.Text = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_DEVICE_NAME"), strDeviceName);
            m_lbCamName.Text = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_CAMERANAME"), strCamName);
            m_lbIPPortName.Text = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_SVM_IPPORT"), strIPPort);
        }

        public void UpdateMonitorInfoText()
        {
            m_lbMonLayout.Text = string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_MONITOR_LAYOUT"));

            m_lbMonitorSource.Text = Language.GetInstance().GetText("IDS_CMS_SOURCE_NUMBER_");

            // Measures the new localized text rather than using the label's current Width, then
            // leaves a 10-pixel gap; a measured width of 40 at X 9 puts the combo at X 59.
            Size size = CommUtil.MeasureString(m_lbMonitorSource.Text, m_lbMonitorSource.Font);
            m_cbMonSource.Location = new System.Drawing.Point(m_lbMonitorSource.Location.X + size.Width + 10, m_cbMonSource.Location.Y);
        }

        /// <summary>
        /// Unlike SetCameraInformation, this does not marshal to the UI thread, so it must be
        /// called on that thread.
        /// </summary>
        public void SetMonitorInformation(MonitorTile mTile)
        {
            nMode = MONITOR_INFO;
            m_MonitorInfoPanel.Visible = true;
            m_CameraInfoPanel.Visible = false;

            // Source index 0 leaves the combo empty and disabled; any other index becomes the
            // single, selected entry.
            if (mTile.nSourceIndex == 0)
            {
                if (m_cbMonSource.Count != 0)
                {
                    m_cbMonSource.Clear();
                }

                m_cbMonSource.Enabled = false;
            }
            else
            {
                if (m_cbMonSource.Count != 0)
                {
                    m_cbMonSource.Clear();
                }

                m_cbMonSource.Add(mTile.nSourceIndex);
                m_cbMonSource.SelectedIndex = 0;
            }

            // SUCCESSIVE tiles show the caption with no layout name.
            if (mTile.nItemType == MONITOR_ITEM_TYPE.SUCCESSIVE)
            {
                m_lbMonLayout.Text = string.Format("{0} : ", Language.GetInstance().GetText("IDS_CMS_MONITOR_LAYOUT"));
            }
            else
            {
                m_lbMonLayout.Text = string.Format("{0} : {1}", Language.GetInstance().GetText("IDS_CMS_MONITOR_LAYOUT"), mTile.strMLName);
            }
         
            strMonitorIndex = mTile.nWallMonitorIndex.ToString();
            strMonitorName = mTile.strSourceName;

            int nCheck = 0;
            for (int i = 0; i < mTile.layoutCameraGroup.m_lstCamGUID.Length; i++)
            {
                if (mTile.layoutCameraGroup.m_lstCamGUID[i] != Guid.Empty)
                {
                    nCheck++;
                }
            }         
            strMonitorIndex = mTile.nSourceIndex.ToString();
        }

        /// <summary>
        /// Only the labels are reset; the cached strings remain, so UpdateCameraInfoText would
        /// bring the old values back.
        /// </summary>
        public void ClearCameraInformation()
        {
            m_lbDeviceName.Text = string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_DEVICE_NAME"));
            m_lbCamName.Text = string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_CAMERANAME"));
            m_lbIPPortName.Text = string.Format("{0} :", Language.GetInstance().GetText("IDS_SVM_IPPORT"));            
        }

        public void ClearMonitorInformation()
        {
            m_lbMonLayout.Text = string.Format("{0} :", Language.GetInstance().GetText("IDS_CMS_MONITOR_LAYOUT"));
           
            // Leaves the combo's Enabled state as it is.
            if (m_cbMonSource.Count != 0)
            {
                m_cbMonSource.Clear();
            }
        }

        #endregion

        /// <summary> 
        /// 사용되고 있는 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call; during
            // finalization only the base runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemInfo));
            this.m_MonitorInfoPanel = new System.Windows.Forms.Panel();
            this.m_lbMonLayout = new VirtualMatrixControl.DoubleBufferLabel();
            this.m_lbMonitorSource = new VirtualMatrixControl.DoubleBufferLabel();
            this.m_cbMonSource = new CommonCustomControlLib.CustomComboBoxEx();
            this.m_CameraInfoPanel = new VirtualMatrixControl.DoubleBufferLabel();
            this.m_lbCamInfo = new VirtualMatrixControl.DoubleBufferLabel();
            this.m_lbDeviceName = new VirtualMatrixControl.DoubleBufferLabel();
            this.m_lbCamName = new VirtualMatrixControl.DoubleBufferLabel();
            this.m_lbIPPortName = new VirtualMatrixControl.DoubleBufferLabel();
            this.m_MonitorInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbMonSource)).BeginInit();
            this.m_CameraInfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MonitorInfoPanel
            // 
            this.m_MonitorInfoPanel.Controls.Add(this.m_lbMonLayout);
            this.m_MonitorInfoPanel.Controls.Add(this.m_lbMonitorSource);
            this.m_MonitorInfoPanel.Controls.Add(this.m_cbMonSource);
            this.m_MonitorInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MonitorInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.m_MonitorInfoPanel.Name = "m_MonitorInfoPanel";
            this.m_MonitorInfoPanel.Size = new System.Drawing.Size(361, 60);
            this.m_MonitorInfoPanel.TabIndex = 10;
            // 
            // m_lbMonLayout
            // 
            this.m_lbMonLayout.AutoSize = true;
            this.m_lbMonLayout.ForeColor = System.Drawing.Color.White;
            this.m_lbMonLayout.Location = new System.Drawing.Point(144, 13);
            this.m_lbMonLayout.Name = "m_lbMonLayout";
            this.m_lbMonLayout.Size = new System.Drawing.Size(109, 12);
            this.m_lbMonLayout.TabIndex = 14;
            this.m_lbMonLayout.Text = "모니터 레이아웃 :  ";
            // 
            // m_lbMonitorSource
            // 
            this.m_lbMonitorSource.AutoSize = true;
            this.m_lbMonitorSource.ForeColor = System.Drawing.Color.White;
            this.m_lbMonitorSource.Location = new System.Drawing.Point(9, 12);
            this.m_lbMonitorSource.Name = "m_lbMonitorSource";
            this.m_lbMonitorSource.Size = new System.Drawing.Size(45, 12);
            this.m_lbMonitorSource.TabIndex = 13;
            this.m_lbMonitorSource.Text = "소스 :  ";
            // 
            // m_cbMonSource
            // 
            this.m_cbMonSource.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbMonSource.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbMonSource.BackgroundImageSet1")))};
            this.m_cbMonSource.Direction = CommonCustomControlLib.DropDownAreaDirection.DownArea;
            this.m_cbMonSource.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbMonSource.DropDownAreaImageSet")))};
            this.m_cbMonSource.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
            this.m_cbMonSource.EditAbleIndex = 0;
            this.m_cbMonSource.Enabled = false;
            this.m_cbMonSource.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
            this.m_cbMonSource.HorizontalMargin = 10;
            this.m_cbMonSource.Location = new System.Drawing.Point(63, 7);
            this.m_cbMonSource.Name = "m_cbMonSource";
            this.m_cbMonSource.nMaxDefaultViewer = 0;
            this.m_cbMonSource.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbMonSource.ScrollAreaImage")));
            this.m_cbMonSource.SearchEnabled = true;
            this.m_cbMonSource.SelectedIndex = 0;
            this.m_cbMonSource.Size = new System.Drawing.Size(71, 24);
            this.m_cbMonSource.Style = CommonCustomControlLib.ComboBoxType.ComboBoxStyle;
            this.m_cbMonSource.TabIndex = 12;
            this.m_cbMonSource.TabStop = false;
            this.m_cbMonSource.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbMonSource.ThumbBottomImage")));
            this.m_cbMonSource.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbMonSource.ThumbBottomSpanImage")));
            this.m_cbMonSource.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbMonSource.ThumbMiddleImage")));
            this.m_cbMonSource.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbMonSource.ThumbTopImage")));
            this.m_cbMonSource.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbMonSource.ThumbTopSpanImage")));
            // 
            // m_CameraInfoPanel
            // 
            this.m_CameraInfoPanel.Controls.Add(this.m_lbCamInfo);
            this.m_CameraInfoPanel.Controls.Add(this.m_lbDeviceName);
            this.m_CameraInfoPanel.Controls.Add(this.m_lbCamName);
            this.m_CameraInfoPanel.Controls.Add(this.m_lbIPPortName);
            this.m_CameraInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CameraInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.m_CameraInfoPanel.Name = "m_CameraInfoPanel";
            this.m_CameraInfoPanel.Size = new System.Drawing.Size(361, 60);
            this.m_CameraInfoPanel.TabIndex = 11;
            // 
            // m_lbCamInfo
            // 
            this.m_lbCamInfo.AutoSize = true;
            this.m_lbCamInfo.ForeColor = System.Drawing.Color.White;
            this.m_lbCamInfo.Location = new System.Drawing.Point(3, 5);
            this.m_lbCamInfo.Name = "m_lbCamInfo";
            this.m_lbCamInfo.Size = new System.Drawing.Size(69, 12);
            this.m_lbCamInfo.TabIndex = 0;
            this.m_lbCamInfo.Text = "카메라 정보";
            // 
            // m_lbDeviceName
            // 
            this.m_lbDeviceName.AutoSize = true;
            this.m_lbDeviceName.ForeColor = System.Drawing.Color.White;
            this.m_lbDeviceName.Location = new System.Drawing.Point(2, 23);
            this.m_lbDeviceName.Name = "m_lbDeviceName";
            this.m_lbDeviceName.Size = new System.Drawing.Size(89, 12);
            this.m_lbDeviceName.TabIndex = 1;
            this.m_lbDeviceName.Text = "디바이스 이름 :";
            // 
            // m_lbCamName
            // 
            this.m_lbCamName.AutoSize = true;
            this.m_lbCamName.ForeColor = System.Drawing.Color.White;
            this.m_lbCamName.Location = new System.Drawing.Point(2, 42);
            this.m_lbCamName.Name = "m_lbCamName";
            this.m_lbCamName.Size = new System.Drawing.Size(77, 12);
            this.m_lbCamName.TabIndex = 2;
            this.m_lbCamName.Text = "카메라 이름 :";
            // 
            // m_lbIPPortName
            // 
            this.m_lbIPPortName.AutoSize = true;
            this.m_lbIPPortName.ForeColor = System.Drawing.Color.White;
            this.m_lbIPPortName.Location = new System.Drawing.Point(172, 41);
            this.m_lbIPPortName.Name = "m_lbIPPortName";
            this.m_lbIPPortName.Size = new System.Drawing.Size(52, 12);
            this.m_lbIPPortName.TabIndex = 3;
            this.m_lbIPPortName.Text = "IP/Port :";
            // 
            // ItemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Controls.Add(this.m_MonitorInfoPanel);
            this.Name = "ItemInfo";
            this.Size = new System.Drawing.Size(361, 60);
            this.m_MonitorInfoPanel.ResumeLayout(false);
            this.m_MonitorInfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbMonSource)).EndInit();
            this.m_CameraInfoPanel.ResumeLayout(false);
            this.m_CameraInfoPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    ///<summary>
    ///<para>Paint이벤트시 Double Buffering이 지원되는 Label 컨트롤이다.</para>
    ///<para>배경Color를 Transparent로 만들 경우 Update를 막아준다.</para>
    ///</summary>
    public class DoubleBufferLabel : System.Windows.Forms.Label
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public DoubleBufferLabel()
        {
            // With UserPaint and AllPaintingInWmPaint set, the label paints itself within WM_PAINT
            // into an off-screen buffer, which stops the flicker that erasing first would cause.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Applies the new style bits to the window handle if it already exists.
            this.UpdateStyles();
        }
    }

}
