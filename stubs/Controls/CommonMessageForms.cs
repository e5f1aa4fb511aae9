// Stand-in for CommonMessageForms (the maker's control library, not available): the message, question and input dialogs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonMessageForms
{
    // Questioin and QUESTION are one value (both mean the question icon).
    public enum MSG_IMAGE_TYPE
    {
        MSG_WARNNING,
        Questioin,
        QUESTION = Questioin,
    }

    public enum MSG_FORM_TYPE
    {
        CommonMessage,
        YESNO,
    }

    /// <summary>
    /// A dialog with an icon, a message and an OK button (m_btnOK) that answers DialogResult.OK.
    /// The title is also the message until MessageText is set.
    /// </summary>
    public class OneBtnForm : Form
    {
        internal Label m_lbMessage = new Label();
        internal Button m_btnOK = new Button();
        private Screen m_ParentScreen;

        public OneBtnForm(string strTitle, MSG_IMAGE_TYPE nImageType)
        {
            Text = strTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 140);

            PictureBox picIcon = new PictureBox();
            picIcon.Name = "m_picIcon";
            picIcon.Location = new Point(12, 16);
            picIcon.Size = new Size(32, 32);
            picIcon.Image = (nImageType == MSG_IMAGE_TYPE.MSG_WARNNING ? SystemIcons.Warning : SystemIcons.Question).ToBitmap();

            m_lbMessage.Name = "m_lbMessage";
            m_lbMessage.Location = new Point(56, 16);
            m_lbMessage.Size = new Size(272, 40);
            m_lbMessage.Text = strTitle;

            m_btnOK.Name = "m_btnOK";
            m_btnOK.Text = "OK";
            m_btnOK.Location = new Point(248, 104);
            m_btnOK.Size = new Size(80, 25);
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnOK.Click += m_btnOK_Click;
            AcceptButton = m_btnOK;

            Controls.Add(picIcon);
            Controls.Add(m_lbMessage);
            Controls.Add(m_btnOK);
        }

        public string MessageText
        {
            get { return m_lbMessage.Text; }
            set { m_lbMessage.Text = value; }
        }

        /// <summary>
        /// The screen the form is centred on.
        /// </summary>
        public Screen ParentScreeen
        {
            get { return m_ParentScreen; }
            set
            {
                m_ParentScreen = value;
                if (value == null)
                    return;
                Rectangle rc = value.WorkingArea;
                StartPosition = FormStartPosition.Manual;
                Location = new Point(rc.X + (rc.Width - Width) / 2, rc.Y + (rc.Height - Height) / 2);
            }
        }

        // A form opened with Show is not closed by the button's DialogResult, so it closes itself.
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            if (!Modal)
                Close();
        }
    }

    /// <summary>
    /// A question with OK (m_btnOK, DialogResult.OK) and Cancel (m_btnCancel, DialogResult.Cancel),
    /// captioned Yes and No for MSG_FORM_TYPE.YESNO.
    /// </summary>
    public class TwoBtnForm : OneBtnForm
    {
        internal Button m_btnCancel = new Button();

        public TwoBtnForm(string strTitle, MSG_IMAGE_TYPE nImageType, MSG_FORM_TYPE nFormType)
            : this(strTitle, nImageType, nFormType, null)
        {
        }

        public TwoBtnForm(string strTitle, MSG_IMAGE_TYPE nImageType, MSG_FORM_TYPE nFormType, Screen parentScreen)
            : base(strTitle, nImageType)
        {
            bool bYesNo = nFormType == MSG_FORM_TYPE.YESNO;
            m_btnOK.Text = bYesNo ? "Yes" : "OK";
            m_btnOK.Left -= 90;

            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.Text = bYesNo ? "No" : "Cancel";
            m_btnCancel.Location = new Point(248, 104);
            m_btnCancel.Size = m_btnOK.Size;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = m_btnCancel;
            Controls.Add(m_btnCancel);

            ParentScreeen = parentScreen;
        }
    }

    /// <summary>
    /// Asks for a monitor number (m_numMonitor, from 1); nMonitorIndex is the number chosen.
    /// </summary>
    public class MonitorImportForm : TwoBtnForm
    {
        private NumericUpDown m_numMonitor = new NumericUpDown();

        public MonitorImportForm(string strTitle, MSG_IMAGE_TYPE nImageType, Screen parentScreen)
            : base(strTitle, nImageType, MSG_FORM_TYPE.CommonMessage, parentScreen)
        {
            m_numMonitor.Name = "m_numMonitor";
            m_numMonitor.Location = new Point(56, 64);
            m_numMonitor.Size = new Size(80, 21);
            m_numMonitor.Minimum = 1;
            m_numMonitor.Maximum = 256;
            Controls.Add(m_numMonitor);
            ActiveControl = m_numMonitor;
        }

        public int nMonitorIndex
        {
            get { return (int)m_numMonitor.Value; }
        }
    }

    /// <summary>
    /// Asks for a name (m_txtPath); FilePath is the text typed. A length above 0 limits it.
    /// </summary>
    public class FilePathForm : TwoBtnForm
    {
        private TextBox m_txtPath = new TextBox();

        public FilePathForm(string strTitle, MSG_IMAGE_TYPE nImageType, int nMaxLength, Screen parentScreen)
            : base(strTitle, nImageType, MSG_FORM_TYPE.CommonMessage, parentScreen)
        {
            m_lbMessage.Size = new Size(272, 20);
            m_txtPath.Name = "m_txtPath";
            m_txtPath.Location = new Point(56, 44);
            m_txtPath.Size = new Size(272, 21);
            if (nMaxLength > 0)
                m_txtPath.MaxLength = nMaxLength;
            Controls.Add(m_txtPath);
            ActiveControl = m_txtPath;
        }

        public string FilePath
        {
            get { return m_txtPath.Text; }
        }
    }
}
