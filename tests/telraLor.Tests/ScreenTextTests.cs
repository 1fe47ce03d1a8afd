using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace telraLor.Tests
{
    /// <summary>The texts a module window shows, as the user sees them (issue 23).</summary>
    public sealed class ScreenTextSide : ProgramSide
    {
        private static readonly Regex s_placeholder = new Regex(@"^(Label \d+|Column \d+|Module Title|Edit Property 1|[A-Za-z ]+ Parent|Check Box \d+|Button \d+|Radio Button \d+|Swatch \d+|Color Name \d+|Group Box \d+|[A-Za-z ]+ Header \d+|[A-Z][A-Za-z ]* \d+|Title|Header|[A-Za-z ]+ (Header|Title|Icon|Lock Image|Val|Value))$");

        /// <summary>The module's title, then every control or grid column that still shows a placeholder text.</summary>
        public string Placeholders(string module)
        {
            Form window = OpenModule(module);
            return OnUi(() =>
            {
                string found = FindPlaceholders(window);
                string title = Field<Label>(window, "moduleTitle").Text;
                // Back home as the window's navigation bar goes, for the next test.
                HomeWin.GotoHome(window);
                return title + "|" + found;
            });
        }

        /// <summary>Every control or grid column in root, shown or not, that still shows a placeholder text (name=text, comma between).</summary>
        internal static string FindPlaceholders(Control root)
        {
            var found = new List<string>();
            var controls = new Stack<Control>(new[] { root });
            while (controls.Count > 0)
            {
                Control c = controls.Pop();
                if (s_placeholder.IsMatch(c.Text ?? "")) found.Add(c.Name + "=" + c.Text);
                if (c is DataGridView grid)
                    found.AddRange(grid.Columns.Cast<DataGridViewColumn>().Where(col => s_placeholder.IsMatch(col.HeaderText ?? "")).Select(col => col.Name + "=" + col.HeaderText));
                foreach (Control child in c.Controls) controls.Push(child);
            }
            return string.Join(",", found);
        }
    }

    [Collection("RunningProgram")]
    public class ScreenTextTests
    {
        private readonly RunningProgram _p;

        public ScreenTextTests(RunningProgram p)
        {
            _p = p;
        }

        [Fact]
        public void QueryWindowShowsItsTitleAndNoPlaceholderText()
        {
            _p.SignIn();
            Assert.Equal("Query|", _p.Call<ScreenTextSide>("Placeholders", "Query"));
        }
    }
}
