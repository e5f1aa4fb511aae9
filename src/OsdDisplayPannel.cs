/*
 * Provides an on-screen-display settings panel: check boxes and combo boxes for the OSD flags and
 * date/time formats, numeric pickers for text and icon size, and a map tile size combo. SetOSDInfo
 * and GetOSDInfo convert between those controls and a ten-character digit string, one position per
 * setting. The size setters and SetOSDInfo marshal to the UI thread when called from elsewhere.
 * SetLanguage relabels the controls and shifts each input right of its measured label, so it must
 * run after InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using DllSetupViewMan;

namespace VirtualMatrixControl
{
    public class OsdDisplayPannel : UserControl
    {
        public OsdDisplayPannel()
        {
            InitializeComponent();
            
            // Runs before any combo items exist, so the m_cbOSD.Count guard in SetLanguage skips
            // its rebuild this time.
            SetLanguage();

            // Index 0 is off and index 1 is on; GetOSDInfo writes "1" only for index 1.
            m_cbOSD.Add(Language.GetInstance().GetText("IDS_CMS_OFF"));
            m_cbOSD.Add(Language.GetInstance().GetText("IDS_CMS_ON"));
            m_cbOSD.SelectedIndex = 0;

            // Samples are built from the current time. Indices 0, 1 and 2 (year-month-day,
            // month-day-year, day-month-year) are written as format codes 1, 2 and 3 in the OSD
            // string.
            m_cbDateFormat.Add(string.Format("{0}-{1:00}-{2:00}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));
            m_cbDateFormat.Add(string.Format("{0:00}-{1:00}-{2}", DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Year));
            m_cbDateFormat.Add(string.Format("{0:00}-{1:00}-{2}", DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year));
            m_cbDateFormat.SelectedIndex = 0;

            // Hour, minute and second are not zero-padded. Index 0 (with seconds) is code 1 and
            // index 1 (without) is code 2.
            m_cbTimeFormat.Add(string.Format("{0}:{1}:{2}", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));
            m_cbTimeFormat.Add(string.Format("{0}:{1}", DateTime.Now.Hour, DateTime.Now.Minute));
            m_cbTimeFormat.SelectedIndex = 0;

            SizeChanged += new EventHandler(OsdDisplayPannel_SizeChanged);

            // Entry order matters: GetMapTileSize and SetMapTileSize treat index + 1 as the tile
            // size, so "1" must stay at index 0.
            m_cbMapTileSize.Add("1");
            m_cbMapTileSize.Add("2");
            m_cbMapTileSize.Add("3");

            m_cbTimeFormat.SelectedIndex = 0;
        }

        /// <summary>
        /// Pins both buttons 3 px above the bottom edge at fixed x positions. For example, height
        /// 496 and button height 25 give y = 468.
        /// </summary>
        void OsdDisplayPannel_SizeChanged(object sender, EventArgs e)
        {
            btn_OK.Location = new Point(86, Size.Height - (btn_OK.Height) - 3);
            btn_Cancel.Location = new Point(195, Size.Height - (btn_Cancel.Height) - 3);
        }

        /// <summary>
        /// Can be called again after a language switch. Each measured label pushes its input to the
        /// right, 5 px past it for the date and time combos and 10 px for the others, so longer
        /// translations do not overlap.
        /// </summary>
        public void SetLanguage()
        {
            m_lbOsdDisplay.Text = Language.GetInstance().GetText("IDS_CMS_OSD_DISPLAY");
            m_lbOSD.Text = Language.GetInstance().GetText("IDS_CMS_OSD");
            m_lbDateTime.Text = Language.GetInstance().GetText("IDS_CMS_DATE_TIME");
            m_CheckInfoIcon.Text = Language.GetInstance().GetText("IDS_CMS_INFORMATION_ICON");
            m_CheckDateTime.Text = Language.GetInstance().GetText("IDS_CMS_DATE_TIME");
            m_CheckCameraName.Text = Language.GetInstance().GetText("IDS_CMS_CAMERA_NAME");
            m_CheckEventDisplay.Text = Language.GetInstance().GetText("IDS_CMS_DISPLAY_EVENT");
            m_CheckIVRules.Text = Language.GetInstance().GetText("IDS_SVM_OSD_IVRULES");
            m_CheckIPAddress.Text = Language.GetInstance().GetText("IDS_CMS_IP_ADDRESS");
            m_CheckUseDeviceName.Text = Language.GetInstance().GetText("IDS_CMS_APPLY_NAME_BYDEVICE");

            btn_OK.Text = Language.GetInstance().GetText("IDS_CMS_OK");
            btn_Cancel.Text= Language.GetInstance().GetText("IDS_CMS_CANCEL");

            m_lbDate.Text = Language.GetInstance().GetText("IDS_CMS_DATE_FORMAT");
            Size tmpSize = CommUtil.MeasureString(m_lbDate.Text, m_lbDate.Font);
            m_cbDateFormat.Location = new Point(m_lbDate.Location.X + tmpSize.Width + 5, m_cbDateFormat.Location.Y);

            m_lbtime.Text = Language.GetInstance().GetText("IDS_CMS_TIME_FORMAT");
            tmpSize = CommUtil.MeasureString(m_lbtime.Text, m_lbtime.Font);
            m_cbTimeFormat.Location = new Point(m_lbtime.Location.X + tmpSize.Width + 5, m_cbTimeFormat.Location.Y);

            // Rebuilds the off/on entries in the new language but restores the previous selection,
            // so switching languages does not reset the OSD choice.
            if (m_cbOSD.Count != 0)
            {
                int nCurSelected = m_cbOSD.SelectedIndex;
                m_cbOSD.Clear();
                m_cbOSD.Add(Language.GetInstance().GetText("IDS_CMS_OFF"));
                m_cbOSD.Add(Language.GetInstance().GetText("IDS_CMS_ON"));
                m_cbOSD.SelectedIndex = nCurSelected;
            }

            m_lbTextIconTitle.Text = Language.GetInstance().GetText("IDS_SVM_TEXT_ICON_SIZE");
            m_lbTextSize.Text = Language.GetInstance().GetText("IDS_SVM_TEXT_SIZE");
            tmpSize = CommUtil.MeasureString(m_lbTextSize.Text, m_lbTextSize.Font);
            m_TexSizeNumericBtn.Location = new Point(m_lbTextSize.Location.X + tmpSize.Width + 10, m_TexSizeNumericBtn.Location.Y);

            m_lbIconSize.Text = Language.GetInstance().GetText("IDS_SVM_ICON_SIZE");
            tmpSize = CommUtil.MeasureString(m_lbIconSize.Text, m_lbIconSize.Font);
            m_IconSizeNumericBtn.Location = new Point(m_lbIconSize.Location.X + tmpSize.Width + 10, m_IconSizeNumericBtn.Location.Y);
            m_lbMapTileSize.Text = Language.GetInstance().GetText("IDS_SVM_OSD_MAPLAYOUT_TILESIZE");
            m_lbSize.Text = Language.GetInstance().GetText("IDS_CMS_SIZE");
            tmpSize = CommUtil.MeasureString(m_lbSize.Text, m_lbSize.Font);
            m_cbMapTileSize.Location = new Point(m_lbSize.Location.X + tmpSize.Width + 10, m_cbMapTileSize.Location.Y);
        }
        /// <summary>
        /// Draws a two-pixel separator (black, then dark gray) just above the button strip. At
        /// height 496 with 25 px buttons it lands on y 461 and 462. The border uses Width - 1 and
        /// Height - 1 because DrawRectangle also fills the far edge pixel.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen BottomInMiddlePen = new Pen(Color.FromArgb(0x00, 0x00, 0x00), 1.0f))
                e.Graphics.DrawLine(BottomInMiddlePen, new Point(0, this.Height - btn_Cancel.Height - 10), new Point(this.Width, this.Height - btn_Cancel.Height - 10));
            using (Pen BottomMiddlePen = new Pen(Color.FromArgb(0x46, 0x46, 0x46), 1.0f))
                e.Graphics.DrawLine(BottomMiddlePen, new Point(0, this.Height - btn_Cancel.Height - 9), new Point(this.Width, this.Height - btn_Cancel.Height - 9));
            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            // Called after the custom drawing, so any Paint handlers draw on top of it.
            base.OnPaint(e);
        }

        /// <summary>
        /// Used only to re-enter SetOSDInfo on the UI thread via Invoke.
        /// </summary>
        public delegate void delegateSetOSDInfo(string osdString);
        /// <summary>
        /// Shared by the three size setters for the same re-entry on the UI thread.
        /// </summary>
        private delegate void delegateChangeSize(uint nSize);
        public void SetOSDInfo(string osdString)
        {
            // When called off the UI thread, Invoke runs this method again on the control's thread
            // and blocks until it finishes.
            if (m_CheckCameraName.InvokeRequired)
            {
                Invoke(new delegateSetOSDInfo(SetOSDInfo), new object[] { osdString });
            }
            else 
            {
                // Expects exactly ten characters, one digit per setting. Any other length is
                // ignored and leaves the controls unchanged.
                if (osdString.Length != 10)
                {
                    return; 
                }

                int nOsdShow = 0;
                int nShowIP = 0;
                int nShowInfoIcon = 0;
                int nShowEvent = 0;
                int nShowIVRule = 0;
                int nShowDateTime = 0;
                int nDateFormat = 0;
                int nTimeFormat = 0;
                int nShowCameraName = 0;
                int nUseDeviceName = 0;

                // Every position is parsed before any control is touched, so one non-digit
                // character anywhere aborts the whole update.
                if (!int.TryParse(osdString[0].ToString(), out nOsdShow))
                {
                    return;
                }
                if (!int.TryParse(osdString[1].ToString(), out nShowIVRule))
                {
                    return;
                }
                if (!int.TryParse(osdString[2].ToString(), out nShowInfoIcon))
                {
                    return;
                }
                if (!int.TryParse(osdString[3].ToString(), out nShowEvent))
                {
                    return;
                }
                if (!int.TryParse(osdString[4].ToString(), out nShowIP))
                {
                    return;
                }
                if (!int.TryParse(osdString[5].ToString(), out nShowDateTime))
                {
                    return;
                }
                if (!int.TryParse(osdString[6].ToString(), out nDateFormat))
                {
                    return;
                }
                if (!int.TryParse(osdString[7].ToString(), out nTimeFormat))
                {
                    return;
                }

                if (!int.TryParse(osdString[8].ToString(), out nShowCameraName))
                {
                    return;
                }

                if (!int.TryParse(osdString[9].ToString(), out nUseDeviceName))
                {
                    return;
                }

                // The digit goes straight in as the combo index, 0 for off and 1 for on.
                m_cbOSD.SelectedIndex = nOsdShow;
                // Only the digit 1 checks a box; every other digit unchecks it.
                m_CheckCameraName.Checked = nShowCameraName == 1 ? true: false;
                m_CheckDateTime.Checked = nShowDateTime == 1 ? true: false;
                m_CheckEventDisplay.Checked = nShowEvent == 1;
                m_CheckInfoIcon.Checked = nShowInfoIcon == 1;
                m_CheckIPAddress.Checked = nShowIP == 1;
                m_CheckIVRules.Checked = nShowIVRule == 1;

                m_CheckUseDeviceName.Checked = nUseDeviceName == 1;

                // Codes 1 to 3 select the matching sample; any other digit falls back to the first
                // format. For example, "1011011100" selects OSD on, checks information icon, event
                // and date/time, and picks date format 1 and time format 1.
                if (nDateFormat >= 1 && nDateFormat <= 3)
                {
                    m_cbDateFormat.SelectedIndex = nDateFormat - 1;
                }
                else
                {
                    m_cbDateFormat.SelectedIndex = 0;
                }

                // Same mapping for time: code 1 or 2 selects that entry, anything else selects
                // index 0.
                if (nTimeFormat >= 1 && nTimeFormat <= 2)
                {
                    m_cbTimeFormat.SelectedIndex = nTimeFormat - 1;
                }
                else
                {
                    m_cbTimeFormat.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Builds the string in the same position order SetOSDInfo reads, so passing the result
        /// back restores the panel. An OSD index other than 1 is written as "0".
        /// </summary>
        public string GetOSDInfo()
        {
            string[] strOSDSet = new string[10];
            strOSDSet[0] = m_cbOSD.SelectedIndex == 1 ? "1" : "0";
            strOSDSet[1] = m_CheckIVRules.Checked ? "1" : "0";
            strOSDSet[2] = m_CheckInfoIcon.Checked ? "1" : "0";
            strOSDSet[3] = m_CheckEventDisplay.Checked ? "1" : "0";
            strOSDSet[4] = m_CheckIPAddress.Checked ? "1" : "0";
            strOSDSet[5] = m_CheckDateTime.Checked ? "1" : "0";
            // Combo indices are written back as one-based format codes, the inverse of the mapping
            // in SetOSDInfo.
            strOSDSet[6] = (m_cbDateFormat.SelectedIndex + 1).ToString();
            strOSDSet[7] = (m_cbTimeFormat.SelectedIndex + 1).ToString();
            strOSDSet[8] = m_CheckCameraName.Checked ? "1" : "0";
            strOSDSet[9] = m_CheckUseDeviceName.Checked ? "1" : "0";

            string strTempOSD = "";
            for (int i = 0; i < strOSDSet.Length; i++)
            {
                if (strOSDSet[i] != null)
                {
                    strTempOSD += strOSDSet[i];
                }
            }
            return strTempOSD;
        }

        /// <summary>
        /// The designer limits this picker to 9 through 30 in steps of 1.
        /// </summary>
        public uint GetTextSize()
        {
            return Convert.ToUInt32(m_TexSizeNumericBtn.GetValue());
        }
        /// <summary>
        /// Uses the same Invoke re-entry as SetOSDInfo when called off the UI thread.
        /// </summary>
        public void SetTextSize(uint nSize)
        {
            if (m_TexSizeNumericBtn.InvokeRequired)
            {
                Invoke(new delegateChangeSize(SetTextSize), new object[] { nSize });
            }
            else
            {
                m_TexSizeNumericBtn.SetValue(Convert.ToDecimal(nSize));
            }
        }
    
        /// <summary>
        /// The designer limits this picker to 1 through 10 in steps of 1.
        /// </summary>
        public uint GetIconSize()
        {
            return Convert.ToUInt32(m_IconSizeNumericBtn.GetValue());
        }
        public void SetIconSize(uint nSize)
        {
            if (m_IconSizeNumericBtn.InvokeRequired)
            {
                Invoke(new delegateChangeSize(SetIconSize), new object[] { nSize });
            }
            else
            {
                m_IconSizeNumericBtn.SetValue(Convert.ToDecimal(nSize));
            }
        }

        /// <summary>
        /// Turns the zero-based selection into the tile size, so index 2 returns 3.
        /// </summary>
        public uint GetMapTileSize()
        {
            return (uint)(m_cbMapTileSize.SelectedIndex + 1);
        }
        /// <summary>
        /// Takes the one-based size, so 1 selects index 0.
        /// </summary>
        public void SetMapTileSize(uint nSize)
        {
            if (m_cbMapTileSize.InvokeRequired)
            {
                Invoke(new delegateChangeSize(SetMapTileSize), new object[] {nSize});
            }
            else
            {
                m_cbMapTileSize.SelectedIndex = (int) nSize - 1;
            }
        }
        /// <summary>
        /// Releases the designer container first, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
            // After base disposal, disposes these child controls one by one and clears each field.
            // The map tile combo is only cleared here.
            if (m_CheckDateTime != null)
            {
                m_CheckDateTime.Dispose();
                m_CheckDateTime = null;
            }

            if (m_CheckUseDeviceName != null)
            {
                m_CheckUseDeviceName.Dispose();
                m_CheckUseDeviceName = null;
            }

            if (m_TexSizeNumericBtn != null)
            {
                m_TexSizeNumericBtn.Dispose();
                m_TexSizeNumericBtn = null;
            }

            if (m_IconSizeNumericBtn != null)
            {
                m_IconSizeNumericBtn.Dispose();
                m_IconSizeNumericBtn = null;
            }

            if (m_cbMapTileSize != null)
            {
                m_cbMapTileSize = null;
            }
        }
#region Component Designer generated code

/// <summary> 
/// Required method for Designer support - do not modify 
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OsdDisplayPannel));
    this.m_CheckCameraName = new CommonCustomControlLib.CustomCheckBoxEx();
    this.m_CheckIPAddress = new CommonCustomControlLib.CustomCheckBoxEx();
    this.m_CheckEventDisplay = new CommonCustomControlLib.CustomCheckBoxEx();
    this.m_CheckInfoIcon = new CommonCustomControlLib.CustomCheckBoxEx();
    this.m_CheckIVRules = new CommonCustomControlLib.CustomCheckBoxEx();
    this.m_cbOSD = new CommonCustomControlLib.CustomComboBoxEx();
    this.m_lbOSD = new System.Windows.Forms.Label();
    this.m_lbOsdDisplay = new System.Windows.Forms.Label();
    this.m_IcoOSD = new System.Windows.Forms.PictureBox();
    this.btn_OK = new CommonCustomControlLib.CustomTextButtonEx();
    this.btn_Cancel = new CommonCustomControlLib.CustomTextButtonEx();
    this.m_lbDateTime = new System.Windows.Forms.Label();
    this.m_cbDateFormat = new CommonCustomControlLib.CustomComboBoxEx();
    this.m_cbTimeFormat = new CommonCustomControlLib.CustomComboBoxEx();
    this.m_lbDate = new System.Windows.Forms.Label();
    this.m_lbtime = new System.Windows.Forms.Label();
    this.m_CheckDateTime = new CommonCustomControlLib.CustomCheckBoxEx();
    this.m_CheckUseDeviceName = new CommonCustomControlLib.CustomCheckBoxEx();
    this.m_TexSizeNumericBtn = new DllSetupViewMan.CustomNumericButton();
    this.m_IconSizeNumericBtn = new DllSetupViewMan.CustomNumericButton();
    this.m_lbIconSize = new System.Windows.Forms.Label();
    this.m_lbTextSize = new System.Windows.Forms.Label();
    this.m_lbTextIconTitle = new System.Windows.Forms.Label();
    this.m_lbMapTileSize = new System.Windows.Forms.Label();
    this.m_lbSize = new System.Windows.Forms.Label();
    this.m_cbMapTileSize = new CommonCustomControlLib.CustomComboBoxEx();
    ((System.ComponentModel.ISupportInitialize)(this.m_cbOSD)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_IcoOSD)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_cbDateFormat)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_cbTimeFormat)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_cbMapTileSize)).BeginInit();
    this.SuspendLayout();
    // 
    // m_CheckCameraName
    // 
    this.m_CheckCameraName.AutoSize = true;
    this.m_CheckCameraName.Font = new System.Drawing.Font("Tahoma", 10F);
    this.m_CheckCameraName.ForeColor = System.Drawing.Color.White;
    this.m_CheckCameraName.Location = new System.Drawing.Point(41, 125);
    this.m_CheckCameraName.Name = "m_CheckCameraName";
    this.m_CheckCameraName.Size = new System.Drawing.Size(113, 21);
    this.m_CheckCameraName.Style = CommonCustomControlLib.CheckBoxType.CheckBoxStyle;
    this.m_CheckCameraName.TabIndex = 9;
    this.m_CheckCameraName.Text = "Camera Name";
    this.m_CheckCameraName.UseVisualStyleBackColor = true;
    // 
    // m_CheckIPAddress
    // 
    this.m_CheckIPAddress.AutoSize = true;
    this.m_CheckIPAddress.Font = new System.Drawing.Font("Tahoma", 10F);
    this.m_CheckIPAddress.ForeColor = System.Drawing.Color.White;
    this.m_CheckIPAddress.Location = new System.Drawing.Point(42, 163);
    this.m_CheckIPAddress.Name = "m_CheckIPAddress";
    this.m_CheckIPAddress.Size = new System.Drawing.Size(91, 21);
    this.m_CheckIPAddress.Style = CommonCustomControlLib.CheckBoxType.CheckBoxStyle;
    this.m_CheckIPAddress.TabIndex = 8;
    this.m_CheckIPAddress.Text = "IP Address";
    this.m_CheckIPAddress.UseVisualStyleBackColor = true;
    // 
    // m_CheckEventDisplay
    // 
    this.m_CheckEventDisplay.AutoSize = true;
    this.m_CheckEventDisplay.Font = new System.Drawing.Font("Tahoma", 10F);
    this.m_CheckEventDisplay.ForeColor = System.Drawing.Color.White;
    this.m_CheckEventDisplay.Location = new System.Drawing.Point(188, 125);
    this.m_CheckEventDisplay.Name = "m_CheckEventDisplay";
    this.m_CheckEventDisplay.Size = new System.Drawing.Size(63, 21);
    this.m_CheckEventDisplay.Style = CommonCustomControlLib.CheckBoxType.CheckBoxStyle;
    this.m_CheckEventDisplay.TabIndex = 7;
    this.m_CheckEventDisplay.Text = "Event";
    this.m_CheckEventDisplay.UseVisualStyleBackColor = true;
    // 
    // m_CheckInfoIcon
    // 
    this.m_CheckInfoIcon.AutoSize = true;
    this.m_CheckInfoIcon.Font = new System.Drawing.Font("Tahoma", 10F);
    this.m_CheckInfoIcon.ForeColor = System.Drawing.Color.White;
    this.m_CheckInfoIcon.Location = new System.Drawing.Point(187, 89);
    this.m_CheckInfoIcon.Name = "m_CheckInfoIcon";
    this.m_CheckInfoIcon.Size = new System.Drawing.Size(129, 21);
    this.m_CheckInfoIcon.Style = CommonCustomControlLib.CheckBoxType.CheckBoxStyle;
    this.m_CheckInfoIcon.TabIndex = 6;
    this.m_CheckInfoIcon.Text = "Information Icon";
    this.m_CheckInfoIcon.UseVisualStyleBackColor = true;
    // 
    // m_CheckIVRules
    // 
    this.m_CheckIVRules.AutoSize = true;
    this.m_CheckIVRules.Font = new System.Drawing.Font("Tahoma", 10F);
    this.m_CheckIVRules.ForeColor = System.Drawing.Color.White;
    this.m_CheckIVRules.Location = new System.Drawing.Point(188, 163);
    this.m_CheckIVRules.Name = "m_CheckIVRules";
    this.m_CheckIVRules.Size = new System.Drawing.Size(75, 21);
    this.m_CheckIVRules.Style = CommonCustomControlLib.CheckBoxType.CheckBoxStyle;
    this.m_CheckIVRules.TabIndex = 5;
    this.m_CheckIVRules.Text = "IV Rules";
    this.m_CheckIVRules.UseVisualStyleBackColor = true;
    // 
    // m_cbOSD
    // 
    this.m_cbOSD.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbOSD.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbOSD.BackgroundImageSet1")))};
    this.m_cbOSD.Direction = CommonCustomControlLib.DropDownAreaDirection.DownArea;
    this.m_cbOSD.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbOSD.DropDownAreaImageSet")))};
    this.m_cbOSD.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
    this.m_cbOSD.EditAbleIndex = 0;
    this.m_cbOSD.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
    this.m_cbOSD.HorizontalMargin = 10;
    this.m_cbOSD.Location = new System.Drawing.Point(46, 57);
    this.m_cbOSD.Name = "m_cbOSD";
    this.m_cbOSD.nMaxDefaultViewer = 0;
    this.m_cbOSD.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbOSD.ScrollAreaImage")));
    this.m_cbOSD.SearchEnabled = true;
    this.m_cbOSD.SelectedIndex = 0;
    this.m_cbOSD.Size = new System.Drawing.Size(68, 24);
    this.m_cbOSD.Style = CommonCustomControlLib.ComboBoxType.ComboBoxStyle;
    this.m_cbOSD.TabIndex = 4;
    this.m_cbOSD.TabStop = false;
    this.m_cbOSD.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbOSD.ThumbBottomImage")));
    this.m_cbOSD.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbOSD.ThumbBottomSpanImage")));
    this.m_cbOSD.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbOSD.ThumbMiddleImage")));
    this.m_cbOSD.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbOSD.ThumbTopImage")));
    this.m_cbOSD.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbOSD.ThumbTopSpanImage")));
    // 
    // m_lbOSD
    // 
    this.m_lbOSD.AutoSize = true;
    this.m_lbOSD.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbOSD.ForeColor = System.Drawing.Color.White;
    this.m_lbOSD.Location = new System.Drawing.Point(9, 61);
    this.m_lbOSD.Name = "m_lbOSD";
    this.m_lbOSD.Size = new System.Drawing.Size(31, 14);
    this.m_lbOSD.TabIndex = 3;
    this.m_lbOSD.Text = "OSD";
    // 
    // m_lbOsdDisplay
    // 
    this.m_lbOsdDisplay.AutoSize = true;
    this.m_lbOsdDisplay.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbOsdDisplay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
    this.m_lbOsdDisplay.Location = new System.Drawing.Point(46, 17);
    this.m_lbOsdDisplay.Name = "m_lbOsdDisplay";
    this.m_lbOsdDisplay.Size = new System.Drawing.Size(107, 19);
    this.m_lbOsdDisplay.TabIndex = 2;
    this.m_lbOsdDisplay.Text = "OSD Display";
    // 
    // m_IcoOSD
    // 
    this.m_IcoOSD.Image = global::VirtualMatrixControl.Properties.Resources.icon_osd_color;
    this.m_IcoOSD.Location = new System.Drawing.Point(11, 15);
    this.m_IcoOSD.Name = "m_IcoOSD";
    this.m_IcoOSD.Size = new System.Drawing.Size(29, 25);
    this.m_IcoOSD.TabIndex = 1;
    this.m_IcoOSD.TabStop = false;
    // 
    // btn_OK
    // 
    this.btn_OK.ButtonState = CommonCustomControlLib.CustomButtonEx.State.Normal;
    this.btn_OK.ButtonToggled = false;
    this.btn_OK.Font = new System.Drawing.Font("Tahoma", 9F);
    this.btn_OK.Location = new System.Drawing.Point(86, 466);
    this.btn_OK.ManualStateChange = false;
    this.btn_OK.MaximumSize = new System.Drawing.Size(87, 25);
    this.btn_OK.Name = "btn_OK";
    this.btn_OK.Size = new System.Drawing.Size(87, 25);
    this.btn_OK.Style = CommonCustomControlLib.ButtonType.BlackButtonStyle;
    this.btn_OK.TabIndex = 35;
    this.btn_OK.Text = "OK";
    this.btn_OK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.btn_OK.TextBounds = new System.Drawing.Rectangle(0, 5, 29, 12);
    this.btn_OK.TransparentColor = System.Drawing.Color.Empty;
    this.btn_OK.UseVisualStyleBackColor = true;
    // 
    // btn_Cancel
    // 
    this.btn_Cancel.ButtonState = CommonCustomControlLib.CustomButtonEx.State.Normal;
    this.btn_Cancel.ButtonToggled = false;
    this.btn_Cancel.Font = new System.Drawing.Font("Tahoma", 9F);
    this.btn_Cancel.Location = new System.Drawing.Point(195, 466);
    this.btn_Cancel.ManualStateChange = false;
    this.btn_Cancel.MaximumSize = new System.Drawing.Size(87, 25);
    this.btn_Cancel.Name = "btn_Cancel";
    this.btn_Cancel.Size = new System.Drawing.Size(87, 25);
    this.btn_Cancel.Style = CommonCustomControlLib.ButtonType.BlackButtonStyle;
    this.btn_Cancel.TabIndex = 36;
    this.btn_Cancel.Text = "Cancel";
    this.btn_Cancel.TextBounds = new System.Drawing.Rectangle(0, 5, 29, 12);
    this.btn_Cancel.TransparentColor = System.Drawing.Color.Empty;
    this.btn_Cancel.UseVisualStyleBackColor = true;
    // 
    // m_lbDateTime
    // 
    this.m_lbDateTime.AutoSize = true;
    this.m_lbDateTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbDateTime.ForeColor = System.Drawing.Color.White;
    this.m_lbDateTime.Location = new System.Drawing.Point(7, 229);
    this.m_lbDateTime.Name = "m_lbDateTime";
    this.m_lbDateTime.Size = new System.Drawing.Size(65, 14);
    this.m_lbDateTime.TabIndex = 37;
    this.m_lbDateTime.Text = "Date/Time";
    // 
    // m_cbDateFormat
    // 
    this.m_cbDateFormat.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbDateFormat.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbDateFormat.BackgroundImageSet1")))};
    this.m_cbDateFormat.Direction = CommonCustomControlLib.DropDownAreaDirection.DownArea;
    this.m_cbDateFormat.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbDateFormat.DropDownAreaImageSet")))};
    this.m_cbDateFormat.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
    this.m_cbDateFormat.EditAbleIndex = 0;
    this.m_cbDateFormat.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
    this.m_cbDateFormat.HorizontalMargin = 10;
    this.m_cbDateFormat.Location = new System.Drawing.Point(115, 254);
    this.m_cbDateFormat.Name = "m_cbDateFormat";
    this.m_cbDateFormat.nMaxDefaultViewer = 0;
    this.m_cbDateFormat.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbDateFormat.ScrollAreaImage")));
    this.m_cbDateFormat.SearchEnabled = true;
    this.m_cbDateFormat.SelectedIndex = 0;
    this.m_cbDateFormat.Size = new System.Drawing.Size(120, 24);
    this.m_cbDateFormat.Style = CommonCustomControlLib.ComboBoxType.ComboBoxStyle;
    this.m_cbDateFormat.TabIndex = 38;
    this.m_cbDateFormat.TabStop = false;
    this.m_cbDateFormat.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbDateFormat.ThumbBottomImage")));
    this.m_cbDateFormat.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbDateFormat.ThumbBottomSpanImage")));
    this.m_cbDateFormat.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbDateFormat.ThumbMiddleImage")));
    this.m_cbDateFormat.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbDateFormat.ThumbTopImage")));
    this.m_cbDateFormat.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbDateFormat.ThumbTopSpanImage")));
    // 
    // m_cbTimeFormat
    // 
    this.m_cbTimeFormat.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbTimeFormat.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbTimeFormat.BackgroundImageSet1")))};
    this.m_cbTimeFormat.Direction = CommonCustomControlLib.DropDownAreaDirection.DownArea;
    this.m_cbTimeFormat.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbTimeFormat.DropDownAreaImageSet")))};
    this.m_cbTimeFormat.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
    this.m_cbTimeFormat.EditAbleIndex = 0;
    this.m_cbTimeFormat.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
    this.m_cbTimeFormat.HorizontalMargin = 10;
    this.m_cbTimeFormat.Location = new System.Drawing.Point(116, 290);
    this.m_cbTimeFormat.Name = "m_cbTimeFormat";
    this.m_cbTimeFormat.nMaxDefaultViewer = 0;
    this.m_cbTimeFormat.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbTimeFormat.ScrollAreaImage")));
    this.m_cbTimeFormat.SearchEnabled = true;
    this.m_cbTimeFormat.SelectedIndex = 0;
    this.m_cbTimeFormat.Size = new System.Drawing.Size(92, 24);
    this.m_cbTimeFormat.Style = CommonCustomControlLib.ComboBoxType.ComboBoxStyle;
    this.m_cbTimeFormat.TabIndex = 39;
    this.m_cbTimeFormat.TabStop = false;
    this.m_cbTimeFormat.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbTimeFormat.ThumbBottomImage")));
    this.m_cbTimeFormat.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbTimeFormat.ThumbBottomSpanImage")));
    this.m_cbTimeFormat.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbTimeFormat.ThumbMiddleImage")));
    this.m_cbTimeFormat.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbTimeFormat.ThumbTopImage")));
    this.m_cbTimeFormat.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbTimeFormat.ThumbTopSpanImage")));
    // 
    // m_lbDate
    // 
    this.m_lbDate.AutoSize = true;
    this.m_lbDate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbDate.ForeColor = System.Drawing.Color.White;
    this.m_lbDate.Location = new System.Drawing.Point(38, 257);
    this.m_lbDate.Name = "m_lbDate";
    this.m_lbDate.Size = new System.Drawing.Size(65, 14);
    this.m_lbDate.TabIndex = 40;
    this.m_lbDate.Text = "Date Type";
    // 
    // m_lbtime
    // 
    this.m_lbtime.AutoSize = true;
    this.m_lbtime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbtime.ForeColor = System.Drawing.Color.White;
    this.m_lbtime.Location = new System.Drawing.Point(39, 294);
    this.m_lbtime.Name = "m_lbtime";
    this.m_lbtime.Size = new System.Drawing.Size(66, 14);
    this.m_lbtime.TabIndex = 41;
    this.m_lbtime.Text = "Time Type";
    // 
    // m_CheckDateTime
    // 
    this.m_CheckDateTime.AutoSize = true;
    this.m_CheckDateTime.Font = new System.Drawing.Font("Tahoma", 10F);
    this.m_CheckDateTime.ForeColor = System.Drawing.Color.White;
    this.m_CheckDateTime.Location = new System.Drawing.Point(42, 89);
    this.m_CheckDateTime.Name = "m_CheckDateTime";
    this.m_CheckDateTime.Size = new System.Drawing.Size(90, 21);
    this.m_CheckDateTime.Style = CommonCustomControlLib.CheckBoxType.CheckBoxStyle;
    this.m_CheckDateTime.TabIndex = 42;
    this.m_CheckDateTime.Text = "Date/Time";
    this.m_CheckDateTime.UseVisualStyleBackColor = true;
    // 
    // m_CheckUseDeviceName
    // 
    this.m_CheckUseDeviceName.AutoSize = true;
    this.m_CheckUseDeviceName.Font = new System.Drawing.Font("Tahoma", 10F);
    this.m_CheckUseDeviceName.ForeColor = System.Drawing.Color.White;
    this.m_CheckUseDeviceName.Location = new System.Drawing.Point(42, 197);
    this.m_CheckUseDeviceName.Name = "m_CheckUseDeviceName";
    this.m_CheckUseDeviceName.Size = new System.Drawing.Size(221, 21);
    this.m_CheckUseDeviceName.Style = CommonCustomControlLib.CheckBoxType.CheckBoxStyle;
    this.m_CheckUseDeviceName.TabIndex = 43;
    this.m_CheckUseDeviceName.Text = "디바이스에서 설정한 이름 사용";
    this.m_CheckUseDeviceName.UseVisualStyleBackColor = true;
    // 
    // m_TexSizeNumericBtn
    // 
    this.m_TexSizeNumericBtn.DecimalPlaces = 0;
    this.m_TexSizeNumericBtn.Increment = new decimal(new int[] {
        1,
        0,
        0,
        0});
    this.m_TexSizeNumericBtn.Location = new System.Drawing.Point(99, 349);
    this.m_TexSizeNumericBtn.Maximum = new decimal(new int[] {
        30,
        0,
        0,
        0});
    this.m_TexSizeNumericBtn.Minimum = new decimal(new int[] {
        9,
        0,
        0,
        0});
    this.m_TexSizeNumericBtn.Name = "m_TexSizeNumericBtn";
    this.m_TexSizeNumericBtn.ReadOnly = false;
    this.m_TexSizeNumericBtn.Size = new System.Drawing.Size(54, 30);
    this.m_TexSizeNumericBtn.TabIndex = 44;
    // 
    // m_IconSizeNumericBtn
    // 
    this.m_IconSizeNumericBtn.DecimalPlaces = 0;
    this.m_IconSizeNumericBtn.Increment = new decimal(new int[] {
        1,
        0,
        0,
        0});
    this.m_IconSizeNumericBtn.Location = new System.Drawing.Point(99, 386);
    this.m_IconSizeNumericBtn.Maximum = new decimal(new int[] {
        10,
        0,
        0,
        0});
    this.m_IconSizeNumericBtn.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
    this.m_IconSizeNumericBtn.Name = "m_IconSizeNumericBtn";
    this.m_IconSizeNumericBtn.ReadOnly = false;
    this.m_IconSizeNumericBtn.Size = new System.Drawing.Size(54, 30);
    this.m_IconSizeNumericBtn.TabIndex = 45;
    // 
    // m_lbIconSize
    // 
    this.m_lbIconSize.AutoSize = true;
    this.m_lbIconSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbIconSize.ForeColor = System.Drawing.Color.White;
    this.m_lbIconSize.Location = new System.Drawing.Point(34, 390);
    this.m_lbIconSize.Name = "m_lbIconSize";
    this.m_lbIconSize.Size = new System.Drawing.Size(56, 14);
    this.m_lbIconSize.TabIndex = 46;
    this.m_lbIconSize.Text = "Icon Size";
    // 
    // m_lbTextSize
    // 
    this.m_lbTextSize.AutoSize = true;
    this.m_lbTextSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbTextSize.ForeColor = System.Drawing.Color.White;
    this.m_lbTextSize.Location = new System.Drawing.Point(32, 353);
    this.m_lbTextSize.Name = "m_lbTextSize";
    this.m_lbTextSize.Size = new System.Drawing.Size(58, 14);
    this.m_lbTextSize.TabIndex = 47;
    this.m_lbTextSize.Text = "Text Size";
    // 
    // m_lbTextIconTitle
    // 
    this.m_lbTextIconTitle.AutoSize = true;
    this.m_lbTextIconTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbTextIconTitle.ForeColor = System.Drawing.Color.White;
    this.m_lbTextIconTitle.Location = new System.Drawing.Point(7, 325);
    this.m_lbTextIconTitle.Name = "m_lbTextIconTitle";
    this.m_lbTextIconTitle.Size = new System.Drawing.Size(95, 14);
    this.m_lbTextIconTitle.TabIndex = 48;
    this.m_lbTextIconTitle.Text = "Text / Icon Size";
    // 
    // m_lbMapTileSize
    // 
    this.m_lbMapTileSize.AutoSize = true;
    this.m_lbMapTileSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbMapTileSize.ForeColor = System.Drawing.Color.White;
    this.m_lbMapTileSize.Location = new System.Drawing.Point(10, 417);
    this.m_lbMapTileSize.Name = "m_lbMapTileSize";
    this.m_lbMapTileSize.Size = new System.Drawing.Size(118, 14);
    this.m_lbMapTileSize.TabIndex = 49;
    this.m_lbMapTileSize.Text = "Map Layout Tile Size";
    // 
    // m_lbSize
    // 
    this.m_lbSize.AutoSize = true;
    this.m_lbSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
    this.m_lbSize.ForeColor = System.Drawing.Color.White;
    this.m_lbSize.Location = new System.Drawing.Point(34, 437);
    this.m_lbSize.Name = "m_lbSize";
    this.m_lbSize.Size = new System.Drawing.Size(28, 14);
    this.m_lbSize.TabIndex = 50;
    this.m_lbSize.Text = "Size";
    // 
    // m_cbMapTileSize
    // 
    this.m_cbMapTileSize.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbMapTileSize.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbMapTileSize.BackgroundImageSet1")))};
    this.m_cbMapTileSize.Direction = CommonCustomControlLib.DropDownAreaDirection.DownArea;
    this.m_cbMapTileSize.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbMapTileSize.DropDownAreaImageSet")))};
    this.m_cbMapTileSize.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
    this.m_cbMapTileSize.EditAbleIndex = 0;
    this.m_cbMapTileSize.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
    this.m_cbMapTileSize.HorizontalMargin = 10;
    this.m_cbMapTileSize.Location = new System.Drawing.Point(69, 435);
    this.m_cbMapTileSize.Name = "m_cbMapTileSize";
    this.m_cbMapTileSize.nMaxDefaultViewer = 0;
    this.m_cbMapTileSize.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbMapTileSize.ScrollAreaImage")));
    this.m_cbMapTileSize.SearchEnabled = true;
    this.m_cbMapTileSize.SelectedIndex = 0;
    this.m_cbMapTileSize.Size = new System.Drawing.Size(92, 24);
    this.m_cbMapTileSize.Style = CommonCustomControlLib.ComboBoxType.ComboBoxStyle;
    this.m_cbMapTileSize.TabIndex = 51;
    this.m_cbMapTileSize.TabStop = false;
    this.m_cbMapTileSize.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbMapTileSize.ThumbBottomImage")));
    this.m_cbMapTileSize.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbMapTileSize.ThumbBottomSpanImage")));
    this.m_cbMapTileSize.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbMapTileSize.ThumbMiddleImage")));
    this.m_cbMapTileSize.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbMapTileSize.ThumbTopImage")));
    this.m_cbMapTileSize.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbMapTileSize.ThumbTopSpanImage")));
    // 
    // OsdDisplayPannel
    // 
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
    this.Controls.Add(this.m_cbMapTileSize);
    this.Controls.Add(this.m_lbSize);
    this.Controls.Add(this.m_lbMapTileSize);
    this.Controls.Add(this.m_lbTextIconTitle);
    this.Controls.Add(this.m_lbTextSize);
    this.Controls.Add(this.m_lbIconSize);
    this.Controls.Add(this.m_IconSizeNumericBtn);
    this.Controls.Add(this.m_TexSizeNumericBtn);
    this.Controls.Add(this.m_CheckUseDeviceName);
    this.Controls.Add(this.m_CheckDateTime);
    this.Controls.Add(this.m_lbtime);
    this.Controls.Add(this.m_lbDate);
    this.Controls.Add(this.m_cbTimeFormat);
    this.Controls.Add(this.m_cbDateFormat);
    this.Controls.Add(this.m_lbDateTime);
    this.Controls.Add(this.m_CheckCameraName);
    this.Controls.Add(this.m_CheckIPAddress);
    this.Controls.Add(this.m_CheckEventDisplay);
    this.Controls.Add(this.m_CheckInfoIcon);
    this.Controls.Add(this.m_CheckIVRules);
    this.Controls.Add(this.m_cbOSD);
    this.Controls.Add(this.m_lbOSD);
    this.Controls.Add(this.m_lbOsdDisplay);
    this.Controls.Add(this.m_IcoOSD);
    this.Controls.Add(this.btn_OK);
    this.Controls.Add(this.btn_Cancel);
    this.Name = "OsdDisplayPannel";
    this.Size = new System.Drawing.Size(400, 496);
    ((System.ComponentModel.ISupportInitialize)(this.m_cbOSD)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_IcoOSD)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_cbDateFormat)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_cbTimeFormat)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_cbMapTileSize)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();

}

#endregion

private CommonCustomControlLib.CustomCheckBoxEx m_CheckCameraName;
private CommonCustomControlLib.CustomCheckBoxEx m_CheckIPAddress;
private CommonCustomControlLib.CustomCheckBoxEx m_CheckEventDisplay;
private CommonCustomControlLib.CustomCheckBoxEx m_CheckInfoIcon;
private CommonCustomControlLib.CustomCheckBoxEx m_CheckIVRules;
private CommonCustomControlLib.CustomComboBoxEx m_cbOSD;
private System.Windows.Forms.Label m_lbOSD;
private System.Windows.Forms.Label m_lbOsdDisplay;
private System.Windows.Forms.PictureBox m_IcoOSD;
/// <summary>
/// Public, unlike the other controls, so code outside this panel can reach the OK and Cancel
/// buttons.
/// </summary>
public CommonCustomControlLib.CustomTextButtonEx btn_Cancel;
public CommonCustomControlLib.CustomTextButtonEx btn_OK;
/// <summary>
/// Disposed in Dispose only when it is not null.
/// </summary>
private System.ComponentModel.IContainer components;
private System.Windows.Forms.Label m_lbDateTime;
private CommonCustomControlLib.CustomComboBoxEx m_cbDateFormat;
private CommonCustomControlLib.CustomComboBoxEx m_cbTimeFormat;
private System.Windows.Forms.Label m_lbDate;
private System.Windows.Forms.Label m_lbtime;
private CommonCustomControlLib.CustomCheckBoxEx m_CheckDateTime;
private CommonCustomControlLib.CustomCheckBoxEx m_CheckUseDeviceName;
/// <summary>
/// Read and written through GetTextSize and SetTextSize, and repositioned by SetLanguage next to
/// the text size label.
/// </summary>
private DllSetupViewMan.CustomNumericButton m_TexSizeNumericBtn;
private DllSetupViewMan.CustomNumericButton m_IconSizeNumericBtn;
private System.Windows.Forms.Label m_lbIconSize;
private System.Windows.Forms.Label m_lbTextSize;
private System.Windows.Forms.Label m_lbTextIconTitle;
private System.Windows.Forms.Label m_lbMapTileSize;
private System.Windows.Forms.Label m_lbSize;
/// <summary>
/// Holds the three tile size entries added in the constructor; the selection is read and set
/// through the map tile size accessors.
/// </summary>
private CommonCustomControlLib.CustomComboBoxEx m_cbMapTileSize;
    }
}
