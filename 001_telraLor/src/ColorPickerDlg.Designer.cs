using System;
using System.Windows.Forms;

namespace telraLor
{
    public partial class ColorPickerDlg : Form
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
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPickerDlg));
            this.processBox = new System.Windows.Forms.GroupBox();
            this.PAP_swatch = new telraLor.PatchControl();
            this.label15 = new System.Windows.Forms.Label();
            this.SC_label = new System.Windows.Forms.Label();
            this.SC_swatch = new telraLor.PatchControl();
            this.HR_label = new System.Windows.Forms.Label();
            this.HR_swatch = new telraLor.PatchControl();
            this.HC_label = new System.Windows.Forms.Label();
            this.HC_swatch = new telraLor.PatchControl();
            this.CMY_label = new System.Windows.Forms.Label();
            this.MY_swatch = new telraLor.PatchControl();
            this.CMY_swatch = new telraLor.PatchControl();
            this.MY_label = new System.Windows.Forms.Label();
            this.CY_swatch = new telraLor.PatchControl();
            this.CM_label = new System.Windows.Forms.Label();
            this.CM_swatch = new telraLor.PatchControl();
            this.CY_label = new System.Windows.Forms.Label();
            this.procLabel8 = new System.Windows.Forms.Label();
            this.dotSwatch8_3 = new telraLor.PatchControl();
            this.solidSwatch8 = new telraLor.PatchControl();
            this.dotSwatch8 = new telraLor.PatchControl();
            this.dotSwatch8_4 = new telraLor.PatchControl();
            this.dotSwatch8_2 = new telraLor.PatchControl();
            this.procLabel7 = new System.Windows.Forms.Label();
            this.dotSwatch7_3 = new telraLor.PatchControl();
            this.solidSwatch7 = new telraLor.PatchControl();
            this.dotSwatch7 = new telraLor.PatchControl();
            this.dotSwatch7_4 = new telraLor.PatchControl();
            this.dotSwatch7_2 = new telraLor.PatchControl();
            this.procLabel6 = new System.Windows.Forms.Label();
            this.dotSwatch6_3 = new telraLor.PatchControl();
            this.solidSwatch6 = new telraLor.PatchControl();
            this.dotSwatch6 = new telraLor.PatchControl();
            this.dotSwatch6_4 = new telraLor.PatchControl();
            this.dotSwatch6_2 = new telraLor.PatchControl();
            this.procLabel5 = new System.Windows.Forms.Label();
            this.dotSwatch5_3 = new telraLor.PatchControl();
            this.solidSwatch5 = new telraLor.PatchControl();
            this.dotSwatch5 = new telraLor.PatchControl();
            this.dotSwatch5_4 = new telraLor.PatchControl();
            this.dotSwatch5_2 = new telraLor.PatchControl();
            this.procLabel4 = new System.Windows.Forms.Label();
            this.dotSwatch4_3 = new telraLor.PatchControl();
            this.solidSwatch4 = new telraLor.PatchControl();
            this.dotSwatch4 = new telraLor.PatchControl();
            this.dotSwatch4_4 = new telraLor.PatchControl();
            this.dotSwatch4_2 = new telraLor.PatchControl();
            this.procLabel3 = new System.Windows.Forms.Label();
            this.dotSwatch3_3 = new telraLor.PatchControl();
            this.solidSwatch3 = new telraLor.PatchControl();
            this.dotSwatch3 = new telraLor.PatchControl();
            this.dotSwatch3_4 = new telraLor.PatchControl();
            this.dotSwatch3_2 = new telraLor.PatchControl();
            this.procLabel2 = new System.Windows.Forms.Label();
            this.dotSwatch2_3 = new telraLor.PatchControl();
            this.solidSwatch2 = new telraLor.PatchControl();
            this.dotSwatch2 = new telraLor.PatchControl();
            this.dotSwatch2_4 = new telraLor.PatchControl();
            this.dotSwatch2_2 = new telraLor.PatchControl();
            this.solidLabel = new System.Windows.Forms.Label();
            this.procLabel1 = new System.Windows.Forms.Label();
            this.dotSwatch1_3 = new telraLor.PatchControl();
            this.tintLabel4 = new System.Windows.Forms.Label();
            this.tintLabel3 = new System.Windows.Forms.Label();
            this.solidSwatch1 = new telraLor.PatchControl();
            this.dotSwatch1 = new telraLor.PatchControl();
            this.tintLabel1 = new System.Windows.Forms.Label();
            this.dotSwatch1_4 = new telraLor.PatchControl();
            this.tintLabel2 = new System.Windows.Forms.Label();
            this.dotSwatch1_2 = new telraLor.PatchControl();
            this.spotBox = new System.Windows.Forms.GroupBox();
            this.spotLabel8 = new System.Windows.Forms.Label();
            this.spotDot_swatch8_3 = new telraLor.PatchControl();
            this.spotSolid_swatch8 = new telraLor.PatchControl();
            this.spotDot_swatch8 = new telraLor.PatchControl();
            this.spotDot_swatch8_4 = new telraLor.PatchControl();
            this.spotDot_swatch8_2 = new telraLor.PatchControl();
            this.spotLabel7 = new System.Windows.Forms.Label();
            this.spotDot_swatch7_3 = new telraLor.PatchControl();
            this.spotSolid_swatch7 = new telraLor.PatchControl();
            this.spotDot_swatch7 = new telraLor.PatchControl();
            this.spotDot_swatch7_4 = new telraLor.PatchControl();
            this.spotDot_swatch7_2 = new telraLor.PatchControl();
            this.spotLabel6 = new System.Windows.Forms.Label();
            this.spotDot_swatch6_3 = new telraLor.PatchControl();
            this.spotSolid_swatch6 = new telraLor.PatchControl();
            this.spotDot_swatch6 = new telraLor.PatchControl();
            this.spotDot_swatch6_4 = new telraLor.PatchControl();
            this.spotDot_swatch6_2 = new telraLor.PatchControl();
            this.spotLabel5 = new System.Windows.Forms.Label();
            this.spotDot_swatch5_3 = new telraLor.PatchControl();
            this.spotSolid_swatch5 = new telraLor.PatchControl();
            this.spotDot_swatch5 = new telraLor.PatchControl();
            this.spotDot_swatch5_4 = new telraLor.PatchControl();
            this.spotDot_swatch5_2 = new telraLor.PatchControl();
            this.spotLabel4 = new System.Windows.Forms.Label();
            this.spotDot_swatch4_3 = new telraLor.PatchControl();
            this.spotSolid_swatch4 = new telraLor.PatchControl();
            this.spotDot_swatch4 = new telraLor.PatchControl();
            this.spotDot_swatch4_4 = new telraLor.PatchControl();
            this.spotDot_swatch4_2 = new telraLor.PatchControl();
            this.spotLabel3 = new System.Windows.Forms.Label();
            this.spotDot_swatch3_3 = new telraLor.PatchControl();
            this.spotSolid_swatch3 = new telraLor.PatchControl();
            this.spotDot_swatch3 = new telraLor.PatchControl();
            this.spotDot_swatch3_4 = new telraLor.PatchControl();
            this.spotDot_swatch3_2 = new telraLor.PatchControl();
            this.spotLabel2 = new System.Windows.Forms.Label();
            this.spotDot_swatch2_3 = new telraLor.PatchControl();
            this.spotSolid_swatch2 = new telraLor.PatchControl();
            this.spotDot_swatch2 = new telraLor.PatchControl();
            this.spotDot_swatch2_4 = new telraLor.PatchControl();
            this.spotDot_swatch2_2 = new telraLor.PatchControl();
            this.spotSolidLabel = new System.Windows.Forms.Label();
            this.spotLabel1 = new System.Windows.Forms.Label();
            this.spotDot_swatch1_3 = new telraLor.PatchControl();
            this.spotTintLabel4 = new System.Windows.Forms.Label();
            this.spotTintLabel3 = new System.Windows.Forms.Label();
            this.spotSolid_swatch1 = new telraLor.PatchControl();
            this.spotDot_swatch1 = new telraLor.PatchControl();
            this.spotTintLabel1 = new System.Windows.Forms.Label();
            this.spotDot_swatch1_4 = new telraLor.PatchControl();
            this.spotTintLabel2 = new System.Windows.Forms.Label();
            this.spotDot_swatch1_2 = new telraLor.PatchControl();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.selectedColorLabel = new System.Windows.Forms.Label();
            this.sideBox = new System.Windows.Forms.GroupBox();
            this.operatorRadioButton = new System.Windows.Forms.RadioButton();
            this.gearRadioButton = new System.Windows.Forms.RadioButton();
            this.processBox.SuspendLayout();
            this.spotBox.SuspendLayout();
            this.sideBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // processBox
            // 
            resources.ApplyResources(this.processBox, "processBox");
            this.processBox.Controls.Add(this.PAP_swatch);
            this.processBox.Controls.Add(this.label15);
            this.processBox.Controls.Add(this.SC_label);
            this.processBox.Controls.Add(this.SC_swatch);
            this.processBox.Controls.Add(this.HR_label);
            this.processBox.Controls.Add(this.HR_swatch);
            this.processBox.Controls.Add(this.HC_label);
            this.processBox.Controls.Add(this.HC_swatch);
            this.processBox.Controls.Add(this.CMY_label);
            this.processBox.Controls.Add(this.MY_swatch);
            this.processBox.Controls.Add(this.CMY_swatch);
            this.processBox.Controls.Add(this.MY_label);
            this.processBox.Controls.Add(this.CY_swatch);
            this.processBox.Controls.Add(this.CM_label);
            this.processBox.Controls.Add(this.CM_swatch);
            this.processBox.Controls.Add(this.CY_label);
            this.processBox.Controls.Add(this.procLabel8);
            this.processBox.Controls.Add(this.dotSwatch8_3);
            this.processBox.Controls.Add(this.solidSwatch8);
            this.processBox.Controls.Add(this.dotSwatch8);
            this.processBox.Controls.Add(this.dotSwatch8_4);
            this.processBox.Controls.Add(this.dotSwatch8_2);
            this.processBox.Controls.Add(this.procLabel7);
            this.processBox.Controls.Add(this.dotSwatch7_3);
            this.processBox.Controls.Add(this.solidSwatch7);
            this.processBox.Controls.Add(this.dotSwatch7);
            this.processBox.Controls.Add(this.dotSwatch7_4);
            this.processBox.Controls.Add(this.dotSwatch7_2);
            this.processBox.Controls.Add(this.procLabel6);
            this.processBox.Controls.Add(this.dotSwatch6_3);
            this.processBox.Controls.Add(this.solidSwatch6);
            this.processBox.Controls.Add(this.dotSwatch6);
            this.processBox.Controls.Add(this.dotSwatch6_4);
            this.processBox.Controls.Add(this.dotSwatch6_2);
            this.processBox.Controls.Add(this.procLabel5);
            this.processBox.Controls.Add(this.dotSwatch5_3);
            this.processBox.Controls.Add(this.solidSwatch5);
            this.processBox.Controls.Add(this.dotSwatch5);
            this.processBox.Controls.Add(this.dotSwatch5_4);
            this.processBox.Controls.Add(this.dotSwatch5_2);
            this.processBox.Controls.Add(this.procLabel4);
            this.processBox.Controls.Add(this.dotSwatch4_3);
            this.processBox.Controls.Add(this.solidSwatch4);
            this.processBox.Controls.Add(this.dotSwatch4);
            this.processBox.Controls.Add(this.dotSwatch4_4);
            this.processBox.Controls.Add(this.dotSwatch4_2);
            this.processBox.Controls.Add(this.procLabel3);
            this.processBox.Controls.Add(this.dotSwatch3_3);
            this.processBox.Controls.Add(this.solidSwatch3);
            this.processBox.Controls.Add(this.dotSwatch3);
            this.processBox.Controls.Add(this.dotSwatch3_4);
            this.processBox.Controls.Add(this.dotSwatch3_2);
            this.processBox.Controls.Add(this.procLabel2);
            this.processBox.Controls.Add(this.dotSwatch2_3);
            this.processBox.Controls.Add(this.solidSwatch2);
            this.processBox.Controls.Add(this.dotSwatch2);
            this.processBox.Controls.Add(this.dotSwatch2_4);
            this.processBox.Controls.Add(this.dotSwatch2_2);
            this.processBox.Controls.Add(this.solidLabel);
            this.processBox.Controls.Add(this.procLabel1);
            this.processBox.Controls.Add(this.dotSwatch1_3);
            this.processBox.Controls.Add(this.tintLabel4);
            this.processBox.Controls.Add(this.tintLabel3);
            this.processBox.Controls.Add(this.solidSwatch1);
            this.processBox.Controls.Add(this.dotSwatch1);
            this.processBox.Controls.Add(this.tintLabel1);
            this.processBox.Controls.Add(this.dotSwatch1_4);
            this.processBox.Controls.Add(this.tintLabel2);
            this.processBox.Controls.Add(this.dotSwatch1_2);
            this.processBox.ForeColor = System.Drawing.Color.Black;
            this.processBox.Name = "processBox";
            this.processBox.TabStop = false;
            // 
            // PAP_swatch
            // 
            resources.ApplyResources(this.PAP_swatch, "PAP_swatch");
            this.PAP_swatch.BackColor = System.Drawing.Color.Transparent;
            this.PAP_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PAP_swatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PAP_swatch.Name = "PAP_swatch";
            this.PAP_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.PAP_swatch.Patch = null;
            this.PAP_swatch.Pressable = true;
            this.PAP_swatch.Pressed = false;
            this.PAP_swatch.Selected = false;
            this.PAP_swatch.Static = false;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.label15.Name = "label15";
            // 
            // SC_label
            // 
            resources.ApplyResources(this.SC_label, "SC_label");
            this.SC_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.SC_label.Name = "SC_label";
            // 
            // SC_swatch
            // 
            resources.ApplyResources(this.SC_swatch, "SC_swatch");
            this.SC_swatch.BackColor = System.Drawing.Color.Transparent;
            this.SC_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SC_swatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SC_swatch.Name = "SC_swatch";
            this.SC_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.SC_swatch.Patch = null;
            this.SC_swatch.Pressable = true;
            this.SC_swatch.Pressed = false;
            this.SC_swatch.Selected = false;
            this.SC_swatch.Static = false;
            // 
            // HR_label
            // 
            resources.ApplyResources(this.HR_label, "HR_label");
            this.HR_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.HR_label.Name = "HR_label";
            // 
            // HR_swatch
            // 
            resources.ApplyResources(this.HR_swatch, "HR_swatch");
            this.HR_swatch.BackColor = System.Drawing.Color.Transparent;
            this.HR_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HR_swatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HR_swatch.Name = "HR_swatch";
            this.HR_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.HR_swatch.Patch = null;
            this.HR_swatch.Pressable = true;
            this.HR_swatch.Pressed = false;
            this.HR_swatch.Selected = false;
            this.HR_swatch.Static = false;
            // 
            // HC_label
            // 
            resources.ApplyResources(this.HC_label, "HC_label");
            this.HC_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.HC_label.Name = "HC_label";
            // 
            // HC_swatch
            // 
            resources.ApplyResources(this.HC_swatch, "HC_swatch");
            this.HC_swatch.BackColor = System.Drawing.Color.Transparent;
            this.HC_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HC_swatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HC_swatch.Name = "HC_swatch";
            this.HC_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.HC_swatch.Patch = null;
            this.HC_swatch.Pressable = true;
            this.HC_swatch.Pressed = false;
            this.HC_swatch.Selected = false;
            this.HC_swatch.Static = false;
            // 
            // CMY_label
            // 
            resources.ApplyResources(this.CMY_label, "CMY_label");
            this.CMY_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.CMY_label.Name = "CMY_label";
            // 
            // MY_swatch
            // 
            resources.ApplyResources(this.MY_swatch, "MY_swatch");
            this.MY_swatch.BackColor = System.Drawing.Color.Transparent;
            this.MY_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MY_swatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MY_swatch.Name = "MY_swatch";
            this.MY_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.MY_swatch.Patch = null;
            this.MY_swatch.Pressable = true;
            this.MY_swatch.Pressed = false;
            this.MY_swatch.Selected = false;
            this.MY_swatch.Static = false;
            // 
            // CMY_swatch
            // 
            resources.ApplyResources(this.CMY_swatch, "CMY_swatch");
            this.CMY_swatch.BackColor = System.Drawing.Color.Transparent;
            this.CMY_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CMY_swatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CMY_swatch.Name = "CMY_swatch";
            this.CMY_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.CMY_swatch.Patch = null;
            this.CMY_swatch.Pressable = true;
            this.CMY_swatch.Pressed = false;
            this.CMY_swatch.Selected = false;
            this.CMY_swatch.Static = false;
            // 
            // MY_label
            // 
            resources.ApplyResources(this.MY_label, "MY_label");
            this.MY_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.MY_label.Name = "MY_label";
            // 
            // CY_swatch
            // 
            resources.ApplyResources(this.CY_swatch, "CY_swatch");
            this.CY_swatch.BackColor = System.Drawing.Color.Transparent;
            this.CY_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CY_swatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CY_swatch.Name = "CY_swatch";
            this.CY_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.CY_swatch.Patch = null;
            this.CY_swatch.Pressable = true;
            this.CY_swatch.Pressed = false;
            this.CY_swatch.Selected = false;
            this.CY_swatch.Static = false;
            // 
            // CM_label
            // 
            resources.ApplyResources(this.CM_label, "CM_label");
            this.CM_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.CM_label.Name = "CM_label";
            // 
            // CM_swatch
            // 
            resources.ApplyResources(this.CM_swatch, "CM_swatch");
            this.CM_swatch.BackColor = System.Drawing.Color.Transparent;
            this.CM_swatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CM_swatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CM_swatch.Name = "CM_swatch";
            this.CM_swatch.NominalSize = new System.Drawing.Size(24, 24);
            this.CM_swatch.Patch = null;
            this.CM_swatch.Pressable = true;
            this.CM_swatch.Pressed = false;
            this.CM_swatch.Selected = false;
            this.CM_swatch.Static = false;
            // 
            // CY_label
            // 
            resources.ApplyResources(this.CY_label, "CY_label");
            this.CY_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.CY_label.Name = "CY_label";
            // 
            // procLabel8
            // 
            resources.ApplyResources(this.procLabel8, "procLabel8");
            this.procLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.procLabel8.Name = "procLabel8";
            // 
            // dotSwatch8_3
            // 
            resources.ApplyResources(this.dotSwatch8_3, "dotSwatch8_3");
            this.dotSwatch8_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch8_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch8_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch8_3.Name = "dotSwatch8_3";
            this.dotSwatch8_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch8_3.Patch = null;
            this.dotSwatch8_3.Pressable = true;
            this.dotSwatch8_3.Pressed = false;
            this.dotSwatch8_3.Selected = false;
            this.dotSwatch8_3.Static = false;
            // 
            // solidSwatch8
            // 
            resources.ApplyResources(this.solidSwatch8, "solidSwatch8");
            this.solidSwatch8.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solidSwatch8.Name = "solidSwatch8";
            this.solidSwatch8.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch8.Patch = null;
            this.solidSwatch8.Pressable = true;
            this.solidSwatch8.Pressed = false;
            this.solidSwatch8.Selected = false;
            this.solidSwatch8.Static = false;
            // 
            // dotSwatch8
            // 
            resources.ApplyResources(this.dotSwatch8, "dotSwatch8");
            this.dotSwatch8.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch8.Name = "dotSwatch8";
            this.dotSwatch8.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch8.Patch = null;
            this.dotSwatch8.Pressable = true;
            this.dotSwatch8.Pressed = false;
            this.dotSwatch8.Selected = false;
            this.dotSwatch8.Static = false;
            // 
            // dotSwatch8_4
            // 
            resources.ApplyResources(this.dotSwatch8_4, "dotSwatch8_4");
            this.dotSwatch8_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch8_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch8_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch8_4.Name = "dotSwatch8_4";
            this.dotSwatch8_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch8_4.Patch = null;
            this.dotSwatch8_4.Pressable = true;
            this.dotSwatch8_4.Pressed = false;
            this.dotSwatch8_4.Selected = false;
            this.dotSwatch8_4.Static = false;
            // 
            // dotSwatch8_2
            // 
            resources.ApplyResources(this.dotSwatch8_2, "dotSwatch8_2");
            this.dotSwatch8_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch8_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch8_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch8_2.Name = "dotSwatch8_2";
            this.dotSwatch8_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch8_2.Patch = null;
            this.dotSwatch8_2.Pressable = true;
            this.dotSwatch8_2.Pressed = false;
            this.dotSwatch8_2.Selected = false;
            this.dotSwatch8_2.Static = false;
            // 
            // procLabel7
            // 
            resources.ApplyResources(this.procLabel7, "procLabel7");
            this.procLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.procLabel7.Name = "procLabel7";
            // 
            // dotSwatch7_3
            // 
            resources.ApplyResources(this.dotSwatch7_3, "dotSwatch7_3");
            this.dotSwatch7_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch7_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch7_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch7_3.Name = "dotSwatch7_3";
            this.dotSwatch7_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch7_3.Patch = null;
            this.dotSwatch7_3.Pressable = true;
            this.dotSwatch7_3.Pressed = false;
            this.dotSwatch7_3.Selected = false;
            this.dotSwatch7_3.Static = false;
            // 
            // solidSwatch7
            // 
            resources.ApplyResources(this.solidSwatch7, "solidSwatch7");
            this.solidSwatch7.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solidSwatch7.Name = "solidSwatch7";
            this.solidSwatch7.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch7.Patch = null;
            this.solidSwatch7.Pressable = true;
            this.solidSwatch7.Pressed = false;
            this.solidSwatch7.Selected = false;
            this.solidSwatch7.Static = false;
            // 
            // dotSwatch7
            // 
            resources.ApplyResources(this.dotSwatch7, "dotSwatch7");
            this.dotSwatch7.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch7.Name = "dotSwatch7";
            this.dotSwatch7.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch7.Patch = null;
            this.dotSwatch7.Pressable = true;
            this.dotSwatch7.Pressed = false;
            this.dotSwatch7.Selected = false;
            this.dotSwatch7.Static = false;
            // 
            // dotSwatch7_4
            // 
            resources.ApplyResources(this.dotSwatch7_4, "dotSwatch7_4");
            this.dotSwatch7_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch7_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch7_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch7_4.Name = "dotSwatch7_4";
            this.dotSwatch7_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch7_4.Patch = null;
            this.dotSwatch7_4.Pressable = true;
            this.dotSwatch7_4.Pressed = false;
            this.dotSwatch7_4.Selected = false;
            this.dotSwatch7_4.Static = false;
            // 
            // dotSwatch7_2
            // 
            resources.ApplyResources(this.dotSwatch7_2, "dotSwatch7_2");
            this.dotSwatch7_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch7_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch7_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch7_2.Name = "dotSwatch7_2";
            this.dotSwatch7_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch7_2.Patch = null;
            this.dotSwatch7_2.Pressable = true;
            this.dotSwatch7_2.Pressed = false;
            this.dotSwatch7_2.Selected = false;
            this.dotSwatch7_2.Static = false;
            // 
            // procLabel6
            // 
            resources.ApplyResources(this.procLabel6, "procLabel6");
            this.procLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.procLabel6.Name = "procLabel6";
            // 
            // dotSwatch6_3
            // 
            resources.ApplyResources(this.dotSwatch6_3, "dotSwatch6_3");
            this.dotSwatch6_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch6_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch6_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch6_3.Name = "dotSwatch6_3";
            this.dotSwatch6_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch6_3.Patch = null;
            this.dotSwatch6_3.Pressable = true;
            this.dotSwatch6_3.Pressed = false;
            this.dotSwatch6_3.Selected = false;
            this.dotSwatch6_3.Static = false;
            // 
            // solidSwatch6
            // 
            resources.ApplyResources(this.solidSwatch6, "solidSwatch6");
            this.solidSwatch6.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solidSwatch6.Name = "solidSwatch6";
            this.solidSwatch6.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch6.Patch = null;
            this.solidSwatch6.Pressable = true;
            this.solidSwatch6.Pressed = false;
            this.solidSwatch6.Selected = false;
            this.solidSwatch6.Static = false;
            // 
            // dotSwatch6
            // 
            resources.ApplyResources(this.dotSwatch6, "dotSwatch6");
            this.dotSwatch6.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch6.Name = "dotSwatch6";
            this.dotSwatch6.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch6.Patch = null;
            this.dotSwatch6.Pressable = true;
            this.dotSwatch6.Pressed = false;
            this.dotSwatch6.Selected = false;
            this.dotSwatch6.Static = false;
            // 
            // dotSwatch6_4
            // 
            resources.ApplyResources(this.dotSwatch6_4, "dotSwatch6_4");
            this.dotSwatch6_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch6_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch6_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch6_4.Name = "dotSwatch6_4";
            this.dotSwatch6_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch6_4.Patch = null;
            this.dotSwatch6_4.Pressable = true;
            this.dotSwatch6_4.Pressed = false;
            this.dotSwatch6_4.Selected = false;
            this.dotSwatch6_4.Static = false;
            // 
            // dotSwatch6_2
            // 
            resources.ApplyResources(this.dotSwatch6_2, "dotSwatch6_2");
            this.dotSwatch6_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch6_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch6_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch6_2.Name = "dotSwatch6_2";
            this.dotSwatch6_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch6_2.Patch = null;
            this.dotSwatch6_2.Pressable = true;
            this.dotSwatch6_2.Pressed = false;
            this.dotSwatch6_2.Selected = false;
            this.dotSwatch6_2.Static = false;
            // 
            // procLabel5
            // 
            resources.ApplyResources(this.procLabel5, "procLabel5");
            this.procLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.procLabel5.Name = "procLabel5";
            // 
            // dotSwatch5_3
            // 
            resources.ApplyResources(this.dotSwatch5_3, "dotSwatch5_3");
            this.dotSwatch5_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch5_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch5_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch5_3.Name = "dotSwatch5_3";
            this.dotSwatch5_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch5_3.Patch = null;
            this.dotSwatch5_3.Pressable = true;
            this.dotSwatch5_3.Pressed = false;
            this.dotSwatch5_3.Selected = false;
            this.dotSwatch5_3.Static = false;
            // 
            // solidSwatch5
            // 
            resources.ApplyResources(this.solidSwatch5, "solidSwatch5");
            this.solidSwatch5.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solidSwatch5.Name = "solidSwatch5";
            this.solidSwatch5.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch5.Patch = null;
            this.solidSwatch5.Pressable = true;
            this.solidSwatch5.Pressed = false;
            this.solidSwatch5.Selected = false;
            this.solidSwatch5.Static = false;
            // 
            // dotSwatch5
            // 
            resources.ApplyResources(this.dotSwatch5, "dotSwatch5");
            this.dotSwatch5.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch5.Name = "dotSwatch5";
            this.dotSwatch5.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch5.Patch = null;
            this.dotSwatch5.Pressable = true;
            this.dotSwatch5.Pressed = false;
            this.dotSwatch5.Selected = false;
            this.dotSwatch5.Static = false;
            // 
            // dotSwatch5_4
            // 
            resources.ApplyResources(this.dotSwatch5_4, "dotSwatch5_4");
            this.dotSwatch5_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch5_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch5_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch5_4.Name = "dotSwatch5_4";
            this.dotSwatch5_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch5_4.Patch = null;
            this.dotSwatch5_4.Pressable = true;
            this.dotSwatch5_4.Pressed = false;
            this.dotSwatch5_4.Selected = false;
            this.dotSwatch5_4.Static = false;
            // 
            // dotSwatch5_2
            // 
            resources.ApplyResources(this.dotSwatch5_2, "dotSwatch5_2");
            this.dotSwatch5_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch5_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch5_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch5_2.Name = "dotSwatch5_2";
            this.dotSwatch5_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch5_2.Patch = null;
            this.dotSwatch5_2.Pressable = true;
            this.dotSwatch5_2.Pressed = false;
            this.dotSwatch5_2.Selected = false;
            this.dotSwatch5_2.Static = false;
            // 
            // procLabel4
            // 
            resources.ApplyResources(this.procLabel4, "procLabel4");
            this.procLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.procLabel4.Name = "procLabel4";
            // 
            // dotSwatch4_3
            // 
            resources.ApplyResources(this.dotSwatch4_3, "dotSwatch4_3");
            this.dotSwatch4_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch4_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch4_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch4_3.Name = "dotSwatch4_3";
            this.dotSwatch4_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch4_3.Patch = null;
            this.dotSwatch4_3.Pressable = true;
            this.dotSwatch4_3.Pressed = false;
            this.dotSwatch4_3.Selected = false;
            this.dotSwatch4_3.Static = false;
            // 
            // solidSwatch4
            // 
            resources.ApplyResources(this.solidSwatch4, "solidSwatch4");
            this.solidSwatch4.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solidSwatch4.Name = "solidSwatch4";
            this.solidSwatch4.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch4.Patch = null;
            this.solidSwatch4.Pressable = true;
            this.solidSwatch4.Pressed = false;
            this.solidSwatch4.Selected = false;
            this.solidSwatch4.Static = false;
            // 
            // dotSwatch4
            // 
            resources.ApplyResources(this.dotSwatch4, "dotSwatch4");
            this.dotSwatch4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch4.Name = "dotSwatch4";
            this.dotSwatch4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch4.Patch = null;
            this.dotSwatch4.Pressable = true;
            this.dotSwatch4.Pressed = false;
            this.dotSwatch4.Selected = false;
            this.dotSwatch4.Static = false;
            // 
            // dotSwatch4_4
            // 
            resources.ApplyResources(this.dotSwatch4_4, "dotSwatch4_4");
            this.dotSwatch4_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch4_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch4_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch4_4.Name = "dotSwatch4_4";
            this.dotSwatch4_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch4_4.Patch = null;
            this.dotSwatch4_4.Pressable = true;
            this.dotSwatch4_4.Pressed = false;
            this.dotSwatch4_4.Selected = false;
            this.dotSwatch4_4.Static = false;
            // 
            // dotSwatch4_2
            // 
            resources.ApplyResources(this.dotSwatch4_2, "dotSwatch4_2");
            this.dotSwatch4_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch4_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch4_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch4_2.Name = "dotSwatch4_2";
            this.dotSwatch4_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch4_2.Patch = null;
            this.dotSwatch4_2.Pressable = true;
            this.dotSwatch4_2.Pressed = false;
            this.dotSwatch4_2.Selected = false;
            this.dotSwatch4_2.Static = false;
            // 
            // procLabel3
            // 
            resources.ApplyResources(this.procLabel3, "procLabel3");
            this.procLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.procLabel3.Name = "procLabel3";
            // 
            // dotSwatch3_3
            // 
            resources.ApplyResources(this.dotSwatch3_3, "dotSwatch3_3");
            this.dotSwatch3_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch3_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch3_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch3_3.Name = "dotSwatch3_3";
            this.dotSwatch3_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch3_3.Patch = null;
            this.dotSwatch3_3.Pressable = true;
            this.dotSwatch3_3.Pressed = false;
            this.dotSwatch3_3.Selected = false;
            this.dotSwatch3_3.Static = false;
            // 
            // solidSwatch3
            // 
            resources.ApplyResources(this.solidSwatch3, "solidSwatch3");
            this.solidSwatch3.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solidSwatch3.Name = "solidSwatch3";
            this.solidSwatch3.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch3.Patch = null;
            this.solidSwatch3.Pressable = true;
            this.solidSwatch3.Pressed = false;
            this.solidSwatch3.Selected = false;
            this.solidSwatch3.Static = false;
            // 
            // dotSwatch3
            // 
            resources.ApplyResources(this.dotSwatch3, "dotSwatch3");
            this.dotSwatch3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch3.Name = "dotSwatch3";
            this.dotSwatch3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch3.Patch = null;
            this.dotSwatch3.Pressable = true;
            this.dotSwatch3.Pressed = false;
            this.dotSwatch3.Selected = false;
            this.dotSwatch3.Static = false;
            // 
            // dotSwatch3_4
            // 
            resources.ApplyResources(this.dotSwatch3_4, "dotSwatch3_4");
            this.dotSwatch3_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch3_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch3_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch3_4.Name = "dotSwatch3_4";
            this.dotSwatch3_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch3_4.Patch = null;
            this.dotSwatch3_4.Pressable = true;
            this.dotSwatch3_4.Pressed = false;
            this.dotSwatch3_4.Selected = false;
            this.dotSwatch3_4.Static = false;
            // 
            // dotSwatch3_2
            // 
            resources.ApplyResources(this.dotSwatch3_2, "dotSwatch3_2");
            this.dotSwatch3_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch3_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch3_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch3_2.Name = "dotSwatch3_2";
            this.dotSwatch3_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch3_2.Patch = null;
            this.dotSwatch3_2.Pressable = true;
            this.dotSwatch3_2.Pressed = false;
            this.dotSwatch3_2.Selected = false;
            this.dotSwatch3_2.Static = false;
            // 
            // procLabel2
            // 
            resources.ApplyResources(this.procLabel2, "procLabel2");
            this.procLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.procLabel2.Name = "procLabel2";
            // 
            // dotSwatch2_3
            // 
            resources.ApplyResources(this.dotSwatch2_3, "dotSwatch2_3");
            this.dotSwatch2_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch2_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch2_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch2_3.Name = "dotSwatch2_3";
            this.dotSwatch2_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch2_3.Patch = null;
            this.dotSwatch2_3.Pressable = true;
            this.dotSwatch2_3.Pressed = false;
            this.dotSwatch2_3.Selected = false;
            this.dotSwatch2_3.Static = false;
            // 
            // solidSwatch2
            // 
            resources.ApplyResources(this.solidSwatch2, "solidSwatch2");
            this.solidSwatch2.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solidSwatch2.Name = "solidSwatch2";
            this.solidSwatch2.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch2.Patch = null;
            this.solidSwatch2.Pressable = true;
            this.solidSwatch2.Pressed = false;
            this.solidSwatch2.Selected = false;
            this.solidSwatch2.Static = false;
            // 
            // dotSwatch2
            // 
            resources.ApplyResources(this.dotSwatch2, "dotSwatch2");
            this.dotSwatch2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch2.Name = "dotSwatch2";
            this.dotSwatch2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch2.Patch = null;
            this.dotSwatch2.Pressable = true;
            this.dotSwatch2.Pressed = false;
            this.dotSwatch2.Selected = false;
            this.dotSwatch2.Static = false;
            // 
            // dotSwatch2_4
            // 
            resources.ApplyResources(this.dotSwatch2_4, "dotSwatch2_4");
            this.dotSwatch2_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch2_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch2_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch2_4.Name = "dotSwatch2_4";
            this.dotSwatch2_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch2_4.Patch = null;
            this.dotSwatch2_4.Pressable = true;
            this.dotSwatch2_4.Pressed = false;
            this.dotSwatch2_4.Selected = false;
            this.dotSwatch2_4.Static = false;
            // 
            // dotSwatch2_2
            // 
            resources.ApplyResources(this.dotSwatch2_2, "dotSwatch2_2");
            this.dotSwatch2_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch2_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch2_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch2_2.Name = "dotSwatch2_2";
            this.dotSwatch2_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch2_2.Patch = null;
            this.dotSwatch2_2.Pressable = true;
            this.dotSwatch2_2.Pressed = false;
            this.dotSwatch2_2.Selected = false;
            this.dotSwatch2_2.Static = false;
            // 
            // solidLabel
            // 
            resources.ApplyResources(this.solidLabel, "solidLabel");
            this.solidLabel.ForeColor = System.Drawing.Color.Black;
            this.solidLabel.Name = "solidLabel";
            // 
            // procLabel1
            // 
            resources.ApplyResources(this.procLabel1, "procLabel1");
            this.procLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.procLabel1.Name = "procLabel1";
            // 
            // dotSwatch1_3
            // 
            resources.ApplyResources(this.dotSwatch1_3, "dotSwatch1_3");
            this.dotSwatch1_3.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch1_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch1_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch1_3.Name = "dotSwatch1_3";
            this.dotSwatch1_3.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch1_3.Patch = null;
            this.dotSwatch1_3.Pressable = true;
            this.dotSwatch1_3.Pressed = false;
            this.dotSwatch1_3.Selected = false;
            this.dotSwatch1_3.Static = false;
            // 
            // tintLabel4
            // 
            resources.ApplyResources(this.tintLabel4, "tintLabel4");
            this.tintLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintLabel4.Name = "tintLabel4";
            // 
            // tintLabel3
            // 
            resources.ApplyResources(this.tintLabel3, "tintLabel3");
            this.tintLabel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintLabel3.Name = "tintLabel3";
            // 
            // solidSwatch1
            // 
            resources.ApplyResources(this.solidSwatch1, "solidSwatch1");
            this.solidSwatch1.BackColor = System.Drawing.Color.Transparent;
            this.solidSwatch1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.solidSwatch1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solidSwatch1.Name = "solidSwatch1";
            this.solidSwatch1.NominalSize = new System.Drawing.Size(24, 24);
            this.solidSwatch1.Patch = null;
            this.solidSwatch1.Pressable = true;
            this.solidSwatch1.Pressed = false;
            this.solidSwatch1.Selected = false;
            this.solidSwatch1.Static = false;
            // 
            // dotSwatch1
            // 
            resources.ApplyResources(this.dotSwatch1, "dotSwatch1");
            this.dotSwatch1.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch1.Name = "dotSwatch1";
            this.dotSwatch1.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch1.Patch = null;
            this.dotSwatch1.Pressable = true;
            this.dotSwatch1.Pressed = false;
            this.dotSwatch1.Selected = false;
            this.dotSwatch1.Static = false;
            // 
            // tintLabel1
            // 
            resources.ApplyResources(this.tintLabel1, "tintLabel1");
            this.tintLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintLabel1.Name = "tintLabel1";
            // 
            // dotSwatch1_4
            // 
            resources.ApplyResources(this.dotSwatch1_4, "dotSwatch1_4");
            this.dotSwatch1_4.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch1_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch1_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch1_4.Name = "dotSwatch1_4";
            this.dotSwatch1_4.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch1_4.Patch = null;
            this.dotSwatch1_4.Pressable = true;
            this.dotSwatch1_4.Pressed = false;
            this.dotSwatch1_4.Selected = false;
            this.dotSwatch1_4.Static = false;
            // 
            // tintLabel2
            // 
            resources.ApplyResources(this.tintLabel2, "tintLabel2");
            this.tintLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintLabel2.Name = "tintLabel2";
            // 
            // dotSwatch1_2
            // 
            resources.ApplyResources(this.dotSwatch1_2, "dotSwatch1_2");
            this.dotSwatch1_2.BackColor = System.Drawing.Color.Transparent;
            this.dotSwatch1_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dotSwatch1_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dotSwatch1_2.Name = "dotSwatch1_2";
            this.dotSwatch1_2.NominalSize = new System.Drawing.Size(24, 24);
            this.dotSwatch1_2.Patch = null;
            this.dotSwatch1_2.Pressable = true;
            this.dotSwatch1_2.Pressed = false;
            this.dotSwatch1_2.Selected = false;
            this.dotSwatch1_2.Static = false;
            // 
            // spotBox
            // 
            resources.ApplyResources(this.spotBox, "spotBox");
            this.spotBox.Controls.Add(this.spotLabel8);
            this.spotBox.Controls.Add(this.spotDot_swatch8_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch8);
            this.spotBox.Controls.Add(this.spotDot_swatch8);
            this.spotBox.Controls.Add(this.spotDot_swatch8_4);
            this.spotBox.Controls.Add(this.spotDot_swatch8_2);
            this.spotBox.Controls.Add(this.spotLabel7);
            this.spotBox.Controls.Add(this.spotDot_swatch7_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch7);
            this.spotBox.Controls.Add(this.spotDot_swatch7);
            this.spotBox.Controls.Add(this.spotDot_swatch7_4);
            this.spotBox.Controls.Add(this.spotDot_swatch7_2);
            this.spotBox.Controls.Add(this.spotLabel6);
            this.spotBox.Controls.Add(this.spotDot_swatch6_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch6);
            this.spotBox.Controls.Add(this.spotDot_swatch6);
            this.spotBox.Controls.Add(this.spotDot_swatch6_4);
            this.spotBox.Controls.Add(this.spotDot_swatch6_2);
            this.spotBox.Controls.Add(this.spotLabel5);
            this.spotBox.Controls.Add(this.spotDot_swatch5_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch5);
            this.spotBox.Controls.Add(this.spotDot_swatch5);
            this.spotBox.Controls.Add(this.spotDot_swatch5_4);
            this.spotBox.Controls.Add(this.spotDot_swatch5_2);
            this.spotBox.Controls.Add(this.spotLabel4);
            this.spotBox.Controls.Add(this.spotDot_swatch4_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch4);
            this.spotBox.Controls.Add(this.spotDot_swatch4);
            this.spotBox.Controls.Add(this.spotDot_swatch4_4);
            this.spotBox.Controls.Add(this.spotDot_swatch4_2);
            this.spotBox.Controls.Add(this.spotLabel3);
            this.spotBox.Controls.Add(this.spotDot_swatch3_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch3);
            this.spotBox.Controls.Add(this.spotDot_swatch3);
            this.spotBox.Controls.Add(this.spotDot_swatch3_4);
            this.spotBox.Controls.Add(this.spotDot_swatch3_2);
            this.spotBox.Controls.Add(this.spotLabel2);
            this.spotBox.Controls.Add(this.spotDot_swatch2_3);
            this.spotBox.Controls.Add(this.spotSolid_swatch2);
            this.spotBox.Controls.Add(this.spotDot_swatch2);
            this.spotBox.Controls.Add(this.spotDot_swatch2_4);
            this.spotBox.Controls.Add(this.spotDot_swatch2_2);
            this.spotBox.Controls.Add(this.spotSolidLabel);
            this.spotBox.Controls.Add(this.spotLabel1);
            this.spotBox.Controls.Add(this.spotDot_swatch1_3);
            this.spotBox.Controls.Add(this.spotTintLabel4);
            this.spotBox.Controls.Add(this.spotTintLabel3);
            this.spotBox.Controls.Add(this.spotSolid_swatch1);
            this.spotBox.Controls.Add(this.spotDot_swatch1);
            this.spotBox.Controls.Add(this.spotTintLabel1);
            this.spotBox.Controls.Add(this.spotDot_swatch1_4);
            this.spotBox.Controls.Add(this.spotTintLabel2);
            this.spotBox.Controls.Add(this.spotDot_swatch1_2);
            this.spotBox.ForeColor = System.Drawing.Color.Black;
            this.spotBox.Name = "spotBox";
            this.spotBox.TabStop = false;
            // 
            // spotLabel8
            // 
            resources.ApplyResources(this.spotLabel8, "spotLabel8");
            this.spotLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotLabel8.Name = "spotLabel8";
            // 
            // spotDot_swatch8_3
            // 
            resources.ApplyResources(this.spotDot_swatch8_3, "spotDot_swatch8_3");
            this.spotDot_swatch8_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch8_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch8_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch8_3.Name = "spotDot_swatch8_3";
            this.spotDot_swatch8_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch8_3.Patch = null;
            this.spotDot_swatch8_3.Pressable = true;
            this.spotDot_swatch8_3.Pressed = false;
            this.spotDot_swatch8_3.Selected = false;
            this.spotDot_swatch8_3.Static = false;
            // 
            // spotSolid_swatch8
            // 
            resources.ApplyResources(this.spotSolid_swatch8, "spotSolid_swatch8");
            this.spotSolid_swatch8.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolid_swatch8.Name = "spotSolid_swatch8";
            this.spotSolid_swatch8.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch8.Patch = null;
            this.spotSolid_swatch8.Pressable = true;
            this.spotSolid_swatch8.Pressed = false;
            this.spotSolid_swatch8.Selected = false;
            this.spotSolid_swatch8.Static = false;
            // 
            // spotDot_swatch8
            // 
            resources.ApplyResources(this.spotDot_swatch8, "spotDot_swatch8");
            this.spotDot_swatch8.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch8.Name = "spotDot_swatch8";
            this.spotDot_swatch8.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch8.Patch = null;
            this.spotDot_swatch8.Pressable = true;
            this.spotDot_swatch8.Pressed = false;
            this.spotDot_swatch8.Selected = false;
            this.spotDot_swatch8.Static = false;
            // 
            // spotDot_swatch8_4
            // 
            resources.ApplyResources(this.spotDot_swatch8_4, "spotDot_swatch8_4");
            this.spotDot_swatch8_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch8_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch8_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch8_4.Name = "spotDot_swatch8_4";
            this.spotDot_swatch8_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch8_4.Patch = null;
            this.spotDot_swatch8_4.Pressable = true;
            this.spotDot_swatch8_4.Pressed = false;
            this.spotDot_swatch8_4.Selected = false;
            this.spotDot_swatch8_4.Static = false;
            // 
            // spotDot_swatch8_2
            // 
            resources.ApplyResources(this.spotDot_swatch8_2, "spotDot_swatch8_2");
            this.spotDot_swatch8_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch8_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch8_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch8_2.Name = "spotDot_swatch8_2";
            this.spotDot_swatch8_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch8_2.Patch = null;
            this.spotDot_swatch8_2.Pressable = true;
            this.spotDot_swatch8_2.Pressed = false;
            this.spotDot_swatch8_2.Selected = false;
            this.spotDot_swatch8_2.Static = false;
            // 
            // spotLabel7
            // 
            resources.ApplyResources(this.spotLabel7, "spotLabel7");
            this.spotLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotLabel7.Name = "spotLabel7";
            // 
            // spotDot_swatch7_3
            // 
            resources.ApplyResources(this.spotDot_swatch7_3, "spotDot_swatch7_3");
            this.spotDot_swatch7_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch7_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch7_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch7_3.Name = "spotDot_swatch7_3";
            this.spotDot_swatch7_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch7_3.Patch = null;
            this.spotDot_swatch7_3.Pressable = true;
            this.spotDot_swatch7_3.Pressed = false;
            this.spotDot_swatch7_3.Selected = false;
            this.spotDot_swatch7_3.Static = false;
            // 
            // spotSolid_swatch7
            // 
            resources.ApplyResources(this.spotSolid_swatch7, "spotSolid_swatch7");
            this.spotSolid_swatch7.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolid_swatch7.Name = "spotSolid_swatch7";
            this.spotSolid_swatch7.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch7.Patch = null;
            this.spotSolid_swatch7.Pressable = true;
            this.spotSolid_swatch7.Pressed = false;
            this.spotSolid_swatch7.Selected = false;
            this.spotSolid_swatch7.Static = false;
            // 
            // spotDot_swatch7
            // 
            resources.ApplyResources(this.spotDot_swatch7, "spotDot_swatch7");
            this.spotDot_swatch7.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch7.Name = "spotDot_swatch7";
            this.spotDot_swatch7.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch7.Patch = null;
            this.spotDot_swatch7.Pressable = true;
            this.spotDot_swatch7.Pressed = false;
            this.spotDot_swatch7.Selected = false;
            this.spotDot_swatch7.Static = false;
            // 
            // spotDot_swatch7_4
            // 
            resources.ApplyResources(this.spotDot_swatch7_4, "spotDot_swatch7_4");
            this.spotDot_swatch7_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch7_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch7_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch7_4.Name = "spotDot_swatch7_4";
            this.spotDot_swatch7_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch7_4.Patch = null;
            this.spotDot_swatch7_4.Pressable = true;
            this.spotDot_swatch7_4.Pressed = false;
            this.spotDot_swatch7_4.Selected = false;
            this.spotDot_swatch7_4.Static = false;
            // 
            // spotDot_swatch7_2
            // 
            resources.ApplyResources(this.spotDot_swatch7_2, "spotDot_swatch7_2");
            this.spotDot_swatch7_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch7_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch7_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch7_2.Name = "spotDot_swatch7_2";
            this.spotDot_swatch7_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch7_2.Patch = null;
            this.spotDot_swatch7_2.Pressable = true;
            this.spotDot_swatch7_2.Pressed = false;
            this.spotDot_swatch7_2.Selected = false;
            this.spotDot_swatch7_2.Static = false;
            // 
            // spotLabel6
            // 
            resources.ApplyResources(this.spotLabel6, "spotLabel6");
            this.spotLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotLabel6.Name = "spotLabel6";
            // 
            // spotDot_swatch6_3
            // 
            resources.ApplyResources(this.spotDot_swatch6_3, "spotDot_swatch6_3");
            this.spotDot_swatch6_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch6_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch6_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch6_3.Name = "spotDot_swatch6_3";
            this.spotDot_swatch6_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch6_3.Patch = null;
            this.spotDot_swatch6_3.Pressable = true;
            this.spotDot_swatch6_3.Pressed = false;
            this.spotDot_swatch6_3.Selected = false;
            this.spotDot_swatch6_3.Static = false;
            // 
            // spotSolid_swatch6
            // 
            resources.ApplyResources(this.spotSolid_swatch6, "spotSolid_swatch6");
            this.spotSolid_swatch6.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolid_swatch6.Name = "spotSolid_swatch6";
            this.spotSolid_swatch6.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch6.Patch = null;
            this.spotSolid_swatch6.Pressable = true;
            this.spotSolid_swatch6.Pressed = false;
            this.spotSolid_swatch6.Selected = false;
            this.spotSolid_swatch6.Static = false;
            // 
            // spotDot_swatch6
            // 
            resources.ApplyResources(this.spotDot_swatch6, "spotDot_swatch6");
            this.spotDot_swatch6.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch6.Name = "spotDot_swatch6";
            this.spotDot_swatch6.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch6.Patch = null;
            this.spotDot_swatch6.Pressable = true;
            this.spotDot_swatch6.Pressed = false;
            this.spotDot_swatch6.Selected = false;
            this.spotDot_swatch6.Static = false;
            // 
            // spotDot_swatch6_4
            // 
            resources.ApplyResources(this.spotDot_swatch6_4, "spotDot_swatch6_4");
            this.spotDot_swatch6_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch6_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch6_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch6_4.Name = "spotDot_swatch6_4";
            this.spotDot_swatch6_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch6_4.Patch = null;
            this.spotDot_swatch6_4.Pressable = true;
            this.spotDot_swatch6_4.Pressed = false;
            this.spotDot_swatch6_4.Selected = false;
            this.spotDot_swatch6_4.Static = false;
            // 
            // spotDot_swatch6_2
            // 
            resources.ApplyResources(this.spotDot_swatch6_2, "spotDot_swatch6_2");
            this.spotDot_swatch6_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch6_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch6_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch6_2.Name = "spotDot_swatch6_2";
            this.spotDot_swatch6_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch6_2.Patch = null;
            this.spotDot_swatch6_2.Pressable = true;
            this.spotDot_swatch6_2.Pressed = false;
            this.spotDot_swatch6_2.Selected = false;
            this.spotDot_swatch6_2.Static = false;
            // 
            // spotLabel5
            // 
            resources.ApplyResources(this.spotLabel5, "spotLabel5");
            this.spotLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotLabel5.Name = "spotLabel5";
            // 
            // spotDot_swatch5_3
            // 
            resources.ApplyResources(this.spotDot_swatch5_3, "spotDot_swatch5_3");
            this.spotDot_swatch5_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch5_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch5_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch5_3.Name = "spotDot_swatch5_3";
            this.spotDot_swatch5_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch5_3.Patch = null;
            this.spotDot_swatch5_3.Pressable = true;
            this.spotDot_swatch5_3.Pressed = false;
            this.spotDot_swatch5_3.Selected = false;
            this.spotDot_swatch5_3.Static = false;
            // 
            // spotSolid_swatch5
            // 
            resources.ApplyResources(this.spotSolid_swatch5, "spotSolid_swatch5");
            this.spotSolid_swatch5.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolid_swatch5.Name = "spotSolid_swatch5";
            this.spotSolid_swatch5.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch5.Patch = null;
            this.spotSolid_swatch5.Pressable = true;
            this.spotSolid_swatch5.Pressed = false;
            this.spotSolid_swatch5.Selected = false;
            this.spotSolid_swatch5.Static = false;
            // 
            // spotDot_swatch5
            // 
            resources.ApplyResources(this.spotDot_swatch5, "spotDot_swatch5");
            this.spotDot_swatch5.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch5.Name = "spotDot_swatch5";
            this.spotDot_swatch5.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch5.Patch = null;
            this.spotDot_swatch5.Pressable = true;
            this.spotDot_swatch5.Pressed = false;
            this.spotDot_swatch5.Selected = false;
            this.spotDot_swatch5.Static = false;
            // 
            // spotDot_swatch5_4
            // 
            resources.ApplyResources(this.spotDot_swatch5_4, "spotDot_swatch5_4");
            this.spotDot_swatch5_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch5_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch5_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch5_4.Name = "spotDot_swatch5_4";
            this.spotDot_swatch5_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch5_4.Patch = null;
            this.spotDot_swatch5_4.Pressable = true;
            this.spotDot_swatch5_4.Pressed = false;
            this.spotDot_swatch5_4.Selected = false;
            this.spotDot_swatch5_4.Static = false;
            // 
            // spotDot_swatch5_2
            // 
            resources.ApplyResources(this.spotDot_swatch5_2, "spotDot_swatch5_2");
            this.spotDot_swatch5_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch5_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch5_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch5_2.Name = "spotDot_swatch5_2";
            this.spotDot_swatch5_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch5_2.Patch = null;
            this.spotDot_swatch5_2.Pressable = true;
            this.spotDot_swatch5_2.Pressed = false;
            this.spotDot_swatch5_2.Selected = false;
            this.spotDot_swatch5_2.Static = false;
            // 
            // spotLabel4
            // 
            resources.ApplyResources(this.spotLabel4, "spotLabel4");
            this.spotLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotLabel4.Name = "spotLabel4";
            // 
            // spotDot_swatch4_3
            // 
            resources.ApplyResources(this.spotDot_swatch4_3, "spotDot_swatch4_3");
            this.spotDot_swatch4_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch4_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch4_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch4_3.Name = "spotDot_swatch4_3";
            this.spotDot_swatch4_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch4_3.Patch = null;
            this.spotDot_swatch4_3.Pressable = true;
            this.spotDot_swatch4_3.Pressed = false;
            this.spotDot_swatch4_3.Selected = false;
            this.spotDot_swatch4_3.Static = false;
            // 
            // spotSolid_swatch4
            // 
            resources.ApplyResources(this.spotSolid_swatch4, "spotSolid_swatch4");
            this.spotSolid_swatch4.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolid_swatch4.Name = "spotSolid_swatch4";
            this.spotSolid_swatch4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch4.Patch = null;
            this.spotSolid_swatch4.Pressable = true;
            this.spotSolid_swatch4.Pressed = false;
            this.spotSolid_swatch4.Selected = false;
            this.spotSolid_swatch4.Static = false;
            // 
            // spotDot_swatch4
            // 
            resources.ApplyResources(this.spotDot_swatch4, "spotDot_swatch4");
            this.spotDot_swatch4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch4.Name = "spotDot_swatch4";
            this.spotDot_swatch4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch4.Patch = null;
            this.spotDot_swatch4.Pressable = true;
            this.spotDot_swatch4.Pressed = false;
            this.spotDot_swatch4.Selected = false;
            this.spotDot_swatch4.Static = false;
            // 
            // spotDot_swatch4_4
            // 
            resources.ApplyResources(this.spotDot_swatch4_4, "spotDot_swatch4_4");
            this.spotDot_swatch4_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch4_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch4_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch4_4.Name = "spotDot_swatch4_4";
            this.spotDot_swatch4_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch4_4.Patch = null;
            this.spotDot_swatch4_4.Pressable = true;
            this.spotDot_swatch4_4.Pressed = false;
            this.spotDot_swatch4_4.Selected = false;
            this.spotDot_swatch4_4.Static = false;
            // 
            // spotDot_swatch4_2
            // 
            resources.ApplyResources(this.spotDot_swatch4_2, "spotDot_swatch4_2");
            this.spotDot_swatch4_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch4_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch4_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch4_2.Name = "spotDot_swatch4_2";
            this.spotDot_swatch4_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch4_2.Patch = null;
            this.spotDot_swatch4_2.Pressable = true;
            this.spotDot_swatch4_2.Pressed = false;
            this.spotDot_swatch4_2.Selected = false;
            this.spotDot_swatch4_2.Static = false;
            // 
            // spotLabel3
            // 
            resources.ApplyResources(this.spotLabel3, "spotLabel3");
            this.spotLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotLabel3.Name = "spotLabel3";
            // 
            // spotDot_swatch3_3
            // 
            resources.ApplyResources(this.spotDot_swatch3_3, "spotDot_swatch3_3");
            this.spotDot_swatch3_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch3_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch3_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch3_3.Name = "spotDot_swatch3_3";
            this.spotDot_swatch3_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch3_3.Patch = null;
            this.spotDot_swatch3_3.Pressable = true;
            this.spotDot_swatch3_3.Pressed = false;
            this.spotDot_swatch3_3.Selected = false;
            this.spotDot_swatch3_3.Static = false;
            // 
            // spotSolid_swatch3
            // 
            resources.ApplyResources(this.spotSolid_swatch3, "spotSolid_swatch3");
            this.spotSolid_swatch3.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolid_swatch3.Name = "spotSolid_swatch3";
            this.spotSolid_swatch3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch3.Patch = null;
            this.spotSolid_swatch3.Pressable = true;
            this.spotSolid_swatch3.Pressed = false;
            this.spotSolid_swatch3.Selected = false;
            this.spotSolid_swatch3.Static = false;
            // 
            // spotDot_swatch3
            // 
            resources.ApplyResources(this.spotDot_swatch3, "spotDot_swatch3");
            this.spotDot_swatch3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch3.Name = "spotDot_swatch3";
            this.spotDot_swatch3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch3.Patch = null;
            this.spotDot_swatch3.Pressable = true;
            this.spotDot_swatch3.Pressed = false;
            this.spotDot_swatch3.Selected = false;
            this.spotDot_swatch3.Static = false;
            // 
            // spotDot_swatch3_4
            // 
            resources.ApplyResources(this.spotDot_swatch3_4, "spotDot_swatch3_4");
            this.spotDot_swatch3_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch3_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch3_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch3_4.Name = "spotDot_swatch3_4";
            this.spotDot_swatch3_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch3_4.Patch = null;
            this.spotDot_swatch3_4.Pressable = true;
            this.spotDot_swatch3_4.Pressed = false;
            this.spotDot_swatch3_4.Selected = false;
            this.spotDot_swatch3_4.Static = false;
            // 
            // spotDot_swatch3_2
            // 
            resources.ApplyResources(this.spotDot_swatch3_2, "spotDot_swatch3_2");
            this.spotDot_swatch3_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch3_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch3_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch3_2.Name = "spotDot_swatch3_2";
            this.spotDot_swatch3_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch3_2.Patch = null;
            this.spotDot_swatch3_2.Pressable = true;
            this.spotDot_swatch3_2.Pressed = false;
            this.spotDot_swatch3_2.Selected = false;
            this.spotDot_swatch3_2.Static = false;
            // 
            // spotLabel2
            // 
            resources.ApplyResources(this.spotLabel2, "spotLabel2");
            this.spotLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotLabel2.Name = "spotLabel2";
            // 
            // spotDot_swatch2_3
            // 
            resources.ApplyResources(this.spotDot_swatch2_3, "spotDot_swatch2_3");
            this.spotDot_swatch2_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch2_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch2_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch2_3.Name = "spotDot_swatch2_3";
            this.spotDot_swatch2_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch2_3.Patch = null;
            this.spotDot_swatch2_3.Pressable = true;
            this.spotDot_swatch2_3.Pressed = false;
            this.spotDot_swatch2_3.Selected = false;
            this.spotDot_swatch2_3.Static = false;
            // 
            // spotSolid_swatch2
            // 
            resources.ApplyResources(this.spotSolid_swatch2, "spotSolid_swatch2");
            this.spotSolid_swatch2.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolid_swatch2.Name = "spotSolid_swatch2";
            this.spotSolid_swatch2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch2.Patch = null;
            this.spotSolid_swatch2.Pressable = true;
            this.spotSolid_swatch2.Pressed = false;
            this.spotSolid_swatch2.Selected = false;
            this.spotSolid_swatch2.Static = false;
            // 
            // spotDot_swatch2
            // 
            resources.ApplyResources(this.spotDot_swatch2, "spotDot_swatch2");
            this.spotDot_swatch2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch2.Name = "spotDot_swatch2";
            this.spotDot_swatch2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch2.Patch = null;
            this.spotDot_swatch2.Pressable = true;
            this.spotDot_swatch2.Pressed = false;
            this.spotDot_swatch2.Selected = false;
            this.spotDot_swatch2.Static = false;
            // 
            // spotDot_swatch2_4
            // 
            resources.ApplyResources(this.spotDot_swatch2_4, "spotDot_swatch2_4");
            this.spotDot_swatch2_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch2_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch2_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch2_4.Name = "spotDot_swatch2_4";
            this.spotDot_swatch2_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch2_4.Patch = null;
            this.spotDot_swatch2_4.Pressable = true;
            this.spotDot_swatch2_4.Pressed = false;
            this.spotDot_swatch2_4.Selected = false;
            this.spotDot_swatch2_4.Static = false;
            // 
            // spotDot_swatch2_2
            // 
            resources.ApplyResources(this.spotDot_swatch2_2, "spotDot_swatch2_2");
            this.spotDot_swatch2_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch2_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch2_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch2_2.Name = "spotDot_swatch2_2";
            this.spotDot_swatch2_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch2_2.Patch = null;
            this.spotDot_swatch2_2.Pressable = true;
            this.spotDot_swatch2_2.Pressed = false;
            this.spotDot_swatch2_2.Selected = false;
            this.spotDot_swatch2_2.Static = false;
            // 
            // spotSolidLabel
            // 
            resources.ApplyResources(this.spotSolidLabel, "spotSolidLabel");
            this.spotSolidLabel.ForeColor = System.Drawing.Color.Black;
            this.spotSolidLabel.Name = "spotSolidLabel";
            // 
            // spotLabel1
            // 
            resources.ApplyResources(this.spotLabel1, "spotLabel1");
            this.spotLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotLabel1.Name = "spotLabel1";
            // 
            // spotDot_swatch1_3
            // 
            resources.ApplyResources(this.spotDot_swatch1_3, "spotDot_swatch1_3");
            this.spotDot_swatch1_3.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch1_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch1_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch1_3.Name = "spotDot_swatch1_3";
            this.spotDot_swatch1_3.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch1_3.Patch = null;
            this.spotDot_swatch1_3.Pressable = true;
            this.spotDot_swatch1_3.Pressed = false;
            this.spotDot_swatch1_3.Selected = false;
            this.spotDot_swatch1_3.Static = false;
            // 
            // spotTintLabel4
            // 
            resources.ApplyResources(this.spotTintLabel4, "spotTintLabel4");
            this.spotTintLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotTintLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotTintLabel4.Name = "spotTintLabel4";
            // 
            // spotTintLabel3
            // 
            resources.ApplyResources(this.spotTintLabel3, "spotTintLabel3");
            this.spotTintLabel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotTintLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotTintLabel3.Name = "spotTintLabel3";
            // 
            // spotSolid_swatch1
            // 
            resources.ApplyResources(this.spotSolid_swatch1, "spotSolid_swatch1");
            this.spotSolid_swatch1.BackColor = System.Drawing.Color.Transparent;
            this.spotSolid_swatch1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotSolid_swatch1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotSolid_swatch1.Name = "spotSolid_swatch1";
            this.spotSolid_swatch1.NominalSize = new System.Drawing.Size(24, 24);
            this.spotSolid_swatch1.Patch = null;
            this.spotSolid_swatch1.Pressable = true;
            this.spotSolid_swatch1.Pressed = false;
            this.spotSolid_swatch1.Selected = false;
            this.spotSolid_swatch1.Static = false;
            // 
            // spotDot_swatch1
            // 
            resources.ApplyResources(this.spotDot_swatch1, "spotDot_swatch1");
            this.spotDot_swatch1.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch1.Name = "spotDot_swatch1";
            this.spotDot_swatch1.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch1.Patch = null;
            this.spotDot_swatch1.Pressable = true;
            this.spotDot_swatch1.Pressed = false;
            this.spotDot_swatch1.Selected = false;
            this.spotDot_swatch1.Static = false;
            // 
            // spotTintLabel1
            // 
            resources.ApplyResources(this.spotTintLabel1, "spotTintLabel1");
            this.spotTintLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotTintLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotTintLabel1.Name = "spotTintLabel1";
            // 
            // spotDot_swatch1_4
            // 
            resources.ApplyResources(this.spotDot_swatch1_4, "spotDot_swatch1_4");
            this.spotDot_swatch1_4.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch1_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch1_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch1_4.Name = "spotDot_swatch1_4";
            this.spotDot_swatch1_4.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch1_4.Patch = null;
            this.spotDot_swatch1_4.Pressable = true;
            this.spotDot_swatch1_4.Pressed = false;
            this.spotDot_swatch1_4.Selected = false;
            this.spotDot_swatch1_4.Static = false;
            // 
            // spotTintLabel2
            // 
            resources.ApplyResources(this.spotTintLabel2, "spotTintLabel2");
            this.spotTintLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotTintLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotTintLabel2.Name = "spotTintLabel2";
            // 
            // spotDot_swatch1_2
            // 
            resources.ApplyResources(this.spotDot_swatch1_2, "spotDot_swatch1_2");
            this.spotDot_swatch1_2.BackColor = System.Drawing.Color.Transparent;
            this.spotDot_swatch1_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spotDot_swatch1_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spotDot_swatch1_2.Name = "spotDot_swatch1_2";
            this.spotDot_swatch1_2.NominalSize = new System.Drawing.Size(24, 24);
            this.spotDot_swatch1_2.Patch = null;
            this.spotDot_swatch1_2.Pressable = true;
            this.spotDot_swatch1_2.Pressed = false;
            this.spotDot_swatch1_2.Selected = false;
            this.spotDot_swatch1_2.Static = false;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.okButton.Name = "okButton";
            this.okButton.TabStop = false;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // selectedColorLabel
            // 
            resources.ApplyResources(this.selectedColorLabel, "selectedColorLabel");
            this.selectedColorLabel.BackColor = System.Drawing.Color.SkyBlue;
            this.selectedColorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.selectedColorLabel.ForeColor = System.Drawing.Color.Black;
            this.selectedColorLabel.Name = "selectedColorLabel";
            // 
            // sideBox
            // 
            resources.ApplyResources(this.sideBox, "sideBox");
            this.sideBox.Controls.Add(this.operatorRadioButton);
            this.sideBox.Controls.Add(this.gearRadioButton);
            this.sideBox.ForeColor = System.Drawing.Color.Black;
            this.sideBox.Name = "sideBox";
            this.sideBox.TabStop = false;
            // 
            // operatorRadioButton
            // 
            resources.ApplyResources(this.operatorRadioButton, "operatorRadioButton");
            this.operatorRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.operatorRadioButton.Image = global::telraLor.Properties.Resources.person_16x16;
            this.operatorRadioButton.Name = "operatorRadioButton";
            this.operatorRadioButton.UseVisualStyleBackColor = true;
            // 
            // gearRadioButton
            // 
            resources.ApplyResources(this.gearRadioButton, "gearRadioButton");
            this.gearRadioButton.Checked = true;
            this.gearRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gearRadioButton.Image = global::telraLor.Properties.Resources.gear_16x16;
            this.gearRadioButton.Name = "gearRadioButton";
            this.gearRadioButton.TabStop = true;
            this.gearRadioButton.UseVisualStyleBackColor = true;
            // 
            // ColorPickerDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.sideBox);
            this.Controls.Add(this.selectedColorLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.spotBox);
            this.Controls.Add(this.processBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ColorPickerDlg";
            this.processBox.ResumeLayout(false);
            this.processBox.PerformLayout();
            this.spotBox.ResumeLayout(false);
            this.spotBox.PerformLayout();
            this.sideBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox processBox;
        private System.Windows.Forms.Label SC_label;
        private PatchControl SC_swatch;
        private System.Windows.Forms.Label HR_label;
        private PatchControl HR_swatch;
        private System.Windows.Forms.Label HC_label;
        private PatchControl HC_swatch;
        private System.Windows.Forms.Label CMY_label;
        private PatchControl MY_swatch;
        private PatchControl CMY_swatch;
        private System.Windows.Forms.Label MY_label;
        private PatchControl CY_swatch;
        private System.Windows.Forms.Label CM_label;
        private PatchControl CM_swatch;
        private System.Windows.Forms.Label CY_label;
        private System.Windows.Forms.Label procLabel8;
        private PatchControl dotSwatch8_3;
        private PatchControl solidSwatch8;
        private PatchControl dotSwatch8;
        private PatchControl dotSwatch8_4;
        private PatchControl dotSwatch8_2;
        private System.Windows.Forms.Label procLabel7;
        private PatchControl dotSwatch7_3;
        private PatchControl solidSwatch7;
        private PatchControl dotSwatch7;
        private PatchControl dotSwatch7_4;
        private PatchControl dotSwatch7_2;
        private System.Windows.Forms.Label procLabel6;
        private PatchControl dotSwatch6_3;
        private PatchControl solidSwatch6;
        private PatchControl dotSwatch6;
        private PatchControl dotSwatch6_4;
        private PatchControl dotSwatch6_2;
        private System.Windows.Forms.Label procLabel5;
        private PatchControl dotSwatch5_3;
        private PatchControl solidSwatch5;
        private PatchControl dotSwatch5;
        private PatchControl dotSwatch5_4;
        private PatchControl dotSwatch5_2;
        private System.Windows.Forms.Label procLabel4;
        private PatchControl dotSwatch4_3;
        private PatchControl solidSwatch4;
        private PatchControl dotSwatch4;
        private PatchControl dotSwatch4_4;
        private PatchControl dotSwatch4_2;
        private System.Windows.Forms.Label procLabel3;
        private PatchControl dotSwatch3_3;
        private PatchControl solidSwatch3;
        private PatchControl dotSwatch3;
        private PatchControl dotSwatch3_4;
        private PatchControl dotSwatch3_2;
        private System.Windows.Forms.Label procLabel2;
        private PatchControl dotSwatch2_3;
        private PatchControl solidSwatch2;
        private PatchControl dotSwatch2;
        private PatchControl dotSwatch2_4;
        private PatchControl dotSwatch2_2;
        private System.Windows.Forms.Label solidLabel;
        private System.Windows.Forms.Label procLabel1;
        private PatchControl dotSwatch1_3;
        private System.Windows.Forms.Label tintLabel4;
        private System.Windows.Forms.Label tintLabel3;
        private PatchControl solidSwatch1;
        private PatchControl dotSwatch1;
        private System.Windows.Forms.Label tintLabel1;
        private PatchControl dotSwatch1_4;
        private System.Windows.Forms.Label tintLabel2;
        private PatchControl dotSwatch1_2;
        private System.Windows.Forms.GroupBox spotBox;
        private System.Windows.Forms.Label spotLabel8;
        private PatchControl spotDot_swatch8_3;
        private PatchControl spotSolid_swatch8;
        private PatchControl spotDot_swatch8;
        private PatchControl spotDot_swatch8_4;
        private PatchControl spotDot_swatch8_2;
        private System.Windows.Forms.Label spotLabel7;
        private PatchControl spotDot_swatch7_3;
        private PatchControl spotSolid_swatch7;
        private PatchControl spotDot_swatch7;
        private PatchControl spotDot_swatch7_4;
        private PatchControl spotDot_swatch7_2;
        private System.Windows.Forms.Label spotLabel6;
        private PatchControl spotDot_swatch6_3;
        private PatchControl spotSolid_swatch6;
        private PatchControl spotDot_swatch6;
        private PatchControl spotDot_swatch6_4;
        private PatchControl spotDot_swatch6_2;
        private System.Windows.Forms.Label spotLabel5;
        private PatchControl spotDot_swatch5_3;
        private PatchControl spotSolid_swatch5;
        private PatchControl spotDot_swatch5;
        private PatchControl spotDot_swatch5_4;
        private PatchControl spotDot_swatch5_2;
        private System.Windows.Forms.Label spotLabel4;
        private PatchControl spotDot_swatch4_3;
        private PatchControl spotSolid_swatch4;
        private PatchControl spotDot_swatch4;
        private PatchControl spotDot_swatch4_4;
        private PatchControl spotDot_swatch4_2;
        private System.Windows.Forms.Label spotLabel3;
        private PatchControl spotDot_swatch3_3;
        private PatchControl spotSolid_swatch3;
        private PatchControl spotDot_swatch3;
        private PatchControl spotDot_swatch3_4;
        private PatchControl spotDot_swatch3_2;
        private System.Windows.Forms.Label spotLabel2;
        private PatchControl spotDot_swatch2_3;
        private PatchControl spotSolid_swatch2;
        private PatchControl spotDot_swatch2;
        private PatchControl spotDot_swatch2_4;
        private PatchControl spotDot_swatch2_2;
        private System.Windows.Forms.Label spotSolidLabel;
        private System.Windows.Forms.Label spotLabel1;
        private PatchControl spotDot_swatch1_3;
        private System.Windows.Forms.Label spotTintLabel4;
        private System.Windows.Forms.Label spotTintLabel3;
        private PatchControl spotSolid_swatch1;
        private PatchControl spotDot_swatch1;
        private System.Windows.Forms.Label spotTintLabel1;
        private PatchControl spotDot_swatch1_4;
        private System.Windows.Forms.Label spotTintLabel2;
        private PatchControl spotDot_swatch1_2;

        public Zalterix.Vision.Data.Region.SideType Side
        {
            get
            {
                if (gearRadioButton.Checked) return Zalterix.Vision.Data.Region.SideType.Gear;
                return Zalterix.Vision.Data.Region.SideType.Operator;
            }
            set
            {
                gearRadioButton.Checked = (value == Zalterix.Vision.Data.Region.SideType.Gear);
                operatorRadioButton.Checked = (value == Zalterix.Vision.Data.Region.SideType.Operator);
            }
        }

        public Zalterix.Object.ColorObject SelectedColor
        {
            get
            {
                return m_selectedColorObj;
            }
            set
            {
                setSelectedColor(new Zalterix.Object.Patch(value));
            }
        }

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private Zalterix.Object.ColorCMYKPlusN.ColorType[] m_processColorTypes;
        private Zalterix.Object.ColorCMYKPlusN.ColorType[] m_spotColorTypes;
        private Zalterix.Object.ColorObject m_selectedColorObj;
        private System.Windows.Forms.Label selectedColorLabel;
        private PatchControl PAP_swatch;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox sideBox;
        private System.Windows.Forms.RadioButton operatorRadioButton;
        private System.Windows.Forms.RadioButton gearRadioButton;

        private int ProcessDotPercent1
        {
            get
            {
                return int.Parse(tintLabel1.Text.TrimEnd(new char[] { '%' }));
            }
        }

        private int ProcessDotPercent2
        {
            get
            {
                return int.Parse(tintLabel2.Text.TrimEnd(new char[] { '%' }));
            }
        }

        private int ProcessDotPercent3
        {
            get
            {
                return int.Parse(tintLabel3.Text.TrimEnd(new char[] { '%' }));
            }
        }

        private int ProcessDotPercent4
        {
            get
            {
                return int.Parse(tintLabel4.Text.TrimEnd(new char[] { '%' }));
            }
        }

        private int SpotDotPercent1
        {
            get
            {
                return int.Parse(spotTintLabel1.Text.TrimEnd(new char[] { '%' }));
            }
        }

        private int SpotDotPercent2
        {
            get
            {
                return int.Parse(spotTintLabel2.Text.TrimEnd(new char[] { '%' }));
            }
        }

        private int SpotDotPercent3
        {
            get
            {
                return int.Parse(spotTintLabel3.Text.TrimEnd(new char[] { '%' }));
            }
        }

        private int SpotDotPercent4
        {
            get
            {
                return int.Parse(spotTintLabel4.Text.TrimEnd(new char[] { '%' }));
            }
        }

        public static Zalterix.Object.ColorObject CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType ctype, System.Drawing.Color color, Zalterix.Object.ColorSpecification cspec)
        {
            Zalterix.Object.ColorObject colorObj = new Zalterix.Object.ColorObject();
            colorObj.Name = color.Name;
            colorObj.ObjectType = Zalterix.Object.ColorObjectType.ProcessColor;
            colorObj.ColorValues = new Zalterix.Object.ColorValue[2];
            colorObj.ColorValues[0] = new Zalterix.Object.ColorValue(cspec, color);
            Zalterix.Object.ColorCMYKPlusN colorValue = new Zalterix.Object.ColorCMYKPlusN(ctype, 100.0);
            colorObj.ColorValues[1] = new Zalterix.Object.ColorValue(cspec, colorValue);
            return colorObj;
        }

        internal static Zalterix.Object.ColorObject[] createDefaultProcessColors()
        {
            Zalterix.Object.ColorObject[] processColors = new Zalterix.Object.ColorObject[8];

            Zalterix.Object.ColorSpecification colorSpec = new Zalterix.Object.ColorSpecification();

            processColors[0] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.K, System.Drawing.Color.Black, colorSpec);
            processColors[1] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.C, System.Drawing.Color.Cyan, colorSpec);
            processColors[2] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.M, System.Drawing.Color.Magenta, colorSpec);
            processColors[3] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.Y, System.Drawing.Color.Yellow, colorSpec);
            processColors[4] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.P5, System.Drawing.Color.Orange, colorSpec);
            processColors[5] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.P6, System.Drawing.Color.Green, colorSpec);
            processColors[6] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.P7, System.Drawing.Color.DarkViolet, colorSpec);
            processColors[7] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.P8, System.Drawing.Color.Brown, colorSpec);

            return processColors;
        }

        internal static Zalterix.Object.ColorObject[] createDefaultSpotColors()
        {
            Zalterix.Object.ColorObject[] spotColors = new Zalterix.Object.ColorObject[8];

            Zalterix.Object.ColorSpecification colorSpec = new Zalterix.Object.ColorSpecification();

            spotColors[0] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.S1, System.Drawing.Color.Salmon, colorSpec);
            spotColors[1] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.S2, System.Drawing.Color.Gray, colorSpec);
            spotColors[2] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.S3, System.Drawing.Color.Chocolate, colorSpec);
            spotColors[3] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.S4, System.Drawing.Color.Pink, colorSpec);
            spotColors[4] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.S5, System.Drawing.Color.LightGreen, colorSpec);
            spotColors[5] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.S6, System.Drawing.Color.GreenYellow, colorSpec);
            spotColors[6] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.S7, System.Drawing.Color.DarkRed, colorSpec);
            spotColors[7] = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.S8, System.Drawing.Color.Olive, colorSpec);

            return spotColors;
        }

        private Label findProcessLabelAtIndex(int index)
        {
            string findName = "procLabel";
            findName += (index + 1).ToString();

            if (procLabel1.Parent == null) return null;

            for (int i = 0; i < procLabel1.Parent.Controls.Count; i++)
            {
                if (procLabel1.Parent.Controls[i].Name.Equals(findName)) return (Label)procLabel1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findProcessSolidSwatchAtIndex(int index)
        {
            string findName = "solidSwatch";
            findName += (index + 1).ToString();

            if (solidSwatch1.Parent == null) return null;

            for (int i = 0; i < solidSwatch1.Parent.Controls.Count; i++)
            {
                if (solidSwatch1.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)solidSwatch1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findProcessDotSwatch1AtIndex(int index)
        {
            string findName = "dotSwatch";
            findName += (index + 1).ToString();

            if (dotSwatch1.Parent == null) return null;

            for (int i = 0; i < dotSwatch1.Parent.Controls.Count; i++)
            {
                if (dotSwatch1.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)dotSwatch1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findProcessDotSwatch2AtIndex(int index)
        {
            string findName = String.Format("dotSwatch{0:D}_2", index + 1);

            if (dotSwatch1_2.Parent == null) return null;

            for (int i = 0; i < dotSwatch1_2.Parent.Controls.Count; i++)
            {
                if (dotSwatch1_2.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)dotSwatch1_2.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findProcessDotSwatch3AtIndex(int index)
        {
            string findName = String.Format("dotSwatch{0:D}_3", index + 1);

            if (dotSwatch1_3.Parent == null) return null;

            for (int i = 0; i < dotSwatch1_3.Parent.Controls.Count; i++)
            {
                if (dotSwatch1_3.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)dotSwatch1_3.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findProcessDotSwatch4AtIndex(int index)
        {
            string findName = String.Format("dotSwatch{0:D}_4", index + 1);

            if (dotSwatch1_4.Parent == null) return null;

            for (int i = 0; i < dotSwatch1_4.Parent.Controls.Count; i++)
            {
                if (dotSwatch1_4.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)dotSwatch1_4.Parent.Controls[i];
            }

            return null;
        }

        private Label findSpotLabelAtIndex(int index)
        {
            string findName = "spotLabel";
            findName += (index + 1).ToString();

            if (spotLabel1.Parent == null) return null;

            for (int i = 0; i < spotLabel1.Parent.Controls.Count; i++)
            {
                if (spotLabel1.Parent.Controls[i].Name.Equals(findName)) return (Label)spotLabel1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findSpotSolidSwatchAtIndex(int index)
        {
            string findName = "spotSolid_swatch";
            findName += (index + 1).ToString();

            if (spotSolid_swatch1.Parent == null) return null;

            for (int i = 0; i < spotSolid_swatch1.Parent.Controls.Count; i++)
            {
                if (spotSolid_swatch1.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)spotSolid_swatch1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findSpotDotSwatch1AtIndex(int index)
        {
            string findName = "spotDot_swatch";
            findName += (index + 1).ToString();

            if (spotDot_swatch1.Parent == null) return null;

            for (int i = 0; i < spotDot_swatch1.Parent.Controls.Count; i++)
            {
                if (spotDot_swatch1.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)spotDot_swatch1.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findSpotDotSwatch2AtIndex(int index)
        {
            string findName = String.Format("spotDot_swatch{0:D}_2", index + 1);

            if (spotDot_swatch1_2.Parent == null) return null;

            for (int i = 0; i < spotDot_swatch1_2.Parent.Controls.Count; i++)
            {
                if (spotDot_swatch1_2.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)spotDot_swatch1_2.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findSpotDotSwatch3AtIndex(int index)
        {
            string findName = String.Format("spotDot_swatch{0:D}_3", index + 1);

            if (spotDot_swatch1_3.Parent == null) return null;

            for (int i = 0; i < spotDot_swatch1_3.Parent.Controls.Count; i++)
            {
                if (spotDot_swatch1_3.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)spotDot_swatch1_3.Parent.Controls[i];
            }

            return null;
        }

        private PatchControl findSpotDotSwatch4AtIndex(int index)
        {
            string findName = String.Format("spotDot_swatch{0:D}_4", index + 1);

            if (spotDot_swatch1_4.Parent == null) return null;

            for (int i = 0; i < spotDot_swatch1_4.Parent.Controls.Count; i++)
            {
                if (spotDot_swatch1_4.Parent.Controls[i].Name.Equals(findName)) return (PatchControl)spotDot_swatch1_4.Parent.Controls[i];
            }

            return null;
        }

        private void refreshProcessTintSwatches()
        {
            for (int i = 0; i < Zalterix.Object.Job.MAX_PROCESS_COLORS; i++)
            {
                refreshProcessTintSwatches(i);
            }
        }

        private void refreshSpotTintSwatches()
        {
            for (int i = 0; i < Zalterix.Object.Job.MAX_SPOT_COLORS; i++)
            {
                refreshSpotTintSwatches(i);
            }
        }

        private void refreshProcessTintSwatches(int processIndex)
        {
            PatchControl processSwatch = findProcessSolidSwatchAtIndex(processIndex);
            PatchControl processDotSwatch1 = findProcessDotSwatch1AtIndex(processIndex);
            PatchControl processDotSwatch2 = findProcessDotSwatch2AtIndex(processIndex);
            PatchControl processDotSwatch3 = findProcessDotSwatch3AtIndex(processIndex);
            PatchControl processDotSwatch4 = findProcessDotSwatch4AtIndex(processIndex);

            System.Drawing.Color processColor = processSwatch.Patch.ColorObject.GetColor();

            processSwatch.Patch = processSwatch.Patch; // silly way to force an update but it works

            processDotSwatch1.Patch.AdjustDotPercent(processColor.R, processColor.G, processColor.B, this.ProcessDotPercent1);
            processDotSwatch1.Patch = processDotSwatch1.Patch; // force update

            processDotSwatch2.Patch.AdjustDotPercent(processColor.R, processColor.G, processColor.B, this.ProcessDotPercent2);
            processDotSwatch2.Patch = processDotSwatch2.Patch; // force update

            processDotSwatch3.Patch.AdjustDotPercent(processColor.R, processColor.G, processColor.B, this.ProcessDotPercent3);
            processDotSwatch3.Patch = processDotSwatch3.Patch; // force update

            processDotSwatch4.Patch.AdjustDotPercent(processColor.R, processColor.G, processColor.B, this.ProcessDotPercent4);
            processDotSwatch4.Patch = processDotSwatch4.Patch; // force update
        }

        private void refreshSpotTintSwatches(int spotIndex)
        {
            PatchControl spotSwatch = findSpotSolidSwatchAtIndex(spotIndex);
            PatchControl spotDotSwatch1 = findSpotDotSwatch1AtIndex(spotIndex);
            PatchControl spotDotSwatch2 = findSpotDotSwatch2AtIndex(spotIndex);
            PatchControl spotDotSwatch3 = findSpotDotSwatch3AtIndex(spotIndex);
            PatchControl spotDotSwatch4 = findSpotDotSwatch4AtIndex(spotIndex);

            System.Drawing.Color spotColor = spotSwatch.Patch.ColorObject.GetColor();

            spotSwatch.Patch = spotSwatch.Patch; // silly way to force an update but it works

            spotDotSwatch1.Patch.AdjustDotPercent(spotColor.R, spotColor.G, spotColor.B, this.SpotDotPercent1);
            spotDotSwatch1.Patch = spotDotSwatch1.Patch; // force update

            spotDotSwatch2.Patch.AdjustDotPercent(spotColor.R, spotColor.G, spotColor.B, this.SpotDotPercent2);
            spotDotSwatch2.Patch = spotDotSwatch2.Patch; // force update

            spotDotSwatch3.Patch.AdjustDotPercent(spotColor.R, spotColor.G, spotColor.B, this.SpotDotPercent3);
            spotDotSwatch3.Patch = spotDotSwatch3.Patch; // force update

            spotDotSwatch4.Patch.AdjustDotPercent(spotColor.R, spotColor.G, spotColor.B, this.SpotDotPercent4);
            spotDotSwatch4.Patch = spotDotSwatch4.Patch; // force update
        }

        private void tintLabel_Click(object sender, System.EventArgs e)
        {
            if (sender is Label)
            {
                Label label = (Label)sender;
                System.Drawing.Point location = label.PointToScreen(new System.Drawing.Point(0, 0));
                location.Y += 20;

                DotPercentDlg dlg = new DotPercentDlg(int.Parse(label.Text.TrimEnd(new char[] { '%' })));
                dlg.Location = location;
                dlg.ShowDialog();
                label.Text = dlg.DotPercent.ToString() + "%";
                refreshProcessTintSwatches();
            }
        }

        private void spotTintLabel_Click(object sender, System.EventArgs e)
        {
            if (sender is Label)
            {
                Label label = (Label)sender;
                System.Drawing.Point location = label.PointToScreen(new System.Drawing.Point(0, 0));
                location.Y += 20;

                DotPercentDlg dlg = new DotPercentDlg(int.Parse(label.Text.TrimEnd(new char[] { '%' })));
                dlg.Location = location;
                dlg.ShowDialog();
                label.Text = dlg.DotPercent.ToString() + "%";
                refreshSpotTintSwatches();
            }
        }

        private void initSwatchEventHandlers()
        {
            for (int i = 0; i < processBox.Controls.Count; i++)
            {
                if (processBox.Controls[i] is PatchControl)
                {
                    PatchControl control = (PatchControl)processBox.Controls[i];
                    control.Click += new EventHandler(swatch_Click);
                    control.DoubleClick += new EventHandler(swatch_DoubleClick);
                    control.Static = true; // The control will not highlight itself
                }
            }
            for (int i = 0; i < spotBox.Controls.Count; i++)
            {
                if (spotBox.Controls[i] is PatchControl)
                {
                    PatchControl control = (PatchControl)spotBox.Controls[i];
                    control.Click += new EventHandler(swatch_Click);
                    control.DoubleClick += new EventHandler(swatch_DoubleClick);
                    control.Static = true; // The control will not highlight itself
                }
            }
        }

        private void swatch_DoubleClick(object sender, System.EventArgs e)
        {
            swatch_Click(sender, e);

            if (okButton.Enabled)
                okButton.PerformClick();
        }

        private void swatch_Click(object sender, System.EventArgs e)
        {
            PatchControl patchControl = sender as PatchControl;

            setSelectedColor(patchControl.Patch);
        }

        private void setSelectedColor(Zalterix.Object.Patch patch)
        {
            selectedColorLabel.BackColor = patch.ColorObject.GetColor();
            selectedColorLabel.Text = patch.Label;
            double[] lab = Zalterix.Object.ColorLib.ColorToLab(selectedColorLabel.BackColor);
            if (lab[0] > 50.0) selectedColorLabel.ForeColor = System.Drawing.Color.Black;
            else selectedColorLabel.ForeColor = System.Drawing.Color.White;
            m_selectedColorObj = patch.ColorObject;

            updateControls();
        }

        private void updateControls()
        {
            okButton.Enabled = (m_selectedColorObj != null);
        }
    }
}
