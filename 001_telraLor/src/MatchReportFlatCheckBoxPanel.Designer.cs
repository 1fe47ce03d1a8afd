namespace telraLor
{
    partial class MatchReportFlatCheckBoxPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchReportFlatCheckBoxPanel));
            this.toComboBox2 = new System.Windows.Forms.ComboBox();
            this.fromComboBox2 = new System.Windows.Forms.ComboBox();
            this.scanNotes = new System.Windows.Forms.CheckBox();
            this.measInfoParent = new System.Windows.Forms.CheckBox();
            this.toLabel = new System.Windows.Forms.Label();
            this.toComboBox = new System.Windows.Forms.ComboBox();
            this.fromLabel = new System.Windows.Forms.Label();
            this.fromComboBox = new System.Windows.Forms.ComboBox();
            this.elementParent = new System.Windows.Forms.CheckBox();
            this.summaryParent = new System.Windows.Forms.CheckBox();
            this.logoLayoutComboBox = new System.Windows.Forms.ComboBox();
            this.logoBrowseButton = new System.Windows.Forms.Button();
            this.logoLabel = new System.Windows.Forms.Label();
            this.logoCheckBox = new System.Windows.Forms.CheckBox();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.scanComboBox = new System.Windows.Forms.ComboBox();
            this.checkPanel = new System.Windows.Forms.Panel();
            this.genInfoParent = new System.Windows.Forms.CheckBox();
            this.seperatorLine2 = new telraLor.SeperatorLine();
            this.seperatorLine1 = new telraLor.SeperatorLine();
            this.checkPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toComboBox2
            // 
            resources.ApplyResources(this.toComboBox2, "toComboBox2");
            this.toComboBox2.BackColor = System.Drawing.Color.White;
            this.toComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toComboBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.toComboBox2.FormattingEnabled = true;
            this.toComboBox2.Name = "toComboBox2";
            // 
            // fromComboBox2
            // 
            resources.ApplyResources(this.fromComboBox2, "fromComboBox2");
            this.fromComboBox2.BackColor = System.Drawing.Color.White;
            this.fromComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fromComboBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.fromComboBox2.FormattingEnabled = true;
            this.fromComboBox2.Name = "fromComboBox2";
            // 
            // scanNotes
            // 
            resources.ApplyResources(this.scanNotes, "scanNotes");
            this.scanNotes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.scanNotes.ForeColor = System.Drawing.Color.Black;
            this.scanNotes.Name = "scanNotes";
            this.scanNotes.UseVisualStyleBackColor = true;
            // 
            // measInfoParent
            // 
            resources.ApplyResources(this.measInfoParent, "measInfoParent");
            this.measInfoParent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measInfoParent.ForeColor = System.Drawing.Color.Black;
            this.measInfoParent.Name = "measInfoParent";
            this.measInfoParent.UseVisualStyleBackColor = true;
            // 
            // toLabel
            // 
            resources.ApplyResources(this.toLabel, "toLabel");
            this.toLabel.ForeColor = System.Drawing.Color.Black;
            this.toLabel.Name = "toLabel";
            // 
            // toComboBox
            // 
            resources.ApplyResources(this.toComboBox, "toComboBox");
            this.toComboBox.BackColor = System.Drawing.Color.White;
            this.toComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toComboBox.FormattingEnabled = true;
            this.toComboBox.Name = "toComboBox";
            // 
            // fromLabel
            // 
            resources.ApplyResources(this.fromLabel, "fromLabel");
            this.fromLabel.ForeColor = System.Drawing.Color.Black;
            this.fromLabel.Name = "fromLabel";
            // 
            // fromComboBox
            // 
            resources.ApplyResources(this.fromComboBox, "fromComboBox");
            this.fromComboBox.BackColor = System.Drawing.Color.White;
            this.fromComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fromComboBox.FormattingEnabled = true;
            this.fromComboBox.Name = "fromComboBox";
            // 
            // elementParent
            // 
            resources.ApplyResources(this.elementParent, "elementParent");
            this.elementParent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.elementParent.ForeColor = System.Drawing.Color.Black;
            this.elementParent.Name = "elementParent";
            this.elementParent.UseVisualStyleBackColor = true;
            // 
            // summaryParent
            // 
            resources.ApplyResources(this.summaryParent, "summaryParent");
            this.summaryParent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.summaryParent.ForeColor = System.Drawing.Color.Black;
            this.summaryParent.Name = "summaryParent";
            this.summaryParent.UseVisualStyleBackColor = true;
            // 
            // logoLayoutComboBox
            // 
            resources.ApplyResources(this.logoLayoutComboBox, "logoLayoutComboBox");
            this.logoLayoutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.logoLayoutComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.logoLayoutComboBox.FormattingEnabled = true;
            this.logoLayoutComboBox.Items.AddRange(new object[] {
            resources.GetString("logoLayoutComboBox.Items"),
            resources.GetString("logoLayoutComboBox.Items1"),
            resources.GetString("logoLayoutComboBox.Items2")});
            this.logoLayoutComboBox.Name = "logoLayoutComboBox";
            // 
            // logoBrowseButton
            // 
            resources.ApplyResources(this.logoBrowseButton, "logoBrowseButton");
            this.logoBrowseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logoBrowseButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.logoBrowseButton.FlatAppearance.BorderSize = 0;
            this.logoBrowseButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.logoBrowseButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.logoBrowseButton.Name = "logoBrowseButton";
            this.logoBrowseButton.TabStop = false;
            this.logoBrowseButton.UseVisualStyleBackColor = true;
            // 
            // logoLabel
            // 
            resources.ApplyResources(this.logoLabel, "logoLabel");
            this.logoLabel.AutoEllipsis = true;
            this.logoLabel.BackColor = System.Drawing.Color.Transparent;
            this.logoLabel.ForeColor = System.Drawing.Color.Gray;
            this.logoLabel.Name = "logoLabel";
            // 
            // logoCheckBox
            // 
            resources.ApplyResources(this.logoCheckBox, "logoCheckBox");
            this.logoCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logoCheckBox.ForeColor = System.Drawing.Color.Black;
            this.logoCheckBox.Name = "logoCheckBox";
            this.logoCheckBox.UseVisualStyleBackColor = true;
            // 
            // typeComboBox
            // 
            resources.ApplyResources(this.typeComboBox, "typeComboBox");
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Items.AddRange(new object[] {
            resources.GetString("typeComboBox.Items"),
            resources.GetString("typeComboBox.Items1"),
            resources.GetString("typeComboBox.Items2"),
            resources.GetString("typeComboBox.Items3")});
            this.typeComboBox.Name = "typeComboBox";
            // 
            // scanComboBox
            // 
            resources.ApplyResources(this.scanComboBox, "scanComboBox");
            this.scanComboBox.BackColor = System.Drawing.Color.White;
            this.scanComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scanComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.scanComboBox.FormattingEnabled = true;
            this.scanComboBox.Name = "scanComboBox";
            // 
            // checkPanel
            // 
            resources.ApplyResources(this.checkPanel, "checkPanel");
            this.checkPanel.Controls.Add(this.genInfoParent);
            this.checkPanel.Controls.Add(this.summaryParent);
            this.checkPanel.Controls.Add(this.elementParent);
            this.checkPanel.Controls.Add(this.measInfoParent);
            this.checkPanel.Controls.Add(this.scanNotes);
            this.checkPanel.Controls.Add(this.logoCheckBox);
            this.checkPanel.Controls.Add(this.logoLabel);
            this.checkPanel.Controls.Add(this.logoLayoutComboBox);
            this.checkPanel.Controls.Add(this.logoBrowseButton);
            this.checkPanel.Controls.Add(this.seperatorLine2);
            this.checkPanel.Name = "checkPanel";
            // 
            // genInfoParent
            // 
            resources.ApplyResources(this.genInfoParent, "genInfoParent");
            this.genInfoParent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.genInfoParent.ForeColor = System.Drawing.Color.Black;
            this.genInfoParent.Name = "genInfoParent";
            this.genInfoParent.UseVisualStyleBackColor = true;
            // 
            // seperatorLine2
            // 
            resources.ApplyResources(this.seperatorLine2, "seperatorLine2");
            this.seperatorLine2.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.seperatorLine2.IsVertical = false;
            this.seperatorLine2.Name = "seperatorLine2";
            // 
            // seperatorLine1
            // 
            resources.ApplyResources(this.seperatorLine1, "seperatorLine1");
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.seperatorLine1.IsVertical = false;
            this.seperatorLine1.Name = "seperatorLine1";
            // 
            // MatchReportFlatCheckBoxPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.seperatorLine1);
            this.Controls.Add(this.checkPanel);
            this.Controls.Add(this.toComboBox2);
            this.Controls.Add(this.fromComboBox2);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.toComboBox);
            this.Controls.Add(this.fromLabel);
            this.Controls.Add(this.fromComboBox);
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.scanComboBox);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "MatchReportFlatCheckBoxPanel";
            this.checkPanel.ResumeLayout(false);
            this.checkPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ComboBox toComboBox2;
        private System.Windows.Forms.ComboBox fromComboBox2;
        private System.Windows.Forms.CheckBox scanNotes;
        private System.Windows.Forms.CheckBox measInfoParent;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.ComboBox toComboBox;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.ComboBox fromComboBox;
        private System.Windows.Forms.CheckBox elementParent;
        private System.Windows.Forms.CheckBox summaryParent;
        private System.Windows.Forms.ComboBox logoLayoutComboBox;
        private System.Windows.Forms.Button logoBrowseButton;
        private System.Windows.Forms.Label logoLabel;
        private System.Windows.Forms.CheckBox logoCheckBox;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.ComboBox scanComboBox;
        private System.Windows.Forms.Panel checkPanel;
        private SeperatorLine seperatorLine2;
        private SeperatorLine seperatorLine1;
        private System.Windows.Forms.CheckBox genInfoParent;
    }
}
