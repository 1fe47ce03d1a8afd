using System.Drawing;

namespace telraLor
{
    partial class BarGraph
    {
        /// <summary>
        /// One bar: its value, colour, label and tooltip, and the good range it is judged by. A bar
        /// counts (IsValid) once a value was set.
        /// </summary>
        private class Bar
        {
            private double m_value;

            public double Value
            {
                get { return m_value; }
                set { m_value = value; IsValid = true; }
            }

            public bool IsValid { get; private set; }
            public Color Color { get; set; } = Color.Gray;
            public string Label { get; set; } = string.Empty;
            public string ToolTip { get; set; } = string.Empty;
            public double MinGood { get; set; }
            public double MaxGood { get; set; }
        }
    }
}
