using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Chooses which side of the press a view shows: both sides together, the gear side, the
    /// operator (mechanical) side, or, where the view allows it, the two sides split. A side is
    /// offered only when the job's colour bar has patches of the view's patch type on it; a job
    /// without side information (not a vision job) offers Both only.
    /// </summary>
    public class OperatorGearSelector : UserControl
    {
        private readonly FlowLayoutPanel buttonPanel;
        private readonly List<PressSideType> m_items = new List<PressSideType>();
        private readonly List<RadioButton> m_buttons = new List<RadioButton>();
        private PressSideType m_selectedSide = PressSideType.Both;
        private bool m_allowSplitOption;
        private int m_buttonHeight = 24;
        private bool m_updating;

        public event EventHandler SelectionChanged;

        public OperatorGearSelector()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = Padding.Empty };
            Controls.Add(buttonPanel);
            Size = new Size(260, 28);
            setItems(new[] { PressSideType.Both });
        }

        /// <summary>
        /// Whether Split (both sides side by side) is offered when the job has both sides.
        /// </summary>
        public bool AllowSplitOption
        {
            get { return m_allowSplitOption; }
            set
            {
                m_allowSplitOption = value;
                if (value && m_items.Contains(PressSideType.Gear) && m_items.Contains(PressSideType.Operator) && !m_items.Contains(PressSideType.Split))
                    setItems(m_items.Concat(new[] { PressSideType.Split }).ToArray());
                else if (!value && m_items.Contains(PressSideType.Split))
                    setItems(m_items.Where(s => s != PressSideType.Split).ToArray());
            }
        }

        public int ItemCount
        {
            get { return m_items.Count; }
        }

        public PressSideType ItemAtIndex(int index)
        {
            return m_items[index];
        }

        /// <summary>
        /// Position of the side among the offered ones, or -1 when it is not offered.
        /// </summary>
        public int IndexOfItem(PressSideType side)
        {
            return m_items.IndexOf(side);
        }

        /// <summary>
        /// The side shown. Setting a side that is not offered selects nothing new.
        /// </summary>
        public PressSideType SelectedSide
        {
            get { return m_selectedSide; }
            set
            {
                int index = m_items.IndexOf(value);
                if (index == -1)
                    return;
                m_selectedSide = value;
                m_updating = true;
                m_buttons[index].Checked = true;
                m_updating = false;
            }
        }

        /// <summary>
        /// Offers the sides of the job that have patches of the given type.
        /// </summary>
        public void InitFromJob(Job job, PatchType patchType)
        {
            var sides = new List<PressSideType> { PressSideType.Both };
            if (job != null && job.IsVisionJob && job.ColorBar != null)
            {
                bool gear = hasPatches(job, PressSideType.Gear, patchType);
                bool mechanical = hasPatches(job, PressSideType.Operator, patchType);
                if (gear) sides.Add(PressSideType.Gear);
                if (mechanical) sides.Add(PressSideType.Operator);
                if (gear && mechanical && m_allowSplitOption) sides.Add(PressSideType.Split);
            }
            setItems(sides.ToArray());
        }

        private static bool hasPatches(Job job, PressSideType side, PatchType patchType)
        {
            foreach (int i in JobUtils2.FindValidPatchesForSides(job, side))
                if (job.ColorBar.Patches[i].PatchType == patchType)
                    return true;
            return false;
        }

        /// <summary>
        /// Taller buttons, for a touch screen.
        /// </summary>
        public void AdjustForTouchScreen(int buttonHeight)
        {
            m_buttonHeight = buttonHeight;
            foreach (RadioButton b in m_buttons)
                b.Height = buttonHeight;
            Height = buttonHeight + 4;
        }

        private void setItems(PressSideType[] sides)
        {
            PressSideType previous = m_selectedSide;
            buttonPanel.Controls.Clear();
            foreach (RadioButton b in m_buttons) b.Dispose();
            m_buttons.Clear();
            m_items.Clear();
            foreach (PressSideType side in sides)
            {
                var button = new RadioButton
                {
                    Appearance = Appearance.Button,
                    FlatStyle = FlatStyle.Flat,
                    AutoSize = false,
                    Height = m_buttonHeight,
                    Width = side == PressSideType.Both || side == PressSideType.Split ? 70 : 40,
                    TextAlign = ContentAlignment.MiddleCenter,
                    ImageAlign = ContentAlignment.MiddleCenter,
                    Tag = side,
                    Cursor = Cursors.Hand
                };
                switch (side)
                {
                    case PressSideType.Gear: button.Image = Properties.Resources.gear_16x16; break;
                    case PressSideType.Operator: button.Image = Properties.Resources.person_16x16; break;
                    case PressSideType.Split: button.Image = Properties.Resources.person_gear_32x16; break;
                    default: button.Image = Properties.Resources.gear_person_32x16; break;
                }
                button.CheckedChanged += button_CheckedChanged;
                m_items.Add(side);
                m_buttons.Add(button);
                buttonPanel.Controls.Add(button);
            }
            // The side shown before stays selected when it is still offered; otherwise the first one.
            m_selectedSide = m_items.Contains(previous) ? previous : m_items[0];
            m_updating = true;
            m_buttons[m_items.IndexOf(m_selectedSide)].Checked = true;
            m_updating = false;
        }

        private void button_CheckedChanged(object sender, EventArgs e)
        {
            var button = (RadioButton)sender;
            if (!button.Checked || m_updating)
                return;
            m_selectedSide = (PressSideType)button.Tag;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
