using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace telraLor.Tests
{
    /// <summary>The texts a module window shows, as the user sees them.</summary>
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

        /// <summary>
        /// Spec's Add, the Query list's Edit and Delete, then (Add) the query builder's Edit Output
        /// Fields, an icon button whose text is painted in its back colour: "name:its image shows a
        /// mark:the text lies whole beside the image" each.
        /// </summary>
        public string IconButtons()
        {
            Form spec = OpenModule("Spec");
            Button add = OnUi(() =>
            {
                HomeWin.GotoHome(spec);
                return Field<Button>(spec, "jobAddButton");
            });
            OpenModule("Query");
            Home.BeginInvoke((Action)(() => Field<Button>(QueryWindow.GlobalQueryWindow, "AddQueryButton").PerformClick()));
            QueryBuilderWindow builder = null;
            for (DateTime until = DateTime.Now.AddSeconds(30); builder == null && DateTime.Now < until; Thread.Sleep(100))
                builder = OnUi(() => Application.OpenForms.OfType<QueryBuilderWindow>().LastOrDefault(f => f.Visible));
            return OnUi(() =>
            {
                var buttons = new[] { add, Field<Button>(QueryWindow.GlobalQueryWindow, "EditQueryButton"), Field<Button>(QueryWindow.GlobalQueryWindow, "DelQueryButton"), Field<Button>(builder, "editOutputFieldsButton") };
                string seen = string.Join(",", buttons.Select(b =>
                {
                    using (var image = new Bitmap(b.Image))
                    {
                        bool mark = Enumerable.Range(0, image.Width * image.Height).Any(i => image.GetPixel(i % image.Width, i / image.Width).A > 0);
                        bool beside = b.TextImageRelation == TextImageRelation.ImageBeforeText && TextRenderer.MeasureText(b.Text, b.Font).Width + image.Width + 10 <= b.Width;
                        return b.Name + ":" + mark + ":" + beside;
                    }
                }));
                Field<Button>(builder, "cancelButton").PerformClick();
                HomeWin.GotoHome(QueryWindow.GlobalQueryWindow);
                return seen;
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

        [Fact]
        public void IconButtonsShowTheirMarkBesideTheirText()
        {
            _p.SignIn();
            Assert.Equal("jobAddButton:True:True,EditQueryButton:True:True,DelQueryButton:True:True,editOutputFieldsButton:True:True", _p.Call<ScreenTextSide>("IconButtons"));
        }
    }
}
