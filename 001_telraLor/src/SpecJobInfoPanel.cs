using System.Windows.Forms;
using Zalterix.Vision.Data;

namespace telraLor
{
    /// <summary>
    /// Info page of a spec job (name, groups, job fields, logo): the same page as the spot job's,
    /// with the helpers the spec pages share.
    /// </summary>
    public class SpecJobInfoPanel : SpotInfoPanel
    {
        /// <summary>The step list shows the spec editor's steps, as its later steps do.</summary>
        public SpecJobInfoPanel()
        {
            var steps = (Zalterix.CommonControls.WizardProgressIndicator)Controls.Find("wizardProgressIndicator1", true)[0];
            steps.Titles = SpecWindow.MakeProgressTitles();
            steps.SelectedIndex = 0;
        }

        /// <summary>
        /// A vision markup with the user's stock width and gear side, for a job that has none yet.
        /// </summary>
        public static MarkupFile CreateDefaultMarkupFile(bool isOnTheFly)
        {
            return new MarkupFile
            {
                IsOnTheFly = isOnTheFly,
                StockWidth_mm = (float)Properties.Settings.UserSettings.StockWidth_mm,
                GearSideRight = Properties.Settings.UserSettings.GearIsOnRight
            };
        }

        /// <summary>
        /// Sets every combo box in the container (and below it) that offers the "filled in at run
        /// time" entry to that entry.
        /// </summary>
        public static void SetAllComboBoxesToFillInAtRunTime(Control container)
        {
            if (container == null) return;
            foreach (Control control in container.Controls)
            {
                if (control is ComboBox comboBox)
                {
                    int index = comboBox.Items.IndexOf(Strings.MasterLocalizationList.FilledInAtRunTime);
                    if (index >= 0) comboBox.SelectedIndex = index;
                }
                else
                {
                    SetAllComboBoxesToFillInAtRunTime(control);
                }
            }
        }
    }
}
