using System.Collections.Generic;
using System.Windows.Forms;

namespace Zalterix.CommonControls
{
    /// <summary>
    /// The Tabber class is created with a ContainerControl whose text boxes, numeric dials and editable combo boxes
    /// are found recursively. One GotFocus event handler is attached to each of them, only once per control. When
    /// one of these controls receives focus, its current value is selected by default, so the user can simply start
    /// typing to update that value quickly.
    /// </summary>
    public class Tabber
    {
        private ContainerControl m_parent;
        private List<Control> m_textCtrls;

        public Tabber(ContainerControl parentContainer)
        {
            m_parent = parentContainer;
            Refresh();
        }

        /// <summary>
        /// Removes the handlers attached by a previous refresh, so that event handlers are not leaked.
        /// </summary>
        private void removeGotFocusEventHandlers()
        {
            if (m_textCtrls == null)
            {
                return;
            }

            foreach (Control c in m_textCtrls)
            {
                c.GotFocus -= Tabber_GotFocus;
            }
        }

        /// <summary>
        /// Call again after controls are added to or removed from the container, since only
        /// controls present at refresh time are hooked.
        /// </summary>
        public void Refresh()
        {
            // Handlers must be detached before the list is rebuilt, or controls that are still
            // present would get a second handler on each refresh.
            removeGotFocusEventHandlers();
            m_textCtrls = findDialsAndTextBoxesRecursive(m_parent);

            foreach (Control c in m_textCtrls)
            {
                c.GotFocus += Tabber_GotFocus;
            }
        }

        private void Tabber_GotFocus(object sender, System.EventArgs e)
        {
            if (sender is TextBox textBox)
            {
                if (textBox.Multiline)
                {
                    // A multiline box only moves the caret to the end, so focusing it never
                    // selects text that a keystroke would then replace.
                    textBox.SelectionStart = textBox.TextLength;
                }
                else
                {
                    textBox.SelectAll();
                }
            }
            else if (sender is NumericUpDown numericDial)
            {
                // Selecting by Text.Length covers the value as displayed, including any formatting
                // the dial applies.
                numericDial.Select(0, numericDial.Text.Length);
            }
            else if (sender is ComboBox comboBox && comboBox.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                //if the dropdown list select is editable, select all the current values for this purpose
                comboBox.Select(0, comboBox.Text.Length);
            }
        }

        private List<Control> findDialsAndTextBoxesRecursive(Control parent)
        {
            List<Control> dials = new List<Control>();
            foreach (Control control in parent.Controls)
            {
                // Matched controls are not searched further, so any controls nested inside them
                // get no handler.
                if (control is TextBox || control is NumericUpDown || control is ComboBox)
                {
                    dials.Add(control);
                }
                else if (control.Controls.Count > 0)
                {
                    List<Control> controls = findDialsAndTextBoxesRecursive(control);
                    dials.AddRange(controls);
                }
            }

            return dials;
        }
    }
}
