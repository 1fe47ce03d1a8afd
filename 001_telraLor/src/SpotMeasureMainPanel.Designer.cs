using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace telraLor {
    partial class SpotMeasureMainPanel {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpotMeasureMainPanel));
            this.deleteSampleButton = new System.Windows.Forms.Button();
            this.addSampleSetButton = new System.Windows.Forms.Button();
            this.graphsPanel = new System.Windows.Forms.Panel();
            this.saveButton = new System.Windows.Forms.Button();
            this.productionButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.printReportButton = new System.Windows.Forms.Button();
            this.lchButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.notesLabel = new System.Windows.Forms.Label();
            this.notesTextBox = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.moreOptionsComboBox = new System.Windows.Forms.ComboBox();
            this.notesBorder = new System.Windows.Forms.Panel();
            this.sampleSetComboBoxBorder = new System.Windows.Forms.Panel();
            this.sampleSetComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labOptionsComboBox = new System.Windows.Forms.ComboBox();
            this.trendOptionsComboBox = new System.Windows.Forms.ComboBox();
            this.infoPanel1 = new telraLor.ChromaMatch.InfoPanel();
            this.spotMeasureDetailsPanel1 = new telraLor.SpotMeasureDetailsPanel();
            this.spotSummaryPanel1 = new telraLor.SpotSummaryPanel();
            this.tabBar1 = new Zalterix.CommonControls.TabBar();
            this.graphsPanelBorder = new System.Windows.Forms.Panel();
            this.labOptionsComboBoxBorder = new System.Windows.Forms.Panel();
            this.trendOptonsComboBoxBorder = new System.Windows.Forms.Panel();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.panel2.SuspendLayout();
            this.notesBorder.SuspendLayout();
            this.sampleSetComboBoxBorder.SuspendLayout();
            this.graphsPanelBorder.SuspendLayout();
            this.labOptionsComboBoxBorder.SuspendLayout();
            this.trendOptonsComboBoxBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // deleteSampleButton
            // 
            this.deleteSampleButton.BackColor = System.Drawing.Color.Transparent;
            this.deleteSampleButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteSampleButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.deleteSampleButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.deleteSampleButton, "deleteSampleButton");
            this.deleteSampleButton.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
            this.deleteSampleButton.Name = "deleteSampleButton";
            this.deleteSampleButton.TabStop = false;
            this.toolTip1.SetToolTip(this.deleteSampleButton, resources.GetString("deleteSampleButton.ToolTip"));
            this.deleteSampleButton.UseVisualStyleBackColor = false;
            this.deleteSampleButton.Click += new System.EventHandler(this.deleteSampleSetButton_Click);
            // 
            // addSampleSetButton
            // 
            this.addSampleSetButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.addSampleSetButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addSampleSetButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.addSampleSetButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.addSampleSetButton, "addSampleSetButton");
            this.addSampleSetButton.ForeColor = System.Drawing.Color.White;
            this.addSampleSetButton.Name = "addSampleSetButton";
            this.addSampleSetButton.TabStop = false;
            this.addSampleSetButton.UseVisualStyleBackColor = false;
            this.addSampleSetButton.Click += new System.EventHandler(this.addSampleSetButton_Click);
            // 
            // graphsPanel
            // 
            resources.ApplyResources(this.graphsPanel, "graphsPanel");
            this.graphsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.graphsPanel.Name = "graphsPanel";
            // 
            // saveButton
            // 
            this.saveButton.BackColor = System.Drawing.Color.Transparent;
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.saveButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Image = global::telraLor.Properties.Resources.save_icon_18x18;
            this.saveButton.Name = "saveButton";
            this.saveButton.TabStop = false;
            this.toolTip1.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // productionButton
            // 
            this.productionButton.BackColor = System.Drawing.Color.Transparent;
            this.productionButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productionButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.productionButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.productionButton, "productionButton");
            this.productionButton.Image = global::telraLor.Properties.Resources.flag;
            this.productionButton.Name = "productionButton";
            this.productionButton.TabStop = false;
            this.toolTip1.SetToolTip(this.productionButton, resources.GetString("productionButton.ToolTip"));
            this.productionButton.UseVisualStyleBackColor = false;
            this.productionButton.Click += new System.EventHandler(this.productionButton_Click);
            // 
            // printReportButton
            // 
            this.printReportButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.printReportButton, "printReportButton");
            this.printReportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.printReportButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.printReportButton.FlatAppearance.BorderSize = 0;
            this.printReportButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.printReportButton.Image = global::telraLor.Properties.Resources.print;
            this.printReportButton.Name = "printReportButton";
            this.printReportButton.TabStop = false;
            this.toolTip1.SetToolTip(this.printReportButton, resources.GetString("printReportButton.ToolTip"));
            this.printReportButton.UseVisualStyleBackColor = false;
            this.printReportButton.Click += new System.EventHandler(this.printReportButton_Click);
            // 
            // lchButton
            // 
            this.lchButton.BackColor = System.Drawing.Color.Transparent;
            this.lchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lchButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.lchButton, "lchButton");
            this.lchButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lchButton.Name = "lchButton";
            this.lchButton.TabStop = false;
            this.toolTip1.SetToolTip(this.lchButton, resources.GetString("lchButton.ToolTip"));
            this.lchButton.UseVisualStyleBackColor = false;
            this.lchButton.Click += new System.EventHandler(this.lchButton_Click);
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.BackColor = System.Drawing.Color.Transparent;
            this.backButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backButton.FlatAppearance.BorderSize = 0;
            this.backButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.backButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.backButton.ForeColor = System.Drawing.Color.Black;
            this.backButton.Image = global::telraLor.Properties.Resources.back_button;
            this.backButton.Name = "backButton";
            this.backButton.TabStop = false;
            this.backButton.UseVisualStyleBackColor = false;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // notesLabel
            // 
            resources.ApplyResources(this.notesLabel, "notesLabel");
            this.notesLabel.ForeColor = System.Drawing.Color.Black;
            this.notesLabel.Name = "notesLabel";
            // 
            // notesTextBox
            // 
            this.notesTextBox.BackColor = System.Drawing.Color.White;
            this.notesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.notesTextBox, "notesTextBox");
            this.notesTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.notesTextBox.Name = "notesTextBox";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel2.Controls.Add(this.moreOptionsComboBox);
            this.panel2.Controls.Add(this.notesBorder);
            this.panel2.Controls.Add(this.sampleSetComboBoxBorder);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.addSampleSetButton);
            this.panel2.Controls.Add(this.printReportButton);
            this.panel2.Controls.Add(this.notesLabel);
            this.panel2.Controls.Add(this.productionButton);
            this.panel2.Controls.Add(this.deleteSampleButton);
            this.panel2.Controls.Add(this.backButton);
            this.panel2.Controls.Add(this.lchButton);
            this.panel2.Controls.Add(this.saveButton);
            this.panel2.Name = "panel2";
            // 
            // moreOptionsComboBox
            // 
            this.moreOptionsComboBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.moreOptionsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.moreOptionsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.moreOptionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.moreOptionsComboBox, "moreOptionsComboBox");
            this.moreOptionsComboBox.ForeColor = System.Drawing.Color.Black;
            this.moreOptionsComboBox.FormattingEnabled = true;
            this.moreOptionsComboBox.Name = "moreOptionsComboBox";
            // 
            // notesBorder
            // 
            resources.ApplyResources(this.notesBorder, "notesBorder");
            this.notesBorder.BackColor = System.Drawing.Color.Silver;
            this.notesBorder.Controls.Add(this.notesTextBox);
            this.notesBorder.Name = "notesBorder";
            // 
            // sampleSetComboBoxBorder
            // 
            this.sampleSetComboBoxBorder.BackColor = System.Drawing.Color.Silver;
            this.sampleSetComboBoxBorder.Controls.Add(this.sampleSetComboBox);
            resources.ApplyResources(this.sampleSetComboBoxBorder, "sampleSetComboBoxBorder");
            this.sampleSetComboBoxBorder.Name = "sampleSetComboBoxBorder";
            // 
            // sampleSetComboBox
            // 
            this.sampleSetComboBox.BackColor = System.Drawing.Color.White;
            this.sampleSetComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.sampleSetComboBox, "sampleSetComboBox");
            this.sampleSetComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.sampleSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sampleSetComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.sampleSetComboBox.FormattingEnabled = true;
            this.sampleSetComboBox.Name = "sampleSetComboBox";
            this.sampleSetComboBox.TabStop = false;
            this.sampleSetComboBox.SelectedIndexChanged += new System.EventHandler(this.sampleSetComboBox_SelectedIndexChanged);
            this.sampleSetComboBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sampleSetComboBox_MouseClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labOptionsComboBox
            // 
            this.labOptionsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.labOptionsComboBox, "labOptionsComboBox");
            this.labOptionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.labOptionsComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.labOptionsComboBox.FormattingEnabled = true;
            this.labOptionsComboBox.Items.AddRange(new object[] {
            resources.GetString("labOptionsComboBox.Items"),
            resources.GetString("labOptionsComboBox.Items1")});
            this.labOptionsComboBox.Name = "labOptionsComboBox";
            // 
            // trendOptionsComboBox
            // 
            this.trendOptionsComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.trendOptionsComboBox, "trendOptionsComboBox");
            this.trendOptionsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.trendOptionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.trendOptionsComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.trendOptionsComboBox.FormattingEnabled = true;
            this.trendOptionsComboBox.Items.AddRange(new object[] {
            resources.GetString("trendOptionsComboBox.Items"),
            resources.GetString("trendOptionsComboBox.Items1")});
            this.trendOptionsComboBox.Name = "trendOptionsComboBox";
            // 
            // infoPanel1
            // 
            resources.ApplyResources(this.infoPanel1, "infoPanel1");
            this.infoPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.infoPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.infoPanel1.Job = null;
            this.infoPanel1.Name = "infoPanel1";
            this.infoPanel1.newJobNameTextFromTemplate = "Please Enter a Job Name";
            // 
            // spotMeasureDetailsPanel1
            // 
            resources.ApplyResources(this.spotMeasureDetailsPanel1, "spotMeasureDetailsPanel1");
            this.spotMeasureDetailsPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.spotMeasureDetailsPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotMeasureDetailsPanel1.Name = "spotMeasureDetailsPanel1";
            // 
            // spotSummaryPanel1
            // 
            resources.ApplyResources(this.spotSummaryPanel1, "spotSummaryPanel1");
            this.spotSummaryPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.spotSummaryPanel1.HiliteIndex = -1;
            this.spotSummaryPanel1.Name = "spotSummaryPanel1";
            // 
            // tabBar1
            // 
            resources.ApplyResources(this.tabBar1, "tabBar1");
            this.tabBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tabBar1.IsVertical = false;
            this.tabBar1.Name = "tabBar1";
            this.tabBar1.SelectedIndex = 0;
            this.tabBar1.TabTitles = new string[] {
        "Info",
        global::telraLor.Strings.MasterLocalizationList.Summary,
        "CIELab",
        global::telraLor.Strings.MasterLocalizationList.DeltaETrend};
            // 
            // graphsPanelBorder
            // 
            resources.ApplyResources(this.graphsPanelBorder, "graphsPanelBorder");
            this.graphsPanelBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.graphsPanelBorder.Controls.Add(this.graphsPanel);
            this.graphsPanelBorder.Name = "graphsPanelBorder";
            // 
            // labOptionsComboBoxBorder
            // 
            resources.ApplyResources(this.labOptionsComboBoxBorder, "labOptionsComboBoxBorder");
            this.labOptionsComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labOptionsComboBoxBorder.Controls.Add(this.labOptionsComboBox);
            this.labOptionsComboBoxBorder.Name = "labOptionsComboBoxBorder";
            // 
            // trendOptonsComboBoxBorder
            // 
            resources.ApplyResources(this.trendOptonsComboBoxBorder, "trendOptonsComboBoxBorder");
            this.trendOptonsComboBoxBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.trendOptonsComboBoxBorder.Controls.Add(this.trendOptionsComboBox);
            this.trendOptonsComboBoxBorder.Name = "trendOptonsComboBoxBorder";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "pass_20x20.png");
            this.imageList2.Images.SetKeyName(1, "fail_20x20.png");
            this.imageList2.Images.SetKeyName(2, "warning_20x20.png");
            // 
            // SpotMeasureMainPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.labOptionsComboBoxBorder);
            this.Controls.Add(this.tabBar1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.spotSummaryPanel1);
            this.Controls.Add(this.graphsPanelBorder);
            this.Controls.Add(this.spotMeasureDetailsPanel1);
            this.Controls.Add(this.infoPanel1);
            this.Controls.Add(this.trendOptonsComboBoxBorder);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "SpotMeasureMainPanel";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.notesBorder.ResumeLayout(false);
            this.notesBorder.PerformLayout();
            this.sampleSetComboBoxBorder.ResumeLayout(false);
            this.graphsPanelBorder.ResumeLayout(false);
            this.labOptionsComboBoxBorder.ResumeLayout(false);
            this.trendOptonsComboBoxBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComboBox labOptionsComboBox;
        private ComboBox trendOptionsComboBox;
        private Button deleteSampleButton;
        private Label label1;
        private ComboBox sampleSetComboBox;
        private Button addSampleSetButton;
        private Panel graphsPanel;
        private Button saveButton;
        private Button productionButton;
        private ToolTip toolTip1;
        private Button printReportButton;
        private Button backButton;
        private ImageList imageList2;
        private Label notesLabel;
        private TextBox notesTextBox;
        private SpotSummaryPanel spotSummaryPanel1;
        private Panel panel2;
        private SpotMeasureDetailsPanel spotMeasureDetailsPanel1;
        private ChromaMatch.InfoPanel infoPanel1;
        private Panel sampleSetComboBoxBorder;
        private Panel notesBorder;
        private Zalterix.CommonControls.TabBar tabBar1;
        private Panel graphsPanelBorder;
        private Button lchButton;
        private Panel labOptionsComboBoxBorder;
        private Panel trendOptonsComboBoxBorder;
        private ComboBox moreOptionsComboBox;
    }
}
