namespace telraLor {
    partial class AdminTolerancesDlg {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminTolerancesDlg));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.restoreButton = new System.Windows.Forms.Button();
            this.borderPanel7 = new telraLor.BorderPanel();
            this.label28 = new System.Windows.Forms.Label();
            this.warningThresholdOn = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.warningThresholdDial = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.warningThresholdLock = new System.Windows.Forms.CheckBox();
            this.borderPanel6 = new telraLor.BorderPanel();
            this.g7_k_max_dL = new System.Windows.Forms.NumericUpDown();
            this.g7_cmy_max_dL = new System.Windows.Forms.NumericUpDown();
            this.g7_k_avg_dL = new System.Windows.Forms.NumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.g7_cmy_avg_dL = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.g7_cmy_max_dCh = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.g7_cmy_avg_dCh = new System.Windows.Forms.NumericUpDown();
            this.g7Lock = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.borderPanel5 = new telraLor.BorderPanel();
            this.graysDEDial = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grayBalLock = new System.Windows.Forms.CheckBox();
            this.borderPanel3 = new telraLor.BorderPanel();
            this.overprintsDEDial = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.overprintsTrapDial = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.overprintsLock = new System.Windows.Forms.CheckBox();
            this.borderPanel2 = new telraLor.BorderPanel();
            this.tintsTVI25Dial = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.tintsTVI50Dial = new System.Windows.Forms.NumericUpDown();
            this.tintsTVI75Dial = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tintsLock = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tintMTSDial = new System.Windows.Forms.NumericUpDown();
            this.borderPanel1 = new telraLor.BorderPanel();
            this.spotsLabel = new System.Windows.Forms.Label();
            this.processLabel = new System.Windows.Forms.Label();
            this.spotSolidsDDDial = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.spotSolidsDEDial = new System.Windows.Forms.NumericUpDown();
            this.processSolidsDDDial = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.processSolidsDEDial = new System.Windows.Forms.NumericUpDown();
            this.solidsLock = new System.Windows.Forms.CheckBox();
            this.borderPanel4 = new telraLor.BorderPanel();
            this.defaultToleranceTypeLabel = new System.Windows.Forms.Label();
            this.substrateDLDial = new System.Windows.Forms.NumericUpDown();
            this.substrateDEDial = new System.Windows.Forms.NumericUpDown();
            this.subDeltaTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.substrateDADial = new System.Windows.Forms.NumericUpDown();
            this.substrateLock = new System.Windows.Forms.CheckBox();
            this.substrateDBDial = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.borderPanel8 = new telraLor.BorderPanel();
            this.colorStandardsDEDial = new System.Windows.Forms.NumericUpDown();
            this.label32 = new System.Windows.Forms.Label();
            this.colorStandardsLabel = new System.Windows.Forms.Label();
            this.colorStandardsLock = new System.Windows.Forms.CheckBox();
            this.borderPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.warningThresholdDial)).BeginInit();
            this.borderPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.g7_k_max_dL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_cmy_max_dL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_k_avg_dL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_cmy_avg_dL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_cmy_max_dCh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_cmy_avg_dCh)).BeginInit();
            this.borderPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graysDEDial)).BeginInit();
            this.borderPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overprintsDEDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overprintsTrapDial)).BeginInit();
            this.borderPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tintsTVI25Dial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tintsTVI50Dial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tintsTVI75Dial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tintMTSDial)).BeginInit();
            this.borderPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotSolidsDDDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotSolidsDEDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.processSolidsDDDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.processSolidsDEDial)).BeginInit();
            this.borderPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.substrateDLDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.substrateDEDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.substrateDADial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.substrateDBDial)).BeginInit();
            this.borderPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorStandardsDEDial)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.Image = global::telraLor.Properties.Resources.reset_sm2;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.FlatAppearance.BorderSize = 0;
            this.okButton.Image = global::telraLor.Properties.Resources.save_icon_18x18;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // restoreButton
            // 
            resources.ApplyResources(this.restoreButton, "restoreButton");
            this.restoreButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restoreButton.FlatAppearance.BorderSize = 0;
            this.restoreButton.Image = global::telraLor.Properties.Resources.gear_16x16;
            this.restoreButton.Name = "restoreButton";
            this.restoreButton.UseVisualStyleBackColor = true;
            this.restoreButton.Click += new System.EventHandler(this.restoreButton_Click);
            // 
            // borderPanel7
            // 
            resources.ApplyResources(this.borderPanel7, "borderPanel7");
            this.borderPanel7.BackColor = System.Drawing.Color.White;
            this.borderPanel7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.borderPanel7.Controls.Add(this.label28);
            this.borderPanel7.Controls.Add(this.warningThresholdOn);
            this.borderPanel7.Controls.Add(this.label25);
            this.borderPanel7.Controls.Add(this.warningThresholdDial);
            this.borderPanel7.Controls.Add(this.label22);
            this.borderPanel7.Controls.Add(this.label24);
            this.borderPanel7.Controls.Add(this.warningThresholdLock);
            this.borderPanel7.CornerRadius = 0;
            this.borderPanel7.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel7.Name = "borderPanel7";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.ForeColor = System.Drawing.Color.DimGray;
            this.label28.Name = "label28";
            // 
            // warningThresholdOn
            // 
            resources.ApplyResources(this.warningThresholdOn, "warningThresholdOn");
            this.warningThresholdOn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.warningThresholdOn.Name = "warningThresholdOn";
            this.warningThresholdOn.UseVisualStyleBackColor = true;
            this.warningThresholdOn.CheckedChanged += new System.EventHandler(this.warningThresholdOn_CheckedChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // warningThresholdDial
            // 
            resources.ApplyResources(this.warningThresholdDial, "warningThresholdDial");
            this.warningThresholdDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.warningThresholdDial.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.warningThresholdDial.Name = "warningThresholdDial";
            this.warningThresholdDial.Value = new decimal(new int[] {
            85,
            0,
            0,
            0});
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Name = "label24";
            // 
            // warningThresholdLock
            // 
            resources.ApplyResources(this.warningThresholdLock, "warningThresholdLock");
            this.warningThresholdLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.warningThresholdLock.Name = "warningThresholdLock";
            this.warningThresholdLock.UseVisualStyleBackColor = true;
            // 
            // borderPanel6
            // 
            resources.ApplyResources(this.borderPanel6, "borderPanel6");
            this.borderPanel6.BackColor = System.Drawing.Color.White;
            this.borderPanel6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.borderPanel6.Controls.Add(this.g7_k_max_dL);
            this.borderPanel6.Controls.Add(this.g7_cmy_max_dL);
            this.borderPanel6.Controls.Add(this.g7_k_avg_dL);
            this.borderPanel6.Controls.Add(this.label33);
            this.borderPanel6.Controls.Add(this.label27);
            this.borderPanel6.Controls.Add(this.label30);
            this.borderPanel6.Controls.Add(this.g7_cmy_avg_dL);
            this.borderPanel6.Controls.Add(this.label17);
            this.borderPanel6.Controls.Add(this.label10);
            this.borderPanel6.Controls.Add(this.label26);
            this.borderPanel6.Controls.Add(this.g7_cmy_max_dCh);
            this.borderPanel6.Controls.Add(this.label16);
            this.borderPanel6.Controls.Add(this.g7_cmy_avg_dCh);
            this.borderPanel6.Controls.Add(this.g7Lock);
            this.borderPanel6.Controls.Add(this.label12);
            this.borderPanel6.Controls.Add(this.label23);
            this.borderPanel6.Controls.Add(this.label21);
            this.borderPanel6.CornerRadius = 0;
            this.borderPanel6.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel6.Name = "borderPanel6";
            // 
            // g7_k_max_dL
            // 
            resources.ApplyResources(this.g7_k_max_dL, "g7_k_max_dL");
            this.g7_k_max_dL.DecimalPlaces = 2;
            this.g7_k_max_dL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.g7_k_max_dL.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.g7_k_max_dL.Name = "g7_k_max_dL";
            // 
            // g7_cmy_max_dL
            // 
            resources.ApplyResources(this.g7_cmy_max_dL, "g7_cmy_max_dL");
            this.g7_cmy_max_dL.DecimalPlaces = 2;
            this.g7_cmy_max_dL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.g7_cmy_max_dL.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.g7_cmy_max_dL.Name = "g7_cmy_max_dL";
            // 
            // g7_k_avg_dL
            // 
            resources.ApplyResources(this.g7_k_avg_dL, "g7_k_avg_dL");
            this.g7_k_avg_dL.DecimalPlaces = 2;
            this.g7_k_avg_dL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.g7_k_avg_dL.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.g7_k_avg_dL.Name = "g7_k_avg_dL";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Name = "label33";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // g7_cmy_avg_dL
            // 
            resources.ApplyResources(this.g7_cmy_avg_dL, "g7_cmy_avg_dL");
            this.g7_cmy_avg_dL.DecimalPlaces = 2;
            this.g7_cmy_avg_dL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.g7_cmy_avg_dL.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.g7_cmy_avg_dL.Name = "g7_cmy_avg_dL";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Name = "label17";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // g7_cmy_max_dCh
            // 
            resources.ApplyResources(this.g7_cmy_max_dCh, "g7_cmy_max_dCh");
            this.g7_cmy_max_dCh.DecimalPlaces = 2;
            this.g7_cmy_max_dCh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.g7_cmy_max_dCh.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.g7_cmy_max_dCh.Name = "g7_cmy_max_dCh";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Name = "label16";
            // 
            // g7_cmy_avg_dCh
            // 
            resources.ApplyResources(this.g7_cmy_avg_dCh, "g7_cmy_avg_dCh");
            this.g7_cmy_avg_dCh.DecimalPlaces = 2;
            this.g7_cmy_avg_dCh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.g7_cmy_avg_dCh.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.g7_cmy_avg_dCh.Name = "g7_cmy_avg_dCh";
            // 
            // g7Lock
            // 
            resources.ApplyResources(this.g7Lock, "g7Lock");
            this.g7Lock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.g7Lock.Name = "g7Lock";
            this.g7Lock.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Name = "label21";
            // 
            // borderPanel5
            // 
            resources.ApplyResources(this.borderPanel5, "borderPanel5");
            this.borderPanel5.BackColor = System.Drawing.Color.White;
            this.borderPanel5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.borderPanel5.Controls.Add(this.graysDEDial);
            this.borderPanel5.Controls.Add(this.label20);
            this.borderPanel5.Controls.Add(this.label4);
            this.borderPanel5.Controls.Add(this.grayBalLock);
            this.borderPanel5.CornerRadius = 0;
            this.borderPanel5.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel5.Name = "borderPanel5";
            // 
            // graysDEDial
            // 
            resources.ApplyResources(this.graysDEDial, "graysDEDial");
            this.graysDEDial.DecimalPlaces = 2;
            this.graysDEDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.graysDEDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.graysDEDial.Name = "graysDEDial";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Name = "label4";
            // 
            // grayBalLock
            // 
            resources.ApplyResources(this.grayBalLock, "grayBalLock");
            this.grayBalLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grayBalLock.Name = "grayBalLock";
            this.grayBalLock.UseVisualStyleBackColor = true;
            // 
            // borderPanel3
            // 
            resources.ApplyResources(this.borderPanel3, "borderPanel3");
            this.borderPanel3.BackColor = System.Drawing.Color.White;
            this.borderPanel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.borderPanel3.Controls.Add(this.overprintsDEDial);
            this.borderPanel3.Controls.Add(this.label11);
            this.borderPanel3.Controls.Add(this.overprintsTrapDial);
            this.borderPanel3.Controls.Add(this.label13);
            this.borderPanel3.Controls.Add(this.label19);
            this.borderPanel3.Controls.Add(this.overprintsLock);
            this.borderPanel3.CornerRadius = 0;
            this.borderPanel3.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel3.Name = "borderPanel3";
            // 
            // overprintsDEDial
            // 
            resources.ApplyResources(this.overprintsDEDial, "overprintsDEDial");
            this.overprintsDEDial.DecimalPlaces = 2;
            this.overprintsDEDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.overprintsDEDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.overprintsDEDial.Name = "overprintsDEDial";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // overprintsTrapDial
            // 
            resources.ApplyResources(this.overprintsTrapDial, "overprintsTrapDial");
            this.overprintsTrapDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.overprintsTrapDial.Name = "overprintsTrapDial";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Name = "label19";
            // 
            // overprintsLock
            // 
            resources.ApplyResources(this.overprintsLock, "overprintsLock");
            this.overprintsLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.overprintsLock.Name = "overprintsLock";
            this.overprintsLock.UseVisualStyleBackColor = true;
            this.overprintsLock.CheckedChanged += new System.EventHandler(this.overprintsLock_CheckedChanged);
            // 
            // borderPanel2
            // 
            resources.ApplyResources(this.borderPanel2, "borderPanel2");
            this.borderPanel2.BackColor = System.Drawing.Color.White;
            this.borderPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.borderPanel2.Controls.Add(this.tintsTVI25Dial);
            this.borderPanel2.Controls.Add(this.label7);
            this.borderPanel2.Controls.Add(this.tintsTVI50Dial);
            this.borderPanel2.Controls.Add(this.tintsTVI75Dial);
            this.borderPanel2.Controls.Add(this.label6);
            this.borderPanel2.Controls.Add(this.label9);
            this.borderPanel2.Controls.Add(this.tintsLock);
            this.borderPanel2.Controls.Add(this.label5);
            this.borderPanel2.Controls.Add(this.label18);
            this.borderPanel2.Controls.Add(this.label14);
            this.borderPanel2.Controls.Add(this.tintMTSDial);
            this.borderPanel2.CornerRadius = 0;
            this.borderPanel2.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel2.Name = "borderPanel2";
            // 
            // tintsTVI25Dial
            // 
            resources.ApplyResources(this.tintsTVI25Dial, "tintsTVI25Dial");
            this.tintsTVI25Dial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintsTVI25Dial.Name = "tintsTVI25Dial";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tintsTVI50Dial
            // 
            resources.ApplyResources(this.tintsTVI50Dial, "tintsTVI50Dial");
            this.tintsTVI50Dial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintsTVI50Dial.Name = "tintsTVI50Dial";
            // 
            // tintsTVI75Dial
            // 
            resources.ApplyResources(this.tintsTVI75Dial, "tintsTVI75Dial");
            this.tintsTVI75Dial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintsTVI75Dial.Name = "tintsTVI75Dial";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tintsLock
            // 
            resources.ApplyResources(this.tintsLock, "tintsLock");
            this.tintsLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tintsLock.Name = "tintsLock";
            this.tintsLock.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Name = "label18";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // tintMTSDial
            // 
            resources.ApplyResources(this.tintMTSDial, "tintMTSDial");
            this.tintMTSDial.DecimalPlaces = 1;
            this.tintMTSDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.tintMTSDial.Name = "tintMTSDial";
            // 
            // borderPanel1
            // 
            resources.ApplyResources(this.borderPanel1, "borderPanel1");
            this.borderPanel1.BackColor = System.Drawing.Color.White;
            this.borderPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.borderPanel1.Controls.Add(this.spotsLabel);
            this.borderPanel1.Controls.Add(this.processLabel);
            this.borderPanel1.Controls.Add(this.spotSolidsDDDial);
            this.borderPanel1.Controls.Add(this.label29);
            this.borderPanel1.Controls.Add(this.label31);
            this.borderPanel1.Controls.Add(this.spotSolidsDEDial);
            this.borderPanel1.Controls.Add(this.processSolidsDDDial);
            this.borderPanel1.Controls.Add(this.label3);
            this.borderPanel1.Controls.Add(this.label2);
            this.borderPanel1.Controls.Add(this.processSolidsDEDial);
            this.borderPanel1.Controls.Add(this.solidsLock);
            this.borderPanel1.CornerRadius = 0;
            this.borderPanel1.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel1.Name = "borderPanel1";
            // 
            // spotsLabel
            // 
            resources.ApplyResources(this.spotsLabel, "spotsLabel");
            this.spotsLabel.ForeColor = System.Drawing.Color.Black;
            this.spotsLabel.Name = "spotsLabel";
            // 
            // processLabel
            // 
            resources.ApplyResources(this.processLabel, "processLabel");
            this.processLabel.ForeColor = System.Drawing.Color.Black;
            this.processLabel.Name = "processLabel";
            // 
            // spotSolidsDDDial
            // 
            resources.ApplyResources(this.spotSolidsDDDial, "spotSolidsDDDial");
            this.spotSolidsDDDial.DecimalPlaces = 2;
            this.spotSolidsDDDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotSolidsDDDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spotSolidsDDDial.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            131072});
            this.spotSolidsDDDial.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            -2147352576});
            this.spotSolidsDDDial.Name = "spotSolidsDDDial";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // spotSolidsDEDial
            // 
            resources.ApplyResources(this.spotSolidsDEDial, "spotSolidsDEDial");
            this.spotSolidsDEDial.DecimalPlaces = 2;
            this.spotSolidsDEDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.spotSolidsDEDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spotSolidsDEDial.Name = "spotSolidsDEDial";
            // 
            // processSolidsDDDial
            // 
            resources.ApplyResources(this.processSolidsDDDial, "processSolidsDDDial");
            this.processSolidsDDDial.DecimalPlaces = 2;
            this.processSolidsDDDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.processSolidsDDDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.processSolidsDDDial.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            131072});
            this.processSolidsDDDial.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            -2147352576});
            this.processSolidsDDDial.Name = "processSolidsDDDial";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // processSolidsDEDial
            // 
            resources.ApplyResources(this.processSolidsDEDial, "processSolidsDEDial");
            this.processSolidsDEDial.DecimalPlaces = 2;
            this.processSolidsDEDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.processSolidsDEDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.processSolidsDEDial.Name = "processSolidsDEDial";
            // 
            // solidsLock
            // 
            resources.ApplyResources(this.solidsLock, "solidsLock");
            this.solidsLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solidsLock.Name = "solidsLock";
            this.solidsLock.UseVisualStyleBackColor = true;
            // 
            // borderPanel4
            // 
            resources.ApplyResources(this.borderPanel4, "borderPanel4");
            this.borderPanel4.BackColor = System.Drawing.Color.White;
            this.borderPanel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.borderPanel4.Controls.Add(this.defaultToleranceTypeLabel);
            this.borderPanel4.Controls.Add(this.substrateDLDial);
            this.borderPanel4.Controls.Add(this.substrateDEDial);
            this.borderPanel4.Controls.Add(this.subDeltaTypeComboBox);
            this.borderPanel4.Controls.Add(this.label1);
            this.borderPanel4.Controls.Add(this.substrateDADial);
            this.borderPanel4.Controls.Add(this.substrateLock);
            this.borderPanel4.Controls.Add(this.substrateDBDial);
            this.borderPanel4.Controls.Add(this.label8);
            this.borderPanel4.Controls.Add(this.label15);
            this.borderPanel4.CornerRadius = 0;
            this.borderPanel4.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel4.Name = "borderPanel4";
            // 
            // defaultToleranceTypeLabel
            // 
            resources.ApplyResources(this.defaultToleranceTypeLabel, "defaultToleranceTypeLabel");
            this.defaultToleranceTypeLabel.Name = "defaultToleranceTypeLabel";
            // 
            // substrateDLDial
            // 
            resources.ApplyResources(this.substrateDLDial, "substrateDLDial");
            this.substrateDLDial.DecimalPlaces = 2;
            this.substrateDLDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.substrateDLDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.substrateDLDial.Name = "substrateDLDial";
            // 
            // substrateDEDial
            // 
            resources.ApplyResources(this.substrateDEDial, "substrateDEDial");
            this.substrateDEDial.DecimalPlaces = 2;
            this.substrateDEDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.substrateDEDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.substrateDEDial.Name = "substrateDEDial";
            // 
            // subDeltaTypeComboBox
            // 
            resources.ApplyResources(this.subDeltaTypeComboBox, "subDeltaTypeComboBox");
            this.subDeltaTypeComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.subDeltaTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subDeltaTypeComboBox.FormattingEnabled = true;
            this.subDeltaTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("subDeltaTypeComboBox.Items"),
            resources.GetString("subDeltaTypeComboBox.Items1")});
            this.subDeltaTypeComboBox.Name = "subDeltaTypeComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // substrateDADial
            // 
            resources.ApplyResources(this.substrateDADial, "substrateDADial");
            this.substrateDADial.DecimalPlaces = 2;
            this.substrateDADial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.substrateDADial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.substrateDADial.Name = "substrateDADial";
            // 
            // substrateLock
            // 
            resources.ApplyResources(this.substrateLock, "substrateLock");
            this.substrateLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.substrateLock.Name = "substrateLock";
            this.substrateLock.UseVisualStyleBackColor = true;
            // 
            // substrateDBDial
            // 
            resources.ApplyResources(this.substrateDBDial, "substrateDBDial");
            this.substrateDBDial.DecimalPlaces = 2;
            this.substrateDBDial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.substrateDBDial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.substrateDBDial.Name = "substrateDBDial";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // borderPanel8
            // 
            resources.ApplyResources(this.borderPanel8, "borderPanel8");
            this.borderPanel8.BackColor = System.Drawing.Color.White;
            this.borderPanel8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.borderPanel8.Controls.Add(this.colorStandardsDEDial);
            this.borderPanel8.Controls.Add(this.label32);
            this.borderPanel8.Controls.Add(this.colorStandardsLabel);
            this.borderPanel8.Controls.Add(this.colorStandardsLock);
            this.borderPanel8.CornerRadius = 0;
            this.borderPanel8.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel8.Name = "borderPanel8";
            // 
            // colorStandardsDEDial
            // 
            resources.ApplyResources(this.colorStandardsDEDial, "colorStandardsDEDial");
            this.colorStandardsDEDial.DecimalPlaces = 2;
            this.colorStandardsDEDial.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.colorStandardsDEDial.Name = "colorStandardsDEDial";
            this.colorStandardsDEDial.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // colorStandardsLabel
            // 
            resources.ApplyResources(this.colorStandardsLabel, "colorStandardsLabel");
            this.colorStandardsLabel.ForeColor = System.Drawing.Color.Black;
            this.colorStandardsLabel.Name = "colorStandardsLabel";
            // 
            // colorStandardsLock
            // 
            resources.ApplyResources(this.colorStandardsLock, "colorStandardsLock");
            this.colorStandardsLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.colorStandardsLock.Name = "colorStandardsLock";
            this.colorStandardsLock.UseVisualStyleBackColor = true;
            // 
            // AdminTolerancesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.borderPanel8);
            this.Controls.Add(this.borderPanel7);
            this.Controls.Add(this.borderPanel6);
            this.Controls.Add(this.borderPanel5);
            this.Controls.Add(this.borderPanel3);
            this.Controls.Add(this.borderPanel2);
            this.Controls.Add(this.borderPanel1);
            this.Controls.Add(this.restoreButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.borderPanel4);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminTolerancesDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AdminTolerancesDlg_Load);
            this.borderPanel7.ResumeLayout(false);
            this.borderPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.warningThresholdDial)).EndInit();
            this.borderPanel6.ResumeLayout(false);
            this.borderPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.g7_k_max_dL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_cmy_max_dL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_k_avg_dL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_cmy_avg_dL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_cmy_max_dCh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.g7_cmy_avg_dCh)).EndInit();
            this.borderPanel5.ResumeLayout(false);
            this.borderPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graysDEDial)).EndInit();
            this.borderPanel3.ResumeLayout(false);
            this.borderPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overprintsDEDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overprintsTrapDial)).EndInit();
            this.borderPanel2.ResumeLayout(false);
            this.borderPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tintsTVI25Dial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tintsTVI50Dial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tintsTVI75Dial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tintMTSDial)).EndInit();
            this.borderPanel1.ResumeLayout(false);
            this.borderPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotSolidsDDDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotSolidsDEDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.processSolidsDDDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.processSolidsDEDial)).EndInit();
            this.borderPanel4.ResumeLayout(false);
            this.borderPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.substrateDLDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.substrateDEDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.substrateDADial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.substrateDBDial)).EndInit();
            this.borderPanel8.ResumeLayout(false);
            this.borderPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorStandardsDEDial)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown substrateDEDial;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown graysDEDial;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown overprintsDEDial;
        private System.Windows.Forms.NumericUpDown overprintsTrapDial;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown processSolidsDEDial;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown tintsTVI25Dial;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown tintsTVI75Dial;
        private System.Windows.Forms.NumericUpDown tintsTVI50Dial;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown processSolidsDDDial;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button restoreButton;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown tintMTSDial;
        private System.Windows.Forms.NumericUpDown substrateDADial;
        private System.Windows.Forms.NumericUpDown substrateDBDial;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown substrateDLDial;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox substrateLock;
        private System.Windows.Forms.CheckBox grayBalLock;
        private System.Windows.Forms.CheckBox overprintsLock;
        private System.Windows.Forms.CheckBox tintsLock;
        private System.Windows.Forms.CheckBox solidsLock;
        private BorderPanel borderPanel1;
        private BorderPanel borderPanel2;
        private BorderPanel borderPanel3;
        private BorderPanel borderPanel4;
        private BorderPanel borderPanel5;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown g7_k_max_dL;
        private System.Windows.Forms.NumericUpDown g7_k_avg_dL;
        private System.Windows.Forms.NumericUpDown g7_cmy_max_dL;
        private System.Windows.Forms.NumericUpDown g7_cmy_avg_dL;
        private System.Windows.Forms.NumericUpDown g7_cmy_max_dCh;
        private System.Windows.Forms.NumericUpDown g7_cmy_avg_dCh;
        private System.Windows.Forms.Label label21;
        private BorderPanel borderPanel6;
        private System.Windows.Forms.CheckBox g7Lock;
        private System.Windows.Forms.CheckBox warningThresholdOn;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown warningThresholdDial;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox warningThresholdLock;
        private BorderPanel borderPanel7;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label defaultToleranceTypeLabel;
        private System.Windows.Forms.ComboBox subDeltaTypeComboBox;
        private BorderPanel borderPanel8;
        private System.Windows.Forms.NumericUpDown colorStandardsDEDial;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label colorStandardsLabel;
        private System.Windows.Forms.CheckBox colorStandardsLock;
        private System.Windows.Forms.Label spotsLabel;
        private System.Windows.Forms.Label processLabel;
        private System.Windows.Forms.NumericUpDown spotSolidsDDDial;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown spotSolidsDEDial;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
    }
}
