/*
 * Lays out a job's color bar as SplitPatch controls, each pairing a reference color with a
 * measured color, followed by add, edit and delete buttons. InitFromJob uses the color bar when it
 * has patches and otherwise shows one patch per ink; vision jobs are split into operator-side and
 * gear-side groups under icons, while other jobs wrap into rows. Every patch shares the same click
 * and export handlers, which the panel relays as SelectionChanged and ExportSelected. Selection is
 * held only in each patch's IsSelected flag and is found by scanning Controls. RefreshRefColors
 * and LoadFromScan look patches up by Index, so they only affect patches that an earlier
 * InitFromJob created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelvaNix;
using Zalterix.Object;
using Job = PelvaNix.Job;
using PatchType = PelvaNix.PatchType;
using Scan = PelvaNix.Scan;
using ColorBar = PelvaNix.ColorBar;
using ColorLib = PelvaNix.ColorLib;
using Patch = PelvaNix.Patch;

namespace telraLor {
    public class SplitPatchPanel : UserControl {
        
        /// <summary>
        /// One delegate instance of each is attached to every patch that is created and detached
        /// again in ClearColorBar.
        /// </summary>
        EventHandler m_patchClickEventHandler, m_patchExportEventHandler;

        /// <summary>
        /// Counts patches added since the last ClearColorBar, which resets it to zero.
        /// </summary>
        private int m_patchCount;
        public int PatchCount { get { return m_patchCount; } }

        private Size m_patchSize;
        /// <summary>
        /// The three buttons are resized with the patches so they line up as cells of the same
        /// size; the constructor overwrites the designer's 54x54 here.
        /// </summary>
        public Size PatchSize {
            get { return m_patchSize; }
            set {
                m_patchSize = value;
                AddPatchButton.Size = m_patchSize;
                DeletePatchButton.Size = m_patchSize;
                EditPatchButton.Size = m_patchSize;
            }
        }
        /// <summary>
        /// Left as Size.Empty unless set, so patches are stepped by their width minus one and
        /// overlap by a pixel.
        /// </summary>
        public Size PatchSpacing { get; set; }

        public event EventHandler SelectionChanged, ExportSelected, AddPatchClicked, EditPatchClicked, DeletePatchClicked;

        /// <summary>
        /// The Add button's Click is wired in InitializeComponent; Edit and Delete are wired here.
        /// </summary>
        public SplitPatchPanel() {
            InitializeComponent();
            
            // Created only to read a patch's default Width and Height; it is never added to
            // Controls.
            SplitPatch splitPatch = new SplitPatch();
            PatchSize = new Size(splitPatch.Width, splitPatch.Height);

            m_patchClickEventHandler = new EventHandler(patch_Click);
            m_patchExportEventHandler = new EventHandler(patch_Export);

            EditPatchButton.Click += new EventHandler(editPatchButton_Click);
            DeletePatchButton.Click += new EventHandler(deletePatchButton_Click);
        }

        public void ShowEditButtons(bool show) {
            AddPatchButton.Visible = show;
            EditPatchButton.Visible = show;
            DeletePatchButton.Visible = show;
        }
        public Button AddPatchButton { get; private set; }
        public Button EditPatchButton { get; private set; }
        public Button DeletePatchButton { get; private set; }

        /// <summary>
        /// newJob is used only on the color bar path, for tooltips and vision markup.
        /// </summary>
        public void InitFromJob(Job job, Zalterix.Object.Job newJob) {
            if (job.ColorBar.PatchCount > 0)
                initFromColorBar(job, newJob);
            else
                initFromInks(job.Inks);
        }

        /// <summary>
        /// Builds a single row starting at the padding corner; Index is the ink's position, and
        /// every tooltip reads "100%".
        /// </summary>
        private void initFromInks(Ink[] inks) {
            Point location = new Point();
            location.X = this.Padding.Left;
            location.Y = this.Padding.Top;
            ClearColorBar();
            for (int i = 0; i < inks.Length; i++) {
                SplitPatch newPatch = new SplitPatch();
                newPatch.Size = PatchSize;
                newPatch.Location = location;
                newPatch.Index = i;
                newPatch.RefColor = inks[i].calcScreenColor();
                newPatch.MeaColor = Color.White;
                newPatch.Click += m_patchClickEventHandler;
                newPatch.ExportCxfSelected += m_patchExportEventHandler;
                toolTip1.SetToolTip(newPatch, "100%");
                this.Controls.Add(newPatch);
                m_patchCount++;
                // Example: width 54 and spacing 0 give a step of 53, so patches sit at X = 3, 56,
                // 109 with Padding.Left 3.
                location.X += PatchSpacing.Width + newPatch.Width - 1; // -1 to get 1px overlap
            }
            // location.X already points at the next free slot; Margin(1) has Horizontal 2, so the
            // Add button starts 4px past it and each following button 2px past the previous one's
            // Right.
            AddPatchButton.Left = location.X + 2 * AddPatchButton.Margin.Horizontal;
            EditPatchButton.Left = AddPatchButton.Right + AddPatchButton.Margin.Horizontal;
            DeletePatchButton.Left = EditPatchButton.Right + AddPatchButton.Margin.Horizontal;
        }

        /// <summary>
        /// Adds nothing, not even the icon, and returns 0 when no gear-side patch is valid;
        /// otherwise it places a gear icon over the first slot, one row of patches 3px below it,
        /// and moves xPos to the last patch's right edge.
        /// </summary>
        private int addGearSidePatches(Job job, Zalterix.Object.Job newJob, ref int xPos) {
            List<int> gearSideIndices = JobUtils2.FindValidPatchesForSides(
                job, PressSideType.Gear);
            if (gearSideIndices.Count < 1)
                return 0;
            ColorBar colorBar = job.ColorBar;
            int yPos = this.Padding.Top;
            Label gearLabel = new Label();
            gearLabel.Image = telraLor.Properties.Resources.gear_white_16x16;
            gearLabel.AutoSize = false;
            gearLabel.Size = gearLabel.Image.Size; // resize to image size
            gearLabel.ImageAlign = ContentAlignment.MiddleCenter;
            gearLabel.Text = string.Empty;
            // Centers the icon over the first patch: xPos 3, width 54 and a 16px icon give X = 3 +
            // 27 - 8 = 22.
            gearLabel.Location = new Point(xPos + PatchSize.Width / 2 - gearLabel.Width / 2, yPos);
            this.Controls.Add(gearLabel);
            yPos = gearLabel.Bottom + 3;
            for (int i = 0; i < gearSideIndices.Count; i++) {
                SplitPatch newPatch = new SplitPatch();
                newPatch.Size = PatchSize;
                // Positions are computed from xPos as it was on entry, since xPos is only changed
                // after the final patch.
                newPatch.Location = new Point(xPos + i * (PatchSpacing.Width + newPatch.Width - 1), yPos); // -1 to get 1px overlap
                newPatch.Index = gearSideIndices[i];
                newPatch.RefColor = colorBar.Patches[newPatch.Index].CalcColor();
                newPatch.MeaColor = Color.White;
                // Ignored patches keep a white measured color in LoadFromScan.
                if (m_ignorePatchTypes.Contains(colorBar.Patches[newPatch.Index].PatchType)) 
                    newPatch.IsIgnored = true;
                newPatch.Click += m_patchClickEventHandler;
                newPatch.ExportCxfSelected += m_patchExportEventHandler;
                setToolTip(newPatch, job, newJob);
                this.Controls.Add(newPatch);
                m_patchCount++;
                if (i == gearSideIndices.Count - 1)
                    xPos = newPatch.Right; // record the edge of the last patch
            }
            return gearSideIndices.Count;
        }

        /// <summary>
        /// Mirrors addGearSidePatches for operator-side patches, using a person icon instead of a
        /// gear.
        /// </summary>
        private int addOperatorSidePatches(Job job, Zalterix.Object.Job newJob, ref int xPos) {
            List<int> opSideIndices = JobUtils2.FindValidPatchesForSides(
                job, PressSideType.Operator);
            if (opSideIndices.Count < 1)
                return 0;
            ColorBar colorBar = job.ColorBar;
            int yPos = this.Padding.Top;
            Label personLabel = new Label();
            personLabel.Image = telraLor.Properties.Resources.person_white_16x16;
            personLabel.AutoSize = false;
            personLabel.Size = personLabel.Image.Size; // resize to image size
            personLabel.ImageAlign = ContentAlignment.MiddleCenter;
            personLabel.Text = string.Empty;
            personLabel.Location = new Point(xPos + PatchSize.Width / 2 - personLabel.Width / 2, yPos);
            this.Controls.Add(personLabel);
            yPos = personLabel.Bottom + 3;
            for (int i = 0; i < opSideIndices.Count; i++) {
                SplitPatch newPatch = new SplitPatch();
                newPatch.Size = PatchSize;
                newPatch.Location = new Point(xPos + i * (PatchSpacing.Width + newPatch.Width - 1), yPos); // -1 to get 1px overlap
                newPatch.Index = opSideIndices[i];
                newPatch.RefColor = colorBar.Patches[newPatch.Index].CalcColor();
                newPatch.MeaColor = Color.White;
                if (m_ignorePatchTypes.Contains(colorBar.Patches[newPatch.Index].PatchType))
                    newPatch.IsIgnored = true;
                newPatch.Click += m_patchClickEventHandler;
                newPatch.ExportCxfSelected += m_patchExportEventHandler;
                setToolTip(newPatch, job, newJob);
                this.Controls.Add(newPatch);
                m_patchCount++;
                if (i == opSideIndices.Count - 1)
                    xPos = newPatch.Right; // record the edge of the last patch
            }
            return opSideIndices.Count;
        }
        /// <summary>
        /// Lays out every color bar patch in a grid from the padding corner, ignoring xPos on
        /// entry; NumRowPatches gives how many patches fill each row, e.g. {3, 2} puts patches 0 to
        /// 2 on row 0 and 3 to 4 on row 1.
        /// </summary>
        private int addPatches(Job job, Zalterix.Object.Job newJob, ref int xPos) {
            ColorBar colorBar = job.ColorBar;
            int rowPatch = 0;
            int rowIndex = 0;
            for (int i = 0; i < colorBar.PatchCount; i++) {
                int yPos = this.Padding.Top;
                SplitPatch newPatch = new SplitPatch();
                newPatch.Size = PatchSize;
                newPatch.Location = new Point(this.Padding.Left + rowPatch * (PatchSpacing.Width + newPatch.Width - 1), yPos + rowIndex * (PatchSpacing.Height + newPatch.Height - 1)); // -1 to get 1px overlap
                newPatch.Index = i;
                newPatch.RefColor = colorBar.Patches[i].CalcColor();
                newPatch.MeaColor = Color.White;
                if (m_ignorePatchTypes.Contains(colorBar.Patches[newPatch.Index].PatchType))
                    newPatch.IsIgnored = true;
                newPatch.Click += m_patchClickEventHandler;
                newPatch.ExportCxfSelected += m_patchExportEventHandler;
                setToolTip(newPatch, job, newJob);
                this.Controls.Add(newPatch);
                m_patchCount++;
                // Rows can differ in length, so xPos ends as the widest row's right edge, which is
                // where the buttons go.
                xPos = Math.Max(xPos, newPatch.Right);
                // The pre-increment counts the patch just placed before comparing with the row's
                // length.
                if (++rowPatch >= colorBar.NumRowPatches[rowIndex]) {
                    rowIndex++;
                    rowPatch = 0;
                }
            }

            return colorBar.PatchCount;
        }
        /// <summary>
        /// Clears old patches and icons first, then fills from the color bar and places the buttons
        /// after the rightmost patch.
        /// </summary>
        private void initFromColorBar(Job job, Zalterix.Object.Job newJob) {
            ClearColorBar();
            int lastX = this.Padding.Left;
            if (job.IsVisionJob) {
                // determine which side is laid out first
                bool rightSide = true;
                // Without readable markup, rightSide stays true and the operator group is placed
                // first.
                Zalterix.Vision.Data.MarkupFile markupData = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(
                    newJob.SpectroXML);
                if (markupData != null)
                    rightSide = markupData.GearSideRight;
                // When the gear side is on the right, operator patches are laid out on the left
                // and gear patches after them.
                if (rightSide) {
                    // The 20px gap is added only if the first group produced patches, so a missing
                    // side leaves no blank space.
                    if(addOperatorSidePatches(job, newJob, ref lastX) > 0)
                        lastX += 20; // gap between sides
                    addGearSidePatches(job, newJob, ref lastX);
                } else {
                    if(addGearSidePatches(job, newJob, ref lastX) > 0)
                        lastX += 20; // gap between sides
                    addOperatorSidePatches(job, newJob, ref lastX);
                }
            } else 
                addPatches(job, newJob, ref lastX);
            AddPatchButton.Left = lastX + 2 * AddPatchButton.Margin.Horizontal;
            EditPatchButton.Left = AddPatchButton.Right + AddPatchButton.Margin.Horizontal;
            DeletePatchButton.Left = EditPatchButton.Right + AddPatchButton.Margin.Horizontal;
        }

        /// <summary>
        /// The tooltip shows the patch label for SpectroCompensation, DotSizeGraySolid and
        /// FocusCheck; DP and ShowThrough get the dot percent prefixed, and PAP shows the expected
        /// substrate standard's name when one is found.
        /// </summary>
        private void setToolTip(SplitPatch splitPatch, Job job, Zalterix.Object.Job newJob) {

            string description = JobUtils.findColorDescription(job, splitPatch.Index, true);
            Patch patch = job.ColorBar.Patches[splitPatch.Index];
            if (patch.PatchType == PatchType.SpectroCompensation || patch.PatchType == PatchType.DotSizeGraySolid ||
                patch.PatchType == PatchType.FocusCheck)
                toolTip1.SetToolTip(splitPatch, patch.Label);
            else {
                if (patch.PatchType == PatchType.DP || patch.PatchType == PatchType.ShowThrough)
                    description = patch.DotPercent + "%" + description;
                if (patch.PatchType == PatchType.PAP) {
                    ColorObject expectedStandard = newJob.FindStandardForSubstrate();
                    if (expectedStandard != null)
                        description = expectedStandard.Name.ToString();
                }
                toolTip1.SetToolTip(splitPatch, description);
            }
            // Runs after both branches, so any description that ends up exactly "0%" is replaced
            // by the patch label.
            if (description == "0%")
                toolTip1.SetToolTip(splitPatch, patch.Label);
        }
        /// <summary>
        /// Clears the previous selection before marking the sender, so at most one patch is
        /// selected through clicks; clicking the selected patch still raises SelectionChanged.
        /// </summary>
        void patch_Click(object sender, EventArgs e) {
            if (sender is SplitPatch) {
                SplitPatch selected = SelectedPatch();
                if (selected != null) {
                    selected.IsSelected = false;                    
                }
                SplitPatch newSelected = (SplitPatch)sender;
                newSelected.IsSelected = true;
                if (SelectionChanged != null)
                    SelectionChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Set before ExportSelected is raised so handlers can read which patch asked for the
        /// export.
        /// </summary>
        private SplitPatch m_exportPatch;
        public SplitPatch ExportPatch { get { return m_exportPatch; } }
        void patch_Export(object sender, EventArgs e) {
            if (sender is SplitPatch) {
                m_exportPatch = (sender as SplitPatch);
                if (ExportSelected != null)
                    ExportSelected(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only SplitPatch children are changed; icons and buttons are skipped.
        /// </summary>
        public void SetSelectable(bool isSelectable) {
            for (int i = 0; i < this.Controls.Count; i++) {
                if (this.Controls[i] is SplitPatch) {
                    SplitPatch patch = (SplitPatch)this.Controls[i];
                    patch.IsSelectable = isSelectable;
                }
            }
        }
        /// <summary>
        /// Selects without raising SelectionChanged; an index with no patch leaves nothing
        /// selected.
        /// </summary>
        public void SelectPatch(int index) {
            SplitPatch selected = SelectedPatch();
            if (selected != null)
                selected.IsSelected = false;
            SplitPatch newSelected = FindPatchAt(index);
            if (newSelected != null)
                newSelected.IsSelected = true;
        }
        /// <summary>
        /// Returns the first selected patch in Controls order, or null if none is selected.
        /// </summary>
        public SplitPatch SelectedPatch() {
            for (int i = 0; i < this.Controls.Count; i++) {
                if (this.Controls[i] is SplitPatch) {
                    SplitPatch patch = (SplitPatch)this.Controls[i];
                    if (patch.IsSelected)
                        return patch;
                }
            }
            return null;
        }
        /// <summary>
        /// Patches whose Index is outside the color bar keep their current reference color.
        /// </summary>
        public void RefreshRefColors(Job job) {
            for (int i = 0; i < this.Controls.Count; i++) {
                SplitPatch patch = this.Controls[i] as SplitPatch;
                if (patch != null) {
                    if (patch.Index >= 0 && patch.Index < job.ColorBar.PatchCount) {
                        Patch jobPatch = job.ColorBar.Patches[patch.Index];
                        patch.RefColor = jobPatch.CalcColor();
                    }
                }
            }
        }
        /// <summary>
        /// A patch shows its scanned color only if its Index is within the scan, the scanned patch
        /// is not empty and the patch is not ignored; every other patch is reset to white.
        /// </summary>
        public void LoadFromScan(Scan scan) {
            for (int i = 0; i < this.Controls.Count; i++) {
                if (this.Controls[i] is SplitPatch) {
                    SplitPatch patch = (SplitPatch)this.Controls[i];
                    if (patch.Index >= 0 && patch.Index < scan.PatchCount
                        && !scan.isEmptyPatch(patch.Index) 
                        && !patch.IsIgnored) {
                        // The stored entry is cast to Ref31 so its Values can be turned into a
                        // display color.
                        Ref31 color = (Ref31)scan.Ref31s[patch.Index];
                        patch.MeaColor = ColorLib.Ref31ToColor(color.Values);
                    } else {
                        patch.MeaColor = Color.White;
                    }
                }
            }
        }
        /// <summary>
        /// Walks Controls backwards because RemoveAt shifts later children down; patches and every
        /// Label child are removed and disposed, while the three buttons stay.
        /// </summary>
        public void ClearColorBar() {
            m_patchCount = 0;
            for (int i = this.Controls.Count - 1; i >= 0; i--) {
                if (this.Controls[i] is SplitPatch) {
                    SplitPatch patch = (SplitPatch)this.Controls[i];
                    // Handlers and the tooltip are detached before Dispose so the removed patch
                    // keeps no links to this panel.
                    patch.Click -= m_patchClickEventHandler;
                    patch.ExportCxfSelected -= m_patchExportEventHandler;
                    toolTip1.SetToolTip(patch, null);
                    this.Controls.RemoveAt(i);
                    patch.Dispose();
                } else if (this.Controls[i] is Label) {
                    Control label = this.Controls[i];
                    this.Controls.RemoveAt(i);
                    label.Dispose();
                }
            }
        }

        /// <summary>
        /// Linear scan by Index; returns the first match, or null if no patch has that index.
        /// </summary>
        public SplitPatch FindPatchAt(int index) {
            for (int i = 0; i < this.Controls.Count; i++) {
                if (this.Controls[i] is SplitPatch) {
                    SplitPatch patch = (SplitPatch)this.Controls[i];
                    if (patch.Index == index) {
                        return patch;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Patches of these fill types are flagged IsIgnored when created.
        /// </summary>
        private PatchType[] m_ignorePatchTypes = new PatchType[] { PatchType.FillBar, PatchType.FillAreaVert, PatchType.FillAreaHorz };

        /// <summary>
        /// The three button handlers only re-raise the matching panel event with this panel as
        /// sender.
        /// </summary>
        private void addPatchButton_Click(object sender, EventArgs e) {
            if (AddPatchClicked != null)
                AddPatchClicked(this, new EventArgs());
        }

        private void deletePatchButton_Click(object sender, EventArgs e) {
            if (DeletePatchClicked != null)
                DeletePatchClicked(this, new EventArgs());
        }

        private void editPatchButton_Click(object sender, EventArgs e) {
            if (EditPatchClicked != null)
                EditPatchClicked(this, new EventArgs());
        }

        /// <summary>
        /// Owned by components, so it is disposed along with it in Dispose.
        /// </summary>
        private ToolTip toolTip1;
        private IContainer components = null;

        /// <summary>
        /// Disposing components also disposes toolTip1, which it owns.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons start hidden until ShowEditButtons(true), and their designer locations are
        /// replaced by the layout methods; AutoScroll lets wide color bars scroll and AutoScaleMode
        /// None keeps the pixel layout unscaled.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            this.toolTip1 = new ToolTip(this.components);
            this.AddPatchButton = new Button();
            this.DeletePatchButton = new Button();
            this.EditPatchButton = new Button();
            this.SuspendLayout();
            // 
            // AddPatchButton
            // 
            this.AddPatchButton.BackColor = SystemColors.Control;
            this.AddPatchButton.Font = new Font("Segoe UI", 24F, FontStyle.Bold);
            this.AddPatchButton.ForeColor = Color.Black;
            this.AddPatchButton.ImeMode = ImeMode.NoControl;
            this.AddPatchButton.Location = new Point(6, 2);
            this.AddPatchButton.Margin = new Padding(1);
            this.AddPatchButton.Name = "AddPatchButton";
            this.AddPatchButton.Size = new Size(54, 54);
            this.AddPatchButton.TabIndex = 475;
            this.AddPatchButton.Text = "+";
            this.toolTip1.SetToolTip(this.AddPatchButton, "Add patch");
            this.AddPatchButton.UseVisualStyleBackColor = true;
            this.AddPatchButton.Visible = false;
            this.AddPatchButton.Click += new EventHandler(this.addPatchButton_Click);
            // 
            // DeletePatchButton
            // 
            this.DeletePatchButton.BackColor = SystemColors.Control;
            this.DeletePatchButton.Font = new Font("Segoe UI", 24F, FontStyle.Bold);
            this.DeletePatchButton.ForeColor = Color.Black;
            this.DeletePatchButton.ImeMode = ImeMode.NoControl;
            this.DeletePatchButton.Location = new Point(62, 2);
            this.DeletePatchButton.Margin = new Padding(1);
            this.DeletePatchButton.Name = "DeletePatchButton";
            this.DeletePatchButton.Size = new Size(54, 54);
            this.DeletePatchButton.TabIndex = 476;
            this.DeletePatchButton.Text = "-";
            this.toolTip1.SetToolTip(this.DeletePatchButton, "Delete patch");
            this.DeletePatchButton.UseVisualStyleBackColor = true;
            this.DeletePatchButton.Visible = false;
            // 
            // EditPatchButton
            // 
            this.EditPatchButton.BackColor = SystemColors.Control;
            this.EditPatchButton.Font = new Font("Segoe UI", 24F, FontStyle.Bold);
            this.EditPatchButton.ForeColor = Color.Black;
            this.EditPatchButton.ImeMode = ImeMode.NoControl;
            this.EditPatchButton.Location = new Point(118, 2);
            this.EditPatchButton.Margin = new Padding(1);
            this.EditPatchButton.Name = "EditPatchButton";
            this.EditPatchButton.Size = new Size(54, 54);
            this.EditPatchButton.TabIndex = 477;
            this.EditPatchButton.Text = "...";
            this.EditPatchButton.TextAlign = ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.EditPatchButton, "Update patch");
            this.EditPatchButton.UseVisualStyleBackColor = true;
            this.EditPatchButton.Visible = false;
            // 
            // SplitPatchPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.EditPatchButton);
            this.Controls.Add(this.DeletePatchButton);
            this.Controls.Add(this.AddPatchButton);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SplitPatchPanel";
            this.Size = new Size(860, 58);
            this.ResumeLayout(false);
        }
    }
}
