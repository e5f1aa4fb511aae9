using System.Windows.Forms;

namespace VirtualMatrixControl
{
    partial class MiniVirualMatrixManager:UserControl
    {
        #region Event Handler

        private CommonLib.IManager.DeleRequest Del_Request;

        #endregion
        
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            // ImageList
            if (m_SVMDataCenter != null)
            {
                m_SVMDataCenter.Clear();
            }
            base.Dispose( disposing );
        }

        

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent() {
            this.m_WallPanel = new VideoWallPanel();
            this.m_OSDPanel = new OsdDisplayPannel();
            this.SuspendLayout();
            // 
            // m_WallPanel
            // 
            this.m_WallPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.m_WallPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WallPanel.Location = new System.Drawing.Point(0, 0);
            this.m_WallPanel.Name = "m_WallPanel";
            this.m_WallPanel.Size = new System.Drawing.Size(440, 510);
            this.m_WallPanel.TabIndex = 0;
            // 
            // m_OSDPanel
            // 
            this.m_OSDPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.m_OSDPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_OSDPanel.Location = new System.Drawing.Point(0, 0);
            this.m_OSDPanel.Name = "m_OSDPanel";
            this.m_OSDPanel.Size = new System.Drawing.Size(440, 510);
            this.m_OSDPanel.TabIndex = 1;
            this.m_OSDPanel.Visible = false;
            // 
            // MiniVirualMatrixManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.Controls.Add(this.m_WallPanel);
            this.Controls.Add(this.m_OSDPanel);
            this.Name = "MiniVirualMatrixManager";
            this.Size = new System.Drawing.Size(440, 510);
            this.ResumeLayout(false);

        }

        #endregion

        private VideoWallPanel m_WallPanel;
        private OsdDisplayPannel m_OSDPanel;
    }
}
