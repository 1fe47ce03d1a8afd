/*
 * A Windows Forms control that shows one Patch as a small square tile and tracks pressed and
 * selected state while the mouse moves over it. Assigning Patch stores a new Patch built from the
 * given one, takes the back color from it and puts its label in the tooltip. Painting then picks a
 * drawing from that state: a question mark when empty, an X for an undefined type, a QR finder
 * mark, or a spacer label, plus a green dot when reported and a border that thickens while
 * pressed. Each mouse-down rebuilds the add and drag cursor images from the current back color and
 * NominalSize and frees the previous native icon handles; Dispose frees the last pair. CompareTo
 * orders controls by row, then by column of their location.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Zalterix.Object;


namespace telraLor
{
    public class PatchControl : UserControl, IComparable
    {
        #region DATA
        /// <summary>
        /// Null means an empty slot; the Patch setter replaces it with a newly built Patch rather
        /// than keeping the caller's instance.
        /// </summary>
        private Patch m_patch = null;
        private bool m_selected = false;

        /// <summary>
        /// Changes only through the Pressed setter, which ignores every write while m_pressable is
        /// false.
        /// </summary>
        private bool m_pressed = false;
        private bool m_pressable = true;

        private bool m_static = false;

        /// <summary>
        /// Both cursors start as Cursors.Default and are replaced on each mouse-down; the handle
        /// fields keep the native icon handles so they can be destroyed later, with zero meaning
        /// there is nothing to free.
        /// </summary>
        private Cursor m_dragCursor = Cursors.Default;
        private Cursor m_addCursor = Cursors.Default;
        private IntPtr m_dragCursorHandle = IntPtr.Zero;
        private IntPtr m_addCursorHandle = IntPtr.Zero;

        private ToolTip toolTip1;
        private ContextMenuStrip contextMenuStrip1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region PROPERTIES
        public bool IsEmpty
        {
            get { return Patch == null; }
        }

        /// <summary>
        /// When true and a patch is set, painting adds a green dot; setting it does not repaint by
        /// itself.
        /// </summary>
        public bool IsReported { get; set; }

        public Patch Patch
        {
            get { return m_patch; }
            // Both branches end in refreshBackColor, so the tooltip and back color follow the new
            // value at once.
            set
            {
                if (value != null)
                    m_patch = new Patch(value);
                else
                    m_patch = null;
                refreshBackColor();
            }
        }

        /// <summary>
        /// Reports BackColor, which is the patch color after assignment, or Transparent once an
        /// empty slot has been painted.
        /// </summary>
        public Color Color
        {
            get { return this.BackColor; }
        }

        public bool Static
        {
            get { return m_static; }
            set { m_static = value; }
        }

        public Cursor AddCursor
        {
            get { return m_addCursor; }
        }

        public Cursor DragCursor
        {
            get { return m_dragCursor; }
        }

        public bool Pressable
        {
            get { return m_pressable; }
            set { m_pressable = value; }
        }

        public bool Pressed
        {
            get { return m_pressed; }
            // With Pressable false even a write of false is dropped, so a control that is already
            // pressed stays pressed until Pressable is turned back on.
            set
            {
                if (Pressable)
                {
                    m_pressed = value;
                    Refresh();
                }
            }
        }

        public bool Selected
        {
            get { return m_selected; }
            // Repaints on every write, even when the value does not change.
            set
            {
                m_selected = value;
                Refresh();
            }
        }

        /// <summary>
        /// Taken from the designer size (24x24) in init and used as the cursor bitmap size, so the
        /// cursors keep that size even if Size changes later.
        /// </summary>
        public Size NominalSize { get; set; }
        #endregion

        #region CONSTRUCT
        public PatchControl()
        {
            init();
        }

        public PatchControl(Patch inPatch)
        {
            init();
            Patch = inPatch;
        }

        /// <summary>
        /// Goes through the Patch setter, so this control gets its own Patch built from the
        /// source's rather than sharing it.
        /// </summary>
        public PatchControl(PatchControl inPatchToCopy)
        {
            init();
            Patch = inPatchToCopy.Patch;
            this.Size = inPatchToCopy.Size;
            this.NominalSize = inPatchToCopy.NominalSize;
        }

        /// <summary>
        /// InitializeComponent has to run first: it sets the 24x24 size that NominalSize copies and
        /// creates toolTip1, which refreshBackColor uses.
        /// </summary>
        void init()
        {
            m_patch = null;
            InitializeComponent();
            this.NominalSize = this.Size;
            MouseDown += new MouseEventHandler(Patch_MouseDown);
            MouseUp += new MouseEventHandler(Patch_MouseUp);
            Paint += new PaintEventHandler(Patch_Paint);
            MouseMove += new MouseEventHandler(Patch_MouseMove);

            // InitializeComponent already assigns contextMenuStrip1, so this only takes effect if
            // that assignment leaves the property null.
            if (ContextMenuStrip == null)
                ContextMenuStrip = new ContextMenuStrip();
            refreshBackColor();
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Sorts top to bottom, then left to right; e.g. locations (10,5) and (3,5) tie on Y, and
        /// 10 against 3 gives a positive result, so the first sorts after. Any object that is not a
        /// PatchControl compares as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            int resVal = 0;
            if (obj is PatchControl)
            {
                PatchControl otherPatch = (PatchControl)obj;

                resVal = this.Location.Y.CompareTo(otherPatch.Location.Y);

                if (resVal == 0)
                {
                    resVal = this.Location.X.CompareTo(otherPatch.Location.X);
                }
            }

            return resVal;
        }
        #endregion

        #region MOUSE
        void Patch_MouseMove(object sender, MouseEventArgs e)
        {
            // e.Location is in client coordinates while Bounds is in parent coordinates, so
            // Location is added; e.g. a control at (100,50) sized 24x24 with the mouse at client
            // (30,4) gives (130,54), which lies outside because Bounds.Right is 124, and the press
            // is released.
            Point loc = e.Location;
            loc.X += this.Location.X;
            loc.Y += this.Location.Y;

            if (Pressed)
            {
                if (!Bounds.Contains(loc))
                {
                    Pressed = false;
                }
            }
            else if (e.Button != MouseButtons.None)
            {
                if (Bounds.Contains(loc))
                {
                    Pressed = true;
                }
            }
        }

        /// <summary>
        /// Draws a patch in a patch control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Patch_Paint(object sender, PaintEventArgs e)
        {
            // The checks are separate ifs; when empty, Patch is null, so none of the later patch
            // branches run. The border is drawn last so it sits on top.
            if (IsEmpty)
            {
                // draws question mark for an empty position
                drawEmptyPatch(e.Graphics);
            }
            // paint none patch
            if (Patch != null && Patch.PatchType == PatchType.Undefined)
            {
                drawNonePatch(e.Graphics);
            }
            
            // paint QR patch
            if (Patch != null && Patch.PatchType == PatchType.PATCH_TYPE_QRMARK)
            {
                drawQRPatch(e.Graphics);
            }

            // paint spacer patch
            if (Patch != null && Patch.PatchType == PatchType.PATCH_TYPE_SPACER)
            {
                drawSpacerPatch(e.Graphics, Patch);
            }

            // draw green dot in the center of patch
            if (Patch != null && IsReported)
            {
                drawCenterGreenDot(e.Graphics);
            }

            // draw the patch control border
            drawBorder(e.Graphics);
        }

        private void drawCenterGreenDot(Graphics g)
        {
            // A circle a quarter of the width across, centered; at 24x24 it fills the 6x6 square
            // at (9,9).
            int rectSize = Width / 4;
            Rectangle r = new Rectangle(Width / 2 - rectSize / 2, Height / 2 - rectSize / 2, rectSize, rectSize);
            g.FillEllipse(Brushes.LimeGreen, r);
        }

        /// <summary>
        /// Also sets BackColor to Transparent, so an empty slot loses its previous patch color the
        /// first time it is painted.
        /// </summary>
        private void drawEmptyPatch(Graphics g)
        {
            Rectangle r = new Rectangle(0, 0, Width, Height);
            Rectangle patchRect = new Rectangle(r.Location, r.Size);
            if (BorderStyle != BorderStyle.None)
            {
                // shrink rectangle to fit inside border
                patchRect.Width -= 2;
                patchRect.Height -= 2;
            }
            Font sampleFont = new Font("Segoe UI", 12);
            StringFormat f = new StringFormat();
            f.Alignment = StringAlignment.Center;
            // The text band is one font height tall, with its top at Height/2 minus half the font
            // height, which centers the "?" vertically.
            patchRect.Height = sampleFont.Height;
            patchRect.Y = (r.Top + r.Height / 2) - sampleFont.Height / 2;
            g.DrawString("?", sampleFont, Brushes.Silver, patchRect, f);
            this.BackColor = Color.Transparent;
        }

        private void drawNonePatch(Graphics g)
        {
            Rectangle r = new Rectangle(0, 0, Width, Height);
            Rectangle patchRect = new Rectangle(r.Location, r.Size);
            if (BorderStyle != BorderStyle.None)
            {
                // shrink rectangle to fit inside border
                patchRect.Width -= 2;
                patchRect.Height -= 2;
            }

            // draw an X in the patch
            System.Drawing.Drawing2D.SmoothingMode sm = g.SmoothingMode;
            // The previous smoothing mode is restored afterwards so the border drawn later is not
            // anti-aliased.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Pen p = new Pen(Brushes.Silver, 1.0f);
            g.DrawLine(p, new Point(patchRect.Left, patchRect.Top), new Point(patchRect.Right, patchRect.Bottom));
            g.DrawLine(p, new Point(patchRect.Left, patchRect.Bottom), new Point(patchRect.Right, patchRect.Top));
            g.SmoothingMode = sm;
        }
        private void drawQRPatch(Graphics g)
        {
            Rectangle r = new Rectangle(0,0,Width,Height);
            Rectangle patchRect = new Rectangle(r.Location, r.Size);
            if (BorderStyle != BorderStyle.None)
            {
                // shrink rectangle to fit inside border
                patchRect.Width -= 2;
                patchRect.Height -= 2;
            }
            DrawQRFinderMark(g, patchRect);
        }


        /// <summary>
        /// Center-crops the area to a square, then draws four nested squares 9, 7, 5 and 3 tiles
        /// wide, alternating white and black.
        /// </summary>
        public static void DrawQRFinderMark(Graphics g, Rectangle myRect)
        {
            Rectangle rect = myRect;        // Getting bounds of the finder mark rectangle
            // Do we need to reshape it?
            if (rect.Width < rect.Height)       // Make it square
            {
                int side = rect.Width;
                rect.Y = rect.Y + rect.Height / 2 - side / 2;
                rect.Height = side;
            }
            else if (rect.Height < rect.Width)  // Make it square
            {
                int side = rect.Height;
                rect.X = rect.X + rect.Width / 2 - side / 2;
                rect.Width = side;
            }

            int events = 9;		// Number of square shapes in the finder mark as per QR standard

            // Example: a 24x30 area is first cropped to 24x24 at Y+3; tile = 24/9 = 2, side2 = 18,
            // and Inflate(-3,-3) leaves 18x18. Each later Inflate(-tile) removes 2*tile, giving
            // 14, 10 and 6.
            int tile = Math.Max(1, rect.Width / events);        // The tile width/height (we are using squares)
            int side2 = events * tile;                          // Side of the QR mark square
            rect.Inflate(-(rect.Width - side2) / 2, -(rect.Height - side2) / 2);  // Adjust for nice fit

            // Each layer is drawn only if it is strictly smaller than the original area on both
            // sides. When the area is narrower than 9, tile stays 1 and the square grows past the
            // area; e.g. width 5 becomes 9, 7, 5, 3, and only the 3-wide center is drawn.
            if (rect.Width < myRect.Width && rect.Height < myRect.Height)
            {
                g.FillRectangle(Brushes.White, rect);       // Draws the WHITE SQUARE (Background)
            }
            rect.Inflate(-tile, -tile);

            if (rect.Width < myRect.Width && rect.Height < myRect.Height)
            {
                g.FillRectangle(Brushes.Black, rect);      // Draws the BLACK SQUARE (Side 8)
            }
            rect.Inflate(-tile, -tile);

            if (rect.Width < myRect.Width && rect.Height < myRect.Height)
            {
                g.FillRectangle(Brushes.White, rect);       // Draws the WHITE SQUARE (Side 7)
            }
            rect.Inflate(-tile, -tile);

            if (rect.Width < myRect.Width && rect.Height < myRect.Height)
            {
                g.FillRectangle(Brushes.Black, rect);      // Draws the BLACK SQUARE (Eye)
            }
        }



        private void drawSpacerPatch(Graphics g, Patch patch)
        {
            Rectangle r = new Rectangle(0, 0, Width, Height);
            Rectangle patchRect = new Rectangle(r.Location, r.Size);
            if (BorderStyle != BorderStyle.None)
            {
                // shrink rectangle to fit inside border
                patchRect.Width -= 2;
                patchRect.Height -= 2;
            }
            StringFormat stringFmt = new StringFormat();
            stringFmt.Alignment = StringAlignment.Center;
            stringFmt.LineAlignment = StringAlignment.Center;

            // The fit test uses the full control Width rather than the inset rectangle; a label
            // wider than that is replaced by "S".
            string spacerValue = g.MeasureString(patch.Label, Font).Width <= Width ? patch.Label : "S";

            g.DrawString(spacerValue,
                Font, Brushes.Black, patchRect, stringFmt);
        }

        /// <summary>
        /// When pressed, a 2px black frame is drawn, pulled in so the thick pen stays visible. When
        /// not pressed, a 1px silver frame at Width-1 and Height-1 is drawn only if the control has
        /// no BorderStyle; otherwise the system border is left as the only outline.
        /// </summary>
        private void drawBorder(Graphics g)
        {
            Rectangle r = new Rectangle(0, 0, Width, Height);
            Pen darkPen = new Pen(Brushes.Silver, 1.0f);
            Pen solidPen = new Pen(Brushes.Black, 2.0f);
            if (Pressed)
            {
                if (BorderStyle == BorderStyle.None)
                {
                    r.Inflate(-1, -1);
                }
                else
                {
                    r.Width -= 2;
                    r.Height -= 2;
                }
                g.DrawRectangle(solidPen, r);
            }
            else
            {
                if (BorderStyle == BorderStyle.None)
                {
                    r.Width -= 1;
                    r.Height -= 1;
                    g.DrawRectangle(darkPen, r);
                }
            }
        }

        /// <summary>
        /// Goes through the Pressed setter, so a non-pressable control ignores the release too.
        /// </summary>
        void Patch_MouseUp(object sender, MouseEventArgs e)
        {
            Pressed = false;
        }

        void Patch_MouseDown(object sender, MouseEventArgs e)
        {
            // The old handles are saved before the fields are overwritten and destroyed only after
            // the new cursors are in place, so each handle is freed once.
            IntPtr oldAddHandle = m_addCursorHandle;
            IntPtr oldDragHandle = m_dragCursorHandle;
            m_addCursor = createAddCursor();
            m_dragCursor = createDragCursor();
            m_addCursorHandle = m_addCursor.Handle;
            m_dragCursorHandle = m_dragCursor.Handle;
            destroyCursorHandle(oldAddHandle);
            destroyCursorHandle(oldDragHandle);
            Pressed = true;
        }

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Skips zero handles and any platform other than Win32NT.
        /// </summary>
        private static void destroyCursorHandle(IntPtr handle)
        {
            // user32 is there on Windows only; Mono has no DestroyIcon.
            if (handle != IntPtr.Zero && Environment.OSVersion.Platform == PlatformID.Win32NT)
                DestroyIcon(handle);
        }

        /// <summary>
        /// With a null patch only the tooltip is cleared; BackColor keeps its last value until
        /// drawEmptyPatch makes it transparent.
        /// </summary>
        void refreshBackColor()
        {
            if (Patch == null)
            {
                toolTip1.SetToolTip(this, string.Empty);
            }
            else
            {
                toolTip1.SetToolTip(this, Patch.Label);
                this.BackColor = Patch.ColorObject.GetColor();
            }
        }
        #endregion

        #region CURSOR
        /// <summary>
        /// Draws the cursor as a NominalSize bitmap: the back color at alpha 200, a gray frame and
        /// a double-headed horizontal arrow in the lower right. At 24x24 the shaft runs from
        /// (13,18) to (21,18); the east head lines start at (18,15) and (18,20), the west ones at
        /// (15,15) and (15,20).
        /// </summary>
        public Cursor createDragCursor()
        {
            int width = this.NominalSize.Width;
            int height = this.NominalSize.Height;

            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);
            Color clr = Color.FromArgb(200, this.BackColor);
            g.Clear(clr);
            g.DrawRectangle(new Pen(Color.Gray), new Rectangle(0, 0, width - 1, height - 1));
            Color overlayColor = Color.FromArgb(220, Color.Black);
            Pen p = new Pen(overlayColor);
            
            //arrow pointing east
            g.DrawLine(p, new Point((int)(9.0/16*width), (int)(6.0/8*height)), new Point((int)(14.0/16*width), (int)(6.0/8*height)));
            g.DrawLine(p, new Point((int)(25.0/32*width), (int)(21.0/32*height)), new Point((int)(14.0/16*width), (int)(6.0/8*height)));
            g.DrawLine(p, new Point((int)(25.0/32*width), (int)(27.0/32*height)), new Point((int)(14.0/16*width), (int)(6.0/8*height)));
            //arrow pointing west
            g.DrawLine(p, new Point((int)(21.0/32*width), (int)(21.0/32*height)), new Point((int)(9.0/16*width), (int)(6.0/8*height)));
            g.DrawLine(p, new Point((int)(21.0/32*width), (int)(27.0/32*height)), new Point((int)(9.0/16*width), (int)(6.0/8*height)));
            
            g.Flush();
            // GetHicon makes a native icon that outlives the bitmap and graphics disposed below;
            // Patch_MouseDown and Dispose free it through the stored handle.
            IntPtr ptr = bmp.GetHicon();
            Cursor newCursor = new Cursor(ptr);
            g.Dispose();
            bmp.Dispose();
            return newCursor;
        }

        /// <summary>
        /// Same base image as the drag cursor, with a plus sign centered at three quarters of each
        /// side; at 24x24 the vertical stroke is x=18 from y=15 to 21, and the horizontal stroke is
        /// y=18 from x=15 to 21.
        /// </summary>
        public Cursor createAddCursor()
        {
            int width = this.NominalSize.Width;
            int height = this.NominalSize.Height;
            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);
            Color clr = Color.FromArgb(200, this.BackColor);
            g.Clear(clr);
            g.DrawRectangle(new Pen(Color.Gray), new Rectangle(0, 0, width - 1, height - 1));
            Color overlayColor = Color.FromArgb(220, Color.Black);
            Pen p = new Pen(overlayColor);
            
            //cross
            g.DrawLine(p, new Point((int)(3.0/4*width), (int)(5.0/8*height)), new Point((int)(3.0/4*width), (int)(7.0/8*height)));
            g.DrawLine(p, new Point((int)(5.0/8*width), (int)(6.0/8*height)), new Point((int)(7.0/8*width), (int)(6.0/8*height)));
            
            g.Flush();
            IntPtr ptr = bmp.GetHicon();
            Cursor newCursor = new Cursor(ptr);
            g.Dispose();
            bmp.Dispose();
            return newCursor;
        }
        #endregion

        #region DESIGNER
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Native handles are freed whatever the disposing flag is, and then zeroed, so a
            // second Dispose does not destroy them again.
            destroyCursorHandle(m_addCursorHandle);
            m_addCursorHandle = IntPtr.Zero;
            destroyCursorHandle(m_dragCursorHandle);
            m_dragCursorHandle = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the defaults that init relies on: a 24x24 size, limits of 2 to 200 pixels, a
        /// FixedSingle border and a white back color. The "100%" tooltip is overwritten by
        /// refreshBackColor at the end of init.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new ToolTip(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(61, 4);
            // 
            // PatchControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Margin = new Padding(0);
            this.MaximumSize = new Size(200, 200);
            this.MinimumSize = new Size(2, 2);
            this.Name = "PatchControl";
            this.Size = new Size(24, 24);
            this.toolTip1.SetToolTip(this, "100%");
            this.ResumeLayout(false);
        }
        #endregion

    }
}
