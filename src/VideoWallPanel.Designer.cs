using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using CommonMenuControlLib;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Channels;
using CommonMessageForms;

namespace VirtualMatrixControl
{
    public partial class VideoWallPanel : UserControl
    {
        #region Delegate
        public delegate void DeleMessageBoxPopUp();
        public delegate void DeleSetTabText(string strText);		
        private delegate void delegateChangeImage(int nIndex);
        private delegate void delegateMakeLayoutTable(CommonLib.Channels.Layout MonitorLayout);
        private delegate void delegateResetInformation();
        #endregion

        /// <summary>
        /// Layout is suspended on every container before its properties are set and resumed only
        /// afterwards, so children are not laid out again after each assignment. The information
        /// splitter fixes Panel2, so height changes go only to Panel1. The outer splitter keeps at
        /// least 160 pixels above and 180 below, out of 543.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoWallPanel));
			this.m_cbWallMeunList = new CommonCustomControlLib.CustomComboBoxEx();
			this.m_cbWallDeviceList = new CommonCustomControlLib.CustomComboBoxEx();
			this.m_lbVideoWall = new System.Windows.Forms.Label();
			this.m_cbWallItemList = new CommonCustomControlLib.CustomComboBoxEx();
			this.m_btnOSD = new CommonCustomControlLib.CustomButtonEx();
			this.m_LayoutSplitContainer = new System.Windows.Forms.SplitContainer();
			this.m_InformationSpitContainer = new System.Windows.Forms.SplitContainer();
			this.m_Framedown = new CommonMenuControlLib.HideButtonCotrol();
			this.m_ItemInfo = new VirtualMatrixControl.ItemInfo();
			this.m_MonitorLayoutTab = new VirtualMatrixControl.MenuTab();
			this.m_MenuPanel = new System.Windows.Forms.Panel();
			this.m_LayoutPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.m_cbWallMeunList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_cbWallDeviceList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_cbWallItemList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_LayoutSplitContainer)).BeginInit();
			this.m_LayoutSplitContainer.Panel1.SuspendLayout();
			this.m_LayoutSplitContainer.Panel2.SuspendLayout();
			this.m_LayoutSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_InformationSpitContainer)).BeginInit();
			this.m_InformationSpitContainer.Panel1.SuspendLayout();
			this.m_InformationSpitContainer.Panel2.SuspendLayout();
			this.m_InformationSpitContainer.SuspendLayout();
			this.m_MenuPanel.SuspendLayout();
			this.m_LayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cbWallMeunList
			// 
			this.m_cbWallMeunList.Direction = CommonCustomControlLib.DropDownAreaDirection.DownArea;
			this.m_cbWallMeunList.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
			this.m_cbWallMeunList.EditAbleIndex = 0;
			this.m_cbWallMeunList.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
			this.m_cbWallMeunList.HorizontalMargin = 10;
			this.m_cbWallMeunList.Location = new System.Drawing.Point(6, 30);
			this.m_cbWallMeunList.Name = "m_cbWallMeunList";
			this.m_cbWallMeunList.nMaxDefaultViewer = 0;
			this.m_cbWallMeunList.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallMeunList.ScrollAreaImage")));
			this.m_cbWallMeunList.SearchEnabled = true;
			this.m_cbWallMeunList.SelectedIndex = 0;
			this.m_cbWallMeunList.Size = new System.Drawing.Size(141, 24);
			this.m_cbWallMeunList.Style = CommonCustomControlLib.ComboBoxType.ComboBoxStyle;
			this.m_cbWallMeunList.TabIndex = 3;
			this.m_cbWallMeunList.TabStop = false;
			this.m_cbWallMeunList.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallMeunList.ThumbBottomImage")));
			this.m_cbWallMeunList.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallMeunList.ThumbBottomSpanImage")));
			this.m_cbWallMeunList.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallMeunList.ThumbMiddleImage")));
			this.m_cbWallMeunList.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallMeunList.ThumbTopImage")));
			this.m_cbWallMeunList.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallMeunList.ThumbTopSpanImage")));
			// 
			// m_cbWallDeviceList
			// 
			this.m_cbWallDeviceList.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbWallDeviceList.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbWallDeviceList.BackgroundImageSet1")))};
			this.m_cbWallDeviceList.Direction = CommonCustomControlLib.DropDownAreaDirection.DownArea;
			this.m_cbWallDeviceList.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbWallDeviceList.DropDownAreaImageSet")))};
			this.m_cbWallDeviceList.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
			this.m_cbWallDeviceList.EditAbleIndex = 0;
			this.m_cbWallDeviceList.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
			this.m_cbWallDeviceList.HorizontalMargin = 10;
			this.m_cbWallDeviceList.Location = new System.Drawing.Point(74, 4);
			this.m_cbWallDeviceList.Name = "m_cbWallDeviceList";
			this.m_cbWallDeviceList.nMaxDefaultViewer = 0;
			this.m_cbWallDeviceList.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallDeviceList.ScrollAreaImage")));
			this.m_cbWallDeviceList.SearchEnabled = true;
			this.m_cbWallDeviceList.SelectedIndex = 0;
			this.m_cbWallDeviceList.Size = new System.Drawing.Size(284, 24);
			this.m_cbWallDeviceList.Style = CommonCustomControlLib.ComboBoxType.ComboBoxStyle;
			this.m_cbWallDeviceList.TabIndex = 2;
			this.m_cbWallDeviceList.TabStop = false;
			this.m_cbWallDeviceList.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallDeviceList.ThumbBottomImage")));
			this.m_cbWallDeviceList.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallDeviceList.ThumbBottomSpanImage")));
			this.m_cbWallDeviceList.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallDeviceList.ThumbMiddleImage")));
			this.m_cbWallDeviceList.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallDeviceList.ThumbTopImage")));
			this.m_cbWallDeviceList.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbWallDeviceList.ThumbTopSpanImage")));
			// 
			// m_lbVideoWall
			// 
			this.m_lbVideoWall.AutoSize = true;
			this.m_lbVideoWall.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.m_lbVideoWall.Location = new System.Drawing.Point(4, 10);
			this.m_lbVideoWall.Name = "m_lbVideoWall";
			this.m_lbVideoWall.Size = new System.Drawing.Size(64, 12);
			this.m_lbVideoWall.TabIndex = 1;
			this.m_lbVideoWall.Text = "Video Wall";
			// 
			// m_cbWallItemList
			// 
			this.m_cbWallItemList.Direction = CommonCustomControlLib.DropDownAreaDirection.DownArea;
			this.m_cbWallItemList.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
			this.m_cbWallItemList.EditAbleIndex = 0;
			this.m_cbWallItemList.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
			this.m_cbWallItemList.HorizontalMargin = 10;
			this.m_cbWallItemList.Location = new System.Drawing.Point(153, 30);
			this.m_cbWallItemList.Name = "m_cbWallItemList";
			this.m_cbWallItemList.nMaxDefaultViewer = 0;
			this.m_cbWallItemList.SearchEnabled = true;
			this.m_cbWallItemList.SelectedIndex = 0;
			this.m_cbWallItemList.Size = new System.Drawing.Size(245, 24);
			this.m_cbWallItemList.Style = CommonCustomControlLib.ComboBoxType.ComboBoxStyle;
			this.m_cbWallItemList.TabIndex = 4;
			this.m_cbWallItemList.TabStop = false;
			// 
			// m_btnOSD
			// 
			this.m_btnOSD.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::VirtualMatrixControl.Properties.Resources.icon_osd};
			this.m_btnOSD.Location = new System.Drawing.Point(360, 4);
			this.m_btnOSD.Name = "m_btnOSD";
			this.m_btnOSD.Size = new System.Drawing.Size(38, 23);
			this.m_btnOSD.TabIndex = 0;
			this.m_btnOSD.UseVisualStyleBackColor = true;
			// 
			// m_LayoutSplitContainer
			// 
			this.m_LayoutSplitContainer.BackColor = System.Drawing.Color.Transparent;
			this.m_LayoutSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_LayoutSplitContainer.IsSplitterFixed = true;
			this.m_LayoutSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.m_LayoutSplitContainer.Name = "m_LayoutSplitContainer";
			this.m_LayoutSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// m_LayoutSplitContainer.Panel1
			// 
			this.m_LayoutSplitContainer.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.m_LayoutSplitContainer.Panel1.Controls.Add(this.m_WallLayoutMenuTab);
			this.m_LayoutSplitContainer.Panel1MinSize = 160;
			// 
			// m_LayoutSplitContainer.Panel2
			// 
			this.m_LayoutSplitContainer.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.m_LayoutSplitContainer.Panel2.Controls.Add(this.m_InformationSpitContainer);
			this.m_LayoutSplitContainer.Panel2.Controls.Add(this.m_MonitorLayoutTab);
			this.m_LayoutSplitContainer.Panel2MinSize = 180;
			this.m_LayoutSplitContainer.Size = new System.Drawing.Size(400, 543);
			this.m_LayoutSplitContainer.SplitterDistance = 195;
			this.m_LayoutSplitContainer.SplitterWidth = 1;
			this.m_LayoutSplitContainer.TabIndex = 0;
			this.m_LayoutSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.m_LayoutSplitContainer_SplitterMoved);
			// 
			// m_WallLayoutMenuTab
			// 
			this.m_WallLayoutMenuTab.Location = new System.Drawing.Point(1, 0);
			this.m_WallLayoutMenuTab.Name = "m_WallLayoutMenuTab";
			this.m_WallLayoutMenuTab.Size = new System.Drawing.Size(398, 30);
			this.m_WallLayoutMenuTab.strText = "";
			this.m_WallLayoutMenuTab.TabIndex = 2;
			// 
			// m_InformationSpitContainer
			// 
			this.m_InformationSpitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_InformationSpitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.m_InformationSpitContainer.Location = new System.Drawing.Point(1, 31);
			this.m_InformationSpitContainer.Name = "m_InformationSpitContainer";
			this.m_InformationSpitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// m_InformationSpitContainer.Panel1
			// 
			this.m_InformationSpitContainer.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.m_InformationSpitContainer.Panel1.Controls.Add(this.m_Framedown);
			this.m_InformationSpitContainer.Panel1.SizeChanged += new System.EventHandler(this.m_InformationSpitContainer_Panel1_SizeChanged);
			// 
			// m_InformationSpitContainer.Panel2
			// 
			this.m_InformationSpitContainer.Panel2.Controls.Add(this.m_ItemInfo);
			this.m_InformationSpitContainer.Size = new System.Drawing.Size(400, 312);
			this.m_InformationSpitContainer.SplitterDistance = 240;
			this.m_InformationSpitContainer.SplitterWidth = 1;
			this.m_InformationSpitContainer.TabIndex = 1;
			this.m_InformationSpitContainer.IsSplitterFixed = true;
			// 
			// m_Framedown
			// 
			this.m_Framedown.Location = new System.Drawing.Point(169, 214);
			this.m_Framedown.Name = "m_Framedown";
			this.m_Framedown.Size = new System.Drawing.Size(20, 11);
			this.m_Framedown.TabIndex = 0;
			// 
			// m_ItemInfo
			// 
			this.m_ItemInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.m_ItemInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
			this.m_ItemInfo.Location = new System.Drawing.Point(3, 5);
			this.m_ItemInfo.Name = "m_ItemInfo";
			this.m_ItemInfo.Size = new System.Drawing.Size(392, 60);
			this.m_ItemInfo.TabIndex = 0;
			// 
			// m_MonitorLayoutTab
			// 
			this.m_MonitorLayoutTab.Location = new System.Drawing.Point(1, 0);
			this.m_MonitorLayoutTab.Name = "m_MonitorLayoutTab";
			this.m_MonitorLayoutTab.Size = new System.Drawing.Size(398, 30);
			this.m_MonitorLayoutTab.strText = "";
			this.m_MonitorLayoutTab.TabIndex = 3;
			// 
			// m_MenuPanel
			// 
			this.m_MenuPanel.BackColor = System.Drawing.Color.Transparent;
			this.m_MenuPanel.Controls.Add(this.m_cbWallMeunList);
			this.m_MenuPanel.Controls.Add(this.m_cbWallDeviceList);
			this.m_MenuPanel.Controls.Add(this.m_lbVideoWall);
			this.m_MenuPanel.Controls.Add(this.m_cbWallItemList);
			this.m_MenuPanel.Controls.Add(this.m_btnOSD);
			this.m_MenuPanel.Location = new System.Drawing.Point(0, 0);
			this.m_MenuPanel.Name = "m_MenuPanel";
			this.m_MenuPanel.Size = new System.Drawing.Size(441, 59);
			this.m_MenuPanel.TabIndex = 1;
			// 
			// m_LayoutPanel
			// 
			this.m_LayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_LayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.m_LayoutPanel.Controls.Add(this.m_LayoutSplitContainer);
			this.m_LayoutPanel.Location = new System.Drawing.Point(0, 57);
			this.m_LayoutPanel.Name = "m_LayoutPanel";
			this.m_LayoutPanel.Size = new System.Drawing.Size(400, 543);
			this.m_LayoutPanel.TabIndex = 2;
			// 
			// VideoWallPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.Controls.Add(this.m_LayoutPanel);
			this.Controls.Add(this.m_MenuPanel);
			this.Name = "VideoWallPanel";
			this.Size = new System.Drawing.Size(400, 603);
			this.SizeChanged += new System.EventHandler(this.VideoWallPanel_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.m_cbWallMeunList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_cbWallDeviceList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_cbWallItemList)).EndInit();
			this.m_LayoutSplitContainer.Panel1.ResumeLayout(false);
			this.m_LayoutSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_LayoutSplitContainer)).EndInit();
			this.m_LayoutSplitContainer.ResumeLayout(false);
			this.m_InformationSpitContainer.Panel1.ResumeLayout(false);
			this.m_InformationSpitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_InformationSpitContainer)).EndInit();
			this.m_InformationSpitContainer.ResumeLayout(false);
			this.m_MenuPanel.ResumeLayout(false);
			this.m_MenuPanel.PerformLayout();
			this.m_LayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);

        }
    }
}
