/*
 * Describes one patch as three pixel rectangles (image, print and measure), plus per-color values
 * in 16 slots, an RGB triple, flags and an optional spacer size. The _mm properties convert to and
 * from millimeters through Coordinate on every access. Because they are marked XmlIgnore, only the
 * pixel rectangles are serialized. The solid, tint, overprint and gray-balance properties classify
 * the patch by counting Colors entries that equal 100 or lie between 0 and 100. The pixel center
 * setters move all three rectangles together, while the millimeter center setters move only the
 * image rectangle.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace Zalterix.Vision.Data
{
public class PatchObject
{
    /// <summary>
    /// The three pixel rectangles are the stored geometry; every millimeter view below is computed
    /// from them.
    /// </summary>
    public Rectangle ImageRect { get; set; }
    public Rectangle PrintRect { get; set; }     // patch size without adding any tolerance needed by transport system    
    public Rectangle MeasureRect { get; set; }     // patch size that spectro will take its measurement
    /// <summary>
    /// One entry per ColorIndex slot, and 100 is treated as full: the Is* properties count entries
    /// equal to 100 or strictly between 0 and 100.
    /// </summary>
    public int[] Colors { get; set; }
    public byte[] RGB { get; set; }
    public bool Ignore { get; set; }
    public bool IsSubstrate { get; set; }
    public bool IsQRMark { get; set; }
    /// <summary>
    /// A positive value marks the patch as a spacer, and Region then uses this length in place of
    /// PatchHeight_mm and stops its patch count here.
    /// </summary>
    public double SpacerSize_mm { get; set; }
  

    [XmlIgnore]
    public RectangleF ImageRect_mm
    {
        // Rebuilt from the pixel rectangle on each read, so no millimeter state is cached that
        // could drift out of sync.
        get
        {
            return new RectangleF(Coordinate.PixeltoMM(ImageRect.Location),Coordinate.PixeltoMM(ImageRect.Size));
        }
        set
        {
            // Replaces ImageRect whole and converts back to integer pixels, so reading the value
            // again can differ slightly from the value set.
            ImageRect = new Rectangle(Coordinate.MMtoPixel(value.Location), Coordinate.MMtoPixel(value.Size));
        }
    }

    [XmlIgnore]
    public RectangleF PrintRect_mm
    {
        get
        {
            return new RectangleF(Coordinate.PixeltoMM(this.PrintRect.Location), Coordinate.PixeltoMM(this.PrintRect.Size));
        }
        set
        {
            PrintRect = new Rectangle(Coordinate.MMtoPixel(value.Location), Coordinate.MMtoPixel(value.Size));
        }
    }

    [XmlIgnore]
    public RectangleF MeasureRect_mm
    {
        get
        {
            return new RectangleF(Coordinate.PixeltoMM(this.MeasureRect.Location), Coordinate.PixeltoMM(this.MeasureRect.Size));
        }
        set
        {
            MeasureRect = new Rectangle(Coordinate.MMtoPixel(value.Location), Coordinate.MMtoPixel(value.Size));
        }
    }

    // default constructor used only for serialization to write the region into patches.xml file  
    public PatchObject()
    {
        // Sized to 16 to match ColorIndex.MAX; RGB holds three bytes.
        Colors = new int[16];
        RGB = new byte[3];
    }
    [XmlIgnore]
    public bool IsSolid
    {
        get
        {
            // Exactly one slot must be at 100, while other slots may still hold tints: {100, 40,
            // 0, ...} counts as solid and also as tint.
            int count = 0;
            foreach (int color in Colors)
                if (color == 100)
                    count++;
            return count == 1;
        }
    }
    [XmlIgnore]
    public bool IsTint
    {
        get
        {
            int count = 0;
            foreach (int color in Colors)
                if (color > 0 && color < 100)
                    count++;

            return count == 1;
        }
    }
    [XmlIgnore]
    public bool IsOverprint
    {
        get
        {
            // Exactly two slots must be at 100, as with C=100 and M=100; three slots at 100 make
            // the patch neither overprint nor solid.
            int count = 0;
            foreach (int color in Colors)
                if (color == 100)
                    count++;

            return (count == 2);
        }
    }

    [XmlIgnore]
    public bool IsGrayBal
    {
        get
        {
            // Solids are included in the count, so both C=50, M=40, Y=40 and C=100, M=100, Y=100
            // qualify, but a fourth nonzero slot disqualifies the patch.
            int count = 0;
            foreach (int color in Colors)
                if (color > 0 && color <= 100)          // 36-1893 Change tolerance Colors[i] >= ZERO_TOLERANCE_PCT to Colors[i] > 0
                    count++;
            return count == 3;
        }
    }

    [XmlIgnore]
    public int CenterX
    {
        get { return (ImageRect.Left + ImageRect.Right) / 2; }
        // Re-centers print, measure and image rectangles on value while keeping their widths. With
        // value 50 and width 11, X becomes 45, and reading back gives (45+56)/2 = 50.
        set
        {
            PrintRect = new Rectangle(value - PrintRect.Width/2, PrintRect.Y, PrintRect.Width, PrintRect.Height);
            MeasureRect = new Rectangle(value - MeasureRect.Width / 2, MeasureRect.Y, MeasureRect.Width, MeasureRect.Height);
            ImageRect = new Rectangle(value - ImageRect.Width / 2, ImageRect.Y, ImageRect.Width, ImageRect.Height);
        }
    }

    [XmlIgnore]
    public float CenterX_mm
    {
        get { return (float)Coordinate.XPixeltoMM((ImageRect.Left + ImageRect.Right) / 2); }
        // Unlike CenterX, this moves only the image rectangle; the print and measure rectangles
        // keep their positions.
        set
        {
            RectangleF r = ImageRect_mm;
            r.X = value - r.Width / 2;
            ImageRect_mm = r;
        }
    }

    [XmlIgnore]
    public int CenterY
    {
        get { return (ImageRect.Top + ImageRect.Bottom) / 2; }
        set
        {
            PrintRect = new Rectangle(PrintRect.X, value - PrintRect.Height / 2, PrintRect.Width, PrintRect.Height);
            MeasureRect = new Rectangle(MeasureRect.X, value - MeasureRect.Height / 2, MeasureRect.Width, MeasureRect.Height);
            ImageRect = new Rectangle(ImageRect.X, value - ImageRect.Height / 2, ImageRect.Width, ImageRect.Height);
        }
    }

    [XmlIgnore]
    public float CenterY_mm
    {
        get { return (float)Coordinate.YPixeltoMM((ImageRect.Top + ImageRect.Bottom) / 2); }
        // As with CenterX_mm, only the image rectangle moves.
        set
        {
            RectangleF r = ImageRect_mm;
            r.Y = value - r.Height / 2;
            ImageRect_mm = r;
        }
    }

    [XmlIgnore]
    public double DblCenterY
    {
        // Keeps the half pixel that CenterY truncates: a top of 10 and a bottom of 21 give 15.5
        // here but 15 there.
        get { return (ImageRect.Top + ImageRect.Bottom) / 2d; }
        // Each new top is rounded to the nearest pixel; Math.Round's default to-even rule applies
        // at exact halves.
        set
        {
            PrintRect = new Rectangle(PrintRect.X, (int)Math.Round(value - PrintRect.Height / 2d), PrintRect.Width, PrintRect.Height);
            MeasureRect = new Rectangle(MeasureRect.X, (int)Math.Round(value - MeasureRect.Height / 2d), MeasureRect.Width, MeasureRect.Height);
            ImageRect = new Rectangle(ImageRect.X, (int)Math.Round(value - ImageRect.Height / 2d), ImageRect.Width, ImageRect.Height);
        }
    }
    
    /// <summary>
    /// Centers the image rectangle on the converted point, and print and measure start equal to it.
    /// An odd pixel size puts the extra pixel on the right and bottom: width 11 at center 50 spans
    /// 45 to 56.
    /// </summary>
    public PatchObject(PointF centerPt_mm, SizeF imageSize_mm)
    {
        Colors = new int[16];
        RGB = new byte[3];
        Point centerPoint = Coordinate.MMtoPixel(centerPt_mm);
        Size imagePatchSize = Coordinate.MMtoPixel(imageSize_mm);

        ImageRect = new Rectangle(centerPoint.X - imagePatchSize.Width / 2,
                                    centerPoint.Y - imagePatchSize.Height / 2,
                                    imagePatchSize.Width, imagePatchSize.Height);
        PrintRect = ImageRect;
        MeasureRect = ImageRect;
    }


    /// <summary>
    /// Copies rectangles, flags and spacer size, but Colors and RGB refer to the same arrays as the
    /// source, so changing an element through one patch changes it in the other.
    /// </summary>
    public PatchObject(PatchObject inCopy)
    {
        Colors = inCopy.Colors;
        RGB = inCopy.RGB;
        ImageRect = inCopy.ImageRect;
        PrintRect = inCopy.PrintRect;
        MeasureRect = inCopy.MeasureRect;
        IsSubstrate = inCopy.IsSubstrate;
        Ignore = inCopy.Ignore;
        IsQRMark = inCopy.IsQRMark;
        SpacerSize_mm = inCopy.SpacerSize_mm;
    }

    /// <summary>
    /// Each rectangle gets its own size, but all three share the same center point.
    /// </summary>
    public PatchObject(PointF centerPt_mm, SizeF imageSize_mm, SizeF printSize_mm, SizeF measureSize_mm)
    {
        Colors = new int[16];
        RGB = new byte[3];
        Point centerPoint = Coordinate.MMtoPixel(centerPt_mm);
        Size imagePatchSize = Coordinate.MMToPixel(imageSize_mm);
        Size printPatchSize = Coordinate.MMToPixel(printSize_mm);
        Size measurePatchSize = Coordinate.MMToPixel(measureSize_mm);

        ImageRect = new Rectangle(centerPoint.X - imagePatchSize.Width / 2,
            centerPoint.Y - imagePatchSize.Height / 2,
            imagePatchSize.Width, imagePatchSize.Height);
        PrintRect = new Rectangle(centerPoint.X - printPatchSize.Width / 2,
            centerPoint.Y - printPatchSize.Height / 2,
            printPatchSize.Width, printPatchSize.Height);
        MeasureRect = new Rectangle(centerPoint.X - measurePatchSize.Width / 2,
                                    centerPoint.Y - measurePatchSize.Height / 2,
                                    measurePatchSize.Width, measurePatchSize.Height);
    }

    /// <summary>
    /// Names the slots of Colors; MAX equals 16, the array length.
    /// </summary>
    public enum ColorIndex
    {
        C,
        M,
        Y,
        K,
        P5,
        P6,
        P7,
        P8,
        S1,
        S2, 
        S3,
        S4, 
        S5, 
        S6,
        S7,
        S8,
        MAX
    }
}

}
