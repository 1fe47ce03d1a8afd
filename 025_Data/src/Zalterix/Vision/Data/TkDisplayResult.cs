/*
 * Carries a display result: whether it was handled, an optional bitmap for the operator display,
 * and a match rectangle with a center offset, all starting empty.
 */
using System.Drawing;
using System.Drawing.Imaging;


namespace Zalterix.Vision.Data
{
    public class TkDisplayResult
    {
        public bool WasHandled { get; set; }
        public Bitmap Bitmap { get; set; }             // operator display
        public Rectangle MatchRect { get; set; }
        public Point MatchCenterOffset { get; set; }

        public TkDisplayResult()
        {
            this.WasHandled = false;
            this.Bitmap = null;
            this.MatchRect = new Rectangle();
            this.MatchCenterOffset = new Point();
        }
    }
}
