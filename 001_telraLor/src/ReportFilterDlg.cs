/*
 * A modal dialog of checkboxes that picks which report sections to include. The constructor checks
 * every checkbox and gives the filterable ones numeric tags. Setting AccountPreferences restores
 * saved states by matching each tag's text to a setting name, then turns off any group header
 * whose children are all off. Header clicks copy the header's state onto its children and enable
 * or disable them. FilterList reads the tagged states back, keyed by tag text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;
namespace telraLor
{
	public class ReportFilterDlg : Form
	{
		private AccountPreferences _accountPreferences;
		private System.Windows.Forms.CheckBox rollNumberCheckbox;
		private System.Windows.Forms.CheckBox rollDescriptionCheckbox;
		private Button okButton;
		private Button cancelButton;
		private Label label22;
		private CheckBox jobInfoCheckBox;
		private CheckBox measDotAreaCheckBox;
		private CheckBox tgtDECheckBox;
		private CheckBox tgtLabCheckBox;
		private CheckBox measDensityCheckBox;
		private CheckBox measLabCheckBox;
		private CheckBox measDECheckBox;
		private CheckBox measDDCheckBox;
		private CheckBox measDotGainCheckBox;
		private CheckBox spectralCheckBox;
		private CheckBox tgtDensityCheckBox;
		private CheckBox detailedCheckBox;
		private CheckBox targetCheckBox;
		private CheckBox measCheckBox;
		private System.ComponentModel.IContainer components = null;
		 
		public AccountPreferences AccountPreferences
		{
			get { return _accountPreferences; }
			set
			{
				_accountPreferences = value;

				// Restoring needs at least one saved setting; otherwise every box keeps the
				// checked default set in the constructor.
				if (_accountPreferences != null && _accountPreferences.ReportFilterSettings != null && _accountPreferences.ReportFilterSettings.Count >= 1)
				{
					foreach (var control in Controls)
					{
						if (control is CheckBox checkBox)
						{
							if (checkBox.Tag != null)
							{
								string controlName = checkBox.Tag.ToString();
								// Tags are boxed ints, so tgtDECheckBox (tag 5) matches a setting
								// named "5". The comparison is case-sensitive, and with duplicate
								// names the first one wins.
								var fieldSetting = _accountPreferences.ReportFilterSettings.FirstOrDefault(r => r.Name.Equals(controlName));
								if (fieldSetting != null)
									checkBox.Checked = fieldSetting.Value;
							}
						}
					}
					// Runs after all boxes are restored, so each header reflects its children's
					// final states.
					CheckTargetCheckBox();
					CheckMeasCheckBox();
				}
			}
		}

		private System.Windows.Forms.CheckBox notesCheckBox;
		private Panel panel1;

		public ReportFilterDlg()
		{
			InitializeComponent();
			// Every checkbox, headers included, starts checked. This runs before the Click
			// handlers are attached, so nothing cascades here.
			foreach (Control c in Controls)
			{
				if (c is CheckBox)
				{
					CheckBox chkBox = c as CheckBox;
					chkBox.Checked = true;
				}
			}
			jobInfoCheckBox.Click += jobInfoCheckBox_Click;
			detailedCheckBox.Click += detailedCheckBox_Click;
			targetCheckBox.Click += targetCheckBox_Click;
			measCheckBox.Click += measCheckBox_Click;

			// targetCheckBox and measCheckBox get no tag. They are left out of both restore and
			// FilterList, and their state is derived from their children.
			jobInfoCheckBox.Tag = 1;
			measDotAreaCheckBox.Tag = 3;
			tgtDECheckBox.Tag = 5;
			tgtLabCheckBox.Tag = 6;
			measDensityCheckBox.Tag = 8;
			measLabCheckBox.Tag = 10;
			measDECheckBox.Tag = 11;
			measDDCheckBox.Tag = 13;
			measDotGainCheckBox.Tag = 14;
			spectralCheckBox.Tag = 17;
			tgtDensityCheckBox.Tag = 20;
			detailedCheckBox.Tag = 23;
			notesCheckBox.Tag = 27;
			rollNumberCheckbox.Tag = 28;
			rollDescriptionCheckbox.Tag = 29;
		}

		/// <summary>
		/// Copies the detailed state onto the headers, spectral and notes, then runs both header
		/// handlers. Without those calls the child boxes would keep their old state.
		/// </summary>
		private void detailedCheckBox_Click(object sender, EventArgs e)
		{
			targetCheckBox.Enabled = detailedCheckBox.Checked;
			targetCheckBox.Checked = detailedCheckBox.Checked;
			measCheckBox.Enabled = detailedCheckBox.Checked; 
			measCheckBox.Checked = detailedCheckBox.Checked; 
			spectralCheckBox.Enabled = detailedCheckBox.Checked;
			spectralCheckBox.Checked = detailedCheckBox.Checked;
			notesCheckBox.Enabled = detailedCheckBox.Checked;
			notesCheckBox.Checked = detailedCheckBox.Checked;
			targetCheckBox_Click(sender, e);
			measCheckBox_Click(sender, e);
		}

		private void jobInfoCheckBox_Click(object sender, EventArgs e)
		{
		}

		private void measCheckBox_Click(object sender, EventArgs e)
		{
			measLabCheckBox.Enabled = measCheckBox.Checked;
			measLabCheckBox.Checked = measCheckBox.Checked;
			measDECheckBox.Enabled = measCheckBox.Checked;
			measDECheckBox.Checked = measCheckBox.Checked;
			measDensityCheckBox.Enabled = measCheckBox.Checked;
			measDensityCheckBox.Checked = measCheckBox.Checked;
			measDDCheckBox.Enabled = measCheckBox.Checked;
			measDDCheckBox.Checked = measCheckBox.Checked;
			measDotGainCheckBox.Enabled = measCheckBox.Checked;
			measDotGainCheckBox.Checked = measCheckBox.Checked;
			measDotAreaCheckBox.Enabled = measCheckBox.Checked;
			measDotAreaCheckBox.Checked = measCheckBox.Checked;
		}

		/// <summary>
		/// If all six measurement children are off, this unchecks the header and reruns its
		/// handler. That disables those children, and the method returns false.
		/// </summary>
		private bool CheckMeasCheckBox()
        {
			if (!measLabCheckBox.Checked && !measDECheckBox.Checked && !measDensityCheckBox.Checked && !measDDCheckBox.Checked && !measDotGainCheckBox.Checked && !measDotAreaCheckBox.Checked)
			{
				measCheckBox.Checked = false;
				measCheckBox_Click(null, null);
				return false;
			}

			return true;
		}

		private void targetCheckBox_Click(object sender, EventArgs e)
		{
			tgtLabCheckBox.Enabled = targetCheckBox.Checked;
			tgtLabCheckBox.Checked = targetCheckBox.Checked;
			tgtDECheckBox.Enabled = targetCheckBox.Checked;
			tgtDECheckBox.Checked = targetCheckBox.Checked;
			tgtDensityCheckBox.Enabled = targetCheckBox.Checked;
			tgtDensityCheckBox.Checked = targetCheckBox.Checked;
		}

		/// <summary>
		/// Same rule as CheckMeasCheckBox, applied to the three target children.
		/// </summary>
		private bool CheckTargetCheckBox()
        {
			if (!tgtLabCheckBox.Checked && !tgtDECheckBox.Checked && !tgtDensityCheckBox.Checked)
			{
				targetCheckBox.Checked = false;
				targetCheckBox_Click(null, null);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds a new dictionary on each read. ToDictionary would throw on duplicate tags, so the
		/// tags set in the constructor must stay distinct.
		/// </summary>
		public Dictionary<string, bool> FilterList => Controls.OfType<CheckBox>()
			.Where(cb => cb.Tag != null)
			.ToDictionary(cb => cb.Tag.ToString(), cb => cb.Checked);

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// OK and Cancel set DialogResult and serve as the form's accept and cancel buttons. Only
		/// these two buttons sit in panel1, so every checkbox is a direct child of the form.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportFilterDlg));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.label22 = new System.Windows.Forms.Label();
			this.jobInfoCheckBox = new System.Windows.Forms.CheckBox();
			this.measDotAreaCheckBox = new System.Windows.Forms.CheckBox();
			this.tgtDECheckBox = new System.Windows.Forms.CheckBox();
			this.tgtLabCheckBox = new System.Windows.Forms.CheckBox();
			this.measDensityCheckBox = new System.Windows.Forms.CheckBox();
			this.measLabCheckBox = new System.Windows.Forms.CheckBox();
			this.measDECheckBox = new System.Windows.Forms.CheckBox();
			this.measDDCheckBox = new System.Windows.Forms.CheckBox();
			this.measDotGainCheckBox = new System.Windows.Forms.CheckBox();
			this.spectralCheckBox = new System.Windows.Forms.CheckBox();
			this.tgtDensityCheckBox = new System.Windows.Forms.CheckBox();
			this.detailedCheckBox = new System.Windows.Forms.CheckBox();
			this.targetCheckBox = new System.Windows.Forms.CheckBox();
			this.measCheckBox = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.notesCheckBox = new System.Windows.Forms.CheckBox();
			this.rollNumberCheckbox = new System.Windows.Forms.CheckBox();
			this.rollDescriptionCheckbox = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// jobInfoCheckBox
			// 
			resources.ApplyResources(this.jobInfoCheckBox, "jobInfoCheckBox");
			this.jobInfoCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.jobInfoCheckBox.Name = "jobInfoCheckBox";
			this.jobInfoCheckBox.UseVisualStyleBackColor = true;
			// 
			// measDotAreaCheckBox
			// 
			resources.ApplyResources(this.measDotAreaCheckBox, "measDotAreaCheckBox");
			this.measDotAreaCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.measDotAreaCheckBox.Name = "measDotAreaCheckBox";
			this.measDotAreaCheckBox.UseVisualStyleBackColor = true;
			// 
			// tgtDECheckBox
			// 
			resources.ApplyResources(this.tgtDECheckBox, "tgtDECheckBox");
			this.tgtDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tgtDECheckBox.Name = "tgtDECheckBox";
			this.tgtDECheckBox.UseVisualStyleBackColor = true;
			// 
			// tgtLabCheckBox
			// 
			resources.ApplyResources(this.tgtLabCheckBox, "tgtLabCheckBox");
			this.tgtLabCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tgtLabCheckBox.Name = "tgtLabCheckBox";
			this.tgtLabCheckBox.UseVisualStyleBackColor = true;
			// 
			// measDensityCheckBox
			// 
			resources.ApplyResources(this.measDensityCheckBox, "measDensityCheckBox");
			this.measDensityCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.measDensityCheckBox.Name = "measDensityCheckBox";
			this.measDensityCheckBox.UseVisualStyleBackColor = true;
			// 
			// measLabCheckBox
			// 
			resources.ApplyResources(this.measLabCheckBox, "measLabCheckBox");
			this.measLabCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.measLabCheckBox.Name = "measLabCheckBox";
			this.measLabCheckBox.UseVisualStyleBackColor = true;
			// 
			// measDECheckBox
			// 
			resources.ApplyResources(this.measDECheckBox, "measDECheckBox");
			this.measDECheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.measDECheckBox.Name = "measDECheckBox";
			this.measDECheckBox.UseVisualStyleBackColor = true;
			// 
			// measDDCheckBox
			// 
			resources.ApplyResources(this.measDDCheckBox, "measDDCheckBox");
			this.measDDCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.measDDCheckBox.Name = "measDDCheckBox";
			this.measDDCheckBox.UseVisualStyleBackColor = true;
			// 
			// measDotGainCheckBox
			// 
			resources.ApplyResources(this.measDotGainCheckBox, "measDotGainCheckBox");
			this.measDotGainCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.measDotGainCheckBox.Name = "measDotGainCheckBox";
			this.measDotGainCheckBox.UseVisualStyleBackColor = true;
			// 
			// spectralCheckBox
			// 
			resources.ApplyResources(this.spectralCheckBox, "spectralCheckBox");
			this.spectralCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.spectralCheckBox.Name = "spectralCheckBox";
			this.spectralCheckBox.UseVisualStyleBackColor = true;
			// 
			// tgtDensityCheckBox
			// 
			resources.ApplyResources(this.tgtDensityCheckBox, "tgtDensityCheckBox");
			this.tgtDensityCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tgtDensityCheckBox.Name = "tgtDensityCheckBox";
			this.tgtDensityCheckBox.UseVisualStyleBackColor = true;
			// 
			// detailedCheckBox
			// 
			resources.ApplyResources(this.detailedCheckBox, "detailedCheckBox");
			this.detailedCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.detailedCheckBox.Name = "detailedCheckBox";
			this.detailedCheckBox.UseVisualStyleBackColor = true;
			// 
			// targetCheckBox
			// 
			resources.ApplyResources(this.targetCheckBox, "targetCheckBox");
			this.targetCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.targetCheckBox.Name = "targetCheckBox";
			this.targetCheckBox.UseVisualStyleBackColor = true;
			// 
			// measCheckBox
			// 
			resources.ApplyResources(this.measCheckBox, "measCheckBox");
			this.measCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.measCheckBox.Name = "measCheckBox";
			this.measCheckBox.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.panel1.Controls.Add(this.okButton);
			this.panel1.Controls.Add(this.cancelButton);
			this.panel1.Name = "panel1";
			// 
			// notesCheckBox
			// 
			resources.ApplyResources(this.notesCheckBox, "notesCheckBox");
			this.notesCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.notesCheckBox.Name = "notesCheckBox";
			this.notesCheckBox.UseVisualStyleBackColor = true;
			// 
			// rollNumberCheckbox
			// 
			resources.ApplyResources(this.rollNumberCheckbox, "rollNumberCheckbox");
			this.rollNumberCheckbox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rollNumberCheckbox.Name = "rollNumberCheckbox";
			this.rollNumberCheckbox.UseVisualStyleBackColor = true;
			// 
			// rollDescriptionCheckbox
			// 
			resources.ApplyResources(this.rollDescriptionCheckbox, "rollDescriptionCheckbox");
			this.rollDescriptionCheckbox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rollDescriptionCheckbox.Name = "rollDescriptionCheckbox";
			this.rollDescriptionCheckbox.UseVisualStyleBackColor = true;
			// 
			// ReportFilterDlg
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.rollDescriptionCheckbox);
			this.Controls.Add(this.rollNumberCheckbox);
			this.Controls.Add(this.notesCheckBox);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.measCheckBox);
			this.Controls.Add(this.targetCheckBox);
			this.Controls.Add(this.detailedCheckBox);
			this.Controls.Add(this.tgtDensityCheckBox);
			this.Controls.Add(this.spectralCheckBox);
			this.Controls.Add(this.measDotGainCheckBox);
			this.Controls.Add(this.measDDCheckBox);
			this.Controls.Add(this.measDECheckBox);
			this.Controls.Add(this.measLabCheckBox);
			this.Controls.Add(this.measDensityCheckBox);
			this.Controls.Add(this.tgtLabCheckBox);
			this.Controls.Add(this.tgtDECheckBox);
			this.Controls.Add(this.measDotAreaCheckBox);
			this.Controls.Add(this.jobInfoCheckBox);
			this.Controls.Add(this.label22);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReportFilterDlg";
			this.ShowIcon = false;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

    }
}
