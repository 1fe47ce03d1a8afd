using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalterix;
using Zalterix.Object;
using Zalterix.DradeVio;
using Zalterix.PantoneLIVE;

namespace telraLor {
    /// <summary>
    /// The form for "Select colors from library", combining the two panels into one form.
    /// </summary>
    public partial class SelectColorsDlg : Form {
        /// <summary>
        /// The process color profile.
        /// </summary>
        public ProcessColorProfile Profile { get; set; }
        /// <summary>
        /// Sets the maximum number of colors allowed.
        /// </summary>
        public int MaxAllowed {
            set { selectColorsPanel1.MaxAllowed = value; }
        }
        /// <summary>
        /// The number of currently selected colors.
        /// </summary>
        public int ColorCount {
            get { return selectColorsPanel1.ColorCount; }
        }
        /// <summary>
        /// The final selected colors, in job order.
        /// </summary>
        public ColorObject[] SelectedColors {
            get { return selectColorsPanel1.SelectedColors; }
        }
        public ColorObject[] PL_SelectedColors {
            get { return selectColorsPanel1.SelectedColors; }
        }

        /// <summary>
        /// Creates the form.
        /// </summary>
        /// <param name="isTouchScreen">If true, the dialog will be drawn for touch screen mode.</param>
        public SelectColorsDlg(nint? PL_Handle = null, bool isTouchScreen = false) {
            // InitializeComponent sets touch mode to false on both panels, so the requested mode
            // is applied after it.
            InitializeComponent();
            selectColorBookPanel1.IsTouchScreen = isTouchScreen;
            selectColorBookPanel1.ClickedCancel += SelectColorBookPanel1_ClickedCancel;
            selectColorBookPanel1.ClickedNext += SelectColorBookPanel1_ClickedNext;
            selectColorsPanel1.IsTouchScreen = isTouchScreen;
            selectColorsPanel1.ClickedCancel += SelectColorsPanel1_ClickedCancel;
            selectColorsPanel1.ClickedImport += SelectColorsPanel1_ClickedImport;
            selectColorsPanel1.ClickedBack += SelectColorsPanel1_ClickedBack;
        }

        /// <summary>
        /// Loads the color library list.
        /// </summary>
        public void LoadColorLibraries(List<ColorLibrary> clibList) {
            selectColorBookPanel1.LoadColorLibraries(clibList);
        }

        /// <summary>
        /// Loads the PantoneLIVE library list.
        /// </summary>
        /// <param name="palList">The PantoneLIVE books.</param>
        public void LoadPantoneBooks(List<PL_CxF3.Palette> palList)
        {
            selectColorBookPanel1.LoadPantoneBooks(palList);
        }

        /// <summary>
        /// Calls the method in the panel of the same name.
        /// </summary>
        public void LoadColorsFromSelected(Dictionary<string, ColorObject[]> selectedColors, Job job, ProcessColorProfile profile, bool openedInPress) {
            selectColorsPanel1.LoadColorsFromSelected(selectedColors, job, profile, openedInPress);
        }

        /// <summary>
        /// Calls the panel's LoadColorsFromSelected method.
        /// </summary>
        public void LoadPantoneColorsFromSelected(Dictionary<string, ColorObject[]> selectedColors, Job job, ProcessColorProfile profile, bool openedInPress, nint plh, PL_CxF3 cxf3) {
            selectColorsPanel1.LoadColorsFromSelected(selectedColors, job, profile, openedInPress);
        }

        /// <summary>
        /// Hides the color book list and loads the given .ezc file.
        /// </summary>
        /// <param name="filePath">The file path to load.</param>
        public bool LoadColorsFromFile(string filePath) {
            // Skips the book step; the file's colors go straight to the colors panel. The result
            // is the panel's load result.
            selectColorBookPanel1.Hide();
            selectColorsPanel1.Show();

            return selectColorsPanel1.LoadColorsFromFile(filePath);
        }

        /// <summary>
        /// Loads the colors of the given job into the second panel.
        /// </summary>
        /// <param name="job">The job to grab colors from.</param>
        public void LoadColorsFromJob(Job job) {
            selectColorsPanel1.LoadColorsFromJob(job);           
        }

        /// <summary>
        /// Invoked when Import is clicked in the SelectColorsPanel child.
        /// </summary>
        void SelectColorsPanel1_ClickedImport(object sender, EventArgs e) {
            // DialogResult is set before Close so ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Invoked when Cancel is clicked in the SelectColorsPanel child.
        /// </summary>
        void SelectColorsPanel1_ClickedCancel(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Invoked when next is clicked in the SelectColorBookPanel child.
        /// </summary>
        void SelectColorBookPanel1_ClickedNext(object sender, EventArgs e) {
            // The wait cursor covers the palette download. Every exit path below resets it.
            this.Cursor = Cursors.WaitCursor;
            var selectedBook = selectColorBookPanel1.GetSelectedColorBook();

            // handle PantoneLIVE.
            if (selectedBook == null) {
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                string depStd;
                // depStd receives the BookName cell text of the selected row.
                string palOID = selectColorBookPanel1.GetSelectedPalette(out depStd);
                string palString = Pantone_Live.GetPalette(Pantone_Live.CurrentPantoneHandle, palOID, 1);
                sw.Stop();
                Console.WriteLine("GetPalette: " + sw.ElapsedMilliseconds);
                // if the first call fails, fall back to the palette without tints
                if (palString == null)
                    Console.WriteLine("First palString was null...");
                if (palString == null)
                    palString = Pantone_Live.GetPaletteWithoutTints(Pantone_Live.CurrentPantoneHandle, palOID, 0);
                //do some error handle
                if (!Pantone_Live.HandleGetPaletteError(Pantone_Live.CurrentPantoneHandle)) {
                    // A false result keeps the book list showing and leaves without loading.
                    this.Cursor = Cursors.Default;
                    return;
                }
                else
                {
                    System.Diagnostics.Stopwatch sw2 = new System.Diagnostics.Stopwatch();
                    sw2.Start();
                    // The palette loads before the panels swap, and the colors panel is shown
                    // before the book panel is hidden, so one panel is always visible.
                    selectColorsPanel1.LoadPalette(palString, depStd, palOID);
                    sw2.Stop();
                    Console.WriteLine("LoadGridView: " + sw2.ElapsedMilliseconds);
                    selectColorsPanel1.Show();
                    selectColorBookPanel1.Hide();
                }
            } else {
                // Library books load with the colors panel's own BatchParams.
                selectColorsPanel1.LoadColorBook(selectedBook, selectColorsPanel1.BatchParams);
                selectColorsPanel1.Show();
                selectColorBookPanel1.Hide();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Invoked when Cancel is clicked in the SelectColorBookPanel child.
        /// </summary>
        void SelectColorBookPanel1_ClickedCancel(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Invoked when Back is clicked in the SelectColorsPanel child.
        /// </summary>
        void SelectColorsPanel1_ClickedBack(object sender, EventArgs e) {
            // Back only swaps visibility; nothing is reloaded.
            selectColorsPanel1.Hide();
            selectColorBookPanel1.Show();
        }

    }
}
