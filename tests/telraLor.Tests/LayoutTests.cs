using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace telraLor.Tests
{
    /// <summary>
    /// The module windows' layout at the size they open at: what the window shows lies inside it.
    /// </summary>
    public sealed class LayoutSide : ProgramSide
    {
        private static StandardsWindow W => StandardsWindow.GlobalStandardsWindow;

        /// <summary>Shown and whole: not cut by any container up to the window's client area.</summary>
        private static bool Inside(Control c)
        {
            if (!c.Visible || c.Width == 0 || c.Height == 0) return false;
            var r = new Rectangle(c.Location, c.Size);
            for (Control p = c.Parent; p != null; p = p.Parent)
            {
                if (!p.ClientRectangle.Contains(r)) return false;
                if (p is Form) return true;
                r.Offset(p.Location);
            }
            return false;
        }

        /// <summary>A new book with one colour, the colour selected: "rows grid details" (details with its L* value).</summary>
        public string StandardsGridAndDetails()
        {
            OpenModule("Standards");
            return OnUi(() =>
            {
                var tree = Field<TreeView>(W, "colorTreeView");
                tree.SelectedNode = tree.Nodes[0];
                Field<Button>(W, "libAddButton").PerformClick();
                tree.SelectedNode.EndEdit(false);
                Field<ToolStripMenuItem>(W, "addBookToolStripMenuItem").PerformClick();
                tree.SelectedNode.EndEdit(false);
                var filter = new AddColor();
                Application.AddMessageFilter(filter);
                try { Field<Button>(W, "addColorButton").PerformClick(); } finally { Application.RemoveMessageFilter(filter); }
                var grid = Field<DataGridView>(W, "inkGridView");
                grid.Rows[0].Selected = true;
                var details = Field<ColorDetailsView>(W, "colorDetailsView2");
                string seen = grid.Rows.Count + " " + Inside(grid) + " " + (Inside(details) && Inside(Field<Label>(details, "LValue")));
                Field<Button>(W, "saveAsButton").PerformClick();
                HomeWin.GotoHome(W);
                return seen;
            });
        }

        /// <summary>Answers the Add Color dialog with a name and L* 50 once it is shown.</summary>
        private sealed class AddColor : IMessageFilter
        {
            private bool _done;

            public bool PreFilterMessage(ref Message m)
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.IsHandleCreated && x.GetType().Name == "StandardsAverageDlg");
                if (f == null || _done) return false;
                _done = true;
                Field<TextBox>(f, "nameTextBox").Text = "Layout Grey";
                Field<NumericUpDown>(f, "LDial").Value = 50;
                Field<Button>(f, "saveButton").PerformClick();
                return false;
            }
        }
    }

    [Collection("RunningProgram")]
    public class LayoutTests
    {
        private readonly RunningProgram _p;

        public LayoutTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
        }

        [Fact]
        public void StandardsShowsTheBooksColourGridAndTheColoursDetailsInsideItsWindow()
        {
            Assert.Equal("1 True True", _p.Call<LayoutSide>("StandardsGridAndDetails"));
        }
    }
}
