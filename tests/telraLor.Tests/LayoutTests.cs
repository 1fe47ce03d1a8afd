using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalterix.Object;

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

        /// <summary>
        /// The shown controls of these containers that overlap a shown sibling or are not whole
        /// in their container (its scrolled area where it scrolls): "container:a/b" or
        /// "container:a out", comma between.
        /// </summary>
        private static string Faults(params Control[] containers) => string.Join(",", containers.SelectMany(box =>
        {
            Control[] shown = box.Controls.Cast<Control>().Where(c => c.Visible && c.Width > 0 && c.Height > 0).ToArray();
            Rectangle room = box is ScrollableControl s && s.AutoScroll ? s.DisplayRectangle : box.ClientRectangle;
            return shown.Where(c => !room.Contains(c.Bounds)).Select(c => box.Name + ":" + c.Name + " out")
                .Concat(shown.SelectMany((c, i) => shown.Skip(i + 1).Where(d => c.Bounds.IntersectsWith(d.Bounds)).Select(d => box.Name + ":" + c.Name + "/" + d.Name)));
        }));

        /// <summary>The texts of the shown labels whose names match, top to bottom.</summary>
        private static string Labels(Control box, string names) =>
            string.Join(",", box.Controls.OfType<Label>().Where(l => l.Visible && System.Text.RegularExpressions.Regex.IsMatch(l.Name, names)).OrderBy(l => l.Top).Select(l => l.Text));

        /// <summary>
        /// Add in Spec, a name and Next on the info step, then (after before's work) the bar list
        /// that the colour bar step's Add opens; the work is done there and the editor is then left.
        /// </summary>
        private static string AtBarList(Action before, Func<SpecJobWindow, object, SelectColorBarDlg, string> work)
        {
            try
            {
                SpecJobWindow editor = SpecSide.Open<SpecJobWindow>(OpenModule("Spec"), "jobAddButton");
                object regions = OnUi(() =>
                {
                    var info = Field<SpecJobInfoPanel>(editor, "specJobInfoPanel1");
                    Field<TextBox>(info, "jobNameBox").Text = "Layout";
                    SpecSide.Click(info, "nextButton");
                    return Field<object>(editor, "specJobRegionsPanel1");
                });
                OnUi(before);
                return work(editor, regions, SpecSide.Open<SelectColorBarDlg>(regions, "addBarButton"));
            }
            finally
            {
                SpecSide.Leave();
            }
        }

        /// <summary>
        /// Stores a colour bar of paper, the process solids, their overprints, the gray balance
        /// patches and two tints.
        /// </summary>
        private static void StoreBar(string name)
        {
            ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
            ColorBar bar = db.CreateDefaultColorBar();
            bar.Name = name;
            var spec = new ColorSpecification();
            Patch P(ColorCMYKPlusN.ColorType type, double percent)
            {
                ColorObject co = ChromaDatabase.CreateColorObject(type, Color.Gray, spec);
                co.ColorValues[1] = new ColorValue(spec, new ColorCMYKPlusN(type, percent));
                return new Patch(co);
            }
            bar.Patches = bar.Patches.Concat(new[] { new Patch(new ColorObject { Name = "Paper", ObjectType = ColorObjectType.Substrate }) })
                .Concat(new[] { ColorCMYKPlusN.ColorType.MY, ColorCMYKPlusN.ColorType.CY, ColorCMYKPlusN.ColorType.CM, ColorCMYKPlusN.ColorType.CMY25,
                    ColorCMYKPlusN.ColorType.CMY50, ColorCMYKPlusN.ColorType.CMY75, ColorCMYKPlusN.ColorType.CMY }.Select(t => P(t, 100)))
                .Concat(new[] { P(ColorCMYKPlusN.ColorType.C, 50), P(ColorCMYKPlusN.ColorType.M, 50) }).ToArray();
            bar.NumPatchesAcross = bar.Patches.Length;
            bar.NumRowPatches = new[] { bar.Patches.Length };
            db.AddColorBar(bar);
        }

        /// <summary>Chooses the stored bar of this name (gear side) in the bar list and selects it.</summary>
        private static void PickBar(SelectColorBarDlg bars, string name)
        {
            OnUi(() =>
            {
                Field<DataGridView>(bars, "gridView").Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => name.Equals(c.Value))).Selected = true;
                Field<RadioButton>(bars, "gearRadioButton").Checked = true;
                SpecSide.Click(bars, "nextButton");
                SpecSide.Click(bars, "selectButton");
            });
            SpecSide.Closed(bars);
        }

        /// <summary>
        /// The inks step of a new template whose stored bar holds paper, the process solids, their
        /// overprints, the gray balance patches and two tints, every metric of those patches ticked
        /// on the metrics step: "solid rows|overprint rows|gray rows|tint rows|faults" (see
        /// Faults) of the top box, the scrolling part and each section.
        /// </summary>
        public string InksStep()
        {
            string name = "Layout " + Guid.NewGuid().ToString("N").Substring(0, 8);
            return AtBarList(() => StoreBar(name), (editor, regions, bars) =>
            {
                PickBar(bars, name);
                return OnUi(() =>
                {
                    Field<NumericUpDown>(regions, "stockWidthDial").Value = 500;
                    SpecSide.Click(regions, "nextButton");
                    object metrics = Field<object>(editor, "specJobMetricsPanel1");
                    foreach (string box in new[] { "substrateDECheckBox", "processSolidsDECheckBox", "processSolidsDDCheckBox", "overprintsDECheckBox", "overprintsTrapCheckBox", "grayBalanceDECheckBox", "tintsTVICheckBox" })
                        Field<CheckBox>(metrics, box).Checked = true;
                    SpecSide.Click(metrics, "nextButton");
                    SpecJobInksPanel inks = Field<telraLor.ChromaSpec.SpecJobInksTolerancesPanel>(editor, "specJobInksTolerancesPanel1").InksPanel;
                    Control F(string part) => Field<Control>(inks, part);
                    return string.Join("|", Labels(F("solidsPanel"), "^solidLabel"), Labels(F("overprintsPanel"), "^(my|cy|cm)Label$"), Labels(F("grayBalancePanel"), "^grayBal.*Label$"), Labels(F("tintsPanel"), "^tintLabel"),
                        Faults(F("topBox"), F("scrollPanel"), F("substratePanel"), F("solidsPanel"), F("overprintsPanel"), F("grayBalancePanel"), F("tintsPanel")));
                });
            });
        }

        /// <summary>
        /// The colour bar editor as New on a new template's bar list opens it: "its tool and
        /// closing buttons whose text reads on their face|faults" (see Faults) of the form, its
        /// boxes and its metrics.
        /// </summary>
        public string BarEditor() => AtBarList(() => { }, (editor, regions, bars) =>
        {
            SpecJobColorBarDlg dlg = SpecSide.Open<SpecJobColorBarDlg>(bars, "addButton");
            string seen = OnUi(() =>
            {
                bool reads(Button b) => Math.Abs(b.ForeColor.GetBrightness() - (b.FlatStyle == FlatStyle.Flat ? b.BackColor : SystemColors.Control).GetBrightness()) > 0.3;
                Control F(string part) => Field<Control>(dlg, part);
                return string.Join(",", dlg.Controls.OfType<Button>().Where(reads).OrderBy(b => b.Top).ThenBy(b => b.Left).Select(b => b.Text)) + "|"
                    + Faults(dlg, F("layoutBox"), F("patchSizePanel"), F("processBox"), F("spotBox"), F("otherBox"), F("metricsGroupBox"), F("metricsPanel"), F("solidsRow"));
            });
            foreach (Form form in new Form[] { dlg, bars })
            {
                OnUi(() => SpecSide.Click(form, "cancelButton"));
                SpecSide.Closed(form);
            }
            return seen;
        });

        /// <summary>
        /// The colour bar step of a new template with a stored bar (see StoreBar) and a bar code:
        /// "faults (see Faults) of the step, its list with its tool buttons and each metric row|the
        /// shown rows inside the metrics" (the code stacks the rows 1 px over each other).
        /// </summary>
        public string BarStep()
        {
            string name = "Layout " + Guid.NewGuid().ToString("N").Substring(0, 8);
            return AtBarList(() => StoreBar(name), (editor, regions, bars) =>
            {
                PickBar(bars, name);
                BarCodeInfoDlg barCode = SpecSide.Open<BarCodeInfoDlg>(regions, "addBarCodeButton");
                OnUi(() => SpecSide.Click(barCode, "okButton"));
                SpecSide.Closed(barCode);
                return OnUi(() =>
                {
                    Control F(string part) => Field<Control>(regions, part);
                    Control[] rows = { F("substrateRow"), F("solidsRow"), F("tintsRow"), F("overprintsRow"), F("grayBalanceRow") };
                    return Faults(new[] { (Control)regions, F("regionGridViewBorder"), F("toolPanel"), F("buttonsTable") }.Concat(rows).ToArray()) + "|"
                        + rows.All(r => !r.Visible || F("reportMetricsPanel").ClientRectangle.Contains(r.Bounds) && r.Top >= F("metricsTitle").Bottom);
                });
            });
        }

        /// <summary>
        /// Standards' search panel: Lib Book ticked and a library row added, "its delete button
        /// whole in the window"; Fields ticked, "its field row's delete button whole"; then DE
        /// ticked: faults (see Faults) of the three sections and their parts, and the sections
        /// the code stacks (name, libraries, fields, DE, results header) apart.
        /// </summary>
        public string SearchSections()
        {
            StandardsSide.OpenNewBook();
            return OnUi(() =>
            {
                Label tab(string title) => Field<Control>(W, "tabBar2").Controls.OfType<Label>().Single(l => l.Text == title);
                AdminSide.Click(tab("Search"));
                var panel = Field<StandardsSearchPanel>(W, "standardsSearchPanel1");
                Control F(string part) => Field<Control>(panel, part);
                try
                {
                    Field<CheckBox>(panel, "libBookCheckBox").Checked = true;
                    var libs = F("librariesSearchPanel").Controls.OfType<LibBooksSearchPanel>().Single();
                    Field<Button>(libs, "addButton").PerformClick();
                    string seen = Inside(Field<Button>(libs, "deleteButton1")) + "|";
                    Field<CheckBox>(panel, "fieldsCheckBox").Checked = true;
                    var fields = F("searchFieldPanel").Controls.OfType<ColorFieldSearchPanel>().Single();
                    seen += Inside(Field<Button>(fields, "deleteFieldButton1")) + "|";
                    Field<CheckBox>(panel, "deCheckBox").Checked = true;
                    Control[] stacked = { F("namePanel"), F("libsBooksPanel"), F("fieldsPanel"), F("dePanel"), F("resultsHeader") };
                    return seen + Faults(F("libsBooksPanel"), libs, Field<Control>(libs, "libPanel1"), F("fieldsPanel"), fields, Field<Control>(fields, "fieldPanel1"),
                        F("dePanel"), F("colorPanel"), F("searchTolerancePanel")) + "|"
                        + string.Join(",", stacked.SelectMany((c, i) => stacked.Skip(i + 1).Where(d => c.Bounds.IntersectsWith(d.Bounds)).Select(d => c.Name + "/" + d.Name)));
                }
                finally
                {
                    foreach (string box in new[] { "libBookCheckBox", "fieldsCheckBox", "deCheckBox" })
                        Field<CheckBox>(panel, box).Checked = false;
                    AdminSide.Click(tab("Explore"));
                    StandardsSide.Click("saveAsButton");
                    HomeWin.GotoHome(W);
                }
            });
        }

        /// <summary>
        /// Admin's ColorDrive tab switched on, its Advanced page: faults (see Faults) of the page;
        /// ColorDrive is switched off again.
        /// </summary>
        public string ColorDriveAdvanced() => AdminSide.InAdmin(() => OnUi(() =>
        {
            var panel = AdminSide.SelectTab<AdminColorDrivePanel>("ColorDrive");
            var enable = Field<CheckBox>(panel, "enableCheckBox");
            enable.Checked = true;
            try
            {
                var page = Field<TabPage>(panel, "advancedPage");
                Field<TabControl>(panel, "tabControl1").SelectedTab = page;
                return Faults(page);
            }
            finally
            {
                enable.Checked = false;
            }
        }));

        /// <summary>
        /// Compare (SAMPLES, Add Sample) on a new standard, measured through the OmniSim listener
        /// on port: before the paper reading "the paper panel's directions|its shown buttons
        /// below its grey band", then after the paper and a sample reading "the SmartInk part
        /// whole in its room|faults" (see Faults) of the compare panel's SmartInk part, then
        /// after Save "Add Sample enabled for a standard without samples chosen next".
        /// </summary>
        public string Compare(int port)
        {
            StandardsSide.OpenNewBook();
            var list = OnUi(() =>
            {
                StandardsSide.AddColor("Layout Half", null, Enumerable.Repeat(0.5, 31).ToArray());
                StandardsSide.Click("saveAsButton");
                StandardsSide.Grid.Rows[0].Selected = true;
                Field<Zalterix.CommonControls.TabBar>(W, "tabBar3").SelectedIndex = 3;
                port = PressSide.OmniSimPort(port);
                return Field<ColorCompareList>(W, "colorCompareList1");
            });
            string Send(double r) => "http://localhost:" + port + "/send/m1?ref31=" + string.Join(",", Enumerable.Repeat(r.ToString(System.Globalization.CultureInfo.InvariantCulture), 31));
            using (var omniSim = new System.Net.WebClient())
            {
                if (!PressSide.s_omniSimConnected) PressSide.s_omniSimConnected = omniSim.DownloadString($"http://localhost:{port}/connect") != null;
                Home.BeginInvoke(new Action(() => Field<Button>(list, "addSampleButton").PerformClick()));
                ColorCompareDlg dlg = StandardsSide.WaitFor(() => Application.OpenForms.OfType<ColorCompareDlg>().FirstOrDefault(f => f.Visible));
                string paper = OnUi(() =>
                {
                    var pw = Field<PaperWhitePanel>(dlg, "paperWhitePanel1");
                    Control band = Field<Control>(pw, "borderPanel1");
                    return Field<Label>(pw, "directionsLabel").Text + "|" + pw.Controls.OfType<Button>().Where(b => b.Visible).All(b => b.Top > band.Bottom && pw.ClientRectangle.Contains(b.Bounds));
                });
                var panel = OnUi(() => Field<ColorComparePanel>(dlg, "colorComparePanel1"));
                omniSim.DownloadString(Send(0.9));
                StandardsSide.WaitFor(() => panel.Visible ? panel : null);
                omniSim.DownloadString(Send(0.4));
                string seen = paper + "|" + OnUi(() =>
                {
                    var smartInk = Field<Common.SmartInk.SmartInkPanel>(panel, "smartInkPanel1");
                    return smartInk.Parent.ClientRectangle.Contains(smartInk.Bounds) + "|" + Faults(smartInk);
                });
                // Save asks for the sample names in a modal dialog.
                Home.BeginInvoke(new Action(() => Field<Button>(panel, "saveButton").PerformClick()));
                Form names = StandardsSide.WaitFor(() => Application.OpenForms.OfType<SaveAllSamplesDlg>().FirstOrDefault(f => f.Visible));
                OnUi(() => Field<Button>(names, "okButton").PerformClick());
                StandardsSide.WaitFor(() => dlg.Visible ? null : dlg);
                // A standard without samples chosen after it (none chosen between) can take one.
                return seen + "|" + OnUi(() =>
                {
                    StandardsSide.Click("saveAsButton");
                    StandardsSide.AddColor("Layout Plain", new[] { 50m, 0m, 0m });
                    StandardsSide.Grid.ClearSelection();
                    StandardsSide.Grid.Rows[1].Selected = true;
                    bool canAdd = Field<Button>(list, "addSampleButton").Enabled;
                    StandardsSide.Click("saveAsButton");
                    HomeWin.GotoHome(W);
                    return canAdd;
                });
            }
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

        [Fact]
        public void TheInksStepShowsEachRowOnItsLineInsideItsBox()
        {
            // Each row's label, colour menu and L, a, b and density (trap) dials lie on one line
            // of their section, the sections and tints column beside each other, nothing cut.
            Assert.Equal("K,C,M,Y|MY,CY,CM|25%CMY,50%CMY,75%CMY,100%CMY|C,M|", _p.Call<LayoutSide>("InksStep"));
        }

        [Fact]
        public void TheColourBarEditorShowsItsButtonsTextsAndItsBoxesWhole()
        {
            Assert.Equal("Repeat Down,Repeat Across,Reverse,Clear All,Save,Cancel|", _p.Call<LayoutSide>("BarEditor"));
        }

        [Fact]
        public void TheColourBarStepShowsItsListToolsAndMetricsWholeAndApart()
        {
            // The tool buttons were 196 px tall and the step's parts lay over each other.
            Assert.Equal("|True", _p.Call<LayoutSide>("BarStep"));
        }

        [Fact]
        public void StandardsSearchSectionsAndTheirRowsLieWholeAndApart()
        {
            // The library row's delete button lay at x 266, past the panel.
            Assert.Equal("True|True||", _p.Call<LayoutSide>("SearchSections"));
        }

        [Fact]
        public void ColorDrivesAdvancedPageShowsEachCaptionApartFromItsValue()
        {
            Assert.Equal("", _p.Call<LayoutSide>("ColorDriveAdvanced"));
        }

        [Fact]
        public void TheCompareDialogShowsItsPaperStepAndSmartInkPartWholeAndTheNextStandardCanTakeASample()
        {
            // Before the mend, Add Sample stayed disabled for a standard without samples chosen
            // after one with samples.
            Assert.Equal("Measure the paper.|True|True||True", _p.Call<LayoutSide>("Compare", StartSide.ClosedPort()));
        }
    }
}
