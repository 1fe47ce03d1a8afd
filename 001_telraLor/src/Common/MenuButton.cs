using System.Drawing;
using System.Windows.Forms;

namespace telraLor.Common
{
    /// <summary>
    /// A button that opens its Menu just below itself when pressed, and draws a small arrow to
    /// show that it has one. Without a Menu it behaves as a plain button.
    /// </summary>
    public class MenuButton : Button
    {
        public ContextMenuStrip Menu { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (Menu != null && mevent.Button == MouseButtons.Left)
                Menu.Show(this, new Point(0, Height));
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (Menu == null)
                return;
            int x = ClientRectangle.Width - 12;
            int y = ClientRectangle.Height / 2 - 1;
            Point[] arrow = { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) };
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.ControlDark))
                pevent.Graphics.FillPolygon(brush, arrow);
        }
    }
}
