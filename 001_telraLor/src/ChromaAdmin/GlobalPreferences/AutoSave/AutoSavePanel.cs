/*
 * A settings panel that pairs a checkbox turning job auto-save on or off with an AutoSaveInterval
 * control. The checkbox state flows through JobAutoSaveEnabled, which disables the interval picker
 * when auto-save is off and raises EnableJobAutoSaveChanged. Interval changes from the child
 * control are re-raised as JobAutoSaveIntervalChanged, with this panel as the sender.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace telraLor.ChromaAdmin.GlobalPreferences.AutoSave {
	public class AutoSavePanel : UserControl {
		private AutoSaveInterval autoSaveInterval1;
		private CheckBox enableJobAutoSaveCheckbox;
		private FlowLayoutPanel flowLayoutPanel1;

		public event EventHandler<bool> EnableJobAutoSaveChanged;
		public event EventHandler<TimeSpan> JobAutoSaveIntervalChanged;

		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[Category("Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public bool JobAutoSaveEnabled {
			get => enableJobAutoSaveCheckbox.Checked;
			set {
				// If Checked actually changes, the CheckedChanged handler re-enters this setter.
				// On that second pass Checked already holds the value, so no further
				// CheckedChanged is raised and the nesting stops after one level.
				enableJobAutoSaveCheckbox.Checked = value;
				autoSaveInterval1.Enabled = value;
				EnableJobAutoSaveChanged?.Invoke(this, value);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[Category("Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("00:05:00")]
		public TimeSpan JobAutoSaveInterval {
			get => autoSaveInterval1.Interval;
			// The child control's 1 to 60 minute range applies here too.
			set => autoSaveInterval1.Interval = value;
		}


		private System.ComponentModel.IContainer components = null;

		public AutoSavePanel() {
			InitializeComponent();

			// This runs before the CheckedChanged handler is attached, so the interval control's
			// Enabled state matches the checkbox's initial state from the start.
			JobAutoSaveEnabled = enableJobAutoSaveCheckbox.Checked;

			autoSaveInterval1.IntervalChanged += (sender, e) => {
				JobAutoSaveIntervalChanged?.Invoke(this, e);
			};

			// A user toggle is routed through the property setter, so the interval control is
			// enabled or disabled and EnableJobAutoSaveChanged is raised.
			enableJobAutoSaveCheckbox.CheckedChanged += (sender, e) => JobAutoSaveEnabled = enableJobAutoSaveCheckbox.Checked;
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoSavePanel));
			this.enableJobAutoSaveCheckbox = new System.Windows.Forms.CheckBox();
			this.autoSaveInterval1 = new telraLor.ChromaAdmin.GlobalPreferences.AutoSave.AutoSaveInterval();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// enableJobAutoSaveCheckbox
			// 
			resources.ApplyResources(this.enableJobAutoSaveCheckbox, "enableJobAutoSaveCheckbox");
			this.enableJobAutoSaveCheckbox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.enableJobAutoSaveCheckbox.Name = "enableJobAutoSaveCheckbox";
			this.enableJobAutoSaveCheckbox.UseVisualStyleBackColor = true;
			// 
			// autoSaveInterval1
			// 
			resources.ApplyResources(this.autoSaveInterval1, "autoSaveInterval1");
			this.autoSaveInterval1.BackColor = System.Drawing.Color.Transparent;
			this.autoSaveInterval1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.autoSaveInterval1.Interval = System.TimeSpan.Parse("00:05:00");
			this.autoSaveInterval1.Name = "autoSaveInterval1";
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel1.Controls.Add(this.enableJobAutoSaveCheckbox);
			this.flowLayoutPanel1.Controls.Add(this.autoSaveInterval1);
			this.flowLayoutPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// AutoSavePanel
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Name = "AutoSavePanel";
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
