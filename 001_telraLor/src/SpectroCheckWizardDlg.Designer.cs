namespace telraLor
{
    partial class SpectroCheckWizardDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectroCheckWizardDlg));
            this.step1Panel = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.connectStatus = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.step2Panel = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.temperatureDial = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.step3Panel = new System.Windows.Forms.Panel();
            this.calibrationStatus = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.step4Panel = new System.Windows.Forms.Panel();
            this.clearLink = new System.Windows.Forms.LinkLabel();
            this.overallLabel = new System.Windows.Forms.Label();
            this.overallResultIcon = new System.Windows.Forms.Label();
            this.resultIcon8 = new System.Windows.Forms.Label();
            this.resultIcon7 = new System.Windows.Forms.Label();
            this.resultIcon6 = new System.Windows.Forms.Label();
            this.resultIcon5 = new System.Windows.Forms.Label();
            this.resultIcon4 = new System.Windows.Forms.Label();
            this.resultIcon3 = new System.Windows.Forms.Label();
            this.resultIcon2 = new System.Windows.Forms.Label();
            this.resultIcon1 = new System.Windows.Forms.Label();
            this.splitPatch8 = new telraLor.SplitPatch();
            this.splitPatch7 = new telraLor.SplitPatch();
            this.splitPatch6 = new telraLor.SplitPatch();
            this.splitPatch5 = new telraLor.SplitPatch();
            this.splitPatch4 = new telraLor.SplitPatch();
            this.splitPatch3 = new telraLor.SplitPatch();
            this.splitPatch2 = new telraLor.SplitPatch();
            this.splitPatch1 = new telraLor.SplitPatch();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.step1Panel.SuspendLayout();
            this.step2Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureDial)).BeginInit();
            this.step3Panel.SuspendLayout();
            this.step4Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // step1Panel
            // 
            resources.ApplyResources(this.step1Panel, "step1Panel");
            this.step1Panel.BackColor = System.Drawing.Color.White;
            this.step1Panel.Controls.Add(this.label30);
            this.step1Panel.Controls.Add(this.label9);
            this.step1Panel.Controls.Add(this.connectStatus);
            this.step1Panel.Controls.Add(this.label5);
            this.step1Panel.Controls.Add(this.label18);
            this.step1Panel.Name = "step1Panel";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Name = "label30";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.DarkGray;
            this.label9.Name = "label9";
            // 
            // connectStatus
            // 
            resources.ApplyResources(this.connectStatus, "connectStatus");
            this.connectStatus.ForeColor = System.Drawing.Color.Red;
            this.connectStatus.Name = "connectStatus";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label18.Image = global::telraLor.Properties.Resources.SpectroCheck_Step1;
            this.label18.Name = "label18";
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Name = "backButton";
            this.backButton.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.Name = "nextButton";
            this.nextButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // step2Panel
            // 
            resources.ApplyResources(this.step2Panel, "step2Panel");
            this.step2Panel.BackColor = System.Drawing.Color.White;
            this.step2Panel.Controls.Add(this.label6);
            this.step2Panel.Controls.Add(this.label31);
            this.step2Panel.Controls.Add(this.label28);
            this.step2Panel.Controls.Add(this.label27);
            this.step2Panel.Controls.Add(this.temperatureDial);
            this.step2Panel.Controls.Add(this.label21);
            this.step2Panel.Controls.Add(this.label24);
            this.step2Panel.Name = "step2Panel";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Name = "label6";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.ForeColor = System.Drawing.Color.Gray;
            this.label31.Name = "label31";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // temperatureDial
            // 
            resources.ApplyResources(this.temperatureDial, "temperatureDial");
            this.temperatureDial.DecimalPlaces = 1;
            this.temperatureDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.temperatureDial.Maximum = new decimal(new int[] {
            34,
            0,
            0,
            0});
            this.temperatureDial.Minimum = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.temperatureDial.Name = "temperatureDial";
            this.temperatureDial.Value = new decimal(new int[] {
            34,
            0,
            0,
            0});
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label24.Image = global::telraLor.Properties.Resources.SpectroCheck_Step2;
            this.label24.Name = "label24";
            // 
            // step3Panel
            // 
            resources.ApplyResources(this.step3Panel, "step3Panel");
            this.step3Panel.BackColor = System.Drawing.Color.White;
            this.step3Panel.Controls.Add(this.calibrationStatus);
            this.step3Panel.Controls.Add(this.label32);
            this.step3Panel.Controls.Add(this.label33);
            this.step3Panel.Controls.Add(this.label36);
            this.step3Panel.Controls.Add(this.label39);
            this.step3Panel.Name = "step3Panel";
            // 
            // calibrationStatus
            // 
            resources.ApplyResources(this.calibrationStatus, "calibrationStatus");
            this.calibrationStatus.ForeColor = System.Drawing.Color.Red;
            this.calibrationStatus.Name = "calibrationStatus";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Name = "label32";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.ForeColor = System.Drawing.Color.Gray;
            this.label33.Name = "label33";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Image = global::telraLor.Properties.Resources.SpectroCheck_Step3;
            this.label39.Name = "label39";
            // 
            // step4Panel
            // 
            resources.ApplyResources(this.step4Panel, "step4Panel");
            this.step4Panel.BackColor = System.Drawing.Color.White;
            this.step4Panel.Controls.Add(this.clearLink);
            this.step4Panel.Controls.Add(this.overallLabel);
            this.step4Panel.Controls.Add(this.overallResultIcon);
            this.step4Panel.Controls.Add(this.resultIcon8);
            this.step4Panel.Controls.Add(this.resultIcon7);
            this.step4Panel.Controls.Add(this.resultIcon6);
            this.step4Panel.Controls.Add(this.resultIcon5);
            this.step4Panel.Controls.Add(this.resultIcon4);
            this.step4Panel.Controls.Add(this.resultIcon3);
            this.step4Panel.Controls.Add(this.resultIcon2);
            this.step4Panel.Controls.Add(this.resultIcon1);
            this.step4Panel.Controls.Add(this.splitPatch8);
            this.step4Panel.Controls.Add(this.splitPatch7);
            this.step4Panel.Controls.Add(this.splitPatch6);
            this.step4Panel.Controls.Add(this.splitPatch5);
            this.step4Panel.Controls.Add(this.splitPatch4);
            this.step4Panel.Controls.Add(this.splitPatch3);
            this.step4Panel.Controls.Add(this.splitPatch2);
            this.step4Panel.Controls.Add(this.splitPatch1);
            this.step4Panel.Controls.Add(this.label34);
            this.step4Panel.Controls.Add(this.label35);
            this.step4Panel.Controls.Add(this.label37);
            this.step4Panel.Controls.Add(this.label38);
            this.step4Panel.Name = "step4Panel";
            // 
            // clearLink
            // 
            resources.ApplyResources(this.clearLink, "clearLink");
            this.clearLink.Name = "clearLink";
            this.clearLink.TabStop = true;
            this.clearLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.clearLink_LinkClicked);
            // 
            // overallLabel
            // 
            resources.ApplyResources(this.overallLabel, "overallLabel");
            this.overallLabel.ForeColor = System.Drawing.Color.Black;
            this.overallLabel.Name = "overallLabel";
            // 
            // overallResultIcon
            // 
            resources.ApplyResources(this.overallResultIcon, "overallResultIcon");
            this.overallResultIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.overallResultIcon.Image = global::telraLor.Properties.Resources.pass;
            this.overallResultIcon.Name = "overallResultIcon";
            // 
            // resultIcon8
            // 
            resources.ApplyResources(this.resultIcon8, "resultIcon8");
            this.resultIcon8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon8.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon8.Name = "resultIcon8";
            this.resultIcon8.Tag = "Dark_Gray";
            // 
            // resultIcon7
            // 
            resources.ApplyResources(this.resultIcon7, "resultIcon7");
            this.resultIcon7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon7.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon7.Name = "resultIcon7";
            this.resultIcon7.Tag = "Green";
            // 
            // resultIcon6
            // 
            resources.ApplyResources(this.resultIcon6, "resultIcon6");
            this.resultIcon6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon6.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon6.Name = "resultIcon6";
            this.resultIcon6.Tag = "Cyan";
            // 
            // resultIcon5
            // 
            resources.ApplyResources(this.resultIcon5, "resultIcon5");
            this.resultIcon5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon5.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon5.Name = "resultIcon5";
            this.resultIcon5.Tag = "Deep_Pink";
            // 
            // resultIcon4
            // 
            resources.ApplyResources(this.resultIcon4, "resultIcon4");
            this.resultIcon4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon4.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon4.Name = "resultIcon4";
            this.resultIcon4.Tag = "UV_White";
            // 
            // resultIcon3
            // 
            resources.ApplyResources(this.resultIcon3, "resultIcon3");
            this.resultIcon3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon3.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon3.Name = "resultIcon3";
            this.resultIcon3.Tag = "Mid_Grey";
            // 
            // resultIcon2
            // 
            resources.ApplyResources(this.resultIcon2, "resultIcon2");
            this.resultIcon2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon2.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon2.Name = "resultIcon2";
            this.resultIcon2.Tag = "Pale_Gray";
            // 
            // resultIcon1
            // 
            resources.ApplyResources(this.resultIcon1, "resultIcon1");
            this.resultIcon1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultIcon1.Image = global::telraLor.Properties.Resources.pass;
            this.resultIcon1.Name = "resultIcon1";
            this.resultIcon1.Tag = "White";
            // 
            // splitPatch8
            // 
            resources.ApplyResources(this.splitPatch8, "splitPatch8");
            this.splitPatch8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.splitPatch8.ForeColor = System.Drawing.Color.White;
            this.splitPatch8.Index = 0;
            this.splitPatch8.IsIgnored = true;
            this.splitPatch8.IsSelectable = true;
            this.splitPatch8.IsSelected = false;
            this.splitPatch8.MeaColor = System.Drawing.Color.White;
            this.splitPatch8.Name = "splitPatch8";
            this.splitPatch8.RefColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.splitPatch8.Tag = "Dark_Gray";
            // 
            // splitPatch7
            // 
            resources.ApplyResources(this.splitPatch7, "splitPatch7");
            this.splitPatch7.BackColor = System.Drawing.Color.Green;
            this.splitPatch7.ForeColor = System.Drawing.Color.White;
            this.splitPatch7.Index = 0;
            this.splitPatch7.IsIgnored = true;
            this.splitPatch7.IsSelectable = true;
            this.splitPatch7.IsSelected = false;
            this.splitPatch7.MeaColor = System.Drawing.Color.White;
            this.splitPatch7.Name = "splitPatch7";
            this.splitPatch7.RefColor = System.Drawing.Color.Green;
            this.splitPatch7.Tag = "Green";
            // 
            // splitPatch6
            // 
            resources.ApplyResources(this.splitPatch6, "splitPatch6");
            this.splitPatch6.BackColor = System.Drawing.Color.DodgerBlue;
            this.splitPatch6.ForeColor = System.Drawing.Color.White;
            this.splitPatch6.Index = 0;
            this.splitPatch6.IsIgnored = true;
            this.splitPatch6.IsSelectable = false;
            this.splitPatch6.IsSelected = false;
            this.splitPatch6.MeaColor = System.Drawing.Color.White;
            this.splitPatch6.Name = "splitPatch6";
            this.splitPatch6.RefColor = System.Drawing.Color.DodgerBlue;
            this.splitPatch6.Tag = "Cyan";
            // 
            // splitPatch5
            // 
            resources.ApplyResources(this.splitPatch5, "splitPatch5");
            this.splitPatch5.BackColor = System.Drawing.Color.Firebrick;
            this.splitPatch5.ForeColor = System.Drawing.Color.White;
            this.splitPatch5.Index = 0;
            this.splitPatch5.IsIgnored = true;
            this.splitPatch5.IsSelectable = true;
            this.splitPatch5.IsSelected = false;
            this.splitPatch5.MeaColor = System.Drawing.Color.White;
            this.splitPatch5.Name = "splitPatch5";
            this.splitPatch5.RefColor = System.Drawing.Color.Firebrick;
            this.splitPatch5.Tag = "Deep_Pink";
            // 
            // splitPatch4
            // 
            resources.ApplyResources(this.splitPatch4, "splitPatch4");
            this.splitPatch4.BackColor = System.Drawing.Color.White;
            this.splitPatch4.ForeColor = System.Drawing.Color.White;
            this.splitPatch4.Index = 0;
            this.splitPatch4.IsIgnored = true;
            this.splitPatch4.IsSelectable = true;
            this.splitPatch4.IsSelected = false;
            this.splitPatch4.MeaColor = System.Drawing.Color.White;
            this.splitPatch4.Name = "splitPatch4";
            this.splitPatch4.RefColor = System.Drawing.Color.White;
            this.splitPatch4.Tag = "UV_White";
            // 
            // splitPatch3
            // 
            resources.ApplyResources(this.splitPatch3, "splitPatch3");
            this.splitPatch3.BackColor = System.Drawing.Color.Gray;
            this.splitPatch3.ForeColor = System.Drawing.Color.White;
            this.splitPatch3.Index = 0;
            this.splitPatch3.IsIgnored = true;
            this.splitPatch3.IsSelectable = true;
            this.splitPatch3.IsSelected = false;
            this.splitPatch3.MeaColor = System.Drawing.Color.White;
            this.splitPatch3.Name = "splitPatch3";
            this.splitPatch3.RefColor = System.Drawing.Color.Gray;
            this.splitPatch3.Tag = "Mid_Grey";
            // 
            // splitPatch2
            // 
            resources.ApplyResources(this.splitPatch2, "splitPatch2");
            this.splitPatch2.BackColor = System.Drawing.Color.LightGray;
            this.splitPatch2.ForeColor = System.Drawing.Color.White;
            this.splitPatch2.Index = 0;
            this.splitPatch2.IsIgnored = true;
            this.splitPatch2.IsSelectable = true;
            this.splitPatch2.IsSelected = false;
            this.splitPatch2.MeaColor = System.Drawing.Color.White;
            this.splitPatch2.Name = "splitPatch2";
            this.splitPatch2.RefColor = System.Drawing.Color.LightGray;
            this.splitPatch2.Tag = "Pale_Gray";
            // 
            // splitPatch1
            // 
            resources.ApplyResources(this.splitPatch1, "splitPatch1");
            this.splitPatch1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitPatch1.ForeColor = System.Drawing.Color.White;
            this.splitPatch1.Index = 0;
            this.splitPatch1.IsIgnored = true;
            this.splitPatch1.IsSelectable = true;
            this.splitPatch1.IsSelected = false;
            this.splitPatch1.MeaColor = System.Drawing.Color.White;
            this.splitPatch1.Name = "splitPatch1";
            this.splitPatch1.RefColor = System.Drawing.Color.WhiteSmoke;
            this.splitPatch1.Tag = "White";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Name = "label34";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.ForeColor = System.Drawing.Color.Gray;
            this.label35.Name = "label35";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.BackColor = System.Drawing.Color.White;
            this.label38.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label38.Image = global::telraLor.Properties.Resources.SpectroCheck_Step4a;
            this.label38.Name = "label38";
            // 
            // SpectroCheckWizardDlg
            // 
            this.AcceptButton = this.nextButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.step4Panel);
            this.Controls.Add(this.step3Panel);
            this.Controls.Add(this.step2Panel);
            this.Controls.Add(this.step1Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpectroCheckWizardDlg";
            this.ShowIcon = false;
            this.step1Panel.ResumeLayout(false);
            this.step1Panel.PerformLayout();
            this.step2Panel.ResumeLayout(false);
            this.step2Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureDial)).EndInit();
            this.step3Panel.ResumeLayout(false);
            this.step3Panel.PerformLayout();
            this.step4Panel.ResumeLayout(false);
            this.step4Panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel step1Panel;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label connectStatus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Panel step2Panel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown temperatureDial;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel step3Panel;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Panel step4Panel;
        private SplitPatch splitPatch8;
        private SplitPatch splitPatch7;
        private SplitPatch splitPatch6;
        private SplitPatch splitPatch5;
        private SplitPatch splitPatch4;
        private SplitPatch splitPatch3;
        private SplitPatch splitPatch2;
        private SplitPatch splitPatch1;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label calibrationStatus;
        private System.Windows.Forms.Label overallLabel;
        private System.Windows.Forms.Label overallResultIcon;
        private System.Windows.Forms.Label resultIcon8;
        private System.Windows.Forms.Label resultIcon7;
        private System.Windows.Forms.Label resultIcon6;
        private System.Windows.Forms.Label resultIcon5;
        private System.Windows.Forms.Label resultIcon4;
        private System.Windows.Forms.Label resultIcon3;
        private System.Windows.Forms.Label resultIcon2;
        private System.Windows.Forms.Label resultIcon1;
        private System.Windows.Forms.LinkLabel clearLink;
    }
}
