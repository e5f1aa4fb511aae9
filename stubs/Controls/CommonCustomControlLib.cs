// Stand-in for CommonCustomControlLib (the maker's control library, not available): the drop-down list, buttons and check box the panels use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonCustomControlLib
{
    public enum DropDownAreaDirection
    {
        DownArea,
    }

    public enum ComboBoxType
    {
        ComboBoxStyle,
    }

    public enum CheckBoxType
    {
        CheckBoxStyle,
    }

    public enum ButtonType
    {
        BlackButtonStyle,
    }

    /// <summary>
    /// A drop-down list. SelectionChanged is raised when the selected index changes, by code or by
    /// the user; setting the index it already has raises nothing. An index outside the list is
    /// ignored, -1 clears the selection. Editing the list (Add, Clear, RemoveAt, ReplaceText) keeps
    /// the selected item, or clears it when it is removed, and raises nothing.
    /// </summary>
    public class CustomComboBoxEx : UserControl, ISupportInitialize
    {
        private ComboBox m_cbList = new ComboBox();
        private int m_nSelected = -1;
        private int m_nUpdate = 0;

        public event EventHandler SelectionChanged;

        public CustomComboBoxEx()
        {
            m_cbList.Name = "m_cbList";
            m_cbList.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbList.Dock = DockStyle.Fill;
            m_cbList.SelectedIndexChanged += m_cbList_SelectedIndexChanged;
            Controls.Add(m_cbList);
        }

        public Image[] BackgroundImageSet { get; set; }
        public Image[] DropDownAreaImageSet { get; set; }
        public Color[] DropDownListColor { get; set; }
        public Color[] ForeColorSet { get; set; }
        public int EditAbleIndex { get; set; }
        public int HorizontalMargin { get; set; }
        public int nMaxDefaultViewer { get; set; }
        public Image ScrollAreaImage { get; set; }
        public Image ThumbBottomImage { get; set; }
        public Image ThumbBottomSpanImage { get; set; }
        public Image ThumbMiddleImage { get; set; }
        public Image ThumbTopImage { get; set; }
        public Image ThumbTopSpanImage { get; set; }
        public bool SearchEnabled { get; set; }
        public DropDownAreaDirection Direction { get; set; }
        public ComboBoxType Style { get; set; }

        public int Count
        {
            get { return m_cbList.Items.Count; }
        }

        public int SelectedIndex
        {
            get { return m_nSelected; }
            set
            {
                if (value < -1 || value >= m_cbList.Items.Count)
                    return;
                m_nUpdate++;
                m_cbList.SelectedIndex = value;
                m_nUpdate--;
                SetSelected(value);
            }
        }

        /// <summary>
        /// The text of the selected item, or "" when none is selected. Setting it selects the first
        /// item with that text, or clears the selection when no item has it.
        /// </summary>
        public string SelectedText
        {
            get { return m_nSelected < 0 ? "" : m_cbList.Items[m_nSelected].ToString(); }
            set
            {
                int nFind = -1;
                for (int i = 0; i < m_cbList.Items.Count && nFind < 0; i++)
                {
                    if (m_cbList.Items[i].ToString() == value)
                        nFind = i;
                }
                SelectedIndex = nFind;
            }
        }

        public void Add(object item)
        {
            EditList(() => m_cbList.Items.Add(item), m_nSelected);
        }

        public void Clear()
        {
            EditList(() => m_cbList.Items.Clear(), -1);
        }

        public void RemoveAt(int nIndex)
        {
            int nSelected = m_nSelected;
            if (nSelected == nIndex)
                nSelected = -1;
            else if (nSelected > nIndex)
                nSelected--;
            EditList(() => m_cbList.Items.RemoveAt(nIndex), nSelected);
        }

        public void ReplaceText(int nIndex, string strText)
        {
            EditList(() => m_cbList.Items[nIndex] = strText, m_nSelected);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void EditList(Action edit, int nSelected)
        {
            m_nUpdate++;
            edit();
            m_cbList.SelectedIndex = nSelected;
            m_nUpdate--;
            m_nSelected = nSelected;
        }

        private void SetSelected(int nIndex)
        {
            if (nIndex == m_nSelected)
                return;
            m_nSelected = nIndex;
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        private void m_cbList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_nUpdate == 0)
                SetSelected(m_cbList.SelectedIndex);
        }
    }

    /// <summary>
    /// A button drawn from an image set; the fourth image is its icon.
    /// </summary>
    public class CustomButtonEx : Button
    {
        public enum State
        {
            Normal,
        }

        private Image[] m_arrImage;
        private string m_strToolTipText = "";
        private ToolTip m_ToolTip = new ToolTip();

        public Image[] BackgroundImageSet
        {
            get { return m_arrImage; }
            set
            {
                m_arrImage = value;
                Image = (value != null && value.Length > 3) ? value[3] : null;
            }
        }

        public string ToolTipText
        {
            get { return m_strToolTipText; }
            set
            {
                m_strToolTipText = value;
                m_ToolTip.SetToolTip(this, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_ToolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A text button that raises BtnClick when clicked.
    /// </summary>
    public class CustomTextButtonEx : CustomButtonEx
    {
        public event EventHandler BtnClick;

        public State ButtonState { get; set; }
        public bool ButtonToggled { get; set; }
        public bool ManualStateChange { get; set; }
        public ButtonType Style { get; set; }
        public Rectangle TextBounds { get; set; }
        public Color TransparentColor { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (BtnClick != null)
                BtnClick(this, e);
        }
    }

    public class CustomCheckBoxEx : CheckBox
    {
        public CheckBoxType Style { get; set; }
    }
}
