/*
 * Reads barcodes from an image with the Vintasoft reader, turns each one-dimensional result into a
 * BarCodeResult carrying ISO 15416 quality grades, and offers helpers to print results, map scores
 * to letters and crop bitmaps. ScanImageForBarCodes registers the reader on first use, sets up a
 * reader, and passes its raw results to gradeBarCodes. gradeBarCodes hands each 1D result to
 * grade1DBarCode, which fills the quality fields and then calls the BarCodeResult correction and
 * scoring methods in a fixed order. Errors are caught rather than thrown and their messages are
 * kept in shared static state exposed through LastError.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Vintasoft.Barcode;
using Vintasoft.Barcode.SymbologySubsets;

using Image = System.Drawing.Image;

namespace Zalterix.BarCode
{
    public class BarCode
    {
        /// <summary>
        /// Set only after RegisterBarcodeReader returns without throwing, so registration runs once
        /// per process on the first scan; if registration throws, the exception leaves
        /// ScanImageForBarCodes because that call sits outside its try block.
        /// </summary>
        private static bool s_didRegister = false;
        /// <summary>
        /// Holds the message of the most recently caught exception from scanning or quality
        /// testing; nothing in this class resets it, so it can still hold a failure from an earlier
        /// call after a later call succeeds.
        /// </summary>
        private static string s_lastError = string.Empty;

        public const float DEFAULT_WIDTH_MM = 38;
        public const float DEFAULT_HEIGHT_MM = 26;
        public const float POSTAL_WIDTH_MM = 100;
        public const float POSTAL_HEIGHT_MM = 10;

        /// <summary>
        /// Read by BarCodeResult.CalcOverallScore: when true, the decode grade is left out of the
        /// minimum that forms the overall score.
        /// </summary>
        public static bool OmitDecodeGrade { get; set; }
        /// <summary>
        /// Read by BarCodeResult.CalcOverallScore: when true, the decodability grade is left out of
        /// the minimum that forms the overall score.
        /// </summary>
        public static bool OmitDecodabilityGrade { get; set; }

        /// <summary>
        /// Must run before the reader is used; ScanImageForBarCodes calls it lazily, so callers
        /// only need it to register ahead of the first scan.
        /// </summary>
        public static void RegisterDLL()
        {
            BarcodeGlobalSettings.RegisterBarcodeReader(
            "Licensed User",
            "licensee@company.example",
            "YOUR_VINTASOFT_LICENSE_KEY");
            s_didRegister = true;
        }

        public static string LastError
        {
            get { return s_lastError; }
        }

        /// <summary>
        /// Returns one graded result for each one-dimensional barcode found; 2D symbols are dropped
        /// by gradeBarCodes. expectedBarCodeCount of -1 leaves the reader's own default in place,
        /// and expectedDecodedValue is copied into every result, where it drives the decode
        /// correction and the pass/fail rules. On a reader or grading exception it returns an empty
        /// array and records the message in LastError.
        /// </summary>
        public static BarCodeResult[] ScanImageForBarCodes(Image inImage, int expectedBarCodeCount = -1, string expectedDecodedValue = null)
        {

            if (!s_didRegister)
            {
                RegisterDLL();
            }


            // Starts as an empty array, not null, so a caught exception still gives callers an
            // array they can take Length of and loop over.
            BarCodeResult[] toReturn = new BarCodeResult[] { };
            // The using block disposes the reader when the scan ends, whether or not the read
            // threw.
            using (BarcodeReader reader = new BarcodeReader())
            {
                reader.Settings.AutomaticRecognition = true;
                reader.Settings.ImageScaleFactor = 2;
                // Turned on for this read; grade1DBarCode later builds ISO 15416 quality tests
                // from the barcode infos that this reader returns.
                reader.Settings.CollectTestInformation = true;
                // Cleared to None first so that only the flags OR'd in below are scanned; each
                // following line adds one or more bits to the type mask, and their order does not
                // matter.
                reader.Settings.ScanBarcodeTypes = BarcodeType.None;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)2L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)32L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)17592186044416L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)64L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)4L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)1L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)524288L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)8912896L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)4718592L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)1048576L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)9437184L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)5242880L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)2097152L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)10485760L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)6291456L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)512L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)8389120L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)4194816L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)32768L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)137438953472L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)4398046511104L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)67108864L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)16L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)1099511627776L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)2199023255552L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)4294967296L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)8192L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)8388608L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)4194304L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)4096L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)268435456L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)128L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)1073741824L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)256L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)536870912L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)8L;
                reader.Settings.ScanBarcodeTypes |= (BarcodeType)1024L;
                // Symbology subsets are added as a separate list beside the base type mask.
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.Code32);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.Code39Extended);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.DeutschePostIdentcode);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.DeutschePostLeitcode);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.DhlAwb);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.EANVelocity);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.FedExGround96);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.GS1DataBar);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.GS1DataBarExpanded);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.GS1DataBarExpandedStacked);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.GS1DataBarLimited);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.GS1DataBarStacked);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.GS1_128);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.Interleaved2of5ChecksumISO16390);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.Interleaved2of5ChecksumMod10C);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ISBN);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ISBNPlus2);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ISBNPlus5);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ISMN);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ISMNPlus2);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ISMNPlus5);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ISSN);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ISSNPlus2);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ISSNPlus5);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.ITF14);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.JAN13);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.JAN13Plus2);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.JAN13Plus5);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.JAN8);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.JAN8Plus2);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.JAN8Plus5);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.MailmarkCmdmType29);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.MailmarkCmdmType7);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.MailmarkCmdmType9);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.NumlyNumber);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.OPC);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.PPN);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.PZN);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.SSCC18);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.SwissPostParcel);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.VicsBol);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.VicsScacPro);
                reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.VIN);

                // All four directions are combined so a barcode is searched for whichever way it
                // lies in the image.
                reader.Settings.ScanDirection = ScanDirection.LeftToRight | ScanDirection.BottomToTop | ScanDirection.RightToLeft | ScanDirection.TopToBottom;

                // -1 is the sentinel for no expected count; any other value, including 0, is
                // passed to the reader as is.
                if (expectedBarCodeCount != -1)
                {
                    reader.Settings.ExpectedBarcodes = expectedBarCodeCount;
                }
                try
                {
                    // Reading and grading share one try, so an exception in either leaves toReturn
                    // as the empty array and puts the message in s_lastError.
                    toReturn = gradeBarCodes(reader.ReadBarcodes(inImage), inImage, expectedDecodedValue);
                }
                catch (Exception e)
                {
                    s_lastError = e.Message;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Prints each result's identity and its ISO scores, numbered from 1; scores print as raw 0
        /// to 4 values, not letters, and a null array throws on Length.
        /// </summary>
        public static void LogResultsToConsole(BarCodeResult[] bcResults)
        {
            Console.WriteLine("============" + bcResults.Length + " BarCodes found ================");
            for (int i = 0; i < bcResults.Length; i++)
            {
                Console.WriteLine("");
                Console.WriteLine("BarCode Number: " + (i + 1));
                Console.WriteLine("Type: " + bcResults[i].Type);
                Console.WriteLine("DecodedValue: " + bcResults[i].DecodedValue);
                Console.WriteLine("Confidence: " + bcResults[i].Confidence);
                Console.WriteLine("ReadingQuality: " + bcResults[i].ReadingQuality);
                Console.WriteLine("Angle: " + bcResults[i].Angle);
                Console.WriteLine("Region: " + bcResults[i].Region);
                Console.WriteLine("OverallScore: " + bcResults[i].OverallScore);
                Console.WriteLine("MinReflectanceScore: " + bcResults[i].MinReflectanceScore);
                Console.WriteLine("SymbolContrastScore: " + bcResults[i].SymbolContrastScore);
                Console.WriteLine("MinEdgeContrastScore: " + bcResults[i].MinEdgeContrastScore);
                Console.WriteLine("ModulationScore: " + bcResults[i].ModulationScore);
                Console.WriteLine("DefectsScore: " + bcResults[i].DefectsScore);
                Console.WriteLine("DecodabilityScore: " + bcResults[i].DecodabilityScore);
                Console.WriteLine("DecodeScore: " + bcResults[i].DecodeScore);
            }
        }

        /// <summary>
        /// Maps ISO 15416 letter grades onto a 4 to 0 scale, so A is 4, B is 3 and F is 0; any
        /// other value gives -1, which would then become the lowest score in every minimum built
        /// from these grades.
        /// </summary>
        private static double ISO15416QualityGradeToDouble(Vintasoft.Barcode.QualityTests.ISO15416QualityGrade grade)
        {
            switch (grade)
            {
                case Vintasoft.Barcode.QualityTests.ISO15416QualityGrade.A: return 4;
                case Vintasoft.Barcode.QualityTests.ISO15416QualityGrade.B: return 3;
                case Vintasoft.Barcode.QualityTests.ISO15416QualityGrade.C: return 2;
                case Vintasoft.Barcode.QualityTests.ISO15416QualityGrade.D: return 1;
                case Vintasoft.Barcode.QualityTests.ISO15416QualityGrade.F: return 0;
                default: return -1;
            }
        }

        /// <summary>
        /// Builds the result for one 1D barcode, and the caller has to make sure the info really is
        /// 1D because of the cast to BarcodeInfo1D below. Identity and geometry are copied first,
        /// and the ISO fields are filled only when a quality test succeeds. If the test fails, the
        /// exception is recorded and the scores stay at their default of 0, so CanGrade turns false
        /// and the result falls back to confidence-based scoring.
        /// </summary>
        private static BarCodeResult grade1DBarCode(Vintasoft.Barcode.IBarcodeInfo barcodeInfo, Image inImage, string expectedDecodedValue)
        {
            BarCodeResult toReturn = new BarCodeResult();
            // The current local time is stored with its kind set to Unspecified, so the value
            // carries no Local marker.
            toReturn.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified); 
            toReturn.Type = barcodeInfo.BarcodeType.ToString();
            toReturn.DecodedValue = barcodeInfo.Value;
            toReturn.ExpectedDecodedValue = expectedDecodedValue;
            toReturn.Confidence = barcodeInfo.Confidence;
            toReturn.ReadingQuality = barcodeInfo.ReadingQuality;
            toReturn.Angle = barcodeInfo.Region.Angle;
            // A new Rectangle is built from the region's location and size, so the result holds a
            // plain System.Drawing rectangle and not the reader's region object.
            toReturn.Region = new Rectangle(barcodeInfo.Region.Rectangle.Location, barcodeInfo.Region.Rectangle.Size);
            // The pixel size is divided by the image DPI to give inches; for example, a 300 pixel
            // wide region in a 300 dpi image gives 1.0 inch. Width uses horizontal resolution and
            // height uses vertical resolution, so images with unequal DPI still convert correctly.
            toReturn.Width_inches = barcodeInfo.Region.Rectangle.Size.Width / (double)inImage.HorizontalResolution;
            toReturn.Height_inches = barcodeInfo.Region.Rectangle.Size.Height / (double)inImage.VerticalResolution;

            toReturn.IsProduction = false;

            toReturn.HasISOQualityResult = false;
            try
            {
                Vintasoft.Barcode.QualityTests.ISO15416QualityTest symbologyQualityTests = new Vintasoft.Barcode.QualityTests.ISO15416QualityTest((Vintasoft.Barcode.BarcodeInfo.BarcodeInfo1D)barcodeInfo, inImage);
                // Only the first symbol component's average scan reflectance profile is used; if
                // the test has no components, no ISO fields are set and the flag stays false.
                if (symbologyQualityTests.SymbolComponentQualityTests.Length > 0)
                {
                    Vintasoft.Barcode.QualityTests.ISO15416ScanReflectanceProfile p = symbologyQualityTests.SymbolComponentQualityTests[0].AverageScanReflectanceProfileValues;
                    toReturn.MinReflectanceValue = p.MinReflectance;
                    toReturn.MaxReflectanceValue = p.MaxReflectance;
                    toReturn.GlobalThresholdValue = p.GlobalThreshold;
                    toReturn.SymbolContrastValue = p.SymbolContrast;
                    toReturn.MinEdgeContrastValue = p.MinEdgeContrast;
                    toReturn.ModulationValue = p.Modulation;
                    toReturn.DecodabilityValue = p.Decodability;
                    toReturn.DefectsValue = p.Defects;
                    toReturn.MinReflectanceScore = ISO15416QualityGradeToDouble(p.MinReflectanceGrade);
                    toReturn.MinEdgeContrastScore = ISO15416QualityGradeToDouble(p.MinEdgeContrastGrade);
                    toReturn.SymbolContrastScore = ISO15416QualityGradeToDouble(p.SymbolContrastGrade);
                    toReturn.ModulationScore = ISO15416QualityGradeToDouble(p.ModulationGrade);
                    toReturn.DecodabilityScore = ISO15416QualityGradeToDouble(p.DecodabilityGrade);
                    toReturn.DecodeScore = ISO15416QualityGradeToDouble(p.DecodeGrade);
                    toReturn.DefectsScore = ISO15416QualityGradeToDouble(p.DefectsGrade);
                    // Set only after every value and grade has been assigned, so an exception
                    // partway through leaves the flag false.
                    toReturn.HasISOQualityResult = true;                    
                }
            }
            catch (Exception e)
            {
                s_lastError = e.Message;
            }
            // Order matters: CorrectDecodabilityScore caps itself by DecodeScore, so the decode
            // score is corrected first, and CalcOverallScore then takes the minimum of both
            // corrected scores.
            toReturn.DecodeScore = toReturn.CorrectDecodeScore();
            toReturn.DecodabilityScore = toReturn.CorrectDecodabilityScore();
            toReturn.OverallScore = toReturn.CalcOverallScore();
            return toReturn;
        }

        /// <summary>
        /// Keeps only results whose info class is Barcode1D, which grade1DBarCode's cast depends
        /// on; all other classes are silently skipped, and the output keeps the reader's order.
        /// </summary>
        private static BarCodeResult[] gradeBarCodes(IBarcodeInfo[] barcodeInfos, Image inImage, string expectedDecodedValue)
        {
            List<BarCodeResult> bcResults = new List<BarCodeResult>();
            foreach (IBarcodeInfo barcodeInfo in barcodeInfos)
            {
                if (barcodeInfo.BarcodeInfoClass == BarcodeInfoClass.Barcode1D)
                {
                    BarCodeResult result = grade1DBarCode(barcodeInfo, inImage, expectedDecodedValue);
                    bcResults.Add(result);
                }
            }

            return bcResults.ToArray();
        }

        /// <summary>
        /// Maps a 0 to 4 score to a letter using quarter-step bands around each whole grade, for
        /// example 3.6 gives "A-", 3.0 gives "B" and 2.4 gives "C+"; a negative score falls through
        /// to "F".
        /// </summary>
        public static string ScoreToGrade(double score)
        {
            if (score >= 3.75) return "A";
            if (score >= 3.50) return "A-";
            if (score >= 3.25) return "B+";
            if (score >= 2.75) return "B";
            if (score >= 2.50) return "B-";
            if (score >= 2.25) return "C+";
            if (score >= 1.75) return "C";
            if (score >= 1.50) return "C-";
            if (score >= 1.25) return "D+";
            if (score >= 0.75) return "D";
            if (score >= 0.50) return "D-";
            return "F";
        }

        /// <summary>
        /// Clone the portion of the specified bitmap with the specified source rectangle into a new bitmap.  This method
        /// guards against the source rectangle extending beyond the edges of the bitmnap which would result in an
        /// exception being thrown.  In that case, it modifies the source rectangle to clip against the edges of the bitmap.
        /// </summary>
        /// <param name="srcBitmap">The bitmap from which to clone a portion.</param>
        /// <param name="srcRect">The rectangle of the bitmap to clone.</param>
        /// <returns></returns>
        public static Bitmap GetSubBitmap(Bitmap srcBitmap, Rectangle srcRect)
        {
            
            // check if the source rectangle extends beyond the left-hand edge of the bitmap
            if (srcRect.X < 0)
            {
                // The negative X is added to the width first, so a rectangle at X = -10 with width
                // 100 becomes X = 0 with width 90 and keeps the same right edge.
                srcRect.Width += srcRect.X;
                srcRect.X = 0;
            }

            // check if the source rectangle extends beyond the right-hand edge of the bitmap
            if (srcRect.Right > srcBitmap.Width)
            {
                // This runs after the left clip, so Right uses the adjusted X; for example, X = 50
                // with width 100 on an 120 pixel wide bitmap becomes width 70.
                srcRect.Width = srcBitmap.Width - srcRect.X;
            }

            // check if the source rectangle extends beyond the top edge of the bitmap
            if (srcRect.Y < 0)
            {
                srcRect.Height += srcRect.Y;
                srcRect.Y = 0;
            }

            // check if the source rectangle extends beyond the bottom edge of the bitmap
            if (srcRect.Bottom > srcBitmap.Height)
            {
                srcRect.Height = srcBitmap.Height - srcRect.Y;
            }

            // The copy is always 24bpp RGB, whatever the source's pixel format.
            Bitmap b = srcBitmap.Clone(srcRect, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // Bitmap.Clone does not carry the DPI across here, so it is copied explicitly; this
            // keeps inch calculations like grade1DBarCode's correct for the cropped image.
            b.SetResolution(srcBitmap.HorizontalResolution, srcBitmap.VerticalResolution);
            return b;            
        }
    }
}
