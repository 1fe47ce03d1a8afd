/*
 * Models a measurement region as an ordered list of PatchObjects plus column and color-bar
 * bookkeeping, with RegionRuntimeInfo holding per-run values gathered while it is measured. The
 * region's bounding rectangles are recomputed from its patches on each read, and its X-center
 * setter shifts every patch's image rectangle by one delta. For a Bar region, the print layout can
 * be rebuilt after an image rotation by stacking equal-height rectangles from one rotated anchor
 * patch. The pulse-length and patch-count helpers look only at the first Patches.Count /
 * NumColumns patches and treat a positive SpacerSize_mm as a spacer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;
using OpenCvSharp;
using Zalterix.ES5000;
using Zalterix.BarCode;

namespace Zalterix.Vision.Data
{
    // 36-1589 - trying to speed up the search for patches.  Only look between spacers instead of the whole region
    public class RegionRuntimeInfo
    {
        /// <summary>
        /// Runtime-only state. Region keeps it in RuntimeData, which is XmlIgnore and is not
        /// carried by Region's copy constructor, so none of these values persist or survive a copy.
        /// </summary>
        public double FoundShapeScore { get; set; }

        public Mat GrayMat { get; set; }
        public bool GrayMatIsUniformColor { get; set; }  // used to indicate that grayMat was not used for tracking position because no edges were found

        // these 2-3 parameters relate to QR patches
        public bool GotLiveXPosition { get; set; }
        public int LiveWidth_px { get; set; }
        public int LiveHeight_px { get; set; }
        public double QRMarkOffset_mm { get; set; }

        // 36-7329 update x and y center after live tracking
        public double CenterX_mm { get; set; }
        public double CenterY_mm { get; set; }
        public double OrigCenterX_mm { get; set; }      // calculated x position from page mark position
        public double OrigCenterY_mm { get; set; }      // calculated y position from page mark position

        public string DecodedBarCodeValue { get; set; }        // this would be readonly but we need to update each time region measured
        public string BarCodeGrade { get; set; }        // this would be readonly but we need to update each time region measured

        public int LastCountsFromPageMark { get; set; }  // this would be readonly but we need to update each time region measured
        public bool HasQRPatch { get; set; }
        public double PulseLength_mm { get; set; }      // this is cumulative so need to clear before each pulse
        public int NumPatches { get; set; }             // save us from calculating this multiple times
        public int ColumnIndex { get; set; }            // 0 to NumColumns - 1

        public bool Skip { get; set; }                    // for when we cannot find region to skip over it in Production
        
        public int RetryCount { get; set; }
        public int CenterXOffset { get; set; }          // 36-2432 currently only set when we are looking for edges
        public int CenterYOffset { get; set; }          // 36-2432 currently only set when we are looking for edges

        // these variables get set when a spot pixel area is searched and the patch is found, RegionSearch can return this adjustment to PatchModel during jog areas
        public float PatchCenterOffsetX_mm { get; set; }
        public float PatchCenterOffsetY_mm { get; set; }

        // 36-4280 - Production Scan, camera not collecting image
        public bool GotBarCodeImage { get; set; }
    }

    /// <summary>
    /// Serializable description of a region; the per-run companion is held in RuntimeData.
    /// </summary>
    public class Region
    {
        public enum RegionType
        {
            Spot,
            Bar,
            BarCode,
            Anchor
        }
        public enum SideType
        {
            Unknown,
            Gear,
            Operator
        }

        private ValidateTestState m_validState;
        private RegionType m_rgnType;
        private String m_name;
        private String m_description;
        private string m_label;
        private double m_patchWidth_mm;
        private double m_patchHeight_mm;
        private List<PatchObject> m_patches;

        /// <summary>
        /// -1 marks no color bar and no column index, and one column is the default. ValidState and
        /// RgnType keep their first enum members, Unvalidated and Spot.
        /// </summary>
        public Region()
        {
            this.ColorBarId = -1;
            this.Side = SideType.Unknown;
            this.NumColumns = 1;
            this.ColorBarColumnIndex = -1;
            this.QRColumnIndex = -1;
            this.OrigNumColumns = 1;
        }

        /// <summary>
        /// Patches are copied through PatchObject's copy constructor, so the rectangles are
        /// independent but the Colors and RGB arrays are shared. LivePoint becomes a new
        /// OnTheFlyPoint when present.
        /// </summary>
        public Region(Region inCopy)
        {
            this.ValidState = inCopy.ValidState;
            this.RgnType = inCopy.RgnType;
            this.Name = inCopy.Name;
            this.Label = inCopy.Label;
            this.Description = inCopy.Description;
            this.LivePoint = inCopy.LivePoint;
            this.Side = inCopy.Side;
            this.ColorBarId = inCopy.ColorBarId;
            this.PatchWidth_mm = inCopy.PatchWidth_mm;
            this.PatchHeight_mm = inCopy.PatchHeight_mm;
            
            this.ColorBarId = inCopy.ColorBarId;
            this.Side = inCopy.Side;

            if (inCopy.LivePoint != null)
                this.LivePoint = new OnTheFlyPoint(inCopy.LivePoint);
            // On a new object Patches is the lazily created empty list, so the copies go into a
            // fresh list.
            for (int i = 0; i < inCopy.Patches.Count; i++)
                this.Patches.Add(new PatchObject(inCopy.Patches[i]));
            
            this.NumColumns = inCopy.NumColumns;
            this.OrigNumColumns = inCopy.OrigNumColumns;
            this.ColorBarColumnIndex = inCopy.ColorBarColumnIndex;
            this.QRColumnIndex = inCopy.QRColumnIndex;
        }

        
        /// <summary>
        /// shapes must not be null, and each shape is copied. ColorBarColumnIndex and QRColumnIndex
        /// are left at 0 here, whereas the parameterless constructor sets them to -1.
        /// </summary>
        public Region(string name, string label, RegionType rgnType, List<PatchObject> shapes)
        {
            this.ValidState = ValidateTestState.Unvalidated;
            this.ColorBarId = -1;
            this.Side = SideType.Unknown;
            this.NumColumns = 1;
            this.OrigNumColumns = 1;
            this.m_rgnType = rgnType;

            this.m_name = name;
            for (int i = 0; i < shapes.Count; i++)
            {
                this.Patches.Add(new PatchObject(shapes[i]));
            }
            this.m_label = label;
        }
        public OnTheFlyPoint LivePoint { get; set; }
        [XmlIgnore]
        public RegionRuntimeInfo RuntimeData { get; set; }            // used for info like this.PulseLength_mm
        /// <summary>
        /// Created on first read, so callers never see null, even after a null was set or after
        /// deserialization. The setter stores the given list itself rather than a copy.
        /// </summary>
        public List<PatchObject> Patches
        {
            get 
            {
                if (this.m_patches == null)
                    this.m_patches = new List<PatchObject>();
                return this.m_patches; 
            }
            set { this.m_patches = value; }
        } 

        public String Name
        {
            get { return this.m_name; }
            set { this.m_name = value; }
        }

        public String Description
        {
            get { return this.m_description; }
            set { this.m_description = value; }
        }

        public RegionType RgnType
        {
            get { return this.m_rgnType; }
            set { this.m_rgnType = value; }
        }


        /// <summary>
        /// These three bounds are recomputed from all patches on every access. With no patches the
        /// result stays at X and Y int.MaxValue with zero size.
        /// </summary>
        [XmlIgnore]       // 36-7437
        public RectangleF MeasureRect_mm
        {
            get
            {
                return this.calcMeasureRect_mm();
            }
        }

        [XmlIgnore]     // 36-7437
        public RectangleF PrintRect_mm
        {
            get
            {
                return this.calcPrintRect_mm();
            }
        }

        [XmlIgnore]
        public RectangleF ImageRect_mm
        {
            get
            {
                return this.calcImageRect_mm();
            }
        }

        public double PatchWidth_mm    
        { 
            get { return m_patchWidth_mm; } 
            set { m_patchWidth_mm = value; }
        }   //typicl width patch
        public double PatchHeight_mm   
        { 
            get { return m_patchHeight_mm; } 
            set { m_patchHeight_mm = value; }
        }   //typical height of patch

        public enum ValidateTestState
        {
            Unvalidated,
            Passed,
            Failed
        }

        public ValidateTestState ValidState
        {
            get { return this.m_validState; }
            set { this.m_validState = value; }
        }

        public bool HasQRMarkPatch
        {
            get { return this.Patches.Find(s => s.IsQRMark == true) != null; }
        }

        /// <summary>
        /// Single-column regions are always primary. Otherwise the label must contain ".1": "Bar.1"
        /// passes and "Bar.2" does not. Label must be non-null in that case, because the check
        /// reaches it only when OrigNumColumns is above 1.
        /// </summary>
        public bool IsPrimary
        {
            get
            {
                return this.OrigNumColumns <= 1 || this.Label.Contains(".1");
            }
        }
        public bool PartOfMultipleColumns
        {
            get
            {
  
                return this.OrigNumColumns > 1;
            }
        }

       

        public int NumColumns { get; set; }                          // 36-2832 is preserved when we are measuring a single column

        /// <summary>
        /// IsPrimary and PartOfMultipleColumns read this count rather than NumColumns.
        /// </summary>
        public int OrigNumColumns { get; set; }
       
        public SideType Side { get; set; }

        public int ColorBarId { get; set; }
        
        // the train of color or QR or QR_mark patches this barcode is associated with Used to determine id, patch.Id + colorId (0,1,2)
        public int ColorBarColumnIndex { get; set; }

        // qr patch behind the qr_mark to drive linespeed or TPI
        public int QRColumnIndex { get; set; }

        [XmlIgnore]
        public float CenterX_mm
        {
            // Midpoint of the union of all patch image rectangles.
            get
            {
                return (this.ImageRect_mm.Left + this.ImageRect_mm.Right) / 2;
            }
            set
            {
                // Every patch is shifted by the same amount, keeping the columns apart; only the
                // image rectangles move.
                float deltaX_mm = value - this.CenterX_mm;
                // The delta is taken before any patch moves, because each move changes the union
                // that CenterX_mm reads. For example, a center of 40 set to 45 moves every patch
                // center by +5 mm.
                for (int i = 0; i < this.Patches.Count; i++)
                {
                    var patchRect = this.Patches[i].ImageRect_mm;
                    this.Patches[i].CenterX_mm = (patchRect.Left + patchRect.Right) / 2 + deltaX_mm;
                }
            }
        }

        public string Label
        {
            get { return this.m_label; }
            set { this.m_label = value; }
        }

        /// <summary>
        /// Folds the patches into one rectangle, taking the smallest left and top and measuring
        /// width and height from them. For patches spanning X 0 to 5 and then 10 to 20, the result
        /// is X 0 with width 20.
        /// </summary>
        private RectangleF calcImageRect_mm()
        {
            RectangleF newRect = new RectangleF(int.MaxValue, int.MaxValue, 0, 0);
            for (int i = 0; i < this.Patches.Count; i++)
            {
                newRect.X = Math.Min(newRect.X, this.Patches[i].ImageRect_mm.X);
                newRect.Y = Math.Min(newRect.Y, this.Patches[i].ImageRect_mm.Y);

                newRect.Width = Math.Max(newRect.Width, this.Patches[i].ImageRect_mm.Right - newRect.X);
                newRect.Height = Math.Max(newRect.Height, this.Patches[i].ImageRect_mm.Bottom - newRect.Y);
            }

            return newRect;
        }

        /// <summary>
        /// Same fold as calcImageRect_mm, over PrintRect_mm.
        /// </summary>
        private RectangleF calcPrintRect_mm()
        {
            RectangleF newRect = new RectangleF(int.MaxValue, int.MaxValue, 0, 0);
            for (int i = 0; i < this.Patches.Count; i++)
            {
                newRect.X = Math.Min(newRect.X, this.Patches[i].PrintRect_mm.X);
                newRect.Y = Math.Min(newRect.Y, this.Patches[i].PrintRect_mm.Y);

                newRect.Width = Math.Max(newRect.Width, this.Patches[i].PrintRect_mm.Right - newRect.X);
                newRect.Height = Math.Max(newRect.Height, this.Patches[i].PrintRect_mm.Bottom - newRect.Y);
            }

            return newRect;
        }

        /// <summary>
        /// Same fold as calcImageRect_mm, over MeasureRect_mm.
        /// </summary>
        private RectangleF calcMeasureRect_mm()
        {
            RectangleF newRect = new RectangleF(int.MaxValue, int.MaxValue, 0, 0);
            for (int i = 0; i < this.Patches.Count; i++)
            {
                newRect.X = Math.Min(newRect.X, this.Patches[i].MeasureRect_mm.X);
                newRect.Y = Math.Min(newRect.Y, this.Patches[i].MeasureRect_mm.Y);

                newRect.Width = Math.Max(newRect.Width, this.Patches[i].MeasureRect_mm.Right - newRect.X);
                newRect.Height = Math.Max(newRect.Height, this.Patches[i].MeasureRect_mm.Bottom - newRect.Y);
            }

            return newRect;
        }

        /// <summary>
        /// Only one anchor patch is rotated; every other print rectangle copies the anchor's size
        /// and is offset by whole multiples of its height. Print and measure then become identical,
        /// and each image rectangle keeps its own size.
        /// </summary>
        public void ApplyRotationToBarRegion(int rotatedImageWidth, int rotatedImageHeight, RotateFlipType rotate, bool isPrintDirDown)
        {
            Rectangle[] printRcts= new Rectangle[this.Patches.Count];

            // An empty region is returned unchanged, since the anchor below indexes the first or
            // last patch.
            if (this.Patches.Count < 1)  // 36-8323
                return;

            // first calcualte print rects, then set measure rects and image rects if we want them to match
            if (isPrintDirDown)
            {
                // With print direction down, the last patch anchors and earlier patches step
                // upward: an anchor at Y 200 with height 20 places three patches at Y 160, 180 and
                // 200.
                RectangleF printRect0 = this.Patches[this.Patches.Count - 1].PrintRect;
                applyRotationToRectangleFInImage(rotatedImageWidth, rotatedImageHeight, rotate, ref printRect0);
                printRcts[this.Patches.Count - 1] = new Rectangle((int)Math.Round(printRect0.X), (int)Math.Round(printRect0.Y),
                                                                    (int)Math.Round(printRect0.Width), (int)Math.Round(printRect0.Height));
                int iShift = 1;
                for (int i = this.Patches.Count - 2; i >= 0; i--)
                {
                    printRcts[i] = printRcts[this.Patches.Count - 1];
                    printRcts[i].Y -= (int)Math.Round((double)(iShift++ * printRect0.Height));
                }
            }
            else
            {
                // Otherwise the first patch anchors and later patches step down: an anchor at Y
                // 100 with height 20 places three patches at Y 100, 120 and 140.
                RectangleF printRect0 = this.Patches[0].PrintRect;
                applyRotationToRectangleFInImage(rotatedImageWidth, rotatedImageHeight, rotate, ref printRect0);
                printRcts[0] = new Rectangle((int)Math.Round(printRect0.X), (int)Math.Round(printRect0.Y),
                                                                    (int)Math.Round(printRect0.Width), (int)Math.Round(printRect0.Height));
                for (int i = 1; i < this.Patches.Count; i++)
                {
                    printRcts[i] = printRcts[0];
                    printRcts[i].Y += (int)Math.Round((double)(i * printRect0.Height));
                }
            }

            // Every patch ends with the anchor's print size whatever its own was. Its image
            // rectangle is re-centered on the new print rectangle using integer halving.
            for (int i = 0; i < this.Patches.Count; i++)
            {
                this.Patches[i].PrintRect = printRcts[i];
                this.Patches[i].MeasureRect = printRcts[i];
                this.Patches[i].ImageRect = new Rectangle(printRcts[i].X + (printRcts[i].Width / 2) - (this.Patches[i].ImageRect.Width / 2),
                                                            printRcts[i].Y + (printRcts[i].Height / 2) - (this.Patches[i].ImageRect.Height / 2),
                                                            this.Patches[i].ImageRect.Width, this.Patches[i].ImageRect.Height);
            }
        }

        /// <summary>
        /// Moves only the rectangle's center into the rotated image and rebuilds the top-left
        /// around it; width and height stay as given. For Rotate90FlipNone with a rotated width of
        /// 1000, center (100, 300) becomes (700, 100). Flip variants match no case and leave the
        /// center in place.
        /// </summary>
        private void applyRotationToRectangleFInImage(int rotatedImageWidth, int rotatedImageHeight, RotateFlipType rotation, ref RectangleF rect)
        {
            float x1 = (rect.Left + rect.Right) / 2;
            float y1 = (rect.Top + rect.Bottom) / 2;
            float x2 = x1;
            float y2 = y1;

            switch (rotation)
            {
                case RotateFlipType.Rotate90FlipNone:
                    x1 = rotatedImageWidth - y2;
                    y1 = x2;
                    break;
                case RotateFlipType.Rotate180FlipNone:
                    x1 = rotatedImageWidth - x2;
                    y1 = rotatedImageHeight - y2;
                    break;
                case RotateFlipType.Rotate270FlipNone:
                    x1 = y2;
                    y1 = rotatedImageHeight - x2;
                    break;
                case RotateFlipType.RotateNoneFlipNone:
                    //Not Rotation
                    break;
            }

            rect.X = x1 - (rect.Width / 2);
            rect.Y = y1 - (rect.Height / 2);
        }

        /// <summary>
        /// These checks return true at the first qualifying patch and false for an empty region.
        /// </summary>
        public bool HasSolid()
        {
            foreach (PatchObject patch in this.Patches)
                if (patch.IsSolid)
                    return true;
            return false;
        }

        public bool HasTint()
        {
            foreach (PatchObject patch in this.Patches)
                if (patch.IsTint)
                    return true;
            return false;
        }

        public bool HasOverprint()
        {
            foreach (PatchObject patch in this.Patches)
                if (patch.IsOverprint)
                    return true;
            return false;
        }

        public bool HasGrayBal()
        {
            foreach (PatchObject patch in this.Patches)
                if (patch.IsGrayBal)
                    return true;
            return false;
        }

        /// <summary>
        /// Reads the stored IsSubstrate flag rather than deriving it from Colors.
        /// </summary>
        public bool HasSubstrate()
        {
            foreach (PatchObject patch in this.Patches)
                if (patch.IsSubstrate)
                    return true;
            return false;
        }
        // 36-1589 in an effort to speed up search w only look between spacers instead of entire region to find patches, remove bottom spacer from count
        public int CountPatchesBeforeSpacer()
        {
            // Only Bar regions are counted; every other type returns 0. Counting starts at the
            // first patch and stops at the first positive SpacerSize_mm: patch, patch, spacer,
            // patch gives 2. The range is Patches.Count / NumColumns with integer division, so 7
            // patches in 2 columns scan 3, and a NumColumns of 0 or less scans all patches.
            int numPatches = 0;
            if (this.RgnType == RegionType.Bar)
            {
                int nPatches = this.NumColumns > 0 ? this.Patches.Count / this.NumColumns : this.Patches.Count;
                int i = 0;
                for (; i < nPatches; i++)
                {
                    if (this.Patches[i].SpacerSize_mm > 0)
                        break;
                    numPatches++;
                }
            }
            return numPatches;
        }

        /// <summary>
        /// Sums the first Patches.Count / NumColumns patches: a spacer adds its SpacerSize_mm, and
        /// any other patch adds PatchHeight_mm. The exception is a Spot region whose PatchHeight_mm
        /// is 0, which adds SpectroData's minimum height at the press speed rounded to whole mm/s.
        /// For example, two 6 mm patches and a 3 mm spacer give 15 mm.
        /// </summary>
        public double CalcPulseLength_mm(double maxPressSpeed_mmPerSec)
        {
            double pulseLength_mm = 0;
            int nPatches = this.NumColumns > 0 ? this.Patches.Count / this.NumColumns : this.Patches.Count;  // changed 36-2128 don't count patches in columns > 0
            for (int j = 0; j < nPatches; j++)
            {
                var patch = this.Patches[j];
                if (patch.SpacerSize_mm > 0)
                {
                    pulseLength_mm += patch.SpacerSize_mm;
                    continue;
                }

                // use maxPressSpeed_mmPerSec to calc pulse length
                if (this.RgnType == RegionType.Spot && this.PatchHeight_mm == 0)
                {
                    double minWidth_mm, minHeight_mm;
                    SpectroData.CalcMinPatchSize((int) Math.Round(maxPressSpeed_mmPerSec), out minWidth_mm, out minHeight_mm);
                    pulseLength_mm += minHeight_mm;
                }
                else
                {
                    pulseLength_mm += this.PatchHeight_mm;
                }
            }
            return pulseLength_mm;
        }

        /// <summary>
        /// Covers every patch in every column, one entry per patch. It never substitutes the
        /// spectro minimum, so a Spot region with PatchHeight_mm 0 gets 0 for each non-spacer
        /// patch.
        /// </summary>
        public float[] CalcPatchLengths_mm()
        {
            float[] patchLengths_mm = new float[this.Patches.Count];

            for (int i = 0; i < patchLengths_mm.Length; i++)
            {
                var patch = this.Patches[i];
                if (patch.SpacerSize_mm > 0)
                {
                    patchLengths_mm[i] = (float)patch.SpacerSize_mm;
                }
                else
                {
                    patchLengths_mm[i] = (float) this.PatchHeight_mm;
                }
            }

            return patchLengths_mm;
        }
    }
}
