using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace telraLor
{
    partial class DeltaEGraphView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeltaEGraphView));
            this.titleLabel1 = new System.Windows.Forms.Label();
            this.inkCheckView1 = new System.Windows.Forms.Panel();
            this.inkCheckLabel = new System.Windows.Forms.Label();
            this.previewCheckBox = new System.Windows.Forms.CheckBox();
            this.inkCheckView2 = new System.Windows.Forms.Panel();
            this.barGraph2 = new telraLor.BarGraph();
            this.barGraph1 = new telraLor.BarGraph();
            this.titleLabel2 = new System.Windows.Forms.Label();
            this.operatorGearSelector1 = new telraLor.OperatorGearSelector();
            this.SuspendLayout();
            // 
            // titleLabel1
            // 
            resources.ApplyResources(this.titleLabel1, "titleLabel1");
            this.titleLabel1.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel1.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabel1.Name = "titleLabel1";
            // 
            // inkCheckView1
            // 
            resources.ApplyResources(this.inkCheckView1, "inkCheckView1");
            this.inkCheckView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.inkCheckView1.Name = "inkCheckView1";
            // 
            // inkCheckLabel
            // 
            resources.ApplyResources(this.inkCheckLabel, "inkCheckLabel");
            this.inkCheckLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.inkCheckLabel.ForeColor = System.Drawing.Color.DimGray;
            this.inkCheckLabel.Name = "inkCheckLabel";
            // 
            // previewCheckBox
            // 
            resources.ApplyResources(this.previewCheckBox, "previewCheckBox");
            this.previewCheckBox.Name = "previewCheckBox";
            this.previewCheckBox.UseVisualStyleBackColor = true;
            this.previewCheckBox.CheckedChanged += new System.EventHandler(this.previewCheckBox_CheckedChanged);
            // 
            // inkCheckView2
            // 
            resources.ApplyResources(this.inkCheckView2, "inkCheckView2");
            this.inkCheckView2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.inkCheckView2.Name = "inkCheckView2";
            // 
            // barGraph2
            // 
            resources.ApplyResources(this.barGraph2, "barGraph2");
            this.barGraph2.AutoScaleY = false;
            this.barGraph2.AxisLabelFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph2.AxisTitleFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph2.AxisTitleX = "";
            this.barGraph2.AxisTitleY = "";
            this.barGraph2.BackColor = System.Drawing.Color.Transparent;
            this.barGraph2.BarCount = 0;
            this.barGraph2.BarValueFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph2.BorderColor = System.Drawing.Color.LightGray;
            this.barGraph2.CornerRadius = 1;
            this.barGraph2.ExpectedBarCount = 0;
            this.barGraph2.GraphBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.barGraph2.GraphTitleAlignment = System.Drawing.StringAlignment.Center;
            this.barGraph2.GraphTitleFont = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph2.GraphTitleImage = null;
            this.barGraph2.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.barGraph2.HideYAxisLabels = true;
            this.barGraph2.IsFlatStyle = true;
            this.barGraph2.LabelCountY = 5;
            this.barGraph2.LabelDecimalPlacesY = 2;
            this.barGraph2.MakeReadyCount = 0;
            this.barGraph2.MaxY = 10D;
            this.barGraph2.MinY = 0D;
            this.barGraph2.Name = "barGraph2";
            this.barGraph2.SelectColor = System.Drawing.Color.Gray;
            this.barGraph2.ShowValue = true;
            this.barGraph2.ToolTipIndex = -1;
            this.barGraph2.UseCenterOrigin = false;
            // 
            // barGraph1
            // 
            resources.ApplyResources(this.barGraph1, "barGraph1");
            this.barGraph1.AutoScaleY = false;
            this.barGraph1.AxisLabelFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph1.AxisTitleFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph1.AxisTitleX = "";
            this.barGraph1.AxisTitleY = "";
            this.barGraph1.BackColor = System.Drawing.Color.Transparent;
            this.barGraph1.BarCount = 0;
            this.barGraph1.BarValueFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph1.BorderColor = System.Drawing.Color.LightGray;
            this.barGraph1.CornerRadius = 1;
            this.barGraph1.ExpectedBarCount = 0;
            this.barGraph1.GraphBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.barGraph1.GraphTitleAlignment = System.Drawing.StringAlignment.Center;
            this.barGraph1.GraphTitleFont = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barGraph1.GraphTitleImage = null;
            this.barGraph1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.barGraph1.HideYAxisLabels = false;
            this.barGraph1.IsFlatStyle = true;
            this.barGraph1.LabelCountY = 5;
            this.barGraph1.LabelDecimalPlacesY = 2;
            this.barGraph1.MakeReadyCount = 0;
            this.barGraph1.MaxY = 10D;
            this.barGraph1.MinY = 0D;
            this.barGraph1.Name = "barGraph1";
            this.barGraph1.SelectColor = System.Drawing.Color.Silver;
            this.barGraph1.ShowValue = true;
            this.barGraph1.ToolTipIndex = -1;
            this.barGraph1.UseCenterOrigin = false;
            // 
            // titleLabel2
            // 
            resources.ApplyResources(this.titleLabel2, "titleLabel2");
            this.titleLabel2.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel2.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabel2.Name = "titleLabel2";
            // 
            // operatorGearSelector1
            // 
            resources.ApplyResources(this.operatorGearSelector1, "operatorGearSelector1");
            this.operatorGearSelector1.AllowSplitOption = true;
            this.operatorGearSelector1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.operatorGearSelector1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.operatorGearSelector1.Name = "operatorGearSelector1";
            this.operatorGearSelector1.SelectedSide = Zalterix.Object.PressSideType.Both;
            // 
            // DeltaEGraphView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.operatorGearSelector1);
            this.Controls.Add(this.titleLabel2);
            this.Controls.Add(this.inkCheckView2);
            this.Controls.Add(this.barGraph2);
            this.Controls.Add(this.previewCheckBox);
            this.Controls.Add(this.inkCheckLabel);
            this.Controls.Add(this.inkCheckView1);
            this.Controls.Add(this.titleLabel1);
            this.Controls.Add(this.barGraph1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "DeltaEGraphView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label titleLabel1;
        private BarGraph barGraph1;
        private Panel inkCheckView1;
        private Label inkCheckLabel;
        private CheckBox previewCheckBox;
        private Label titleLabel2;
        private BarGraph barGraph2;
        private Panel inkCheckView2;
        private OperatorGearSelector operatorGearSelector1;
    }
}
