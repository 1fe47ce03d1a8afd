using System;
using System.Drawing;

namespace telraLor {
    partial class SpotDeltaLabPanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotDeltaLabPanel));
            this.headerLabel = new System.Windows.Forms.Label();
            this.lastDELabel = new System.Windows.Forms.Label();
            this.lastDE = new System.Windows.Forms.Label();
            this.lastLabLabel = new System.Windows.Forms.Label();
            this.lastL = new System.Windows.Forms.Label();
            this.lastA = new System.Windows.Forms.Label();
            this.lastB = new System.Windows.Forms.Label();
            this.noDataLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.forceSelectButton = new System.Windows.Forms.Button();
            this.magGlassButton = new System.Windows.Forms.Button();
            this.lastC = new System.Windows.Forms.Label();
            this.lastH = new System.Windows.Forms.Label();
            this.lastMeasurementPanel = new System.Windows.Forms.Panel();
            this.avgB = new System.Windows.Forms.Label();
            this.avgA = new System.Windows.Forms.Label();
            this.avgMeasurementPanel = new System.Windows.Forms.Panel();
            this.avgDELabel = new System.Windows.Forms.Label();
            this.avgDE = new System.Windows.Forms.Label();
            this.avgLabLabel = new System.Windows.Forms.Label();
            this.avgL = new System.Windows.Forms.Label();
            this.avgC = new System.Windows.Forms.Label();
            this.avgH = new System.Windows.Forms.Label();
            this.refSwatch = new System.Windows.Forms.Label();
            this.spotDeltaLabGraph1 = new SpotDeltaLabGraph();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitMeasRefPanel1 = new telraLor.SplitMeasRefPanel();
            this.lastMeasurementPanel.SuspendLayout();
            this.avgMeasurementPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerLabel
            // 
            resources.ApplyResources(this.headerLabel, "headerLabel");
            this.headerLabel.BackColor = System.Drawing.Color.Transparent;
            this.headerLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.headerLabel.Name = "headerLabel";
            // 
            // lastDELabel
            // 
            resources.ApplyResources(this.lastDELabel, "lastDELabel");
            this.lastDELabel.BackColor = System.Drawing.Color.Transparent;
            this.lastDELabel.ForeColor = System.Drawing.Color.DimGray;
            this.lastDELabel.Name = "lastDELabel";
            // 
            // lastDE
            // 
            resources.ApplyResources(this.lastDE, "lastDE");
            this.lastDE.BackColor = System.Drawing.Color.Transparent;
            this.lastDE.ForeColor = System.Drawing.Color.Black;
            this.lastDE.Image = global::telraLor.Properties.Resources.fail_20x20;
            this.lastDE.Name = "lastDE";
            // 
            // lastLabLabel
            // 
            resources.ApplyResources(this.lastLabLabel, "lastLabLabel");
            this.lastLabLabel.BackColor = System.Drawing.Color.Transparent;
            this.lastLabLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lastLabLabel.Name = "lastLabLabel";
            // 
            // lastL
            // 
            resources.ApplyResources(this.lastL, "lastL");
            this.lastL.BackColor = System.Drawing.Color.Transparent;
            this.lastL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lastL.Name = "lastL";
            // 
            // lastA
            // 
            resources.ApplyResources(this.lastA, "lastA");
            this.lastA.BackColor = System.Drawing.Color.Transparent;
            this.lastA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lastA.Name = "lastA";
            // 
            // lastB
            // 
            resources.ApplyResources(this.lastB, "lastB");
            this.lastB.BackColor = System.Drawing.Color.Transparent;
            this.lastB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lastB.Name = "lastB";
            // 
            // noDataLabel
            // 
            resources.ApplyResources(this.noDataLabel, "noDataLabel");
            this.noDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.noDataLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.noDataLabel.Name = "noDataLabel";
            // 
            // forceSelectButton
            // 
            resources.ApplyResources(this.forceSelectButton, "forceSelectButton");
            this.forceSelectButton.BackColor = System.Drawing.Color.Transparent;
            this.forceSelectButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.forceSelectButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.forceSelectButton.FlatAppearance.BorderSize = 0;
            this.forceSelectButton.Image = global::telraLor.Properties.Resources.select;
            this.forceSelectButton.Name = "forceSelectButton";
            this.toolTip1.SetToolTip(this.forceSelectButton, resources.GetString("forceSelectButton.ToolTip"));
            this.forceSelectButton.UseVisualStyleBackColor = false;
            this.forceSelectButton.Click += new System.EventHandler(this.forceSelectButton_Click);
            // 
            // magGlassButton
            // 
            resources.ApplyResources(this.magGlassButton, "magGlassButton");
            this.magGlassButton.BackColor = System.Drawing.Color.Transparent;
            this.magGlassButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.magGlassButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.magGlassButton.FlatAppearance.BorderSize = 0;
            this.magGlassButton.Image = global::telraLor.Properties.Resources.search_sm_black;
            this.magGlassButton.Name = "magGlassButton";
            this.toolTip1.SetToolTip(this.magGlassButton, resources.GetString("magGlassButton.ToolTip"));
            this.magGlassButton.UseVisualStyleBackColor = false;
            this.magGlassButton.Click += new System.EventHandler(this.magGlassButton_Click);
            // 
            // lastC
            // 
            resources.ApplyResources(this.lastC, "lastC");
            this.lastC.BackColor = System.Drawing.Color.Transparent;
            this.lastC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lastC.Name = "lastC";
            // 
            // lastH
            // 
            resources.ApplyResources(this.lastH, "lastH");
            this.lastH.BackColor = System.Drawing.Color.Transparent;
            this.lastH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.lastH.Name = "lastH";
            // 
            // lastMeasurementPanel
            // 
            resources.ApplyResources(this.lastMeasurementPanel, "lastMeasurementPanel");
            this.lastMeasurementPanel.Controls.Add(this.lastDELabel);
            this.lastMeasurementPanel.Controls.Add(this.lastDE);
            this.lastMeasurementPanel.Controls.Add(this.lastLabLabel);
            this.lastMeasurementPanel.Controls.Add(this.lastL);
            this.lastMeasurementPanel.Controls.Add(this.lastB);
            this.lastMeasurementPanel.Controls.Add(this.lastC);
            this.lastMeasurementPanel.Controls.Add(this.lastA);
            this.lastMeasurementPanel.Controls.Add(this.lastH);
            this.lastMeasurementPanel.Name = "lastMeasurementPanel";
            // 
            // avgB
            // 
            resources.ApplyResources(this.avgB, "avgB");
            this.avgB.BackColor = System.Drawing.Color.Transparent;
            this.avgB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.avgB.Name = "avgB";
            // 
            // avgA
            // 
            resources.ApplyResources(this.avgA, "avgA");
            this.avgA.BackColor = System.Drawing.Color.Transparent;
            this.avgA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.avgA.Name = "avgA";
            // 
            // avgMeasurementPanel
            // 
            resources.ApplyResources(this.avgMeasurementPanel, "avgMeasurementPanel");
            this.avgMeasurementPanel.Controls.Add(this.avgDELabel);
            this.avgMeasurementPanel.Controls.Add(this.avgDE);
            this.avgMeasurementPanel.Controls.Add(this.avgLabLabel);
            this.avgMeasurementPanel.Controls.Add(this.avgL);
            this.avgMeasurementPanel.Controls.Add(this.avgA);
            this.avgMeasurementPanel.Controls.Add(this.avgB);
            this.avgMeasurementPanel.Controls.Add(this.avgC);
            this.avgMeasurementPanel.Controls.Add(this.avgH);
            this.avgMeasurementPanel.Name = "avgMeasurementPanel";
            // 
            // avgDELabel
            // 
            resources.ApplyResources(this.avgDELabel, "avgDELabel");
            this.avgDELabel.BackColor = System.Drawing.Color.Transparent;
            this.avgDELabel.ForeColor = System.Drawing.Color.DimGray;
            this.avgDELabel.Name = "avgDELabel";
            // 
            // avgDE
            // 
            resources.ApplyResources(this.avgDE, "avgDE");
            this.avgDE.BackColor = System.Drawing.Color.Transparent;
            this.avgDE.ForeColor = System.Drawing.Color.Black;
            this.avgDE.Image = global::telraLor.Properties.Resources.pass_20x20;
            this.avgDE.Name = "avgDE";
            // 
            // avgLabLabel
            // 
            resources.ApplyResources(this.avgLabLabel, "avgLabLabel");
            this.avgLabLabel.BackColor = System.Drawing.Color.Transparent;
            this.avgLabLabel.ForeColor = System.Drawing.Color.DimGray;
            this.avgLabLabel.Name = "avgLabLabel";
            // 
            // avgL
            // 
            resources.ApplyResources(this.avgL, "avgL");
            this.avgL.BackColor = System.Drawing.Color.Transparent;
            this.avgL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.avgL.Name = "avgL";
            // 
            // avgC
            // 
            resources.ApplyResources(this.avgC, "avgC");
            this.avgC.BackColor = System.Drawing.Color.Transparent;
            this.avgC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.avgC.Name = "avgC";
            // 
            // avgH
            // 
            resources.ApplyResources(this.avgH, "avgH");
            this.avgH.BackColor = System.Drawing.Color.Transparent;
            this.avgH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.avgH.Name = "avgH";
            // 
            // refSwatch
            // 
            this.refSwatch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.refSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.refSwatch, "refSwatch");
            this.refSwatch.Name = "refSwatch";
            // 
            // spotDeltaLabGraph1
            // 
            resources.ApplyResources(this.spotDeltaLabGraph1, "spotDeltaLabGraph1");
            this.spotDeltaLabGraph1.BackColor = System.Drawing.Color.White;
            this.spotDeltaLabGraph1.GraphBackColor = System.Drawing.Color.White;
            this.spotDeltaLabGraph1.Name = "spotDeltaLabGraph1";
            this.spotDeltaLabGraph1.SampleIndex = 0;
            this.spotDeltaLabGraph1.SelectedColorObject = null;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.headerLabel);
            this.panel1.Controls.Add(this.magGlassButton);
            this.panel1.Controls.Add(this.forceSelectButton);
            this.panel1.Controls.Add(this.noDataLabel);
            this.panel1.Controls.Add(this.splitMeasRefPanel1);
            this.panel1.Controls.Add(this.refSwatch);
            this.panel1.Controls.Add(this.avgMeasurementPanel);
            this.panel1.Controls.Add(this.lastMeasurementPanel);
            this.panel1.Controls.Add(this.spotDeltaLabGraph1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.panel1.Name = "panel1";
            // 
            // splitMeasRefPanel1
            // 
            this.splitMeasRefPanel1.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.splitMeasRefPanel1, "splitMeasRefPanel1");
            this.splitMeasRefPanel1.ForeColor = System.Drawing.Color.Salmon;
            this.splitMeasRefPanel1.Index = 0;
            this.splitMeasRefPanel1.MeaColor = System.Drawing.Color.Salmon;
            this.splitMeasRefPanel1.Name = "splitMeasRefPanel1";
            this.splitMeasRefPanel1.RefColor = System.Drawing.Color.Red;
            // 
            // SpotDeltaLabPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "SpotDeltaLabPanel";
            this.lastMeasurementPanel.ResumeLayout(false);
            this.avgMeasurementPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label headerLabel;
        private SpotDeltaLabGraph spotDeltaLabGraph1;
        private System.Windows.Forms.Label lastDELabel;
        private System.Windows.Forms.Label lastDE;
        private System.Windows.Forms.Label lastLabLabel;
        private System.Windows.Forms.Label lastL;
        private System.Windows.Forms.Label lastA;
        private System.Windows.Forms.Label lastB;
        protected System.Windows.Forms.Label noDataLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lastC;
        private System.Windows.Forms.Label lastH;
        private System.Windows.Forms.Panel lastMeasurementPanel;
        private System.Windows.Forms.Panel avgMeasurementPanel;
        private System.Windows.Forms.Label avgDELabel;
        private System.Windows.Forms.Label avgH;
        private System.Windows.Forms.Label avgDE;
        private System.Windows.Forms.Label avgC;
        private System.Windows.Forms.Label avgLabLabel;
        private System.Windows.Forms.Label avgL;
        private System.Windows.Forms.Label avgA;
        private System.Windows.Forms.Label avgB;
        private System.Windows.Forms.Label refSwatch;
        private System.Windows.Forms.Panel panel1;
        private SplitMeasRefPanel splitMeasRefPanel1;
        private System.Windows.Forms.Button magGlassButton;
        private System.Windows.Forms.Button forceSelectButton;
    }
}
