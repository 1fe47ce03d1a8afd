using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor.Tests
{
    /// <summary>
    /// The Reports module, behind the licence: a press job with two scans is stored through
    /// ChromaDatabase and its report is run from the module's job list. The job's cyan is 3.0 ΔE76
    /// off its standard in scan 1 (production) and 5.0 off in scan 2 (make-ready), against a 4.0
    /// tolerance; the paper is 0.5 off against 3.0.
    /// </summary>
    public sealed class ReportSide : ProgramSide
    {
        private static readonly ColorSpecification Spec = new ColorSpecification(IlluminantType.D50, ObserverType.CIE_1931, MeasurementConditionType.M0);

        /// <summary>A colour with its Lab value, and as measured also a spectrum.</summary>
        private static ColorObject Color(string name, ColorObjectType type, double L, double a, double b, double[] spectrum = null)
        {
            var color = new ColorObject { Name = name, ObjectType = type };
            if (type != ColorObjectType.Substrate)
                color.AddColorValue(new ColorValue(Spec, new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.C)));
            color.AddColorValue(new ColorValue(Spec, new ColorCIELab(L, a, b)));
            if (spectrum != null)
                color.AddColorValue(new ColorValue(Spec, new ReflectanceSpectrum(spectrum)));
            return color;
        }

        private static Scan Scan(double cyanB, bool makeReady) => new Scan
        {
            IsMakeReady = makeReady,
            Values = new[]
            {
                Color("Cyan", ColorObjectType.Trial, 55, -37, cyanB, Enumerable.Range(0, 31).Select(i => i < 10 ? 0.6 : i < 20 ? 0.6 - (i - 10) * 0.055 : 0.05).ToArray()),
                Color("Paper", ColorObjectType.Substrate, 95, 0.5, -2, Enumerable.Repeat(0.88, 31).ToArray()),
            },
        };

        private static ReportWizard Wizard => Application.OpenForms.OfType<ReportWizard>().Last(f => f.Visible);

        private static ReportTemplateTreeControl Options => Field<ReportTemplateTreeControl>(Wizard, "reportTemplateTreeControl1");

        /// <summary>Stores the job: its id.</summary>
        public string StoreJob(string name)
        {
            ColorObject cyan = Color("Cyan", ColorObjectType.Standard, 55, -37, -50), paper = Color("Paper", ColorObjectType.Substrate, 95, 0, -2);
            var job = new Job
            {
                Name = name, JobType = JobType.Basic, Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931,
                AllowProcessSolidsDE = true, AllowSubstrateDE = true, ProcessDeltaEFormula = DeltaEFormulaType.CIE1976,
                ColorBar = new ColorBar { Name = "CP", Patches = new[] { new Patch(new ColorObject(cyan)), new Patch(new ColorObject(paper)) } },
                Standards = new[] { cyan, paper },
                Tolerances = new[] { new Tolerance(ColorCMYKPlusN.ColorType.C, "Cyan", 4.0, DeltaEFormulaType.CIE1976), new Tolerance(ColorCMYKPlusN.ColorType.Undefined, "Paper", 3.0, DeltaEFormulaType.CIE1976) },
                Scans = new[] { Scan(-47, false), Scan(-45, true) },
                ScanCount = 2,
            };
            return OnUi(() => ChromaDatabase.GlobalChromaDatabase.AddJob(job)?.Id.ToString() ?? ChromaDatabase.GlobalChromaDatabase.LastError);
        }

        /// <summary>
        /// Disposes a Match measure window left hidden (PressSide's Match run hides it; a user
        /// closes it): it stays the last focused window, so a Press run shown after it would not
        /// get the device's readings.
        /// </summary>
        public string DropHiddenMatchWindow() => OnUi(() =>
        {
            foreach (SpotMeasureDlg dlg in Application.OpenForms.OfType<SpotMeasureDlg>().Where(f => !f.Visible).ToArray())
                dlg.Dispose();
            return "";
        });

        /// <summary>
        /// Turns the job's solid and paper ΔE checks on, as Spec's tolerances do, marks its scans
        /// production or not (the Press run's first scan is make-ready), as the run's production
        /// button does, and saves it: its id.
        /// </summary>
        public string Checks(string name, bool production) => OnUi(() =>
        {
            ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
            int id = db.SelectAllJobIdNameList().Rows.Cast<System.Data.DataRow>().Where(r => (string)r["Name"] == name).Select(r => Convert.ToInt32(r["Id"])).Max();
            Job job = db.GetJob(null, id, showWait: false);
            job.AllowProcessSolidsDE = job.AllowSubstrateDE = true;
            foreach (Scan scan in job.Scans)
                scan.IsMakeReady = !production;
            return db.UpdateJob(job)?.Id.ToString() ?? db.LastError;
        });

        /// <summary>
        /// A report left open goes back to the job list (Back), set to one scan first: the next
        /// report opens with the options the last one was left with.
        /// </summary>
        private static void Back() => OnUi(() =>
        {
            foreach (ReportWizard wizard in Application.OpenForms.OfType<ReportWizard>().ToArray())
            {
                Field<ComboBox>(Field<ReportTemplateTreeControl>(wizard, "reportTemplateTreeControl1"), "typeComboBox").SelectedIndex = 0;
                Field<Button>(wizard, "backButton").PerformClick();
            }
        });

        /// <summary>
        /// Back to the job list, then home (the navigation bar's Home), as a test leaves the
        /// module; the next test's report starts without the options this one was left with.
        /// </summary>
        public string Leave()
        {
            Back();
            OnUi(() => HomeWin.GotoHome(ReportWindow.GlobalReportWindow));
            typeof(ReportWizard).GetField("s_lastSettings", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            ClearMessageBoxes();
            return "";
        }

        /// <summary>Opens the Reports module, selects the job (id or name) in its list and clicks Run: the report.</summary>
        public string RunFromList(string job)
        {
            Back();
            Form reports = OpenModule("Reports");
            OnUi(() =>
            {
                DataGridView grid = Field<DataGridView>(Field<JobListGrid>(reports, "jobListGrid1"), "jobGridView");
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == job || (string)r.Cells[1].Value == job).Selected = true;
                Field<Button>(reports, "rptRunButton").PerformClick();
            });
            return Report();
        }

        /// <summary>Opens the report as another module does, with the job and a one-based scan: the report.</summary>
        public string RunWithJobInfo(string jobId, int scan)
        {
            Back();
            OnUi(() => HomeWin.GotoReportBranch(Home, true, new HomeWin.GoToJobInfo { JobId = int.Parse(jobId), ScanIndex = scan }));
            return Report();
        }

        /// <summary>
        /// The open report: each summary row as "name:ΔE result", the summary tables shown,
        /// whether the solids table element is laid out, and whether the window is inside the screen.
        /// </summary>
        public string Report() => OnUi(() =>
        {
            ReportView view = Field<ReportView>(Wizard, "reportView1");
            var rows = Field<Array>(view, "m_summary").Cast<object>().Select(s => Field<string>(s, "Name") + ":" + Field<string>(s, "DeltaEResult"));
            var tables = new[] { "solids", "tints", "overprints", "grays", "g7", "substrate" }.Where(t => Field<Control>(view, t + "SummaryTable").Visible);
            Control solidsTable = Field<Control>(view, "m_solidsTableTitle");
            return string.Join(",", rows) + "|" + string.Join(",", tables) + "|" + (solidsTable != null && view.Controls.Contains(solidsTable))
                + "|" + Screen.PrimaryScreen.Bounds.Contains(Wizard.Bounds);
        });

        /// <summary>
        /// The open report's job and scan, then each job information value that its column is
        /// too narrow for: "job name|scan|values cut off".
        /// </summary>
        public string JobAndInfo() => OnUi(() =>
        {
            ReportView view = Field<ReportView>(Wizard, "reportView1");
            var cut = new[] { "genInfoTable", "moreInfoTable", "measInfoTable" }.Select(t => Field<DataGridView>(view, t))
                .SelectMany(t => t.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1]))
                .Where(c => TextRenderer.MeasureText((string)c.Value ?? "", c.InheritedStyle.Font).Width > c.OwningColumn.Width);
            return Field<Job>(Wizard, "m_job").Name + "|" + Field<ComboBox>(Options, "scanComboBox").SelectedIndex + "|" + string.Join(",", cut.Select(c => c.Value));
        });

        /// <summary>
        /// The Solids Table's ΔE column: its header, and whether the table shows it whole inside
        /// the report's width.
        /// </summary>
        public string SolidsDeltaE() => OnUi(() =>
        {
            ReportView view = Field<ReportView>(Wizard, "reportView1");
            Control table = Field<Control>(view, "m_solidsTablePanel");
            DataGridView grid = Field<DataGridView>(table, "dataGridView1");
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Visible && c.HeaderText == "∆E");
            System.Drawing.Rectangle shown = grid.GetColumnDisplayRectangle(column.Index, true);
            return column.HeaderText + "|" + (shown.Width == column.Width && table.Left + grid.Left + shown.Right <= view.Width);
        });

        /// <summary>
        /// Ticks the G7 graphs, the Spider Gamut and the Solids Curves: those of their pictures in
        /// the report that hold more than white.
        /// </summary>
        public string DrawnGraphs() => OnUi(() =>
        {
            foreach (CheckBox box in Options.Controls.OfType<CheckBox>().Where(c => c.Tag is ReportTemplate.G7ElementType
                || c.Tag is ReportTemplate.SolidElementType t && (t == ReportTemplate.SolidElementType.Spider || t == ReportTemplate.SolidElementType.DensityCurve)))
                box.Checked = true;
            ReportView view = Field<ReportView>(Wizard, "reportView1");
            return string.Join(",", new[] { "g7HC", "g7HR", "g7SC", "g7CMY100", "solidsSpiderGraph", "solidsCurves" }.Where(p =>
            {
                var image = (System.Drawing.Bitmap)Field<Control>(view, "m_" + p + "Panel").BackgroundImage;
                return Enumerable.Range(0, image.Height / 4).Any(y => Enumerable.Range(0, image.Width / 4).Any(x => image.GetPixel(4 * x, 4 * y).GetBrightness() < 0.9));
            }));
        });

        /// <summary>The type (points) of the Solids and Substrate Tables' cells and headers in the report.</summary>
        public string TableFonts() => OnUi(() =>
        {
            ReportView view = Field<ReportView>(Wizard, "reportView1");
            var grids = new[] { "m_solidsTablePanel", "m_substrateTablePanel" }.Select(t => Field<DataGridView>(Field<Control>(view, t), "dataGridView1"));
            return string.Join(",", grids.Select(g => g.Rows[0].Cells[g.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index].InheritedStyle.Font.SizeInPoints + " " + g.ColumnHeadersDefaultCellStyle.Font.SizeInPoints));
        });

        /// <summary>Ticks the Tints TVI curves: whether the report's graph draws a curve in the cyan ink's blue.</summary>
        public string TviCurveDrawn() => OnUi(() =>
        {
            Options.Controls.OfType<CheckBox>().Single(c => c.Tag is ReportTemplate.TintElementType t && t == ReportTemplate.TintElementType.TVICurve).Checked = true;
            Control graph = Field<Control>(Field<Control>(Field<ReportView>(Wizard, "reportView1"), "m_tintsTVICurvesGraph"), "lineGraph1");
            var image = new System.Drawing.Bitmap(graph.Width, graph.Height);
            graph.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
            return Enumerable.Range(0, image.Height / 2).Any(y => Enumerable.Range(0, image.Width / 2).Select(x => image.GetPixel(2 * x, 2 * y)).Any(c => c.B > c.R + 100)).ToString();
        });

        /// <summary>The marks of the summary's result cells, row by row: "name:ΔE mark" (green, red or grey).</summary>
        public string Marks() => OnUi(() =>
        {
            ReportView view = Field<ReportView>(Wizard, "reportView1");
            return string.Join(",", new[] { "solids", "substrate" }.Select(t => Field<DataGridView>(view, t + "SummaryTable")).SelectMany(t => t.Rows.Cast<DataGridViewRow>()).Select(r =>
            {
                System.Drawing.Color c = ((System.Drawing.Bitmap)r.Cells[2].Value).GetPixel(12, 12);
                return r.Cells[0].Value + ":" + (c.A == 0 ? "none" : c.G > c.R + 50 ? "green" : c.R > c.G + 50 ? "red" : "grey");
            }));
        });

        /// <summary>The report types the options offer.</summary>
        public string Types() => OnUi(() => string.Join(",", Field<ComboBox>(Options, "typeComboBox").Items.Cast<string>()));

        /// <summary>
        /// Chooses the report type in the options (0 one scan; 2 average of the production scans
        /// of a job with one, which offers no production trend): the report.
        /// </summary>
        public string SetType(int index)
        {
            OnUi(() => Field<ComboBox>(Options, "typeComboBox").SelectedIndex = index);
            return Report();
        }

        /// <summary>
        /// Clicks Save, types the name in the save dialog and clicks OK: the templates listed, and
        /// "open" while the dialog stays open (then it is cancelled).
        /// </summary>
        public string SaveTemplate(string name)
        {
            OnUi(() => Wizard.BeginInvoke((Action)(() => Field<Button>(Wizard, "saveButton").PerformClick())));
            Form dlg = WaitFor(() => Application.OpenForms.OfType<SaveReportTemplateDlg>().FirstOrDefault(f => f.Visible));
            OnUi(() =>
            {
                Field<TextBox>(dlg, "nameBox").Text = name;
                Field<Button>(dlg, "okButton").PerformClick();
            });
            Thread.Sleep(1500);
            bool open = OnUi(() => dlg.Visible);
            if (open)
                OnUi(() => Field<Button>(dlg, "cancelButton").PerformClick());
            return OnUi(() => string.Join(",", Field<ComboBox>(Wizard, "templateComboBox").Items.Cast<string>())) + (open ? "|open" : "");
        }

        /// <summary>Chooses a saved template in the list: the report.</summary>
        public string ChooseTemplate(string name)
        {
            OnUi(() => Field<ComboBox>(Wizard, "templateComboBox").SelectedItem = name);
            return Report();
        }

        /// <summary>
        /// Clicks Print and OK on the print dialog; once the PDF printer has written one more file
        /// to the folder, each page's image in it (pdfimages) as "width x-ppi y-ppi", then the
        /// message boxes.
        /// </summary>
        public string Print(string folder, int before)
        {
            OnUi(() => Wizard.BeginInvoke((Action)(() => Field<Button>(Wizard, "printButton").PerformClick())));
            Form dlg = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName.Contains("DialogForm")));
            OnUi(() => ((Button)dlg.AcceptButton).PerformClick());
            WaitFor(() => Directory.Exists(folder) && Directory.GetFiles(folder, "*.pdf").Length > before ? folder : null);
            string pdf = Directory.GetFiles(folder, "*.pdf").OrderBy(File.GetLastWriteTimeUtc).Last();
            string[] list = null;
            for (DateTime until = DateTime.Now.AddSeconds(60); list == null && DateTime.Now < until; Thread.Sleep(500))
            {
                // The file is read once the printer has finished it.
                using (var pdfimages = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdfimages", "-list \"" + pdf + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
                {
                    string[] lines = pdfimages.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    pdfimages.WaitForExit();
                    if (pdfimages.ExitCode == 0) list = lines.Skip(2).ToArray();
                }
            }
            var images = list.Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Select(c => c[3] + " " + c[12] + " " + c[13]);
            return string.Join(",", images) + "|" + MessageBoxes;
        }

        private T WaitFor<T>(Func<T> found) where T : class
        {
            DateTime until = DateTime.Now.AddSeconds(60);
            T result = null;
            while (result == null && DateTime.Now < until)
            {
                Thread.Sleep(300);
                result = OnUi(found);
            }
            return result ?? throw new TimeoutException("nothing came; message boxes: " + MessageBoxes);
        }

        /// <summary>The Substrate Table's rows, then its text values that their columns are too narrow for: "rows|values".</summary>
        public string SubstrateCut() => OnUi(() =>
        {
            DataGridView grid = Field<DataGridView>(Field<Control>(Field<ReportView>(Wizard, "reportView1"), "m_substrateTablePanel"), "dataGridView1");
            var cut = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                .Where(c => c.Visible && c.Value is string text && TextRenderer.MeasureText(text, c.InheritedStyle.Font).Width > c.OwningColumn.Width);
            return grid.RowCount + "|" + string.Join(",", cut.Select(c => c.Value));
        });

        /// <summary>
        /// A job, not stored, of production scans: its bar cyan, paper, 50 % and 75 % grey, its
        /// standards all but the 50 % grey.
        /// </summary>
        private static Job ProductionJob(params Scan[] scans)
        {
            ColorObject Grey(ColorCMYKPlusN.ColorType type)
            {
                var grey = new ColorObject { Name = type.ToString(), ObjectType = ColorObjectType.Standard };
                grey.AddColorValue(new ColorValue(Spec, new ColorCMYKPlusN(type)));
                grey.AddColorValue(new ColorValue(Spec, new ColorCIELab(60, 0, 0)));
                return grey;
            }
            ColorObject cyan = Color("Cyan", ColorObjectType.Standard, 55, -37, -50), paper = Color("Paper", ColorObjectType.Substrate, 95, 0, -2), grey75 = Grey(ColorCMYKPlusN.ColorType.CMY75);
            return new Job
            {
                Name = "Production graphs", JobType = JobType.Basic, Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931,
                ColorBar = new ColorBar { Name = "CPG", Patches = new[] { new Patch(new ColorObject(cyan)), new Patch(new ColorObject(paper)), new Patch(Grey(ColorCMYKPlusN.ColorType.CMY50)), new Patch(new ColorObject(grey75)) } },
                Standards = new[] { cyan, paper, grey75 },
                Tolerances = new[] { new Tolerance(ColorCMYKPlusN.ColorType.Undefined, "Paper", 3.0, DeltaEFormulaType.CIE1976) },
                Scans = scans,
                ScanCount = scans.Length,
            };
        }

        private static Scan CyanOnly() => new Scan { Values = new[] { Color("Cyan", ColorObjectType.Trial, 55, -37, -47) } };

        private static void LoadAverages(SpotDeltaLabGraphView graph, string load, Job job) =>
            typeof(SpotDeltaLabGraphView).GetMethod(load, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(graph, new object[] { job });

        /// <summary>
        /// The substrate ΔLab graph's measured L* for two production scans, only the first with a
        /// paper reading: from that scan alone, then averaged over the production scans, "L|L".
        /// </summary>
        public string SubstrateAverageL() => OnUi(() =>
        {
            Job job = ProductionJob(Scan(-47, false), CyanOnly());
            var graph = new SpotDeltaLabGraphView();
            Func<string> measuredL = () => Field<double[]>(Field<Control>(graph, "ellipseGraph1"), "m_meaLABCH")[0].ToString("F2");
            graph.LoadSubstrateDataFromJob(job, 0);
            string single = measuredL();
            LoadAverages(graph, "LoadSubstrateDataFromJobAvgProd", job);
            return single + "|" + measuredL();
        });

        /// <summary>
        /// The ΔLab graph's filled height averaged over two production scans that read only the
        /// cyan: for the substrate, then for the greys, "height|height".
        /// </summary>
        public string AveragesWithoutReadings() => OnUi(() =>
        {
            Job job = ProductionJob(CyanOnly(), CyanOnly());
            var graph = new SpotDeltaLabGraphView();
            LoadAverages(graph, "LoadSubstrateDataFromJobAvgProd", job);
            string substrate = graph.FilledHeight.ToString();
            LoadAverages(graph, "LoadGrayBalanceDataFromAvgProdScans", job);
            return substrate + "|" + graph.FilledHeight;
        });

        /// <summary>The L*a*b* of the job's first patch (its cyan) in each production scan, as the job holds it: "L a b;L a b".</summary>
        public string ProductionCyan(string id) => OnUi(() =>
        {
            Job job = ChromaDatabase.GlobalChromaDatabase.GetJob(null, int.Parse(id), showWait: false);
            return string.Join(";", job.GetProductionScanIndexes().Select(s => string.Join(" ", job.FindMeasuredColorForPatch(s, 0, job.GetColorSpecification()).GetLab().Take(3).Select(v => v.ToString("F2")))));
        });

        /// <summary>The Solids Table's measured L*a*b* of its first patch (the cyan).</summary>
        public string SolidsCyan() => OnUi(() =>
        {
            DataGridView grid = Field<DataGridView>(Field<Control>(Field<ReportView>(Wizard, "reportView1"), "m_solidsTablePanel"), "dataGridView1");
            return (string)grid.Rows[0].Cells[6].Value;
        });

        /// <summary>
        /// The report as opened (laid out before it is shown): whether the print section that
        /// begins at the Solids Chroma/Hue title holds its first row of graphs.
        /// </summary>
        public string ChromaHueTitleSection() => OnUi(() =>
        {
            ReportView view = Field<ReportView>(Wizard, "reportView1");
            Control title = Field<Control>(view, "m_solidsChromaHueTitle"), graph = Field<Control>(view, "m_solidsChromaHueGraph");
            var section = Field<System.Collections.Generic.List<System.Drawing.Rectangle>>(view, "m_prnGraphRectangles").Single(r => r.Top == title.Top);
            return (section.Bottom >= graph.Top + graph.Controls.OfType<SpotDeltaLabGraph>().First().Bottom).ToString();
        });

        /// <summary>Ticks only the More Info options Last Modified By and Make-ready Sheets: the report's More rows, "name=value;...".</summary>
        public string MoreInfo() => OnUi(() =>
        {
            foreach (CheckBox box in Options.Controls.OfType<CheckBox>().Where(c => c.Tag is ReportTemplate.MoreInfoType))
                box.Checked = box.Tag.Equals(ReportTemplate.MoreInfoType.LastModifiedBy) || box.Tag.Equals(ReportTemplate.MoreInfoType.MakeReadySheets);
            return string.Join(";", Field<DataGridView>(Field<ReportView>(Wizard, "reportView1"), "moreInfoTable").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value));
        });

        /// <summary>Turns the job's process solids ΔD check on, as Spec's metrics do, and saves it: its id.</summary>
        public string DeltaDCheck(string id) => OnUi(() =>
        {
            ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
            Job job = db.GetJob(null, int.Parse(id), showWait: false);
            job.AllowProcessSolidsDD = true;
            return db.UpdateJob(job)?.Id.ToString() ?? db.LastError;
        });

        /// <summary>
        /// The Solids ΔD bars, then the L*a*b* measured in each Solids Chroma/Hue graph, standard
        /// by standard, at the scan chosen (one-based; 0 leaves it), the ΔD graph ticked: "ΔD ...|L a b ...".
        /// </summary>
        public string DeltaDAndChromaHue(int scan) => OnUi(() =>
        {
            Options.Controls.OfType<CheckBox>().Single(c => c.Tag is ReportTemplate.SolidElementType t && t == ReportTemplate.SolidElementType.DensityGraph).Checked = true;
            if (scan > 0) Field<ComboBox>(Options, "scanComboBox").SelectedIndex = scan - 1;
            ReportView view = Field<ReportView>(Wizard, "reportView1");
            var bars = Field<System.Collections.IList>(Field<Control>(Field<Control>(view, "m_solidsDensityGraph"), "barGraph1"), "m_bars").Cast<object>();
            var graphs = Field<Control>(view, "m_solidsChromaHueGraph").Controls.OfType<SpotDeltaLabGraph>();
            return string.Join(" ", bars.Select(b => ((double)b.GetType().GetProperty("Value").GetValue(b)).ToString("F2"))) + "|"
                + string.Join(" ", graphs.SelectMany(g => Field<double[]>(Field<Control>(g, "spotEllipseGraph1"), "m_meaLABCH").Take(3)).Select(v => v.ToString("F2")));
        });

        /// <summary>
        /// Stores as StoreJob a job with Tints TVI on, on ISO 12647-2:2013 PC1's cyan and paper
        /// (as PressRunSide), whose bar also holds a 50 % cyan tint as a Press run saves it (a
        /// CMYK value only, no colour of its own), with Admin's ΔTVI for it as Spec gives it; its
        /// two scans read paper 90 %, solid 50 % and tint 70 %, then solid and tint 0.9 times:
        /// TVI 0, then 10, against the standard's 16. Its id.
        /// </summary>
        public string StoreTintJob(string name)
        {
            ColorObject[] iso = OnUi(() => { ISOColors.GlobalIsoColors.LoadFiles(); return ISOColors.GlobalIsoColors.FindColorsForStandard("ISO 12647-2:2013 PC1"); });
            ColorObject cyan = iso.First(c => c.Name == "Cyan"), paper = iso.First(c => c.ObjectType == ColorObjectType.Substrate);
            var tint = new ColorObject { Name = "50% C", ObjectType = ColorObjectType.ProcessColor };
            tint.AddColorValue(new ColorValue(Spec, new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.C, 50)));
            Func<double, Scan> scan = f => new Scan { Values = new[] { 0.5 * f, 0.7 * f, 0.9 }.Select((r, i) => Color(new[] { "Cyan", "50% C", "Paper" }[i], i == 2 ? ColorObjectType.Substrate : ColorObjectType.Trial, 55, -37, -50, Enumerable.Repeat(r, 31).ToArray())).ToArray() };
            return OnUi(() =>
            {
                ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
                var job = new Job
                {
                    Name = name, JobType = JobType.Basic, Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931, AllowTintsTVI = true,
                    ColorBar = new ColorBar { Name = "CTP", Patches = new[] { new Patch(new ColorObject(cyan)), new Patch(tint), new Patch(new ColorObject(paper)) } },
                    Standards = new[] { cyan, paper },
                    Tolerances = new[] { new Tolerance(ColorCMYKPlusN.ColorType.C, "Cyan", 4.0, DeltaEFormulaType.CIE1976), new Tolerance(ColorCMYKPlusN.ColorType.C, "Cyan", 50, db.GetTolerance(false, true).DeltaTVIForDotPercent(50)) },
                    Scans = new[] { scan(1.0), scan(0.9) },
                    ScanCount = 2,
                };
                return db.AddJob(job)?.Id.ToString() ?? db.LastError;
            });
        }

        /// <summary>
        /// The Trend report with Tints ΔTVI Trend ticked: its graph's axis "min..max", then whether
        /// it draws a line in the cyan ink's blue.
        /// </summary>
        public string TviTrend() => OnUi(() =>
        {
            Field<ComboBox>(Options, "typeComboBox").SelectedIndex = 1;
            Options.Controls.OfType<CheckBox>().Single(c => c.Tag is ReportTemplate.TintElementType t && t == ReportTemplate.TintElementType.TVITrend).Checked = true;
            LineGraph graph = Field<LineGraph>(Field<Control>(Field<Control>(Field<ReportView>(Wizard, "reportView1"), "m_tintsTVITrendGraph"), "trendGraphView1"), "lineGraph1");
            var image = new System.Drawing.Bitmap(graph.Width, graph.Height);
            graph.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
            return graph.MinY + ".." + graph.MaxY + "|" + Enumerable.Range(0, image.Height / 2).Any(y => Enumerable.Range(0, image.Width / 2).Select(x => image.GetPixel(2 * x, 2 * y)).Any(c => c.B > c.R + 100));
        });

        /// <summary>
        /// Chooses the scan (one-based; 0 leaves it), then the report type (0 one scan, 3 average
        /// of the production scans), the Tints Table ticked: the table's text cells, row by row.
        /// </summary>
        public string Tints(int scan, int type) => OnUi(() =>
        {
            Options.Controls.OfType<CheckBox>().Single(c => c.Tag is ReportTemplate.TintElementType t && t == ReportTemplate.TintElementType.Table).Checked = true;
            if (scan > 0) Field<ComboBox>(Options, "scanComboBox").SelectedIndex = scan - 1;
            Field<ComboBox>(Options, "typeComboBox").SelectedIndex = type;
            DataGridView grid = Field<DataGridView>(Field<Control>(Field<ReportView>(Wizard, "reportView1"), "m_tintsTablePanel"), "dataGridView1");
            return string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).OfType<string>())));
        });
    }

    [Collection("RunningProgram")]
    public class ReportTests : IDisposable
    {
        private readonly RunningProgram _p;

        public ReportTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
        }

        public void Dispose() => _p.Call<ReportSide>("Leave");

        private string Run(string job) => _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("StoreJob", job));

        [Fact]
        public void TheTickedSummaryShowsTheResultsComputedFromTheScansInsideTheScreen()
        {
            Assert.Equal("Cyan:Fail,Paper:Pass|solids,substrate|True|True", Run("Summary run"));
        }

        [Fact]
        public void TheAverageProductionReportTakesOnlyTheProductionScans()
        {
            Run("Production run");
            Assert.Equal("Cyan:Pass,Paper:Pass|solids,substrate|True|True", _p.Call<ReportSide>("SetType", 2));
        }

        [Fact]
        public void TheProductionTypesAreOfferedOnlyForTheProductionScansTheyNeed()
        {
            // The job's two scans: scan 1 production, then none, then both.
            string job = _p.Call<ReportSide>("StoreJob", "Types run");
            _p.Call<ReportSide>("RunFromList", job);
            Assert.Equal("Single,Trend,Average (Production)", _p.Call<ReportSide>("Types"));
            _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("Checks", "Types run", false));
            Assert.Equal("Single,Trend", _p.Call<ReportSide>("Types"));
            _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("Checks", "Types run", true));
            Assert.Equal("Single,Trend,Trend (Production),Average (Production)", _p.Call<ReportSide>("Types"));
        }

        [Fact]
        public void ASavedTemplateIsListedAndSetsTheOptionsAndATakenNameIsRefused()
        {
            Run("Template run");
            _p.Call<ReportSide>("SetType", 2);
            Assert.Equal("Production average", _p.Call<ReportSide>("SaveTemplate", "Production average"));
            _p.Call<ReportSide>("ClearMessageBoxes");
            Assert.Equal("Production average|open", _p.Call<ReportSide>("SaveTemplate", "Production average"));
            Assert.Contains("different name", _p.Call<ReportSide>("get_MessageBoxes"));
            _p.Call<ReportSide>("Leave");
            Assert.StartsWith("Cyan:Fail,", Run("Template reused"));
            Assert.StartsWith("Cyan:Pass,", _p.Call<ReportSide>("ChooseTemplate", "Production average"));
        }

        [Fact]
        public void AReportOpenedWithJobInfoRunsAtThatScan()
        {
            string job = _p.Call<ReportSide>("StoreJob", "Job info run");
            Assert.StartsWith("Cyan:Pass,Paper:Pass|solids,substrate|", _p.Call<ReportSide>("RunWithJobInfo", job, 1));
        }

        [Fact]
        public void EachResultShowsItsOwnMarkAndTheJobInfoValuesFit()
        {
            Run("Marks and info run with a long job name");
            Assert.Equal("Cyan:red,Paper:green", _p.Call<ReportSide>("Marks"));
            Assert.Equal("Marks and info run with a long job name|1|", _p.Call<ReportSide>("JobAndInfo"));
        }

        [Fact]
        public void TheSolidsTableShowsItsDeltaEColumnInsideTheReport()
        {
            Run("Solids table run");
            Assert.Equal("∆E|True", _p.Call<ReportSide>("SolidsDeltaE"));
        }

        [Fact]
        public void TheTablesShowTheirCellsInTheReportsType()
        {
            Run("Table type run");
            Assert.Equal("28 28,28 28", _p.Call<ReportSide>("TableFonts"));
        }

        [Fact]
        public void AJobMeasuredInPressReportsItsComputedSections()
        {
            // Press readings (PressSide): C, M, Y and K are 65.6, 78.1, 97.0 and 10.7 ΔE*76 off
            // against a 5.0 tolerance (the colour bar holds no paper patch).
            _p.Call<ReportSide>("DropHiddenMatchWindow");
            _p.Call<PressSide>("RunPressJob", "Press report", StartSide.ClosedPort());
            Assert.Equal("Cyan:Fail,Magenta:Fail,Yellow:Fail,Black:Fail|solids|True|True",
                _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("Checks", "Press report", true)));
        }

        [Fact]
        public void TheG7AndSolidsGraphsOfAPressRunAreDrawnInTheReport()
        {
            // A G7 Press run (PressRunSide) is saved under the run window's new job name.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "G7 report", StartSide.ClosedPort(), false, true));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("SaveAndClose"));
            _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("Checks", "Please Enter a Job Name", true));
            Assert.Equal("g7HC,g7HR,g7SC,g7CMY100,solidsSpiderGraph,solidsCurves", _p.Call<ReportSide>("DrawnGraphs"));
        }

        [Fact]
        public void TheTintsTviCurvesOfASavedTwoScanPressRunAreDrawnInTheReport()
        {
            // The saved run's standards hold no tint: its 50 % cyan tint (PressRunSide's G7 run) is its colour bar's.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "TVI report", StartSide.ClosedPort(), false, true));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("Save"));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 0.9, false));
            Assert.Equal("", _p.Call<PressRunSide>("SaveAndClose"));
            _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("Checks", "Please Enter a Job Name", true));
            Assert.Equal("True", _p.Call<ReportSide>("TviCurveDrawn"));
        }

        [Fact]
        public void PrintDrawsEachPageAtTheSizeItsSliceWasFittedTo()
        {
            // The report, 2270 px wide, is fitted to the A4 page's margin width at 300 dpi (6.27 in,
            // 1881 px): each page's slice of it is drawn at 300 ppi, and the report takes three pages.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            int before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Length : 0;
            Run("Print run");
            Assert.Equal("1881 300 300,1881 300 300,1881 300 300|", _p.Call<ReportSide>("Print", folder, before));
        }

        [Fact]
        public void TheSubstrateTableIsWideEnoughForItsValues()
        {
            Run("Substrate table run");
            Assert.Equal("1|", _p.Call<ReportSide>("SubstrateCut"));
        }

        [Fact]
        public void TheSubstrateGraphAveragesOnlyTheProductionScansWithAPaperReading()
        {
            string[] l = _p.Call<ReportSide>("SubstrateAverageL").Split('|');
            Assert.Equal(l[0], l[1]);
        }

        [Fact]
        public void TheAveragedGraphsShowNoPanelForAColourWithoutAReadingOrAStandard()
        {
            // The paper and the 75 % grey (which has a standard) are read in no production scan; the 50 % grey has no standard.
            Assert.Equal("0|0", _p.Call<ReportSide>("AveragesWithoutReadings"));
        }

        [Fact]
        public void AnAverageProductionReportsSolidsTableHoldsTheMeanOfTheJobsProductionScans()
        {
            // A Press run of two scans, the second's readings 0.9 times the first's, both production.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Average report", StartSide.ClosedPort(), false, false));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("Save"));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 0.9, false));
            Assert.Equal("", _p.Call<PressRunSide>("SaveAndClose"));
            string job = _p.Call<ReportSide>("Checks", "Please Enter a Job Name", true);
            _p.Call<ReportSide>("RunFromList", job);
            double[][] scans = _p.Call<ReportSide>("ProductionCyan", job).Split(';').Select(s => s.Split(' ').Select(double.Parse).ToArray()).ToArray();
            Assert.True(scans.Length == 2 && scans[0][0] != scans[1][0]);
            _p.Call<ReportSide>("SetType", 3);
            Assert.Equal(string.Join(" ", Enumerable.Range(0, 3).Select(i => scans.Average(s => s[i]).ToString("F2"))), _p.Call<ReportSide>("SolidsCyan"));
        }

        [Fact]
        public void APartsTitlePrintsInOneSectionWithItsGraphsSideBySide()
        {
            // The G7 Press run's four solids' Chroma/Hue graphs stand side by side.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Chroma/Hue print", StartSide.ClosedPort(), false, true));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("SaveAndClose"));
            _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("Checks", "Please Enter a Job Name", true));
            Assert.Equal("True", _p.Call<ReportSide>("ChromaHueTitleSection"));
        }

        [Fact]
        public void TheMoreTableListsTheTickedMoreInfoOptions()
        {
            // The stored job has no job fields; its scan 2 is make-ready.
            Run("More info run");
            Assert.Equal("Last Modified By=admin;MAKE READYS SHEETS=1", _p.Call<ReportSide>("MoreInfo"));
        }

        [Fact]
        public void AnAverageProductionReportsDeltaDBarsAndChromaHueGraphsHoldTheMeansOfTheProductionScans()
        {
            // The Press run of two production scans of the Solids table average test, its ΔD on; each mean worked out from the two Single reports.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Average graphs", StartSide.ClosedPort(), false, false));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("Save"));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 0.9, false));
            Assert.Equal("", _p.Call<PressRunSide>("SaveAndClose"));
            _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("DeltaDCheck", _p.Call<ReportSide>("Checks", "Please Enter a Job Name", true)));
            double[][] single = new[] { 1, 2 }.Select(scan => _p.Call<ReportSide>("DeltaDAndChromaHue", scan).Split(' ', '|').Select(double.Parse).ToArray()).ToArray();
            _p.Call<ReportSide>("SetType", 3);
            double[] average = _p.Call<ReportSide>("DeltaDAndChromaHue", 0).Split(' ', '|').Select(double.Parse).ToArray();
            Assert.Equal(4 + 4 * 3, average.Length);
            Assert.All(Enumerable.Range(0, average.Length), i => Assert.InRange(average[i], (single[0][i] + single[1][i]) / 2 - 0.011, (single[0][i] + single[1][i]) / 2 + 0.011));
        }

        [Fact]
        public void TheTrendReportsTintsDeltaTviTrendDrawsItsTintsLineOnItsToleranceAxis()
        {
            // ΔTVI -16 and -6 against Admin's 8 (a band of ±16, an axis of ±32), drawn in the cyan ink's colour.
            _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("StoreTintJob", "Tint trend run"));
            Assert.Equal("-32..32|True", _p.Call<ReportSide>("TviTrend"));
        }

        [Fact]
        public void AnAverageProductionReportAfterOneOnTheFirstScanShowsTheLastScansTints()
        {
            // The G7 Press run's two scans, both production, the second's readings 0.9 times the first's.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Average tints", StartSide.ClosedPort(), false, true));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("Save"));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 0.9, false));
            Assert.Equal("", _p.Call<PressRunSide>("SaveAndClose"));
            _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("Checks", "Please Enter a Job Name", true));
            string last = _p.Call<ReportSide>("Tints", 2, 0);
            Assert.NotEqual(last, _p.Call<ReportSide>("Tints", 1, 0));
            Assert.Equal(last, _p.Call<ReportSide>("Tints", 0, 3));
        }

        [Fact]
        public void ATintSummaryRowNamesItsPercentageOnce()
        {
            // The saved run's 50 % cyan tint is its colour bar's, named "50% C".
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Tint name", StartSide.ClosedPort(), false, true));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("SaveAndClose"));
            Assert.Contains(",50% C:", _p.Call<ReportSide>("RunFromList", _p.Call<ReportSide>("Checks", "Please Enter a Job Name", true)));
        }
    }
}
