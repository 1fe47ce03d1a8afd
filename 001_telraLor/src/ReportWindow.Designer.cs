using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Zalterix.Object;
using Zalterix.Utility;

namespace telraLor
{
    public partial class ReportWindow: Form
    {
        private enum JobColumn { id, name, device, colors, scans, groups,lastMod};
        private enum ContextMenuItem { runRpt,};

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportWindow));
            Zalterix.Object.JobFilter jobFilter1 = new Zalterix.Object.JobFilter();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rptRunButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.importJobButton = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.runReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jobListGrid1 = new telraLor.JobListGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.moduleTitle = new System.Windows.Forms.Label();
            this.navBar1 = new telraLor.NavBar();
            this.statusStrip1 = new telraLor.StatusStrip();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rptRunButton
            // 
            resources.ApplyResources(this.rptRunButton, "rptRunButton");
            this.rptRunButton.BackColor = System.Drawing.Color.Transparent;
            this.rptRunButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rptRunButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.rptRunButton.FlatAppearance.BorderSize = 0;
            this.rptRunButton.Image = global::telraLor.Properties.Resources.play_sm;
            this.rptRunButton.Name = "rptRunButton";
            this.toolTip1.SetToolTip(this.rptRunButton, resources.GetString("rptRunButton.ToolTip"));
            this.rptRunButton.UseVisualStyleBackColor = false;
            this.rptRunButton.Click += new System.EventHandler(this.rptRunButton_Click);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            this.refreshButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refreshButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.Image = global::telraLor.Properties.Resources.refreshButton;
            this.refreshButton.Name = "refreshButton";
            this.toolTip1.SetToolTip(this.refreshButton, resources.GetString("refreshButton.ToolTip"));
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // importJobButton
            // 
            resources.ApplyResources(this.importJobButton, "importJobButton");
            this.importJobButton.BackColor = System.Drawing.Color.Transparent;
            this.importJobButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.importJobButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.importJobButton.FlatAppearance.BorderSize = 0;
            this.importJobButton.Image = global::telraLor.Properties.Resources.import_xml_18x18;
            this.importJobButton.Name = "importJobButton";
            this.toolTip1.SetToolTip(this.importJobButton, resources.GetString("importJobButton.ToolTip"));
            this.importJobButton.UseVisualStyleBackColor = false;
            this.importJobButton.Click += new System.EventHandler(this.importJobButton_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runReportToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // runReportToolStripMenuItem
            // 
            this.runReportToolStripMenuItem.Name = "runReportToolStripMenuItem";
            resources.ApplyResources(this.runReportToolStripMenuItem, "runReportToolStripMenuItem");
            this.runReportToolStripMenuItem.Click += new System.EventHandler(this.runReportToolStripMenuItem_Click);
            // 
            // jobListGrid1
            // 
            this.jobListGrid1.AllowMultiSelect = true;
            resources.ApplyResources(this.jobListGrid1, "jobListGrid1");
            this.jobListGrid1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            jobFilter1.ColorRange = new int[] {
        0,
        16};
            jobFilter1.ColorSelected = new int[] {
        0,
        16};
            jobFilter1.GroupsAll = new string[] {
        "<ALL>"};
            jobFilter1.GroupsSelected = new string[] {
        "<ALL>"};
            jobFilter1.IdRange = new int[] {
        0,
        2147483647};
            jobFilter1.IdSelected = new int[] {
        0,
        2147483647};
            jobFilter1.IncludeRunJobs = true;
            jobFilter1.JobNameCompare = Zalterix.Object.JobFilter.JobNameCompareType.Contains;
            jobFilter1.JobNameQuery = "";
            jobFilter1.JobTypeAll = new Zalterix.Object.JobType[] {
        Zalterix.Object.JobType.SpectroEdge};
            jobFilter1.JobTypeSelected = Zalterix.Object.JobType.SpectroEdge;
            jobFilter1.LastModRange = new System.DateTime[] {
        new System.DateTime(((long)(0))),
        new System.DateTime(9999, 12, 31, 23, 59, 59, 999, System.DateTimeKind.Unspecified)};
            jobFilter1.LastModSelected = new System.DateTime[] {
        new System.DateTime(((long)(0))),
        new System.DateTime(9999, 12, 31, 23, 59, 59, 999, System.DateTimeKind.Unspecified)};
            jobFilter1.OrderByDirection = Zalterix.Object.JobFilter.OrderByDirectionType.Descending;
            jobFilter1.OrderByField = "UtcClientLastModified";
            jobFilter1.PageIndex = 1;
            jobFilter1.PageSize = 40;
            jobFilter1.ScanRange = new int[] {
        0,
        1000};
            jobFilter1.ScanSelected = new int[] {
        0,
        1000};
            jobFilter1.SearchText = "";
            this.jobListGrid1.Filter = jobFilter1;
            this.jobListGrid1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.jobListGrid1.IsLoading = true;
            this.jobListGrid1.Name = "jobListGrid1";
            this.jobListGrid1.RowHeight = 0;
            this.jobListGrid1.ShowJobs = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.moduleTitle);
            this.panel1.Controls.Add(this.navBar1);
            this.panel1.Name = "panel1";
            // 
            // moduleTitle
            // 
            resources.ApplyResources(this.moduleTitle, "moduleTitle");
            this.moduleTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.moduleTitle.Name = "moduleTitle";
            // 
            // navBar1
            // 
            resources.ApplyResources(this.navBar1, "navBar1");
            this.navBar1.BackColor = System.Drawing.Color.Transparent;
            this.navBar1.Name = "navBar1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ForeColor = System.Drawing.Color.White;
            this.statusStrip1.Job = null;
            this.statusStrip1.Name = "statusStrip1";
            // 
            // ReportWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.importJobButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.rptRunButton);
            this.Controls.Add(this.jobListGrid1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "ReportWindow";
            this.ShowIcon = false;
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button rptRunButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem runReportToolStripMenuItem;
        private System.Windows.Forms.Button refreshButton;
        private JobListGrid jobListGrid1;
        private System.Windows.Forms.Button importJobButton;
        private System.Windows.Forms.Panel panel1;
        private NavBar navBar1;
        private System.Windows.Forms.Label moduleTitle;
        private StatusStrip statusStrip1;
    }
}
