// Stand-in for DllSetupViewMan (the maker's setup-view library, not available): the numeric spin control of the OSD panel.
using System;
using System.Windows.Forms;

namespace DllSetupViewMan
{
    /// <summary>
    /// Keeps a value between Minimum and Maximum, stepped by Increment with its up and down
    /// buttons (m_numValue).
    /// </summary>
    public class CustomNumericButton : UserControl
    {
        private NumericUpDown m_numValue = new NumericUpDown();

        public CustomNumericButton()
        {
            m_numValue.Name = "m_numValue";
            m_numValue.Dock = DockStyle.Fill;
            Controls.Add(m_numValue);
        }

        public int DecimalPlaces
        {
            get { return m_numValue.DecimalPlaces; }
            set { m_numValue.DecimalPlaces = value; }
        }

        public decimal Increment
        {
            get { return m_numValue.Increment; }
            set { m_numValue.Increment = value; }
        }

        public decimal Maximum
        {
            get { return m_numValue.Maximum; }
            set { m_numValue.Maximum = value; }
        }

        public decimal Minimum
        {
            get { return m_numValue.Minimum; }
            set { m_numValue.Minimum = value; }
        }

        public bool ReadOnly
        {
            get { return m_numValue.ReadOnly; }
            set { m_numValue.ReadOnly = value; }
        }

        public decimal GetValue()
        {
            return m_numValue.Value;
        }

        public void SetValue(decimal decValue)
        {
            m_numValue.Value = Math.Max(Minimum, Math.Min(Maximum, decValue));
        }
    }
}
