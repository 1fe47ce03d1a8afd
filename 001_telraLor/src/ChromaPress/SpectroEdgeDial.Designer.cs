using System.Drawing;
using System.Windows.Forms;

namespace telraLor.ChromaPress
{
    partial class SpectroEdgeDial
    {
        private System.ComponentModel.IContainer components = null;

        private TextBox textBox1;
        private Button upButton;
        private Button downButton;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.textBox1 = new TextBox();
            this.upButton = new Button();
            this.downButton = new Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.BackColor = Color.FromArgb(250, 250, 250);
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox1.ForeColor = Color.FromArgb(28, 28, 28);
            this.textBox1.Location = new Point(3, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(125, 20);
            this.textBox1.TabIndex = 0;
            // 
            // upButton
            // 
            this.upButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.upButton.BackColor = Color.FromArgb(250, 250, 250);
            this.upButton.Cursor = Cursors.Hand;
            this.upButton.FlatAppearance.BorderColor = Color.FromArgb(250, 250, 250);
            this.upButton.FlatStyle = FlatStyle.Flat;
            this.upButton.ForeColor = Color.WhiteSmoke;
            this.upButton.Image = telraLor.Properties.Resources.arrow_up;
            this.upButton.Location = new Point(132, -1);
            this.upButton.Margin = new Padding(0);
            this.upButton.Name = "upButton";
            this.upButton.Size = new Size(40, 30);
            this.upButton.TabIndex = 1;
            this.upButton.TabStop = false;
            this.upButton.UseVisualStyleBackColor = false;
            // 
            // downButton
            // 
            this.downButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.downButton.BackColor = Color.FromArgb(250, 250, 250);
            this.downButton.Cursor = Cursors.Hand;
            this.downButton.FlatAppearance.BorderColor = Color.FromArgb(250, 250, 250);
            this.downButton.FlatStyle = FlatStyle.Flat;
            this.downButton.ForeColor = Color.WhiteSmoke;
            this.downButton.Image = telraLor.Properties.Resources.arrow_down;
            this.downButton.Location = new Point(171, -1);
            this.downButton.Margin = new Padding(0);
            this.downButton.Name = "downButton";
            this.downButton.Size = new Size(40, 30);
            this.downButton.TabIndex = 2;
            this.downButton.TabStop = false;
            this.downButton.UseVisualStyleBackColor = false;
            // 
            // SpectroEdgeDial
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.downButton);
            this.Controls.Add(this.upButton);
            this.Controls.Add(this.textBox1);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "SpectroEdgeDial";
            this.Size = new Size(210, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
