/*
 * Collects cyan, magenta and yellow percentages for four gray-balance rows (100, 75, 50 and 25
 * percent CMY) in a Windows Forms panel. InitializeComponent builds the labels and twelve numeric
 * inputs, and the constructor then hooks each input's focus event so its whole text is selected.
 * Each Enable property shows or hides one row and stores the flag that AnyEnabled reads. Each CMY
 * property returns its row's values divided by 100.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalterix.CommonControls.OpenColor
{
    public class OpenColorGraybalanceInputPanel : UserControl
    {
        /// <summary>
        /// These flags start false while every row starts visible, so AnyEnabled is true only after
        /// a setter has assigned true.
        /// </summary>
        private bool _enable100;
        private bool _enable75;
        private bool _enable50;
        private bool _enable25;
        private IContainer components;
        private Label cmy100Label;
        private Label cmy75Label;
        private Label cmy50Label;
        private Label cmy25Label;
        private NumericUpDown y25NumericUpDown;
        private NumericUpDown m25NumericUpDown;
        private NumericUpDown c25NumericUpDown;
        private NumericUpDown c100NumericUpDown;
        private NumericUpDown m100NumericUpDown;
        private NumericUpDown y100NumericUpDown;
        private NumericUpDown y75NumericUpDown;
        private NumericUpDown c75NumericUpDown;
        private NumericUpDown m75NumericUpDown;
        private NumericUpDown c50NumericUpDown;
        private NumericUpDown m50NumericUpDown;
        private NumericUpDown y50NumericUpDown;
        private Label percentMLabel;
        private Label percentYLabel;
        private Label percentCLabel;

        public OpenColorGraybalanceInputPanel()
        {
            InitializeComponent();

            // This runs after InitializeComponent so the inputs are already in Controls; only
            // direct children are scanned, and that covers all twelve inputs.
            foreach (Control c in Controls)
            {
                if (c is NumericUpDown)
                {
                    c.GotFocus += new EventHandler(Ctrl_GotFocus);
                }
            }
        }

        private void Ctrl_GotFocus(object sender, EventArgs e)
        {
            NumericUpDown item = sender as NumericUpDown;

            // With DecimalPlaces at 2 the shown text matches this format, e.g. 75 gives "75.00" of
            // length 5, so the whole entry is selected and typing replaces it.
            string text = item.Value.ToString("F2");

            item.Select(0, text.Length);
        }

        public bool Enable100
        {
            get => _enable100;
            set
            {
                // Only visibility changes here; a hidden row's values can still be read through
                // CMY100.
                this._enable100 = value;
                this.cmy100Label.Visible = value;
                this.c100NumericUpDown.Visible = value;
                this.m100NumericUpDown.Visible = value;
                this.y100NumericUpDown.Visible = value;
            }
        }

        public bool Enable75
        {
            get => _enable75;
            set
            {
                this._enable75 = value;
                this.cmy75Label.Visible = value;
                this.c75NumericUpDown.Visible = value;
                this.m75NumericUpDown.Visible = value;
                this.y75NumericUpDown.Visible = value;
            }
        }

        public bool Enable50
        {
            get => _enable50;
            set
            {
                this._enable50 = value;
                this.cmy50Label.Visible = value;
                this.c50NumericUpDown.Visible = value;
                this.m50NumericUpDown.Visible = value;
                this.y50NumericUpDown.Visible = value;
            }
        }

        public bool Enable25
        {
            get => _enable25;
            set
            {
                this._enable25 = value;
                this.cmy25Label.Visible = value;
                this.c25NumericUpDown.Visible = value;
                this.m25NumericUpDown.Visible = value;
                this.y25NumericUpDown.Visible = value;
            }
        }

        public bool AnyEnabled => Enable100 || Enable75 || Enable50 || Enable25;

        /// <summary>
        /// Each read builds a new array in C, M, Y order, dividing as decimal before converting,
        /// e.g. 75.5 becomes 0.755. With the default NumericUpDown range of 0 to 100, each entry
        /// lies between 0 and 1.
        /// </summary>
        public double[] CMY100 => new double[]
        {
            Convert.ToDouble(c100NumericUpDown.Value / 100), 
            Convert.ToDouble(m100NumericUpDown.Value / 100), 
            Convert.ToDouble(y100NumericUpDown.Value / 100)
        };

        /// <summary>
        /// Uses the same C, M, Y order and scaling as CMY100, from the 75 percent row.
        /// </summary>
        public double[] CMY75 => new double[]
        {
            Convert.ToDouble(c75NumericUpDown.Value / 100), 
            Convert.ToDouble(m75NumericUpDown.Value / 100), 
            Convert.ToDouble(y75NumericUpDown.Value / 100)
        };

        /// <summary>
        /// Uses the same C, M, Y order and scaling as CMY100, from the 50 percent row.
        /// </summary>
        public double[] CMY50 => new double[]
        {
            Convert.ToDouble(c50NumericUpDown.Value / 100), 
            Convert.ToDouble(m50NumericUpDown.Value / 100), 
            Convert.ToDouble(y50NumericUpDown.Value / 100)
        };

        /// <summary>
        /// Uses the same C, M, Y order and scaling as CMY100, from the 25 percent row.
        /// </summary>
        public double[] CMY25 => new double[]
        {
            Convert.ToDouble(c25NumericUpDown.Value / 100), 
            Convert.ToDouble(m25NumericUpDown.Value / 100), 
            Convert.ToDouble(y25NumericUpDown.Value / 100)
        };

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each row's inputs start at that row's percentage with two decimals, and Minimum and
        /// Maximum keep their defaults. Tab order runs across C, M and Y, then down the rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.c25NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cmy25Label = new System.Windows.Forms.Label();
            this.cmy50Label = new System.Windows.Forms.Label();
            this.cmy75Label = new System.Windows.Forms.Label();
            this.y75NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.c75NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.percentYLabel = new System.Windows.Forms.Label();
            this.percentMLabel = new System.Windows.Forms.Label();
            this.cmy100Label = new System.Windows.Forms.Label();
            this.percentCLabel = new System.Windows.Forms.Label();
            this.c100NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m100NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.y100NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m75NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.c50NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m50NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.y50NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.y25NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m25NumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.c25NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.y75NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c75NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c100NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m100NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.y100NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m75NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c50NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m50NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.y50NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.y25NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m25NumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // c25NumericUpDown
            // 
            this.c25NumericUpDown.AutoSize = true;
            this.c25NumericUpDown.DecimalPlaces = 2;
            this.c25NumericUpDown.Location = new System.Drawing.Point(110, 139);
            this.c25NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.c25NumericUpDown.Name = "c25NumericUpDown";
            this.c25NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.c25NumericUpDown.TabIndex = 9;
            this.c25NumericUpDown.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // cmy25Label
            // 
            this.cmy25Label.AutoSize = true;
            this.cmy25Label.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmy25Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cmy25Label.Location = new System.Drawing.Point(12, 141);
            this.cmy25Label.Margin = new System.Windows.Forms.Padding(6);
            this.cmy25Label.Name = "cmy25Label";
            this.cmy25Label.Size = new System.Drawing.Size(86, 15);
            this.cmy25Label.TabIndex = 16;
            this.cmy25Label.Text = "25% CMY (HC)";
            this.cmy25Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmy50Label
            // 
            this.cmy50Label.AutoSize = true;
            this.cmy50Label.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmy50Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cmy50Label.Location = new System.Drawing.Point(12, 106);
            this.cmy50Label.Margin = new System.Windows.Forms.Padding(6);
            this.cmy50Label.Name = "cmy50Label";
            this.cmy50Label.Size = new System.Drawing.Size(85, 15);
            this.cmy50Label.TabIndex = 15;
            this.cmy50Label.Text = "50% CMY (HR)";
            this.cmy50Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmy75Label
            // 
            this.cmy75Label.AutoSize = true;
            this.cmy75Label.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmy75Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cmy75Label.Location = new System.Drawing.Point(12, 71);
            this.cmy75Label.Margin = new System.Windows.Forms.Padding(6);
            this.cmy75Label.Name = "cmy75Label";
            this.cmy75Label.Size = new System.Drawing.Size(83, 15);
            this.cmy75Label.TabIndex = 14;
            this.cmy75Label.Text = "75% CMY (SC)";
            this.cmy75Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // y75NumericUpDown
            // 
            this.y75NumericUpDown.AutoSize = true;
            this.y75NumericUpDown.DecimalPlaces = 2;
            this.y75NumericUpDown.Location = new System.Drawing.Point(274, 69);
            this.y75NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.y75NumericUpDown.Name = "y75NumericUpDown";
            this.y75NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.y75NumericUpDown.TabIndex = 5;
            this.y75NumericUpDown.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            // 
            // c75NumericUpDown
            // 
            this.c75NumericUpDown.AutoSize = true;
            this.c75NumericUpDown.DecimalPlaces = 2;
            this.c75NumericUpDown.Location = new System.Drawing.Point(110, 69);
            this.c75NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.c75NumericUpDown.Name = "c75NumericUpDown";
            this.c75NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.c75NumericUpDown.TabIndex = 3;
            this.c75NumericUpDown.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            // 
            // percentYLabel
            // 
            this.percentYLabel.AutoSize = true;
            this.percentYLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.percentYLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.percentYLabel.Location = new System.Drawing.Point(271, 12);
            this.percentYLabel.Margin = new System.Windows.Forms.Padding(6);
            this.percentYLabel.Name = "percentYLabel";
            this.percentYLabel.Size = new System.Drawing.Size(27, 15);
            this.percentYLabel.TabIndex = 1;
            this.percentYLabel.Text = "% Y";
            this.percentYLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // percentMLabel
            // 
            this.percentMLabel.AutoSize = true;
            this.percentMLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.percentMLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.percentMLabel.Location = new System.Drawing.Point(189, 12);
            this.percentMLabel.Margin = new System.Windows.Forms.Padding(6);
            this.percentMLabel.Name = "percentMLabel";
            this.percentMLabel.Size = new System.Drawing.Size(31, 15);
            this.percentMLabel.TabIndex = 1;
            this.percentMLabel.Text = "% M";
            this.percentMLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmy100Label
            // 
            this.cmy100Label.AutoSize = true;
            this.cmy100Label.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmy100Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.cmy100Label.Location = new System.Drawing.Point(12, 36);
            this.cmy100Label.Margin = new System.Windows.Forms.Padding(6);
            this.cmy100Label.Name = "cmy100Label";
            this.cmy100Label.Size = new System.Drawing.Size(64, 15);
            this.cmy100Label.TabIndex = 1;
            this.cmy100Label.Text = "100% CMY";
            this.cmy100Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // percentCLabel
            // 
            this.percentCLabel.AutoSize = true;
            this.percentCLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.percentCLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.percentCLabel.Location = new System.Drawing.Point(107, 12);
            this.percentCLabel.Margin = new System.Windows.Forms.Padding(6);
            this.percentCLabel.Name = "percentCLabel";
            this.percentCLabel.Size = new System.Drawing.Size(28, 15);
            this.percentCLabel.TabIndex = 0;
            this.percentCLabel.Text = "% C";
            this.percentCLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // c100NumericUpDown
            // 
            this.c100NumericUpDown.AutoSize = true;
            this.c100NumericUpDown.DecimalPlaces = 2;
            this.c100NumericUpDown.Location = new System.Drawing.Point(110, 34);
            this.c100NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.c100NumericUpDown.Name = "c100NumericUpDown";
            this.c100NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.c100NumericUpDown.TabIndex = 0;
            this.c100NumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // m100NumericUpDown
            // 
            this.m100NumericUpDown.AutoSize = true;
            this.m100NumericUpDown.DecimalPlaces = 2;
            this.m100NumericUpDown.Location = new System.Drawing.Point(192, 34);
            this.m100NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.m100NumericUpDown.Name = "m100NumericUpDown";
            this.m100NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.m100NumericUpDown.TabIndex = 1;
            this.m100NumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // y100NumericUpDown
            // 
            this.y100NumericUpDown.AutoSize = true;
            this.y100NumericUpDown.DecimalPlaces = 2;
            this.y100NumericUpDown.Location = new System.Drawing.Point(274, 34);
            this.y100NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.y100NumericUpDown.Name = "y100NumericUpDown";
            this.y100NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.y100NumericUpDown.TabIndex = 2;
            this.y100NumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // m75NumericUpDown
            // 
            this.m75NumericUpDown.AutoSize = true;
            this.m75NumericUpDown.DecimalPlaces = 2;
            this.m75NumericUpDown.Location = new System.Drawing.Point(192, 69);
            this.m75NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.m75NumericUpDown.Name = "m75NumericUpDown";
            this.m75NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.m75NumericUpDown.TabIndex = 4;
            this.m75NumericUpDown.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            // 
            // c50NumericUpDown
            // 
            this.c50NumericUpDown.AutoSize = true;
            this.c50NumericUpDown.DecimalPlaces = 2;
            this.c50NumericUpDown.Location = new System.Drawing.Point(110, 104);
            this.c50NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.c50NumericUpDown.Name = "c50NumericUpDown";
            this.c50NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.c50NumericUpDown.TabIndex = 6;
            this.c50NumericUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // m50NumericUpDown
            // 
            this.m50NumericUpDown.AutoSize = true;
            this.m50NumericUpDown.DecimalPlaces = 2;
            this.m50NumericUpDown.Location = new System.Drawing.Point(192, 104);
            this.m50NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.m50NumericUpDown.Name = "m50NumericUpDown";
            this.m50NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.m50NumericUpDown.TabIndex = 7;
            this.m50NumericUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // y50NumericUpDown
            // 
            this.y50NumericUpDown.AutoSize = true;
            this.y50NumericUpDown.DecimalPlaces = 2;
            this.y50NumericUpDown.Location = new System.Drawing.Point(274, 104);
            this.y50NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.y50NumericUpDown.Name = "y50NumericUpDown";
            this.y50NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.y50NumericUpDown.TabIndex = 8;
            this.y50NumericUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // y25NumericUpDown
            // 
            this.y25NumericUpDown.AutoSize = true;
            this.y25NumericUpDown.DecimalPlaces = 2;
            this.y25NumericUpDown.Location = new System.Drawing.Point(274, 139);
            this.y25NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.y25NumericUpDown.Name = "y25NumericUpDown";
            this.y25NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.y25NumericUpDown.TabIndex = 11;
            this.y25NumericUpDown.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // m25NumericUpDown
            // 
            this.m25NumericUpDown.AutoSize = true;
            this.m25NumericUpDown.DecimalPlaces = 2;
            this.m25NumericUpDown.Location = new System.Drawing.Point(192, 139);
            this.m25NumericUpDown.Margin = new System.Windows.Forms.Padding(6);
            this.m25NumericUpDown.Name = "m25NumericUpDown";
            this.m25NumericUpDown.Size = new System.Drawing.Size(70, 23);
            this.m25NumericUpDown.TabIndex = 10;
            this.m25NumericUpDown.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // OpenColorGraybalanceInputPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.y75NumericUpDown);
            this.Controls.Add(this.c25NumericUpDown);
            this.Controls.Add(this.percentYLabel);
            this.Controls.Add(this.y100NumericUpDown);
            this.Controls.Add(this.y50NumericUpDown);
            this.Controls.Add(this.m100NumericUpDown);
            this.Controls.Add(this.y25NumericUpDown);
            this.Controls.Add(this.percentMLabel);
            this.Controls.Add(this.m75NumericUpDown);
            this.Controls.Add(this.cmy25Label);
            this.Controls.Add(this.m50NumericUpDown);
            this.Controls.Add(this.percentCLabel);
            this.Controls.Add(this.c75NumericUpDown);
            this.Controls.Add(this.cmy100Label);
            this.Controls.Add(this.m25NumericUpDown);
            this.Controls.Add(this.cmy50Label);
            this.Controls.Add(this.cmy75Label);
            this.Controls.Add(this.c100NumericUpDown);
            this.Controls.Add(this.c50NumericUpDown);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OpenColorGraybalanceInputPanel";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(375, 178);
            ((System.ComponentModel.ISupportInitialize)(this.c25NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.y75NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c75NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c100NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m100NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.y100NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m75NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c50NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m50NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.y50NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.y25NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m25NumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
