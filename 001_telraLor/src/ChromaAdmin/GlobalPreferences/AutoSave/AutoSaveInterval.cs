/*
 * A user control that picks the auto-save interval from a NumericUpDown, reading its value as
 * minutes within 1 to 60. It exposes that value as a TimeSpan through Interval and re-raises each
 * change of the value as IntervalChanged, carrying the new TimeSpan.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace telraLor.ChromaAdmin.GlobalPreferences.AutoSave {
	public class AutoSaveInterval : UserControl {
		private NumericUpDown spanPicker;
		private Label spanTypeLabel;
		private Label minutesLabel;
		private NumericUpDown minutesNumericUpDown;
		private Label autoSaveLabel;

		public event EventHandler<TimeSpan> IntervalChanged;

		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[Category("Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("00:05:00")]
		public TimeSpan Interval {
			// The picker's value is minutes, so a value of 5 gives 00:05:00.
			get => TimeSpan.FromMinutes((double)spanPicker.Value);
			// A span outside the picker's 1 to 60 range makes NumericUpDown throw
			// ArgumentOutOfRangeException; for example, two hours is 120 minutes and is rejected.
			set => spanPicker.Value = (decimal)value.TotalMinutes;
		}


		private System.ComponentModel.IContainer components = null;

		public AutoSaveInterval() {
			InitializeComponent();

			// The handler is attached after InitializeComponent, so the designer's initial value
			// of 5 raises no event. Later changes are reported, including those made through the
			// Interval setter.
			spanPicker.ValueChanged += (sender, e) => {
				IntervalChanged?.Invoke(this, Interval);
			};
		}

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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoSaveInterval));
			this.spanTypeLabel = new System.Windows.Forms.Label();
			this.spanPicker = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.spanPicker)).BeginInit();
			this.SuspendLayout();
			// 
			// spanTypeLabel
			// 
			resources.ApplyResources(this.spanTypeLabel, "spanTypeLabel");
			this.spanTypeLabel.Name = "spanTypeLabel";
			// 
			// spanPicker
			// 
			resources.ApplyResources(this.spanPicker, "spanPicker");
			this.spanPicker.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.spanPicker.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spanPicker.Name = "spanPicker";
			this.spanPicker.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// AutoSaveInterval
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.spanTypeLabel);
			this.Controls.Add(this.spanPicker);
			this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.Name = "AutoSaveInterval";
			((System.ComponentModel.ISupportInitialize)(this.spanPicker)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
