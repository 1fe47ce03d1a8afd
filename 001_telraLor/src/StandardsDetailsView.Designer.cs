namespace telraLor
{
    partial class StandardsDetailsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardsDetailsView));
            this.deltaEBox = new System.Windows.Forms.Panel();
            this.dEFormulaLabel = new System.Windows.Forms.Label();
            this.splitMeasRefPanel1 = new SplitMeasRefPanel();
            this.deltaEResult = new System.Windows.Forms.Label();
            this.deltaEResultLabel = new System.Windows.Forms.Label();
            this.deltaReasonText = new System.Windows.Forms.Label();
            this.dHValue = new System.Windows.Forms.Label();
            this.L_Label = new System.Windows.Forms.Label();
            this.deltaLabel = new System.Windows.Forms.Label();
            this.measLVal = new System.Windows.Forms.Label();
            this.deltahValue = new System.Windows.Forms.Label();
            this.refHVal = new System.Windows.Forms.Label();
            this.measAVal = new System.Windows.Forms.Label();
            this.deltaCValue = new System.Windows.Forms.Label();
            this.measLabel = new System.Windows.Forms.Label();
            this.refCVal = new System.Windows.Forms.Label();
            this.measHVal = new System.Windows.Forms.Label();
            this.A_Label = new System.Windows.Forms.Label();
            this.measCVal = new System.Windows.Forms.Label();
            this.deltaBValue = new System.Windows.Forms.Label();
            this.measBVal = new System.Windows.Forms.Label();
            this.refBVal = new System.Windows.Forms.Label();
            this.B_Label = new System.Windows.Forms.Label();
            this.deltaAValue = new System.Windows.Forms.Label();
            this.refAVal = new System.Windows.Forms.Label();
            this.C_Label = new System.Windows.Forms.Label();
            this.deltaLValue = new System.Windows.Forms.Label();
            this.refLVal = new System.Windows.Forms.Label();
            this.H_Label = new System.Windows.Forms.Label();
            this.refLabel = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chromaHueViewBorder = new System.Windows.Forms.Panel();
            this.chromaHueView1 = new ChromaHueView();
            this.labchBorder = new System.Windows.Forms.Panel();
            this.labchTable = new System.Windows.Forms.TableLayoutPanel();
            this.deltaEBorder = new System.Windows.Forms.Panel();
            this.deltaEBox.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.chromaHueViewBorder.SuspendLayout();
            this.labchBorder.SuspendLayout();
            this.labchTable.SuspendLayout();
            this.deltaEBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // deltaEBox
            // 
            this.deltaEBox.BackColor = System.Drawing.Color.White;
            this.deltaEBox.Controls.Add(this.dEFormulaLabel);
            this.deltaEBox.Controls.Add(this.splitMeasRefPanel1);
            this.deltaEBox.Controls.Add(this.deltaEResult);
            this.deltaEBox.Controls.Add(this.deltaEResultLabel);
            this.deltaEBox.Controls.Add(this.deltaReasonText);
            resources.ApplyResources(this.deltaEBox, "deltaEBox");
            this.deltaEBox.Name = "deltaEBox";
            // 
            // dEFormulaLabel
            // 
            resources.ApplyResources(this.dEFormulaLabel, "dEFormulaLabel");
            this.dEFormulaLabel.ForeColor = System.Drawing.Color.DimGray;
            this.dEFormulaLabel.Name = "dEFormulaLabel";
            // 
            // splitMeasRefPanel1
            // 
            resources.ApplyResources(this.splitMeasRefPanel1, "splitMeasRefPanel1");
            this.splitMeasRefPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitMeasRefPanel1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.splitMeasRefPanel1.Index = 0;
            this.splitMeasRefPanel1.MeaColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.splitMeasRefPanel1.Name = "splitMeasRefPanel1";
            this.splitMeasRefPanel1.RefColor = System.Drawing.SystemColors.Control;
            // 
            // deltaEResult
            // 
            resources.ApplyResources(this.deltaEResult, "deltaEResult");
            this.deltaEResult.BackColor = System.Drawing.Color.Transparent;
            this.deltaEResult.ForeColor = System.Drawing.Color.LimeGreen;
            this.deltaEResult.Name = "deltaEResult";
            // 
            // deltaEResultLabel
            // 
            resources.ApplyResources(this.deltaEResultLabel, "deltaEResultLabel");
            this.deltaEResultLabel.Name = "deltaEResultLabel";
            // 
            // deltaReasonText
            // 
            resources.ApplyResources(this.deltaReasonText, "deltaReasonText");
            this.deltaReasonText.AutoEllipsis = true;
            this.deltaReasonText.ForeColor = System.Drawing.Color.DimGray;
            this.deltaReasonText.Name = "deltaReasonText";
            // 
            // dHValue
            // 
            resources.ApplyResources(this.dHValue, "dHValue");
            this.dHValue.Name = "dHValue";
            // 
            // L_Label
            // 
            resources.ApplyResources(this.L_Label, "L_Label");
            this.L_Label.ForeColor = System.Drawing.Color.Black;
            this.L_Label.Name = "L_Label";
            // 
            // deltaLabel
            // 
            resources.ApplyResources(this.deltaLabel, "deltaLabel");
            this.deltaLabel.ForeColor = System.Drawing.Color.Black;
            this.deltaLabel.Name = "deltaLabel";
            // 
            // measLVal
            // 
            resources.ApplyResources(this.measLVal, "measLVal");
            this.measLVal.Name = "measLVal";
            // 
            // deltahValue
            // 
            resources.ApplyResources(this.deltahValue, "deltahValue");
            this.deltahValue.Name = "deltahValue";
            // 
            // refHVal
            // 
            resources.ApplyResources(this.refHVal, "refHVal");
            this.refHVal.Name = "refHVal";
            // 
            // measAVal
            // 
            resources.ApplyResources(this.measAVal, "measAVal");
            this.measAVal.Name = "measAVal";
            // 
            // deltaCValue
            // 
            resources.ApplyResources(this.deltaCValue, "deltaCValue");
            this.deltaCValue.Name = "deltaCValue";
            // 
            // measLabel
            // 
            resources.ApplyResources(this.measLabel, "measLabel");
            this.measLabel.ForeColor = System.Drawing.Color.Black;
            this.measLabel.Name = "measLabel";
            // 
            // refCVal
            // 
            resources.ApplyResources(this.refCVal, "refCVal");
            this.refCVal.Name = "refCVal";
            // 
            // measHVal
            // 
            resources.ApplyResources(this.measHVal, "measHVal");
            this.measHVal.Name = "measHVal";
            // 
            // A_Label
            // 
            resources.ApplyResources(this.A_Label, "A_Label");
            this.A_Label.ForeColor = System.Drawing.Color.Black;
            this.A_Label.Name = "A_Label";
            // 
            // measCVal
            // 
            resources.ApplyResources(this.measCVal, "measCVal");
            this.measCVal.Name = "measCVal";
            // 
            // deltaBValue
            // 
            resources.ApplyResources(this.deltaBValue, "deltaBValue");
            this.deltaBValue.Name = "deltaBValue";
            // 
            // measBVal
            // 
            resources.ApplyResources(this.measBVal, "measBVal");
            this.measBVal.Name = "measBVal";
            // 
            // refBVal
            // 
            resources.ApplyResources(this.refBVal, "refBVal");
            this.refBVal.Name = "refBVal";
            // 
            // B_Label
            // 
            resources.ApplyResources(this.B_Label, "B_Label");
            this.B_Label.ForeColor = System.Drawing.Color.Black;
            this.B_Label.Name = "B_Label";
            // 
            // deltaAValue
            // 
            resources.ApplyResources(this.deltaAValue, "deltaAValue");
            this.deltaAValue.Name = "deltaAValue";
            // 
            // refAVal
            // 
            resources.ApplyResources(this.refAVal, "refAVal");
            this.refAVal.Name = "refAVal";
            // 
            // C_Label
            // 
            resources.ApplyResources(this.C_Label, "C_Label");
            this.C_Label.ForeColor = System.Drawing.Color.Black;
            this.C_Label.Name = "C_Label";
            // 
            // deltaLValue
            // 
            resources.ApplyResources(this.deltaLValue, "deltaLValue");
            this.deltaLValue.Name = "deltaLValue";
            // 
            // refLVal
            // 
            resources.ApplyResources(this.refLVal, "refLVal");
            this.refLVal.Name = "refLVal";
            // 
            // H_Label
            // 
            resources.ApplyResources(this.H_Label, "H_Label");
            this.H_Label.ForeColor = System.Drawing.Color.Black;
            this.H_Label.Name = "H_Label";
            // 
            // refLabel
            // 
            resources.ApplyResources(this.refLabel, "refLabel");
            this.refLabel.ForeColor = System.Drawing.Color.Black;
            this.refLabel.Name = "refLabel";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // chromaHueViewBorder
            // 
            resources.ApplyResources(this.chromaHueViewBorder, "chromaHueViewBorder");
            this.chromaHueViewBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.chromaHueViewBorder.Controls.Add(this.chromaHueView1);
            this.chromaHueViewBorder.Name = "chromaHueViewBorder";
            // 
            // chromaHueView1
            // 
            resources.ApplyResources(this.chromaHueView1, "chromaHueView1");
            this.chromaHueView1.BackColor = System.Drawing.Color.White;
            this.chromaHueView1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.chromaHueView1.Name = "chromaHueView1";
            this.chromaHueView1.SampleIndex = 0;
            // 
            // labchBorder
            // 
            resources.ApplyResources(this.labchBorder, "labchBorder");
            this.labchBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.labchBorder.Controls.Add(this.labchTable);
            this.labchBorder.Name = "labchBorder";
            // 
            // labchTable
            // 
            this.labchTable.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labchTable, "labchTable");
            this.labchTable.Controls.Add(this.dHValue, 6, 3);
            this.labchTable.Controls.Add(this.H_Label, 5, 0);
            this.labchTable.Controls.Add(this.deltaLabel, 0, 3);
            this.labchTable.Controls.Add(this.L_Label, 1, 0);
            this.labchTable.Controls.Add(this.measLVal, 1, 1);
            this.labchTable.Controls.Add(this.measHVal, 5, 1);
            this.labchTable.Controls.Add(this.deltaLValue, 1, 3);
            this.labchTable.Controls.Add(this.measAVal, 2, 1);
            this.labchTable.Controls.Add(this.refLVal, 1, 2);
            this.labchTable.Controls.Add(this.refHVal, 5, 2);
            this.labchTable.Controls.Add(this.deltaAValue, 2, 3);
            this.labchTable.Controls.Add(this.deltahValue, 5, 3);
            this.labchTable.Controls.Add(this.refAVal, 2, 2);
            this.labchTable.Controls.Add(this.deltaCValue, 4, 3);
            this.labchTable.Controls.Add(this.deltaBValue, 3, 3);
            this.labchTable.Controls.Add(this.A_Label, 2, 0);
            this.labchTable.Controls.Add(this.refBVal, 3, 2);
            this.labchTable.Controls.Add(this.measBVal, 3, 1);
            this.labchTable.Controls.Add(this.B_Label, 3, 0);
            this.labchTable.Controls.Add(this.refCVal, 4, 2);
            this.labchTable.Controls.Add(this.C_Label, 4, 0);
            this.labchTable.Controls.Add(this.measCVal, 4, 1);
            this.labchTable.Controls.Add(this.measLabel, 0, 1);
            this.labchTable.Controls.Add(this.refLabel, 0, 2);
            this.labchTable.Name = "labchTable";
            // 
            // deltaEBorder
            // 
            resources.ApplyResources(this.deltaEBorder, "deltaEBorder");
            this.deltaEBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.deltaEBorder.Controls.Add(this.deltaEBox);
            this.deltaEBorder.Name = "deltaEBorder";
            // 
            // StandardsDetailsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.deltaEBorder);
            this.Controls.Add(this.labchBorder);
            this.Controls.Add(this.chromaHueViewBorder);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Name = "StandardsDetailsView";
            this.deltaEBox.ResumeLayout(false);
            this.deltaEBox.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.chromaHueViewBorder.ResumeLayout(false);
            this.labchBorder.ResumeLayout(false);
            this.labchTable.ResumeLayout(false);
            this.labchTable.PerformLayout();
            this.deltaEBorder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private SplitMeasRefPanel splitMeasRefPanel1;
        private System.Windows.Forms.Panel deltaEBox;
        private System.Windows.Forms.Label dEFormulaLabel;
        private System.Windows.Forms.Label deltaEResultLabel;
        private System.Windows.Forms.Label deltaEResult;
        private System.Windows.Forms.Label deltaReasonText;
        private System.Windows.Forms.Label L_Label;
        private System.Windows.Forms.Label deltaLabel;
        private System.Windows.Forms.Label measLVal;
        private System.Windows.Forms.Label deltahValue;
        private System.Windows.Forms.Label refHVal;
        private System.Windows.Forms.Label measAVal;
        private System.Windows.Forms.Label deltaCValue;
        private System.Windows.Forms.Label measLabel;
        private System.Windows.Forms.Label refCVal;
        private System.Windows.Forms.Label measHVal;
        private System.Windows.Forms.Label A_Label;
        private System.Windows.Forms.Label measCVal;
        private System.Windows.Forms.Label deltaBValue;
        private System.Windows.Forms.Label measBVal;
        private System.Windows.Forms.Label refBVal;
        private System.Windows.Forms.Label B_Label;
        private System.Windows.Forms.Label deltaAValue;
        private System.Windows.Forms.Label refAVal;
        private System.Windows.Forms.Label C_Label;
        private System.Windows.Forms.Label deltaLValue;
        private System.Windows.Forms.Label refLVal;
        private System.Windows.Forms.Label H_Label;
        private System.Windows.Forms.Label refLabel;
        private ChromaHueView chromaHueView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Label dHValue;
        private System.Windows.Forms.Panel chromaHueViewBorder;
        private System.Windows.Forms.Panel labchBorder;
        private System.Windows.Forms.Panel deltaEBorder;
        private System.Windows.Forms.TableLayoutPanel labchTable;
    }
}
