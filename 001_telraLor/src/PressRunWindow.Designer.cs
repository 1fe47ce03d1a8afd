using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Utility;
using Zalterix.Object;
using PelvaNix;

namespace telraLor
{
    partial class PressRunWindow
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PressRunWindow));
            this.jobRunInfoPanel1 = new telraLor.PressRunInfoPanel();
            this.jobRunMeasurePanel1 = new telraLor.PressRunMeasurePanel();
            this.backButton = new System.Windows.Forms.Button();
            this.statusStrip1 = new telraLor.StatusStrip();
            this.infoTab = new System.Windows.Forms.Label();
            this.measureTab = new System.Windows.Forms.Label();
            this.tabSelectIndicator = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // jobRunInfoPanel1
            // 
            resources.ApplyResources(this.jobRunInfoPanel1, "jobRunInfoPanel1");
            this.jobRunInfoPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.jobRunInfoPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.jobRunInfoPanel1.Job = null;
            this.jobRunInfoPanel1.Name = "jobRunInfoPanel1";
            this.jobRunInfoPanel1.newJobNameTextFromTemplate = "Please Enter a Job Name";
            this.jobRunInfoPanel1.Click += new System.EventHandler(this.jobRunInfoPanel1_Click);
            // 
            // jobRunMeasurePanel1
            // 
            this.jobRunMeasurePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.jobRunMeasurePanel1, "jobRunMeasurePanel1");
            this.jobRunMeasurePanel1.Job = null;
            this.jobRunMeasurePanel1.Name = "jobRunMeasurePanel1";
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.BackColor = System.Drawing.Color.Transparent;
            this.backButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backButton.FlatAppearance.BorderSize = 0;
            this.backButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.backButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.backButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.backButton.Image = global::telraLor.Properties.Resources.back_button;
            this.backButton.Name = "backButton";
            this.backButton.UseVisualStyleBackColor = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ForeColor = System.Drawing.Color.White;
            this.statusStrip1.Job = null;
            this.statusStrip1.Name = "statusStrip1";
            // 
            // infoTab
            // 
            this.infoTab.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.infoTab, "infoTab");
            this.infoTab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.infoTab.Image = global::telraLor.Properties.Resources.info_tab_icon_14x14;
            this.infoTab.Name = "infoTab";
            // 
            // measureTab
            // 
            this.measureTab.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.measureTab, "measureTab");
            this.measureTab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.measureTab.Image = global::telraLor.Properties.Resources.measure_tab_icon_14x14;
            this.measureTab.Name = "measureTab";
            // 
            // tabSelectIndicator
            // 
            this.tabSelectIndicator.BackColor = System.Drawing.SystemColors.Highlight;
            resources.ApplyResources(this.tabSelectIndicator, "tabSelectIndicator");
            this.tabSelectIndicator.Name = "tabSelectIndicator";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // PressRunWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabSelectIndicator);
            this.Controls.Add(this.measureTab);
            this.Controls.Add(this.infoTab);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.jobRunInfoPanel1);
            this.Controls.Add(this.jobRunMeasurePanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Name = "PressRunWindow";
            this.ShowIcon = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion

        private PressRunInfoPanel jobRunInfoPanel1;
        private System.Windows.Forms.Button backButton;
        private StatusStrip statusStrip1;
        private System.Windows.Forms.Label infoTab;
        private System.Windows.Forms.Label measureTab;
        private System.Windows.Forms.Label tabSelectIndicator;
        private System.Windows.Forms.Panel panel1;
        private PressRunMeasurePanel jobRunMeasurePanel1;
    }
}
