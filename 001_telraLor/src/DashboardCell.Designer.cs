using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using telraLor.Strings;

namespace telraLor
{
    using global::Zalterix.Object;
    using Utilities = global::Zalterix.Utilities;
    public class DashboardCell : UserControl
	{
        public const string G7 = "G7";
        public const string COLORDRIVE = "ColorDrive";
        public const string HC = "HC";
        public const string SC = "SC";
        public const string HR = "HR";
        public const string CMY100 = "100% CMY";

        public static string NONE = StringConstants.None;
        public static string SOLIDS = StringConstants.Solids;
        public static string TINTS = StringConstants.Tints;
        public static string OVERPRINTS = StringConstants.Overprints;
        public static string GRAYS = StringConstants.GrayBalance;
        public static string SUBSTRATE = StringConstants.Substrate;
        public static string SCORECARD = StringConstants.ScoreCard;
        public static string TABLE = StringConstants.Table;
        public static string DELTA_E = StringConstants.DeltaE;
        public static string DELTA_D = StringConstants.DeltaD;
        public static string INKCHECK = "InkCheck";
        public static string SPIDER = StringConstants.SpiderGamut;
        public static string CHROMA_HUE = StringConstants.ChromaHue;
        public static string CURVES = StringConstants.Curves;
        public static string DOTGAIN = StringConstants.TVI;
        public static string DOTAREA = MasterLocalizationList.TV;
        public static string DELTA_LAB = StringConstants.DeltaLab;
        public static string LIVE = StringConstants.Live;
        public static string DELTA_E_TREND = StringConstants.DeltaETrend;
        public static string DELTA_D_TREND = StringConstants.DeltaDTrend;
        public static string TVI_TREND = StringConstants.TVITrend;
        public static string DOTAREA_TREND = MasterLocalizationList.TV_Trend;
        public static string OVERPRINTS_CHROMA_HUE = StringConstants.ChromaHue;
        public static string SUBSTRATE_DE_TREND = StringConstants.DeltaETrend;
        public static string OVERPRINTS_DE_TREND = StringConstants.DeltaETrend;
        public static string GRAYS_DE_TREND = StringConstants.DeltaETrend;

        private struct MenuItem
		{
			public string header;
			public string title;
			public Image image;
			public bool selectable;
		}
		private ComboBox comboBox1;
		private System.ComponentModel.IContainer components = null;
		private Zalterix.Object.ScoreCard[] m_scoreCards;
		private ComboBox dotGainTrendComboBox;
		private OperatorGearSelector operatorGearSelector1;
		private Panel comboBoxPanel1;
		private Panel operatorGearPanel;
		private Panel dotGainTrendPanel;
		public event System.EventHandler SelectionChanged;
		public event System.EventHandler PressSideChanged;
        public bool ShowDotArea
        {
            set
            {
                if (m_showDotArea != value)
                {
                    m_showDotArea = value;
                    if ((m_graphControl as TintsTablePanel) != null)
                    {
                        TintsTablePanel tintsTable = (TintsTablePanel)m_graphControl as TintsTablePanel;
                        tintsTable.ShowDotArea = value;
                    }
                    else if ((m_graphControl as DotGainCurvesView) != null)
                    {
                        DotGainCurvesView tvi = (DotGainCurvesView)m_graphControl as DotGainCurvesView;
                        tvi.ShowDotArea = value;

                    }
                    else if ((m_graphControl as SpectroEdgeDotGainTrendView) != null)
                    {
                        SpectroEdgeDotGainTrendView tviTrend = (SpectroEdgeDotGainTrendView)m_graphControl as SpectroEdgeDotGainTrendView;
                        tviTrend.ShowDotArea = value;
                    }

                    updateComboBoxForDotArea(m_showDotArea);
                }
            }
        }
        private void updateComboBoxForDotArea(bool showDotArea)
        {
            for (int i = 0; i < comboBox1.Items.Count; i++)
            {
                if (comboBox1.Items[i] is MenuItem)
                {
                    MenuItem item = (MenuItem)comboBox1.Items[i];
                    if (item.title == DOTGAIN || item.title == DOTAREA)
                    {
                        item.title = showDotArea ? DOTAREA : DOTGAIN;
                        comboBox1.Items[i] = item;
                        if (comboBox1.SelectedIndex == i) comboBox1.Refresh();
                    }
                    else if (item.title == TVI_TREND || item.title == DOTAREA_TREND)
                    {
                        item.title = showDotArea ? DOTAREA_TREND : TVI_TREND;
                        comboBox1.Items[i] = item;
                        if (comboBox1.SelectedIndex == i) comboBox1.Refresh();
                    }
                }
            }
        }


        public double SelectedDotPercent { get { return selectedDotPercent(); } }
		public PressSideType SelectedPressSide { get { return operatorGearSelector1.SelectedSide; } }

        private void doubleClickTimer_Tick(object sender, System.EventArgs e)
        {
            m_doubleClickTimer.Stop();
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 0x210 && m.WParam.ToInt32() == 513)
            {
                if (!m_doubleClickTimer.Enabled)
                {
                    m_doubleClickTimer.Start();
                }
                else
                {
                    m_doubleClickTimer.Stop();
                    this.OnDoubleClick(new System.EventArgs());
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private Zalterix.Object.Job m_job = null;
        private PelvaNix.Job m_legacyJob = null;
        private int m_scanIndex = -1;

        private UserControl m_graphControl = null;
        private bool m_showDotArea = false;
        private bool m_isLoading = false;

        private System.Windows.Forms.Timer m_doubleClickTimer = new System.Windows.Forms.Timer();
        public DashboardCell()
		{
			InitializeComponent();
            m_scoreCards = new ScoreCard[0];
            this.Paint += DashboardCell_Paint;

            comboBox1.Tag = 0;
            comboBox1.SelectedIndexChanged += comboBox_SelectedIndexChanged;
            comboBox1.DrawItem += comboBox_DrawItem;
            comboBox1.MouseWheel += comboBox_MouseWheel;    // disable spinning combo box items
            dotGainTrendComboBox.SelectedIndexChanged += dotGainTrendComboBox_SelectedIndexChanged; 
            dotGainTrendComboBox.DrawItem += textOnlyComboBox_DrawItem;
            dotGainTrendComboBox.MouseWheel += comboBox_MouseWheel;    // disable spinning combo box items
            m_doubleClickTimer.Interval = 500;
            m_doubleClickTimer.Tick += doubleClickTimer_Tick;
            operatorGearSelector1.SelectionChanged += pressSide_SelectionChanged;
            operatorGearSelector1.AllowSplitOption = false;

        }

		private void pressSide_SelectionChanged(object sender,System.EventArgs e)
		{
            if (m_isLoading) return;  // we don't want to react to selction changes when we are loading a new job

            PressSideType pressSide = operatorGearSelector1.SelectedSide;

            if ((m_graphControl as SolidsTablePanel) != null)
            {
                // reload solids table
                var table = (SolidsTablePanel)m_graphControl as SolidsTablePanel;
                table.LoadPatches(pressSide, m_scanIndex, false, m_legacyJob, m_job);

            }
            else if ((m_graphControl as SolidsInkCheckListDashPanel) != null)
            {
                var view = (SolidsInkCheckListDashPanel)m_graphControl as SolidsInkCheckListDashPanel;
                view.InitFromJob(m_job, pressSide);
                view.LoadFromScan(m_job, m_scanIndex);
            }
            else if ((m_graphControl as DensityGraphView) != null)
            {
                // reload solid density curves
                var view = (DensityGraphView)m_graphControl as DensityGraphView;
                view.LoadData(m_job, m_scanIndex, pressSide, false);
            }
            else if ((m_graphControl as DeltaEGraphView) != null)
            {
                // reload solid delta E curves
                var view = (DeltaEGraphView)m_graphControl as DeltaEGraphView;
                view.LoadData(m_job, m_scanIndex, pressSide, false);
            }
            else if ((m_graphControl as ChromaHueView) != null)
            {
                // reload solid chroma hue curves
                var view = (ChromaHueView)m_graphControl as ChromaHueView;
                view.LoadFromJob(m_job, m_scanIndex, pressSide, null, false);
            }
            else if ((m_graphControl as SpiderGamutView) != null)
            {
                // reload solid spider charts
                var view = (SpiderGamutView)m_graphControl as SpiderGamutView;
                view.LoadFromJob(m_job, m_scanIndex, pressSide, false);
            }
            else if ((m_graphControl as SpectroEdgeDeltaETrendView) != null)
            {
                // reload solid delta E trends
                var view = (SpectroEdgeDeltaETrendView)m_graphControl as SpectroEdgeDeltaETrendView;
                view.InitFromJob(m_job, m_scanIndex, pressSide);
            }
            else if ((m_graphControl as SpectroEdgeDensityTrendView) != null)
            {
                // reload solid density trends
                var view = (SpectroEdgeDensityTrendView)m_graphControl as SpectroEdgeDensityTrendView;
                view.InitFromJob(m_job, m_scanIndex, pressSide);
            }
           else if ((m_graphControl as CurvesView) != null)
            {
                // reload solid spectral curves
                var view = (CurvesView)m_graphControl as CurvesView;
                view.LoadFromJob(m_job, m_scanIndex, pressSide);
            }
            else if ((m_graphControl as TintsTablePanel) != null)
            {
                var table = (TintsTablePanel)m_graphControl as TintsTablePanel;
                table.LoadPatches(pressSide, m_scanIndex, false, m_legacyJob, m_job);
            }
            else if ((m_graphControl as DotGainCurvesView) != null)
            {
                var view = (DotGainCurvesView)m_graphControl as DotGainCurvesView;
                view.LoadFromPressSide(m_legacyJob, pressSide, m_scanIndex);
            }
            else if ((m_graphControl as SpectroEdgeDotGainTrendView) != null)
            {
                var view = (SpectroEdgeDotGainTrendView)m_graphControl as SpectroEdgeDotGainTrendView;
                view.InitFromJob(m_job, m_scanIndex, pressSide, selectedDotPercent());
            }
            if (this.PressSideChanged != null)
            {
                this.PressSideChanged(this, new System.EventArgs());
            }

		}
        private double selectedDotPercent()
        {
            if (dotGainTrendComboBox.SelectedItem == null) return 0.0;
            string stringPercent = dotGainTrendComboBox.SelectedItem as string;
            stringPercent = stringPercent.Remove(stringPercent.Length - 1, 1);
            double doubleValue;
            double.TryParse(stringPercent, out doubleValue);
            return doubleValue;
        }
        private void dotGainTrendComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var viewTint = m_graphControl as SpectroEdgeDotGainTrendView;
            viewTint?.ShowDotPercent(selectedDotPercent());
        }
		private void loadDotTrendComboBox(Job job)
		{
			List<double> dotPercents = new List<double>();

			ColorObject[] solidStandards = job.FindSolidStandards();
			foreach(ColorObject solidStandard in solidStandards)
			{
				ColorObject[] tintColors = job.FindTintColors(solidStandard);
				foreach(ColorObject tintColor in tintColors)
				{
					double dotPercent = tintColor.GetDotPercent();
					if (!dotPercents.Contains(dotPercent) && dotPercent != 1.0)
					{
						dotPercents.Add(dotPercent);
					}

				}
			}

			dotPercents.Sort();		            // it can be 10, 25, 50, 75, 90
            dotGainTrendComboBox.Items.Clear();
            foreach (double percent in dotPercents)
            {
                dotGainTrendComboBox.Items.Add(percent.ToString("F0") + "%");
            }

            if(dotGainTrendComboBox.Items.Count > 0) dotGainTrendComboBox.SelectedIndex = 0;	// arbitrary select the first
		}

		private void DashboardCell_Paint(object sender,PaintEventArgs e)
		{
			int rimWidth = 1;
            Pen p = new Pen(Brushes.LightGray, rimWidth);
            Rectangle rectF = new Rectangle(0, 0, this.Width - rimWidth, this.Height - rimWidth);

        }
		private void textOnlyComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			ComboBox combo = (ComboBox)sender;

			int state = (int)e.State;
			int editMask = (int)DrawItemState.ComboBoxEdit;
			int focusMask = (int)(DrawItemState.Selected | DrawItemState.HotLight);
			bool isEdit = (state & editMask) != 0;
			bool isFocus = (state & focusMask) != 0;

			Brush hiliteBrush = Utilities.HiliteBrush;
			if (!isEdit && !isFocus) e.DrawBackground();

			if (e.Index >= 0 && e.Index < combo.Items.Count)
			{
				if (combo.Items[e.Index] is string)
				{
					string item = combo.Items[e.Index] as string;
					Rectangle bounds = e.Bounds;

					if (isFocus && !isEdit && combo.Enabled) e.Graphics.FillRectangle(hiliteBrush, bounds);
					
					StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;

					e.Graphics.DrawString(item, combo.Font, new SolidBrush(combo.ForeColor), bounds, format);
				}
			}
		}
		public bool SelectGraphControl(string header,string title)
		{
			for(int i = 0;i < comboBox1.Items.Count;++i)
			{
				MenuItem item = (MenuItem)comboBox1.Items[i];
				if (item.header == header && item.title == title)
				{
					comboBox1.SelectedIndex = i;
					return true;
				}
			}
			return false;
		}

        public bool SelectGraphControl(DashboardCellType cellType, PressSideType pressSide)
        {
            bool retVal = false;
            bool wasLoading = m_isLoading;
            m_isLoading = true;
            this.operatorGearSelector1.SelectedSide = pressSide;
            m_isLoading = wasLoading;

            switch (cellType)
            {
                case DashboardCellType.SolidsTable:
                    {
                        retVal = SelectGraphControl(SOLIDS, TABLE);
                        break;
                    }
                case DashboardCellType.SolidsDeltaE:
                    {
                        retVal = SelectGraphControl(SOLIDS, DELTA_E);
                        break;
                    }
                case DashboardCellType.SolidsDeltaD:
                    {
                        retVal = SelectGraphControl(SOLIDS, DELTA_D);
                        break;
                    }
                case DashboardCellType.SolidsInkCheck:
                    {
                        retVal = SelectGraphControl(SOLIDS, INKCHECK);
                        break;
                    }
                case DashboardCellType.SolidsSpider:
                    {
                        retVal = SelectGraphControl(SOLIDS, SPIDER);
                        break;
                    }
                case DashboardCellType.SolidsChromaHue:
                    {
                        retVal = SelectGraphControl(SOLIDS, CHROMA_HUE);
                        break;
                    }
                case DashboardCellType.SolidsCurves:
                    {
                        retVal = SelectGraphControl(SOLIDS, CURVES);
                        break;
                    }
                case DashboardCellType.SolidsDeltaETrend:
                    {
                        retVal = SelectGraphControl(SOLIDS, DELTA_E_TREND);
                        break;
                    }
                case DashboardCellType.SolidsDeltaDTrend:
                    {
                        retVal = SelectGraphControl(SOLIDS, DELTA_D_TREND);
                        break;
                    }
                case DashboardCellType.TintsTable:
                    {
                        retVal = SelectGraphControl(TINTS, TABLE);
                        break;
                    }
                case DashboardCellType.TintsTVI:
                    {
                        retVal = SelectGraphControl(TINTS, m_showDotArea ? DOTAREA : DOTGAIN);
                        break;
                    }
                case DashboardCellType.TintsTVITrend:
                    {
                        retVal = SelectGraphControl(TINTS, m_showDotArea ? DOTAREA_TREND : TVI_TREND);
                        break;
                    }
                case DashboardCellType.OverprintsTable:
                    {
                        retVal = SelectGraphControl(OVERPRINTS, TABLE);
                        break;
                    }
                case DashboardCellType.OverprintsChromaHue:
                    {
                        retVal = SelectGraphControl(OVERPRINTS, OVERPRINTS_CHROMA_HUE);
                        break;
                    }
                case DashboardCellType.OverprintsDeltaETrend:
                    {
                        retVal = SelectGraphControl(OVERPRINTS, OVERPRINTS_DE_TREND);
                        break;
                    }
                case DashboardCellType.GrayBalTable:
                    {
                        retVal = SelectGraphControl(GRAYS, TABLE);
                        break;
                    }
                case DashboardCellType.GrayBalDeltaLab:
                    {
                        retVal = SelectGraphControl(GRAYS, DELTA_LAB);
                        break;
                    }
                case DashboardCellType.GrayBalanceDeltaETrend:
                    {
                        retVal = SelectGraphControl(GRAYS, GRAYS_DE_TREND);
                        break;
                    }
                case DashboardCellType.G7Table:
                    {
                        retVal = SelectGraphControl(G7, TABLE);
                        break;
                    }
                case DashboardCellType.G7HC:
                    {
                        retVal = SelectGraphControl(G7, HC);
                        break;
                    }
                case DashboardCellType.G7HR:
                    {
                        retVal = SelectGraphControl(G7, HR);
                        break;
                    }
                case DashboardCellType.G7SC:
                    {
                        retVal = SelectGraphControl(G7, SC);
                        break;
                    }
                case DashboardCellType.G7CMY100:
                    {
                        retVal = SelectGraphControl(G7, CMY100);
                        break;
                    }
                case DashboardCellType.SubstrateTable:
                    {
                        retVal = SelectGraphControl(SUBSTRATE, TABLE);
                        break;
                    }
                case DashboardCellType.SubstrateDeltaLab:
                    {
                        retVal = SelectGraphControl(SUBSTRATE, DELTA_LAB);
                        break;
                    }
                case DashboardCellType.SubstrateDeltaETrend:
                    {
                        retVal = SelectGraphControl(SUBSTRATE, SUBSTRATE_DE_TREND);
                        break;
                    }
                case DashboardCellType.ScoreCard:
                    {
                        retVal = SelectGraphControl(SCORECARD, "");
                        break;
                    }
                case DashboardCellType.ColorDriveSummary:
                    {
                        retVal = SelectGraphControl(COLORDRIVE, "");
                        break;
                    }
            }
            return retVal;
        }

        public DashboardCellType GetSelectedGraphControl()
        {
            if (comboBox1.SelectedItem is MenuItem)
            {
                MenuItem item = (MenuItem)comboBox1.SelectedItem;
                string header = item.header;
                string title = item.title;
                if (header == SOLIDS)
                {
                    if (title == TABLE) return (DashboardCellType.SolidsTable);
                    if (title == DELTA_E) return (DashboardCellType.SolidsDeltaE);
                    if (title == DELTA_D) return (DashboardCellType.SolidsDeltaD);
                    if (title == INKCHECK) return (DashboardCellType.SolidsInkCheck);
                    if (title == SPIDER) return (DashboardCellType.SolidsSpider);
                    if (title == CHROMA_HUE) return (DashboardCellType.SolidsChromaHue);
                    if (title == CURVES) return (DashboardCellType.SolidsCurves);
                    if (title == DELTA_E_TREND) return (DashboardCellType.SolidsDeltaETrend);
                    if (title == DELTA_D_TREND) return (DashboardCellType.SolidsDeltaDTrend);
                }
                else if (header == TINTS)
                {
                    if (title == TABLE) return (DashboardCellType.TintsTable);
                    if (title == DOTGAIN || title == DOTAREA) return (DashboardCellType.TintsTVI);
                    if (title == TVI_TREND || title == DOTAREA_TREND) return (DashboardCellType.TintsTVITrend);
                }
                else if (header == OVERPRINTS)
                {
                    if (title == TABLE) return (DashboardCellType.OverprintsTable);
                    if (title == CHROMA_HUE) return (DashboardCellType.OverprintsChromaHue);
                    if (title == OVERPRINTS_DE_TREND) return (DashboardCellType.OverprintsDeltaETrend);
                }
                else if (header == GRAYS)
                {
                    if (title == TABLE) return (DashboardCellType.GrayBalTable);
                    if (title == DELTA_LAB) return (DashboardCellType.GrayBalDeltaLab);
                    if (title == GRAYS_DE_TREND) return (DashboardCellType.GrayBalanceDeltaETrend);
                }
                else if (header == G7)
                {
                    if (title == TABLE) return (DashboardCellType.G7Table);
                    if (title == HC) return (DashboardCellType.G7HC);
                    if (title == HR) return (DashboardCellType.G7HR);
                    if (title == SC) return (DashboardCellType.G7SC);
                    if (title == CMY100) return (DashboardCellType.G7CMY100);
                }
                else if (header == SUBSTRATE)
                {
                    if (title == TABLE) return (DashboardCellType.SubstrateTable);
                    if (title == DELTA_LAB) return (DashboardCellType.SubstrateDeltaLab);
                    if (title == SUBSTRATE_DE_TREND) return (DashboardCellType.SubstrateDeltaETrend);
                }
                else
                {
                    if (header == SCORECARD) return (DashboardCellType.ScoreCard);
                    if (header == COLORDRIVE) return (DashboardCellType.ColorDriveSummary);
                }
            }

            return (DashboardCellType.None);
        }
		public void InitFromDatabase(ChromaDatabase dbase)
		{
			m_scoreCards = dbase.GetScoreCards(false);
        }

		public void InitFromJob(Zalterix.Object.Job job, PelvaNix.Job legacyJob)
		{
            m_job = job;
            m_legacyJob = legacyJob;
            m_scanIndex = -1;	// no scan
            loadComboBoxMenu(m_job);
            loadDotTrendComboBox(m_job);
            
		}

        private void loadGraphControlFromJob(Zalterix.Object.Job job, PelvaNix.Job oldJob, PressSideType pressSide)
        {
            if (m_graphControl == null) return;

            // some controls need segment mapping switched on
            bool wasLoading = m_isLoading;
            m_isLoading = true;
            
            dotGainTrendPanel.Hide();
            operatorGearPanel.Hide();
            dotGainTrendPanel.Left = operatorGearPanel.Left;

            // solids and tints support sheet/web mapping
            // operator glasses buttons map to sheet or web segments
            // operator side hard coded to front
            PatchType patchType = PatchType.Undefined;         // this is not a valid patch type, but use as a flag that we haven't read it yet

            if ((m_graphControl as SolidsTablePanel) != null)
            {
                patchType = PatchType.PATCH_TYPE_SOLIDS;
                // reload solids table
                var table = (SolidsTablePanel)m_graphControl as SolidsTablePanel;
                table.InitFromJob(oldJob,job, pressSide,false);
            }
            else if ((m_graphControl as TintsTablePanel) != null)
            {
                patchType = PatchType.PATCH_TYPE_TINTS;
                var table = (TintsTablePanel)m_graphControl as TintsTablePanel;
                table.InitFromJob(oldJob, job, pressSide,false);

            }
            else if ((m_graphControl as OverprintsTablePanel) != null)
            {
                var table = (OverprintsTablePanel)m_graphControl as OverprintsTablePanel;
                table.InitFromJob(oldJob, job, pressSide,false);
            }
            else if ((m_graphControl as GraysTablePanel) != null)
            {
                var table = (GraysTablePanel)m_graphControl as GraysTablePanel;
                table.InitFromJob(oldJob);
            }
            else if ((m_graphControl as SubstrateTablePanel) != null)
            {
                var table = (SubstrateTablePanel)m_graphControl as SubstrateTablePanel;
                table.InitFromJob(oldJob,false);
            }
            else if ((m_graphControl as DotGainCurvesView) != null)
            {
                patchType = PatchType.PATCH_TYPE_TINTS;
                var view = (DotGainCurvesView)m_graphControl as DotGainCurvesView;
                view.LoadFromJob(oldJob, m_scanIndex, pressSide);
            }
            else if ((m_graphControl as DensityGraphView) != null)
            {
                patchType = PatchType.PATCH_TYPE_SOLIDS;
                var view = (DensityGraphView)m_graphControl as DensityGraphView;
                view.LoadData(job, m_scanIndex, pressSide,false);
            }
            else if ((m_graphControl as DeltaEGraphView) != null)
            {
                patchType = PatchType.PATCH_TYPE_SOLIDS;
                var view = (DeltaEGraphView)m_graphControl as DeltaEGraphView;
                view.LoadData(job, m_scanIndex, pressSide,false);
            }
            else if ((m_graphControl as SolidsInkCheckListDashPanel) != null)
            {
                patchType = PatchType.PATCH_TYPE_SOLIDS;
                var view = (SolidsInkCheckListDashPanel)m_graphControl as SolidsInkCheckListDashPanel;
                view.InitFromJob(job, pressSide);
            }
            else if ((m_graphControl as ChromaHueView) != null)
            {
                patchType = PatchType.PATCH_TYPE_SOLIDS;
                var view = (ChromaHueView)m_graphControl as ChromaHueView;
                view.LoadFromJob(job, m_scanIndex, pressSide, null, false);
            }
            else if ((m_graphControl as CurvesView) != null)
            {
                patchType = PatchType.PATCH_TYPE_SOLIDS;
                var view = (CurvesView)m_graphControl as CurvesView;
                view.LoadFromJob(job, m_scanIndex, pressSide);
            }
            else if ((m_graphControl as OverprintsChromaHueView) != null)
            {
                var view = (OverprintsChromaHueView)m_graphControl as OverprintsChromaHueView;
                view.LoadFromJob(job, m_scanIndex, pressSide);
            }
            else if ((m_graphControl as SpiderGamutView) != null)
            {
                patchType = PatchType.PATCH_TYPE_SOLIDS;
                var view = (SpiderGamutView)m_graphControl as SpiderGamutView;
                view.LoadFromJob(job, m_scanIndex, pressSide, false);
            }
            else if ((m_graphControl as OverprintsDeltaETrendView) != null)
            {
                var overPrintDeTrendView = (OverprintsDeltaETrendView)m_graphControl as OverprintsDeltaETrendView;
                if (job.AllowOverprintsDE)
                {
                    overPrintDeTrendView.InitFromJob(job,m_scanIndex, pressSide);
                }
            }
            else if ((m_graphControl as GrayBalanceDeltaETrendView) != null)
            {
                var grayBalanceDeView = (GrayBalanceDeltaETrendView)m_graphControl as GrayBalanceDeltaETrendView;
                if (job.AllowGrayBalanceDE)
                {
                    grayBalanceDeView.InitFromJob(job);
                }
            }

            else if ((m_graphControl as G7TablePanel) != null)
            {
                var table = (G7TablePanel)m_graphControl as G7TablePanel;
                table.InitFromJob(job);
            }
            else if ((m_graphControl as G7_HRView) != null)
            {
                var view = (G7_HRView)m_graphControl as G7_HRView;
                view.LoadFromJob(job, m_scanIndex);
            }
            else if ((m_graphControl as G7_HCView) != null)
            {
                var view = (G7_HCView)m_graphControl as G7_HCView;
                view.LoadFromJob(job, m_scanIndex);
            }
            else if ((m_graphControl as G7_SCView) != null)
            {
                var view = (G7_SCView)m_graphControl as G7_SCView;
                view.LoadFromJob(job, m_scanIndex);
            }
            else if ((m_graphControl as G7_CMY100View) != null)
            {
                var view = (G7_CMY100View)m_graphControl as G7_CMY100View;
                view.LoadFromJob(job, m_scanIndex);
            }
            else if ((m_graphControl as ScoreCardView) != null)
            {
                var view = (ScoreCardView)m_graphControl as ScoreCardView;
                view.LoadData(m_scoreCards, job, m_scanIndex,false);
            }
            else if ((m_graphControl as ColorDriveSummary) != null)
            {
                var view = (ColorDriveSummary)m_graphControl as ColorDriveSummary;
                view.InitFromJob(job);
            }
            else if ((m_graphControl as SpectroEdgeSubstrateDeltaETrendView) != null)
            {

                var view = (SpectroEdgeSubstrateDeltaETrendView)m_graphControl as SpectroEdgeSubstrateDeltaETrendView;
                Zalterix.Object.Tolerance substrateTolerance = job.FindToleranceForSubstrate();
                if (substrateTolerance != null && !substrateTolerance.ColorObject.HasDeltaLab) view.InitFromJob(job);
            }
            else if ((m_graphControl as DeltaLabGraphView) != null)
            {
                var view = (DeltaLabGraphView)m_graphControl as DeltaLabGraphView;
                MenuItem item;
                if (comboBox1.SelectedItem is MenuItem)
                {
                    item = (MenuItem)comboBox1.SelectedItem;
                    {
                        if(item.header == SUBSTRATE) view.LoadSubstrateDataFromJob(job, m_scanIndex);
                        else if(item.header == GRAYS)view.LoadGrayBalanceDataFromJob(job, m_scanIndex);
                    }

                }
            }
            else if ((m_graphControl as SpectroEdgeDeltaETrendView) != null)
            {
                patchType = PatchType.PATCH_TYPE_SOLIDS;
                var view = (SpectroEdgeDeltaETrendView)m_graphControl as SpectroEdgeDeltaETrendView;
                view.InitFromJob(job, m_scanIndex, pressSide);
            }
            else if ((m_graphControl as SpectroEdgeDensityTrendView) != null)
            {
                patchType = PatchType.PATCH_TYPE_SOLIDS;
                var view = (SpectroEdgeDensityTrendView)m_graphControl as SpectroEdgeDensityTrendView;
                view.InitFromJob(job, m_scanIndex, pressSide);
            }
            else if ((m_graphControl as SpectroEdgeDotGainTrendView) != null)
            {
                patchType = PatchType.PATCH_TYPE_TINTS;
                dotGainTrendPanel.Show();
                var view = (SpectroEdgeDotGainTrendView)m_graphControl as SpectroEdgeDotGainTrendView;
                view.InitFromJob(job, m_scanIndex, pressSide, selectedDotPercent());
            }

            // reset the operator glasses to front side, as we don't want to bleed sheet/web data from one pano page to the next
            operatorGearSelector1.SelectedSide = PressSideType.Both;
            if (job.IsVisionJob)
            {
                // vision jobs have both sheet and web stuffs
                if(patchType == PatchType.PATCH_TYPE_SOLIDS || patchType == PatchType.PATCH_TYPE_TINTS)
                {
                    dotGainTrendPanel.Left = operatorGearPanel.Right;
                    operatorGearPanel.Show();
                    operatorGearSelector1.InitFromJob(job, patchType);
                    operatorGearSelector1.SelectedSide = pressSide;   // remember last press side
                }


            }
            m_isLoading = wasLoading;
        }
        private void loadGraphControlFromScan(int scanIndex, PressSideType pressSide, bool isNew = false)
        {
            if (scanIndex < 0 || !(scanIndex < m_job.ScanCount)) return;

            m_scanIndex = scanIndex;

            if ((m_graphControl as SolidsTablePanel) != null)
            {
                // reload solids table
                var table = (SolidsTablePanel)m_graphControl as SolidsTablePanel;
                table.LoadPatches(pressSide, m_scanIndex, false, m_legacyJob, m_job);

            }
            else if ((m_graphControl as TintsTablePanel) != null)
            {
                var table = (TintsTablePanel)m_graphControl as TintsTablePanel;
                table.LoadPatches(pressSide, m_scanIndex, false, m_legacyJob, m_job);
            }
            else if ((m_graphControl as OverprintsTablePanel) != null)
            {
                var table = (OverprintsTablePanel)m_graphControl as OverprintsTablePanel;
                table.LoadFromScan(m_legacyJob, m_job,m_scanIndex,false);
            }
            else if ((m_graphControl as GraysTablePanel) != null)
            {
                var table = (GraysTablePanel)m_graphControl as GraysTablePanel;
                table.LoadFromScan(m_legacyJob, m_job, m_scanIndex, false);
            }
            else if ((m_graphControl as SubstrateTablePanel) != null)
            {
                var table = (SubstrateTablePanel)m_graphControl as SubstrateTablePanel;
                table.LoadFromScan(m_legacyJob, m_scanIndex,false);
            }
            else if ((m_graphControl as DotGainCurvesView) != null)
            {
                var view = (DotGainCurvesView)m_graphControl as DotGainCurvesView;
                view.LoadFromScan(m_legacyJob, m_scanIndex);
            }
            else if ((m_graphControl as DensityGraphView) != null)
            {
                // reload solid density curves
                var view = (DensityGraphView)m_graphControl as DensityGraphView;
                view.LoadData(m_job, m_scanIndex, pressSide,false);
            }
            else if ((m_graphControl as DeltaEGraphView) != null)
            {
                // reload solid delta E curves
                var view = (DeltaEGraphView)m_graphControl as DeltaEGraphView;
                view.LoadData(m_job, m_scanIndex, pressSide,false);
            }
            else if ((m_graphControl as SolidsInkCheckListDashPanel) != null)
            {
                var view = (SolidsInkCheckListDashPanel)m_graphControl as SolidsInkCheckListDashPanel;
                view.LoadFromScan(m_job, m_scanIndex);
            }

            else if ((m_graphControl as ChromaHueView) != null)
            {
                // reload solid chroma hue curves
                var view = (ChromaHueView)m_graphControl as ChromaHueView;
                view.LoadFromJob(m_job, m_scanIndex, pressSide, null, false);
            }
            else if ((m_graphControl as CurvesView) != null)
            {
                // reload solid spectral curves
                var view = (CurvesView)m_graphControl as CurvesView;
                view.LoadFromJob(m_job, m_scanIndex, pressSide);
            }
            else if ((m_graphControl as SpiderGamutView) != null)
            {
                var view = (SpiderGamutView)m_graphControl as SpiderGamutView;
                view.LoadFromJob(m_job, m_scanIndex, pressSide, false);
            }
            else if ((m_graphControl as OverprintsChromaHueView) != null)
            {
                var view = (OverprintsChromaHueView)m_graphControl as OverprintsChromaHueView;
                view.LoadFromJob(m_job, m_scanIndex, pressSide);
            }
            else if ((m_graphControl as OverprintsDeltaETrendView) != null)
            {
                var overPrintDeTrendView = (OverprintsDeltaETrendView)m_graphControl as OverprintsDeltaETrendView;
                if (m_job.AllowOverprintsDE)
                {
                    overPrintDeTrendView.InitFromJob(m_job, m_scanIndex, pressSide);
                }
            }
            else if ((m_graphControl as GrayBalanceDeltaETrendView) != null)
            {
                var grayBalanceDeView = (GrayBalanceDeltaETrendView)m_graphControl as GrayBalanceDeltaETrendView;
                if (m_job.AllowGrayBalanceDE)
                {
                    grayBalanceDeView.InitFromJob(m_job);
                }

            }
            else if ((m_graphControl as G7TablePanel) != null)
            {
                var table = (G7TablePanel)m_graphControl as G7TablePanel;
                table.LoadFromScan(m_job, m_scanIndex,false);
            }
            else if ((m_graphControl as G7_HRView) != null)
            {
                var view = (G7_HRView)m_graphControl as G7_HRView;
                view.LoadFromJob(m_job, m_scanIndex);
            }
            else if ((m_graphControl as G7_HCView) != null)
            {
                var view = (G7_HCView)m_graphControl as G7_HCView;
                view.LoadFromJob(m_job, m_scanIndex);
            }
            else if ((m_graphControl as G7_SCView) != null)
            {
                var view = (G7_SCView)m_graphControl as G7_SCView;
                view.LoadFromJob(m_job, m_scanIndex);
            }
            else if ((m_graphControl as G7_CMY100View) != null)
            {
                var view = (G7_CMY100View)m_graphControl as G7_CMY100View;
                view.LoadFromJob(m_job, m_scanIndex);
            }
            else if ((m_graphControl as ScoreCardView) != null)
            {
                var view = (ScoreCardView)m_graphControl as ScoreCardView;
                view.LoadData(m_scoreCards, m_job, m_scanIndex,isNew);
            }
            else if ((m_graphControl as ColorDriveSummary) != null)
            {
                var view = (ColorDriveSummary)m_graphControl as ColorDriveSummary;
                view.LoadFromScan(m_job, m_scanIndex);
            }
            else if ((m_graphControl as DeltaLabGraphView) != null)
            {
                var view = (DeltaLabGraphView)m_graphControl as DeltaLabGraphView;
                MenuItem item;
                if (comboBox1.SelectedItem is MenuItem)
                {
                    item = (MenuItem)comboBox1.SelectedItem;
                    {
                        if (item.header == SUBSTRATE) view.LoadSubstrateDataFromJob(m_job,m_scanIndex);
                        else if(item.header == GRAYS)view.LoadGrayBalanceDataFromJob(m_job, m_scanIndex);
                    }

                }
                else return;
            }
            else if ((m_graphControl as SpectroEdgeDeltaETrendView) != null)
            {
                var view = (SpectroEdgeDeltaETrendView)m_graphControl as SpectroEdgeDeltaETrendView;
                // this might be the initial paint where this is a blank view or the trend may have been replaced with a new latest scan
                if (isNew)
                {
                    view.AddLatestScan(m_job);
                }
                else
                {
                    view.LoadFromScans(m_job, m_scanIndex);

                }

            }
            else if ((m_graphControl as SpectroEdgeDensityTrendView) != null)
            {
                var view = (SpectroEdgeDensityTrendView)m_graphControl as SpectroEdgeDensityTrendView;
                // this might be the initial paint where this is a blank view or the trend may have been replaced with a new latest scan
                if (isNew)
                {
                    view.AddLatestScan(m_job);
                }
                else
                {
                    view.LoadFromScans(m_job, m_scanIndex);

                }

            }
            else if ((m_graphControl as SpectroEdgeDotGainTrendView) != null)
            {
                var view = (SpectroEdgeDotGainTrendView)m_graphControl as SpectroEdgeDotGainTrendView;
                // this might be the initial paint where this is a blank view or the trend may have been replaced with a new latest scan
                if (isNew)
                {
                    view.AddLatestScan(m_job);
                }
                else
                {
                    view.LoadFromScans(m_job, m_scanIndex);

                }

            }
            else if ((m_graphControl as SpectroEdgeSubstrateDeltaETrendView) != null)
            {

                var view = (SpectroEdgeSubstrateDeltaETrendView)m_graphControl as SpectroEdgeSubstrateDeltaETrendView;
                Zalterix.Object.Tolerance substrateTolerance = m_job.FindToleranceForSubstrate();
                if (substrateTolerance != null && !substrateTolerance.ColorObject.HasDeltaLab)
                {
                    if (isNew)
                    {
                        view.AddLatestScan(m_job);
                    }
                    else
                    {
                        view.LoadFromScans(m_job);

                    }
                }


            }
        }
		public void LoadFromScan(Zalterix.Object.Job job, PelvaNix.Job legacyJob, int scanIndex,bool isLab = true, bool isNew = false)
		{
            m_job = job;
            m_legacyJob = legacyJob;
            if (m_job == null) return;
            loadGraphControlFromScan(scanIndex, operatorGearSelector1.SelectedSide,isNew);
		}

		private void loadComboBoxMenu(Job job)
		{
            MenuItem currentSelectedItem = new MenuItem();
			if (comboBox1.SelectedItem is MenuItem) currentSelectedItem = (MenuItem)comboBox1.SelectedItem;
            comboBox1.Items.Clear();

			// none option
			MenuItem noneOption;
			noneOption.header = NONE;
			noneOption.title = "";
			noneOption.image = null;
			noneOption.selectable = true;
			comboBox1.Items.Add(noneOption);


			// solids tables
			if (job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SOLIDS) && (
                job.AllowProcessSolidsDE || job.AllowProcessSolidsDD
                || job.AllowSpotSolidsDE || job.AllowSpotSolidsDD))
			{
				MenuItem item = new MenuItem();

				// header
				item.header = SOLIDS;
				item.title = "";
				item.image = null;
				comboBox1.Items.Add(item);

				// Table
				item.header = SOLIDS;
				item.title = TABLE;
				item.image = Properties.Resources.table;
				item.selectable = true;
				comboBox1.Items.Add(item);

				if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE)
				{
					// DeltaE
					item.header = SOLIDS;
					item.title = DELTA_E;
					item.image = Properties.Resources.delta_E;
					item.selectable = true;
					comboBox1.Items.Add(item);
				}
                if (job.AllowProcessSolidsDD || job.AllowSpotSolidsDD)
                {
                    // delta D
                    item.header = SOLIDS;
                    item.title = DELTA_D;
                    item.image = Properties.Resources.delta_D;
                    item.selectable = true;
                    comboBox1.Items.Add(item);
                }



                // ink check
                if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE)
                {

                    item.header = SOLIDS;
                    item.title = INKCHECK;
                    item.image = Properties.Resources.inkcheck;
                    item.selectable = true;
                    comboBox1.Items.Add(item);
                }
                if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE)
                {
                    // Spider Gamut
                    item.header = SOLIDS;
                    item.title = SPIDER;
                    item.image = Properties.Resources.spider;
                    item.selectable = true;
                    comboBox1.Items.Add(item);

                    // Chroma/Hue
                    item.header = SOLIDS;
                    item.title = CHROMA_HUE;
                    item.image = Properties.Resources.ellipse;
                    item.selectable = true;
                    comboBox1.Items.Add(item);

                }

                // Curves
                item.header = SOLIDS;
                item.title = CURVES;
                item.image = Properties.Resources.spectral_curve;
                item.selectable = true;
                comboBox1.Items.Add(item);

				if (job.AllowProcessSolidsDE || job.AllowSpotSolidsDE)
				{
					// Delta E Trend
					item.header = SOLIDS;
					item.title = DELTA_E_TREND;
					item.image = Properties.Resources.delta_e_trend_icon_18x18;
					item.selectable = true;
					comboBox1.Items.Add(item);

				}
                if (job.AllowProcessSolidsDD || job.AllowSpotSolidsDD)
                {
                    item.header = SOLIDS;
                    item.title = DELTA_D_TREND;
                    item.image = Properties.Resources.delta_d_trend_icon_18x18;
                    item.selectable = true;
                    comboBox1.Items.Add(item);

                }

            }

			// tint tables
            if (job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_TINTS) && ( job.AllowTintsTVI || job.AllowTintsMTS))
            {
				MenuItem item = new MenuItem();

				// header
				item.header = TINTS;
				item.title = "";
				item.image = null;
				comboBox1.Items.Add(item);

				// Table
				item.header = TINTS;
				item.title = TABLE;
				item.image = Properties.Resources.table;
				item.selectable = true;
				comboBox1.Items.Add(item);

                if (job.AllowTintsTVI)
                {
                    // Dot Gain
                    item.header = TINTS;
                    item.title = m_showDotArea ? DOTAREA : DOTGAIN;
                    item.image = Properties.Resources.curve_graph;
                    item.image.Tag = true;                                  // special case here, mark the optional blue curve being drawn in the image as "selected" and let the combo box draw it differently
                    item.selectable = true;
                    comboBox1.Items.Add(item);

                }
                if (job.AllowTintsTVI)
                {
                    // TVI trend
                    item.header = TINTS;
                    item.title = m_showDotArea ? DOTAREA_TREND : TVI_TREND;
                    item.image = Properties.Resources.bar_graph;
                    item.selectable = true;
                    comboBox1.Items.Add(item);

                }



            }

			// overprint tables
			if (job.AllowOverprintsDE || job.AllowOverprintsTrap)
			{
				if (job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_OVERPRINTS))
				{
					MenuItem item = new MenuItem();

					// header
					item.header = OVERPRINTS;
					item.title = "";
					item.image = null;
					comboBox1.Items.Add(item);

					// Table
					item.header = OVERPRINTS;
					item.title = TABLE;
					item.image = Properties.Resources.table;
					item.selectable = true;
					comboBox1.Items.Add(item);
					if (job.AllowOverprintsDE)
					{

						// Chroma/Hue
						item.header = OVERPRINTS;
						item.title = OVERPRINTS_CHROMA_HUE;
						item.image = Properties.Resources.ellipse;
						item.selectable = true;
						comboBox1.Items.Add(item);

                        // deltaE trend
                        item.header = OVERPRINTS;
                        item.title = OVERPRINTS_DE_TREND;
                        item.image = Properties.Resources.delta_e_trend_icon_18x18;
                        item.selectable = true;
                        comboBox1.Items.Add(item);
                    }

                }

			}

            if (job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_GRAYBAL))
            {
                // can be these are grays only
                if (G7Colors.CalcGrayTypeFromJob(job) == G7Colors.GrayType.G7 && job.AllowG7DLCh)
                {
                    // for some reason, in the new GRACoL 2013 colorbar,
                    // the lab values of the cmyk gray patches were no longer close to (80,0,0), (50,0,0) and (25,0,0)
                    // so we can't create generic LAB entries for then and instead have to read live color bar values
                    // this check is for a DLcH job.
                    MenuItem item = new MenuItem();

                    // header
                    item.header = G7;
                    item.title = "";
                    item.image = null;
                    comboBox1.Items.Add(item);

                    // Table
                    item.header = G7;
                    item.title = TABLE;
                    item.image = Properties.Resources.table;
                    item.selectable = true;
                    comboBox1.Items.Add(item);

                    // we need to make sure these gray patches are still in the color bar
                    // as a job may have had selected patch set in the colorbar settings
                    int[] indexHC = job.ColorBar.FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType.CMY25, false);
                    int[] indexHR = job.ColorBar.FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType.CMY50, false);
                    int[] indexSC = job.ColorBar.FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType.CMY75, false);
                    int[] indexCMY100 = job.ColorBar.FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType.CMY, false);
                    if (indexHC.Length != 0)
                    {
                        item.header = G7;
                        item.title = HC;
                        item.image = Properties.Resources.cmy25;
                        item.selectable = true;
                        comboBox1.Items.Add(item);

                    }
                    if (indexHR.Length != 0)
                    {
                        item.header = G7;
                        item.title = HR;
                        item.image = Properties.Resources.cmy50;
                        item.selectable = true;
                        comboBox1.Items.Add(item);

                    }
                    if (indexSC.Length != 0)
                    {
                        item.header = G7;
                        item.title = SC;
                        item.image = Properties.Resources.cmy75;
                        item.selectable = true;
                        comboBox1.Items.Add(item);

                    }
                    if (indexCMY100.Length != 0)
                    {
                        item.header = G7;
                        item.title = CMY100;
                        item.image = Properties.Resources.cmy100;
                        item.selectable = true;
                        comboBox1.Items.Add(item);

                    }
                }
                else if (job.AllowGrayBalanceDE)
                {
                    // custom type grays
                    // Gray tables
                    MenuItem item = new MenuItem();

                    // header
                    item.header = GRAYS;
                    item.title = "";
                    item.image = null;
                    comboBox1.Items.Add(item);

                    // Table
                    item.header = GRAYS;
                    item.title = TABLE;
                    item.image = Properties.Resources.table;
                    item.selectable = true;
                    comboBox1.Items.Add(item);

                    // Delta E
                    item.header = GRAYS;
                    item.title = DELTA_LAB;
                    item.image = Properties.Resources.ellipse;
                    item.selectable = true;
                    comboBox1.Items.Add(item);

                    // deltaE trend
                    item.header = GRAYS;
                    item.title = GRAYS_DE_TREND;
                    item.image = Properties.Resources.delta_e_trend_icon_18x18;
                    item.selectable = true;
                    comboBox1.Items.Add(item);

                }


            }

            if (job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SUBSTRATE) && job.AllowSubstrateDE)
			{
				MenuItem item = new MenuItem();
				// substrate tables	

				// header
				item.header = SUBSTRATE;
				item.title = "";
				item.image = null;
				comboBox1.Items.Add(item);

				// Table
				item.header = SUBSTRATE;
				item.title = TABLE;
				item.image = Properties.Resources.table;
				item.selectable = true;
				comboBox1.Items.Add(item);

				// Delta E
				item.header = SUBSTRATE;
				item.title = DELTA_LAB;
				item.image = Properties.Resources.ellipse;
				item.selectable = true;
				comboBox1.Items.Add(item);

                // Delta E trend
                Zalterix.Object.Tolerance substrateTolerance = job.FindToleranceForSubstrate();
                if (substrateTolerance != null && !substrateTolerance.ColorObject.HasDeltaLab)
                {
                    item.header = SUBSTRATE;
                    item.title = SUBSTRATE_DE_TREND;
                    item.selectable = true;
                    item.image = Properties.Resources.delta_e_trend_icon_18x18;
                    comboBox1.Items.Add(item);
                }

            }



            if (job.ScoreWeights.Sum > 0)
			{
				// scorecard
				MenuItem item;
				item.header = SCORECARD;
				item.title = "";
				item.image = null;
				item.selectable = true;
				comboBox1.Items.Add(item);
			}
            if (job.EnableColorDrive)
            {
                // ColorDrive Menu
                MenuItem item;
                item.header = COLORDRIVE;
                item.title = "";
                item.image = null;
                item.selectable = true;
                comboBox1.Items.Add(item);

            }
            if (comboBox1.Items.Contains(currentSelectedItem))
                comboBox1.SelectedItem = currentSelectedItem;
            else
                comboBox1.SelectedIndex = 0;
        }
        private void comboBox_MouseWheel(object sender,MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;   
        }
		private void comboBox_DrawItem(object sender,DrawItemEventArgs e)
		{
			ComboBox combo = (ComboBox)sender;

            int state = (int)e.State;
			int editMask = (int)DrawItemState.ComboBoxEdit;
			int focusMask = (int)(DrawItemState.Selected | DrawItemState.HotLight);
			bool isEdit = (state & editMask) != 0;
			bool isFocus = (state & focusMask) != 0;

			Brush hiliteBrush = new SolidBrush(Utilities.HiliteColor);
			Brush backgroundBrush = new SolidBrush(combo.BackColor);
			Brush grayBrush = new SolidBrush(Color.FromArgb(240, 240, 240));
			Brush textBrush = Utilities.TextBrush;

			if ((state & editMask) == 0)	// not edit portion
			{
				if ((state & focusMask) != 0) e.Graphics.FillRectangle(Brushes.Gray, e.Bounds);				// focus
				else e.Graphics.FillRectangle(new SolidBrush(combo.BackColor), e.Bounds);				// normal
			}

			if (e.Index >= 0 && e.Index < combo.Items.Count)
			{
				if (combo.Items[e.Index] is MenuItem)
				{
					MenuItem item = (MenuItem)combo.Items[e.Index];
					Font regularFont = new Font(e.Font, FontStyle.Regular);
					Font semiboldFont = (item.header == DashboardCell.NONE) ? new Font(e.Font, FontStyle.Italic) : new Font("Segoe UI Semibold", e.Font.Size);

					if (item.header.Length > 0 && item.title.Length == 0)
					{
						Rectangle bounds = e.Bounds;
						if (item.selectable)
						{
							if (isFocus && !isEdit && combo.Enabled) e.Graphics.FillRectangle(hiliteBrush, bounds);
							else e.Graphics.FillRectangle(grayBrush, bounds);
						}
						else
						{
							e.Graphics.FillRectangle(grayBrush, bounds);
						}
						bounds.Height = semiboldFont.Height;
						bounds.Y = bounds.Y + (e.Bounds.Height - bounds.Height) / 2;
						e.Graphics.DrawString(item.header, semiboldFont, textBrush, bounds);
					}
					else if (item.header.Length > 0 && item.title.Length > 0)
					{
						string text = (isEdit) ? item.header + ":" + item.title : item.title;

						Rectangle bounds = e.Bounds;
						if (isFocus && !isEdit && combo.Enabled) e.Graphics.FillRectangle(hiliteBrush, bounds);

						int leftMargin = 10;
						bounds.X += leftMargin;
						bounds.Width -= leftMargin;

						if (item.image != null)
						{
							Rectangle imgBounds = bounds;
							imgBounds.Width = item.image.Width;
							imgBounds.Height = item.image.Height;
							imgBounds.Y += (bounds.Height - imgBounds.Height) / 2;
							e.Graphics.DrawImage(item.image, imgBounds);
							bounds.X = imgBounds.Right + 2;
						}
						bounds.Width = e.Bounds.Right - bounds.Left;
						bounds.Height = regularFont.Height;
						bounds.Y = bounds.Y + (e.Bounds.Height - bounds.Height) / 2;
						e.Graphics.DrawString(text, regularFont, textBrush, bounds);
					}
				}
			}
		}

		private void comboBox_SelectedIndexChanged(object sender,EventArgs e)
		{
            ComboBox combo = (ComboBox)sender;
			if (!(combo.SelectedItem is MenuItem)) return;
			MenuItem item = (MenuItem)combo.SelectedItem;

			if (!item.selectable)
			{
				if ((int)combo.Tag < combo.Items.Count) combo.SelectedIndex = (int)combo.Tag;
				return;
			}
			combo.Tag = combo.SelectedIndex;

			setGraphControlFromMenuItem(item);
			loadGraphControlFromJob(m_job, m_legacyJob, operatorGearSelector1.SelectedSide);		// even though we have a new instance, we still need to re-initialize it
			loadGraphControlFromScan(m_scanIndex, operatorGearSelector1.SelectedSide);				// now repopulate it with the same scan
            if (this.SelectionChanged != null) this.SelectionChanged(this, new EventArgs());
        }

		private void removeGraphControl()
		{
			if (m_graphControl != null)
			{
				this.Controls.Remove(m_graphControl);
				m_graphControl.Dispose();
				m_graphControl = null;
			}
		}

        private void setGraphControlFromMenuItem(MenuItem item)
        {
            removeGraphControl();
            int top = comboBoxPanel1.Bottom+6;
            if (item.header == SOLIDS)
            {
                if (item.title == TABLE) m_graphControl = new SolidsTablePanel(ViewType.Dashboard);
                else if (item.title == DELTA_E) m_graphControl = new DeltaEGraphView(ViewType.Dashboard);
                else if (item.title == DELTA_D) m_graphControl = new DensityGraphView(ViewType.Dashboard);
                else if (item.title == INKCHECK) m_graphControl = new SolidsInkCheckListDashPanel();
                else if (item.title == SPIDER) m_graphControl = new SpiderGamutView(ViewType.Dashboard);
                else if (item.title == CHROMA_HUE) m_graphControl = new ChromaHueView(ViewType.Dashboard);
                else if (item.title == CURVES) m_graphControl = new CurvesView(ViewType.Dashboard);
                else if (item.title == DELTA_E_TREND) m_graphControl = new SpectroEdgeDeltaETrendView(ViewType.Dashboard);
                else if (item.title == DELTA_D_TREND) m_graphControl = new SpectroEdgeDensityTrendView(ViewType.Dashboard); 
            }
            else if (item.header == TINTS)
            {
                if (item.title == TABLE)
                {
                    m_graphControl = new TintsTablePanel(ViewType.Dashboard);
                    ((TintsTablePanel)m_graphControl).ShowDotArea = m_showDotArea;
                }
                else if (item.title == DOTGAIN || item.title == DOTAREA)
                {
                    m_graphControl = new DotGainCurvesView(ViewType.Dashboard);
                    ((DotGainCurvesView)m_graphControl).ShowDotArea = m_showDotArea;
                }
                else if (item.title == TVI_TREND || item.title == DOTAREA_TREND)
                {
                    m_graphControl = new SpectroEdgeDotGainTrendView(ViewType.Dashboard);
                    ((SpectroEdgeDotGainTrendView)m_graphControl).ShowDotArea = m_showDotArea;
                }
            }
            else if (item.header == OVERPRINTS)
            {
                if (item.title == TABLE) m_graphControl = new OverprintsTablePanel(ViewType.Dashboard);
                else if (item.title == OVERPRINTS_CHROMA_HUE) m_graphControl = new OverprintsChromaHueView(ViewType.Dashboard);
                else if (item.title == OVERPRINTS_DE_TREND) m_graphControl = new OverprintsDeltaETrendView(ViewType.Dashboard);
            }
            else if (item.header == GRAYS)
            {
                if (item.title == TABLE) m_graphControl = new GraysTablePanel(ViewType.Dashboard);
                else if (item.title == DELTA_LAB) m_graphControl = new DeltaLabGraphView(ViewType.Dashboard);
                else if (item.title == GRAYS_DE_TREND) m_graphControl = new GrayBalanceDeltaETrendView(ViewType.Dashboard);
            }
            else if (item.header == G7)
            {
                if (item.title == TABLE) m_graphControl = new G7TablePanel(ViewType.Dashboard);
                else if (item.title == HR) m_graphControl = new G7_HRView(ViewType.Dashboard);
                else if (item.title == HC) m_graphControl = new G7_HCView(ViewType.Dashboard);
                else if (item.title == SC) m_graphControl = new G7_SCView(ViewType.Dashboard);
                else if (item.title == CMY100) m_graphControl = new G7_CMY100View(ViewType.Dashboard);
            }
            else if (item.header == SUBSTRATE)
            {
                if (item.title == TABLE) m_graphControl = new SubstrateTablePanel(ViewType.Dashboard);
                else if (item.title == DELTA_LAB)
                {
                    m_graphControl = new DeltaLabGraphView(ViewType.Dashboard);
                    ((DeltaLabGraphView)m_graphControl).ShowSubstrateOnly();
                }
                else if (item.title == SUBSTRATE_DE_TREND) m_graphControl = new SpectroEdgeSubstrateDeltaETrendView(ViewType.Dashboard);

            }
            else if (item.header == SCORECARD)
            {
                m_graphControl = new ScoreCardView(ViewType.Dashboard);
            }
            else if (item.header == COLORDRIVE)
            {
                m_graphControl = new ColorDriveSummary(ViewType.Dashboard);
            }
            if (m_graphControl != null)
            {
                Padding margin = new Padding(3, top, 4, 4);
                m_graphControl.Location = new Point(margin.Left, margin.Top);
                m_graphControl.Size = new Size(this.Width - margin.Horizontal, this.Height - margin.Vertical);
                m_graphControl.BackColor = Color.FromArgb(250, 250, 250);
                m_graphControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.Controls.Add(m_graphControl);
            }
        }


        public void AdjustForTouchScreen()
		{
			comboBox1.ItemHeight = 38;
            dotGainTrendComboBox.ItemHeight = 38;
		}
		public int ComboBoxHeight { get { return comboBox1.Height; } }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardCell));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.dotGainTrendComboBox = new System.Windows.Forms.ComboBox();
            this.operatorGearSelector1 = new OperatorGearSelector();
            this.comboBoxPanel1 = new System.Windows.Forms.Panel();
            this.operatorGearPanel = new System.Windows.Forms.Panel();
            this.dotGainTrendPanel = new System.Windows.Forms.Panel();
            this.comboBoxPanel1.SuspendLayout();
            this.operatorGearPanel.SuspendLayout();
            this.dotGainTrendPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3")});
            this.comboBox1.Name = "comboBox1";
            // 
            // dotGainTrendComboBox
            // 
            this.dotGainTrendComboBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dotGainTrendComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.dotGainTrendComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.dotGainTrendComboBox, "dotGainTrendComboBox");
            this.dotGainTrendComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.dotGainTrendComboBox.FormattingEnabled = true;
            this.dotGainTrendComboBox.Name = "dotGainTrendComboBox";
            // 
            // operatorGearSelector1
            // 
            this.operatorGearSelector1.AllowSplitOption = true;
            this.operatorGearSelector1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.operatorGearSelector1, "operatorGearSelector1");
            this.operatorGearSelector1.Name = "operatorGearSelector1";
            this.operatorGearSelector1.SelectedSide = global::Zalterix.Object.PressSideType.Both;
            // 
            // comboBoxPanel1
            // 
            this.comboBoxPanel1.BackColor = System.Drawing.Color.LightGray;
            this.comboBoxPanel1.Controls.Add(this.comboBox1);
            resources.ApplyResources(this.comboBoxPanel1, "comboBoxPanel1");
            this.comboBoxPanel1.Name = "comboBoxPanel1";
            // 
            // operatorGearPanel
            // 
            this.operatorGearPanel.BackColor = System.Drawing.Color.LightGray;
            this.operatorGearPanel.Controls.Add(this.operatorGearSelector1);
            resources.ApplyResources(this.operatorGearPanel, "operatorGearPanel");
            this.operatorGearPanel.Name = "operatorGearPanel";
            // 
            // dotGainTrendPanel
            // 
            this.dotGainTrendPanel.BackColor = System.Drawing.Color.LightGray;
            this.dotGainTrendPanel.Controls.Add(this.dotGainTrendComboBox);
            resources.ApplyResources(this.dotGainTrendPanel, "dotGainTrendPanel");
            this.dotGainTrendPanel.Name = "dotGainTrendPanel";
            // 
            // DashboardCell
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.dotGainTrendPanel);
            this.Controls.Add(this.operatorGearPanel);
            this.Controls.Add(this.comboBoxPanel1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "DashboardCell";
            this.comboBoxPanel1.ResumeLayout(false);
            this.operatorGearPanel.ResumeLayout(false);
            this.dotGainTrendPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
	}
}
