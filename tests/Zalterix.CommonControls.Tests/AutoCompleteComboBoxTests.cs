using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Zalterix.CommonControls.Tests
{
    /// <summary>
    /// Needs a display (xvfb-run).
    /// </summary>
    public class AutoCompleteComboBoxTests
    {
        [Fact]
        public void TypingSuggestsTheMatchingItemsStartingWithThoseThatBeginWithTheText()
        {
            using (var form = new Form())
            {
                var panel = new Panel { Dock = DockStyle.Fill };
                var comboBox = new AutoCompleteComboBox { Editable = true };
                comboBox.Items.AddRange(new object[] { "Reflex Blue", "Black", "Warm Red", "Process Blue" });
                panel.Controls.Add(comboBox);
                form.Controls.Add(panel);
                form.Show();
                comboBox.AddToTopLevelWindow();
                comboBox.Focus();
                Application.DoEvents();

                comboBox.Text = "bl";
                Application.DoEvents();

                var suggestions = form.Controls.OfType<ListBox>().Single();
                Assert.True(suggestions.Visible);
                Assert.Equal(new[] { "Black", "Reflex Blue", "Process Blue" }, suggestions.Items.Cast<string>());

                AutoCompleteComboBox.HideDropDowns(form);
                Assert.False(suggestions.Visible);
                form.Close();
            }
        }
    }
}
