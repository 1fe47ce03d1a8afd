/*
 * Holds one markup's press and impression settings, its region list, bar code results and
 * on-the-fly inspection points, and converts all of them to and from XML with XmlSerializer.
 * LoadXMLFromDBString rewrites legacy element names in the raw text, deserializes, then runs a
 * fixed series of repairs on the regions and bar code scores. Most helpers share one numbering: a
 * flat patch index that counts the patches of Bar and Spot regions in RgnList order and skips
 * every other region type. Gear or operator side comes from OnTheFlyPoints transport positions
 * when that list has entries, and otherwise from each region's Side and LivePoint. Removing an
 * on-the-fly point shifts the patch indexes stored in the remaining points.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Zalterix.BarCode;


namespace Zalterix.Vision.Data
{

    /// <summary>
    /// XmlSerializer writes the public read/write properties and the public RgnList field. The
    /// element names in the attributes are the stored format, so renaming them breaks reading of
    /// XML that was already saved.
    /// </summary>
    public class MarkupFile
    {
        [XmlElement() ]
        public string Name { get; set; }

        [XmlElement()]
        public bool UseImage { get; set; }

        [XmlElement()]
        public string ImageRotation { get; set; }

        [XmlElement()]
        public int ImpressionWidth { get; set; }

        [XmlElement()]
        public int ImpressionHeight { get; set; }

        [XmlElement()]
        public int ImpressionDPI { get; set; }

        [XmlElement()]
        public int NumImpressions { get; set; }

        [XmlElement()]
        public int TimeBetweenMeasures { get; set; }

        [XmlElement()]
        public int DistanceBetweenMeasures { get; set; }

        [XmlElement()]
        public int MeasFreqType { get; set; }

        [XmlElement()]
        public int MeasFreq { get; set; }

        [XmlElement()]
        public float RepeatLength_mm { get; set; }

        [XmlElement()]
        public float StockWidth_mm { get; set; }

        [XmlElement()]
        public bool AllowDeselectColorsAtRunTime { get; set; }

        [XmlElement()]
        public PrintDirectionType SpecPrintDirection { get; set; }

        [XmlElement()]
        public bool IsOnTheFly { get; set; }

        [XmlElement()]
        public float MaxPressSpeed { get; set; }

        //----------------------------------------------
        // start of Data05 native on-the-fly additions
        //
        /// <summary>
        /// 0 = mm/sec, 1 = fpm
        /// </summary>
        [XmlElement()]
        public int DistanceAndSpeedUnits { get; set; }

        /// <summary>
        /// convenience property for getting and setting /// MaxPressSpeed using mm/sec regardless of what the /// underlying file has... since xml serialization of the /// distance and speed values is OBE
        /// </summary>
        public double MaxPressSpeed_mmPerSec
        {
            // Converts only when DistanceAndSpeedUnits is 1. Any other value, including ones
            // outside 0 and 1, returns the stored number unchanged as mm/sec.
            get
            {
                double d = (double)this.MaxPressSpeed;

                if (this.DistanceAndSpeedUnits == 1)
                {
                    // One foot is 12 × 25.4 = 304.8 mm and a minute is 60 s. For example, 100 fpm
                    // becomes 100 × 304.8 / 60 = 508 mm/sec.
                    d = d * 12.0 * 25.4 / (double)60.0; // change fpm to mm/sec
                }

                return d;
            }

            // The value is always given in mm/sec and is stored in whatever unit
            // DistanceAndSpeedUnits names. The property itself has no backing field, so only
            // MaxPressSpeed is serialized.
            set
            {
                if (this.DistanceAndSpeedUnits == 1)
                {
                    // This is the inverse of the getter. 508 mm/sec × 60 / 304.8 gives 100 fpm,
                    // and the cast to float can drop precision on the way.
                    this.MaxPressSpeed = (float)(value * 60.0 / (12.0 * 25.4)); // change mm/sec to fpm
                }
                else
                {
                    this.MaxPressSpeed = (float)value;
                }
            }
        }


        // end of Data05 native on-the-fly additions
        //------------------------------------------

        [System.Xml.Serialization.XmlArrayItem(typeof(Region))]
        [System.Xml.Serialization.XmlArray()]
        public List<Region> RgnList;

        [XmlElement()]
        public bool RotatedBy180OnPress { get; set; }

        [XmlElement()]
        public AlignmentType StockAlignment { get; set; }

        /// <summary>
        /// This is a second name for RgnList, so both read and write the same list. XmlIgnore keeps
        /// the serializer from writing the regions twice, and the ComponentModel attributes only
        /// label the property for property-grid style display.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
		[XmlElement()]
		[Category("RegionList")]
        [DisplayName("RegionList")]
        [Description("List of Regions")]
		public List<Region> _regList { get { return RgnList; } set { RgnList = value; } }

        [XmlElement()]
        public bool GearSideRight { get; set; }

        [XmlElement()]
        public int MeasureCounts { get; set; }

        [XmlElement()]
        public int Stage_offset { get; set; }

        [XmlElement()]
        public float BarCodePassingScore { get; set; }

		// output from BarCode Setup
		[XmlArray("BarCodeResults"), XmlArrayItem("BarCodeResultsItem")]
		public List<BarCodeResult> BarCodeResults { get; set; }

		[XmlElement()]
        public bool IsReversePrint { get; set; }

        /// <summary>
        /// inspection points on the web... where to turn on the web view when flying
        /// </summary>
        [XmlArray("OnTheFlyPoints")]
        [XmlArrayItem("OnTheFlyPointsItem")]
        public List<OnTheFlyPoint> OnTheFlyPoints { get; set; }

        /// <summary>
        /// The XML element is named InspectionPoints while the property is WebViewPositions. Stored
        /// files depend on the element name, not the property name.
        /// </summary>
        [XmlArray("InspectionPoints")]
        [XmlArrayItem("InspectionPointsItem")]
        public List<InspectInfo> WebViewPositions { get; set; }

        #region ctor

        /// <summary>
        /// BarCodeResults, OnTheFlyPoints and WebViewPositions are not set here, so they stay null
        /// until a setter or deserialization assigns them. The on-the-fly helpers read
        /// OnTheFlyPoints.Count directly, so that list must be assigned before calling them.
        /// </summary>
        public MarkupFile()
        {
            this.RotatedBy180OnPress = false;
            this.UseImage = false;
            this.IsOnTheFly = false;
            this.Name = String.Empty;
            this.RgnList = new List<Region>();
            this.StockAlignment = AlignmentType.Center;
            this.AllowDeselectColorsAtRunTime = false;
        }
        #endregion

        /// <summary>
        /// new StreamWriter(filename) creates the file or overwrites an existing one. Any
        /// serialization or I/O exception is rethrown to the caller with its original stack.
        /// </summary>
        public void WriteToFile(string filename)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                using (TextWriter writer = new StreamWriter(filename))
                {
                    serializer.Serialize(writer, this);
                    writer.Close();
                }
            }
            catch (Exception e)
            {
                e.ToString();
                throw;
            }
        }

        /// <summary>
        /// Unlike WriteToFile, failures are swallowed here and the method returns an empty string.
        /// An XmlWriter over a StringBuilder declares utf-16 in the XML header, and
        /// LoadXMLFromDBString reads the text through a StringReader, so that declaration does not
        /// get in the way.
        /// </summary>
        public string SerializeToString()
        {
            string xml = String.Empty;

            try
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                StringBuilder sb = new StringBuilder();

                // The text is read from the StringBuilder inside the using block, after Serialize
                // has returned.
                using (XmlWriter writer = XmlWriter.Create(sb))
                {
                    serializer.Serialize(writer, this);

                    xml = sb.ToString();
                    writer.Close();
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return xml;
        }

        /// <summary>
        /// Returns null for an empty string or when deserialization fails. A null string throws at
        /// the Length check because that check sits outside the try block. If a repair step throws
        /// after deserialization, the partly repaired object is still returned.
        /// </summary>
        public static MarkupFile LoadXMLFromDBString(string dbString)
        {
            MarkupFile markupFile = null;

            // Returning early here keeps the serializer from throwing on an empty document.
            if (dbString.Length == 0)
                return null;

            try
            {
                // convert old patch object to new
                dbString = dbString.Replace("OuterInnerDrawingObject", "PatchObject");
                // String.Replace works on the raw text, so every occurrence changes, including
                // ones inside element content or labels, not only tag names. The two replacements
                // don't overlap, so their order doesn't matter.
                dbString = dbString.Replace("Shapes", "Patches");


                XmlSerializer serializer = new XmlSerializer(typeof(MarkupFile));

                using (TextReader reader = new StringReader(dbString))
                {
                    // A document whose root is not MarkupFile makes Deserialize throw. The catch
                    // below then leaves markupFile null.
                    markupFile = serializer.Deserialize(reader) as MarkupFile;
                    
                    // Invalid bar code regions are removed first, so the later side and column
                    // repairs only visit regions that are kept. Bar code regions are not counted
                    // in patch indexes, so removing them leaves the patch numbering as it was.
                    markupFile.RemoveInvalidBarCodes();
                    markupFile.CorrectBarCodeScores();
                    markupFile.FixUnknownRegionSides();
                    markupFile.FixQRColumnIndexes();
                    // Any stored on-the-fly point forces on-the-fly mode, even when the flag was
                    // saved as false.
                    if (!markupFile.IsOnTheFly && markupFile.OnTheFlyPoints.Count > 0)
                        markupFile.IsOnTheFly = true;

                    // On-the-fly markups never keep image mode. Because of this, the
                    // ConvertToNonImage step below only runs for image markups that are not
                    // on-the-fly.
                    if (markupFile.IsOnTheFly)
                        markupFile.UseImage = false;

                    if (markupFile.UseImage)
                    {
                        markupFile.ConvertToNonImage();
                    }
                }
            }

            catch (Exception e)
            {
                e.ToString();
            }
            return markupFile;
        }

        #region region helpers
        /// <summary>
        /// This is a one-way switch. Sides are recomputed while the image data is still present,
        /// and then the image flag and impression size are cleared.
        /// </summary>
        public void ConvertToNonImage()
        {
            // update the Side member of each region for Non-Image Markup files
            UpdateRegionSides();

            this.UseImage = false;

            // remove the current image size info
            this.ImpressionHeight = 0;
            this.ImpressionWidth = 0;
        }

        //
        // update the Side member of each region for Non-Image Markup files
        //
        public void UpdateRegionSides()
        {
            if (this.RgnList == null)
                return;

            for (int i = 0; i < this.RgnList.Count; ++i)
            {
                if (this.RgnList[i] != null)
                    this.RgnList[i].Side = (this.IsRegionOnGearSide(i)) ? Region.SideType.Gear : Region.SideType.Operator;
            }
        }

        /// <summary>
        /// Only regions whose Side is Unknown are changed. With no LivePoint, an Unknown side reads
        /// as not gear and becomes Operator. With a LivePoint whose IsSideValid is false, it
        /// becomes Gear.
        /// </summary>
        public void FixUnknownRegionSides()
        {
            if (this.RgnList == null)
                return;

            for (int i = 0; i < this.RgnList.Count; ++i)
            {
                if (this.RgnList[i] != null)
                {
                    if (this.RgnList[i].Side == Region.SideType.Unknown)
                        this.RgnList[i].Side = (this.IsRegionOnGearSide(i)) ? Region.SideType.Gear : Region.SideType.Operator;
                }
            }
        }

        /// <summary>
        /// -1 marks a region that has no QR column. MergeBarRegions gives merged regions the same
        /// value.
        /// </summary>
        public void FixQRColumnIndexes()
        {
            if (this.RgnList == null)
                return;

            for (int i = 0; i < this.RgnList.Count; ++i)
            {
                if (this.RgnList[i] != null && !this.RgnList[i].PartOfMultipleColumns)
                    this.RgnList[i].QRColumnIndex = -1;
            }
        }

        /// <summary>
        /// A bar code region with zero width or height in ImageRect_mm is dropped. Regions of other
        /// types and null entries are kept.
        /// </summary>
        public void RemoveInvalidBarCodes()
        {
            if (this.RgnList == null)
                return;

            List<int> indexesToRemove = new List<int>();

            // check the BarCode regions for good BarCodes
            for (int i = 0; i < this.RgnList.Count; ++i)
            {
                if (this.RgnList[i] != null && this.RgnList[i].RgnType == Region.RegionType.BarCode)
                {
                    System.Drawing.RectangleF rectF = this.RgnList[i].ImageRect_mm;

                    // if invalid, remove
                    if (this.RgnList[i].ImageRect_mm.Width == 0 || this.RgnList[i].ImageRect_mm.Height == 0)
                        indexesToRemove.Add(i);
                }
            }

            // remove invalid ones
            if (indexesToRemove.Count > 0)
            {
                // Indexes were collected in ascending order, so removing from the last one
                // backward keeps the earlier indexes pointing at the same regions. For example,
                // with indexes [1, 3], entry 3 goes first, then entry 1.
                for (int i = indexesToRemove.Count - 1; i >= 0; i--)
                {
                    if (indexesToRemove[i] >= 0 && indexesToRemove[i] < this.RgnList.Count)
                        this.RgnList.RemoveAt(indexesToRemove[i]);
                }
            }
        }

        public void CorrectBarCodeScores()
        {
            if (BarCodeResults == null)
                return;

            for (int i = 0; i < this.BarCodeResults.Count; ++i)
            {
                // Each result is copied out, changed and stored back into the list. That pattern
                // updates the list entry whether BarCodeResult is a class or a struct.
                double decodeScore = BarCodeResults[i].CorrectDecodeScore();
                if (decodeScore != BarCodeResults[i].DecodeScore)
                {
                    BarCodeResult bcResult = BarCodeResults[i];
                    bcResult.DecodeScore = decodeScore;
                    BarCodeResults[i] = bcResult;
                }

                // This reads the entry stored back above, so a corrected DecodeScore is kept when
                // DecodabilityScore is written.
                double decodabilityScore = BarCodeResults[i].CorrectDecodabilityScore();
                if (decodabilityScore != BarCodeResults[i].DecodabilityScore)
                {
                    BarCodeResult bcResult = BarCodeResults[i];
                    bcResult.DecodabilityScore = decodabilityScore;
                    BarCodeResults[i] = bcResult;
                }
            }
        }

        /// <summary>
        /// Returns false both when the element is absent and when the text is not well-formed XML.
        /// Matching is by tag name anywhere in the document.
        /// </summary>
        public static bool XmlHasElement(string xml, string element)
        {
            bool result = false;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);

                result = doc.GetElementsByTagName(element).Count > 0;
            }
            catch (Exception)
            { }

            return result;
        }

        /// <summary>
        /// Walks the flat patch numbering. With regions [Bar "K" with 3 patches, BarCode, Spot
        /// "S"], indexes 0 to 2 give "K-1" to "K-3" and index 3 gives "S". Any index outside the
        /// range, for example 4, falls through and returns the one-based number "5".
        /// </summary>
        public string PatchDescriptor(int patchIndex)
        {
            int count = 0;

            foreach (Region r in this.RgnList)
            {
                if (r.RgnType == Region.RegionType.Bar || r.RgnType == Region.RegionType.Spot)
                {
                    for (int j = 0; j < r.Patches.Count; ++j)
                    {
                        if (patchIndex == count)
                        {
                            string label = r.Label;
                            // Only bars get a one-based position suffix. A spot's label is
                            // returned as it is.
                            if (r.RgnType == Region.RegionType.Bar)
                                label += "-" + (j + 1).ToString();
                            return label;
                        }

                        count++;
                    }
                }
            }

            return (patchIndex + 1).ToString();
        }

		/// <summary>
		/// Uses the same flat numbering as PatchDescriptor. An index outside the range returns
		/// false, so it reads as not ignored.
		/// </summary>
		public bool IsPatchIgnored(int patchIndex)
		{
			int count = 0;

			foreach (Region r in this.RgnList)
			{
				if (r.RgnType == Region.RegionType.Bar || r.RgnType == Region.RegionType.Spot)
				{
					for (int j = 0; j < r.Patches.Count; ++j)
					{
						// QR mark patches and spacers with a positive size count as ignored, along
						// with patches that are explicitly flagged.
						if (patchIndex == count)
							return r.Patches[j].Ignore 
                                   || r.Patches[j].IsQRMark 
                                   || r.Patches[j].SpacerSize_mm > 0.0;
							
						count++;
					}
				}
			}

			return false;
		}

        /// <summary>
        /// This is the inverse of RegionIndexToPatchIndex. It returns -1 for a negative index or
        /// one past the last Bar or Spot patch.
        /// </summary>
        public int PatchIndexToRegionIndex(int patchIndex)
        {
            int count = 0;
            for (int i = 0; i < this.RgnList.Count; i++)
            {
                if (this.RgnList[i].RgnType == Region.RegionType.Bar || this.RgnList[i].RgnType == Region.RegionType.Spot)
                {
                    for (int j = 0; j < this.RgnList[i].Patches.Count; ++j)
                    {
                        if (patchIndex == count)
                            return i;
                        count++;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the flat index of the first patch of region rgnIndex by summing the Bar and Spot
        /// patches before it. With [Bar of 3 patches, BarCode, Spot], rgnIndex 2 gives 3. An
        /// rgnIndex above RgnList.Count throws.
        /// </summary>
        public int RegionIndexToPatchIndex(int rgnIndex)
        {
            int count = 0;
            for (int i = 0; i < rgnIndex; i++)
            {
                if (this.RgnList[i].RgnType == Region.RegionType.Bar || this.RgnList[i].RgnType == Region.RegionType.Spot)
                    count += this.RgnList[i].Patches.Count;
            }
            return count;
        }

        /// <summary>
        /// Counts only Spot regions. For example, spot 0 is the first Spot in RgnList order, and -1
        /// means there are too few spots.
        /// </summary>
        public int SpotIndexToRegionIndex(int inSpotIndex)
        {
            int spotCount = 0;
            for (int i = 0; i < this.RgnList.Count; i++)
            {
                if (this.RgnList[i].RgnType == Region.RegionType.Spot)
                {
                    if (spotCount == inSpotIndex)
                        return i;
                    spotCount++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Counts only Bar regions, in the same way SpotIndexToRegionIndex counts spots.
        /// </summary>
        public int BarIndexToRegionIndex(int inBarIndex)
        {
            int barCount = 0;
            for (int i = 0; i < this.RgnList.Count; i++)
            {
                if (this.RgnList[i].RgnType == Region.RegionType.Bar)
                {
                    if (barCount == inBarIndex)
                        return i;
                    barCount++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the flat index of the first patch of the given bar, and spot patches before it
        /// still count. With [Spot of 1, Bar of 4, Bar of 2], bar 1 gives 1 + 4 = 5.
        /// </summary>
        public int BarIndexToPatchIndex(int inBarIndex)
        {
            int barCount = 0;
            int patchIndex = 0;
            for (int i = 0; i < this.RgnList.Count; i++)
            {
                if (this.RgnList[i].RgnType == Region.RegionType.Bar || this.RgnList[i].RgnType == Region.RegionType.Spot)
                {
                    if (this.RgnList[i].RgnType == Region.RegionType.Bar)
                    {
                        if (inBarIndex == barCount)
                            return patchIndex;
                        barCount++;
                    }
                    patchIndex += this.RgnList[i].Patches.Count;
                }
            }
            return -1;
        }

        /// <summary>
        /// Counts only BarCode regions. BarCodeIndexFromRegionListIndex goes the other way.
        /// </summary>
        public int BarCodeIndexToRegionIndex(int bcIndex)
        {
            int barCodeCount = 0;
            for (int i = 0; i < this.RgnList.Count; i++)
            {
                if (this.RgnList[i].RgnType == Region.RegionType.BarCode)
                {
                    if (bcIndex == barCodeCount)
                        return i;
                    barCodeCount++;
                }
            }
            return -1;
        }

        public int[] BarIndexToRegionIndexes(int bcIndex)
        {
            int barCount = 0;
            for (int i = 0; i < this.RgnList.Count; i++)
            {
                if (this.RgnList[i].RgnType == Region.RegionType.Bar)
                {
                    barCount++;
                }
            }

            return new int[] { };
        }

        /// <summary>
        /// Only the first point whose PatchIndex matches is used. No matching point returns false.
        /// </summary>
        public bool IsOnTheFlyPointOnGearSide(
            bool transportHomeIsOnGearSide,
            double transportHomeToWebCenter_mm,
            int patchIndex)
        {
            OnTheFlyPoint p = this.OnTheFlyPoints.Find((a) => { return a.PatchIndex == patchIndex; });

            if (p != null)
            {
                // Positions are measured from transport home. When home is on the gear side, a
                // point short of the web center is on the gear side. Otherwise, a point beyond the
                // center is. A point exactly at the center counts as operator side.
                if (transportHomeIsOnGearSide)
                {
                    if (p.TransportPos_mm < transportHomeToWebCenter_mm)
                        return true;
                }
                else
                {
                    if (p.TransportPos_mm > transportHomeToWebCenter_mm)
                        return true;
                }
            }

            return false;
        }

        public bool IsPatchOnGearSide(
            bool transportHomeIsOnGearSide,
            double transportHomeToWebCenter_mm,
            int patchIndex)
        {
            // When on-the-fly points exist, position decides the side and region Side data is not
            // consulted. Without them, a patch index that maps to no region returns false.
            if (this.OnTheFlyPoints.Count > 0)
                return this.IsOnTheFlyPointOnGearSide(transportHomeIsOnGearSide, transportHomeToWebCenter_mm, patchIndex);

            int rgnIndex = this.PatchIndexToRegionIndex(patchIndex);

            if (rgnIndex == -1)
                return false;

            return this.IsRegionOnGearSide(rgnIndex);
        }


        /// <summary>
        /// Resolves the bar code's region and uses its Side and LivePoint. A bar code index with no
        /// region returns false.
        /// </summary>
        public bool IsBarCodeOnGearSide(bool transportHomeIsOnGearSide,            
            double transportHomeToWebCenter_mm,
            int barCodeIndex)
        {
            int rgnIndex = this.BarCodeIndexToRegionIndex(barCodeIndex);
            if (rgnIndex != -1)
                return this.IsRegionOnGearSide(rgnIndex);

            return false;
        }

        /// <summary>
        /// There are four cases. Side Gear with no LivePoint is true. Side Gear with a LivePoint
        /// whose IsSideValid is false is false. Side Operator or Unknown with such a LivePoint is
        /// true. An Unknown side with no LivePoint is false.
        /// </summary>
        public bool IsRegionOnGearSide(int rgnIndex)
        {
            bool result = false;

            Region rgn = RgnList[rgnIndex];
            if (rgn.LivePoint != null)
            {
                if (rgn.LivePoint.IsSideValid)
                {
                    // use the LivePoint's data for valid Side
                    result = (rgn.Side == Region.SideType.Gear);
                }
                else
                {
                    // use the opposite when Live Point has invalid Side data
                    result = (rgn.Side != Region.SideType.Gear);
                }
            }
            else
            {
                // use the region's Side data when live point is not set
                result = (rgn.Side == Region.SideType.Gear);
            }
            return result;
        }

        /// <summary>
        /// Returns true as soon as one point is on the gear side. An empty list returns false.
        /// </summary>
        private bool hasOnTheFlyPointsOnGearSide(
            bool transportHomeIsOnGearSide,
            double transportHomeToWebCenter_mm)
        {
            foreach (OnTheFlyPoint p in this.OnTheFlyPoints)
            {
                if (transportHomeIsOnGearSide)
                {
                    if (p.TransportPos_mm < transportHomeToWebCenter_mm)
                        return true;
                }
                else
                {
                    if (p.TransportPos_mm > transportHomeToWebCenter_mm)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The comparisons are the exact complements of the gear-side test, so each point belongs
        /// to exactly one side. A point at the web center counts here.
        /// </summary>
        private bool hasOnTheFlyPointsOnOperatorSide(
            bool transportHomeIsOnGearSide,
            double transportHomeToWebCenter_mm)
        {
            foreach (OnTheFlyPoint p in this.OnTheFlyPoints)
            {
                if (transportHomeIsOnGearSide)
                {
                    if (p.TransportPos_mm >= transportHomeToWebCenter_mm)
                        return true;
                }
                else
                {
                    if (p.TransportPos_mm <= transportHomeToWebCenter_mm)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// When on-the-fly points exist, the patch-type flags are not applied and any gear-side
        /// point is enough. Otherwise, a Bar or Spot region qualifies if at least one requested
        /// flag matches a patch kind it holds. If all flags are false, the result is false.
        /// </summary>
        public bool HasPatchesOnGearSide( 
            bool transportHomeIsOnGearSide,
            double transportHomeToWebCenter_mm,
            bool hasSolids, bool hasTints, bool hasOverprints, bool hasGrayBal, bool hasSubstrate)
        {
            if (this.OnTheFlyPoints.Count > 0)
                return this.hasOnTheFlyPointsOnGearSide(transportHomeIsOnGearSide, transportHomeToWebCenter_mm);

            for (int i = 0; i < RgnList.Count; i++)
            {
                if (RgnList[i].RgnType == Region.RegionType.Bar || RgnList[i].RgnType == Region.RegionType.Spot)
                {
                    bool patchTypeCompatible = false;
                    if (hasSolids == true && RgnList[i].HasSolid())
                        patchTypeCompatible = true;
                    if (hasTints == true && RgnList[i].HasTint())
                        patchTypeCompatible = true;
                    if (hasOverprints == true && RgnList[i].HasOverprint())
                        patchTypeCompatible = true;
                    if (hasGrayBal == true && RgnList[i].HasGrayBal())
                        patchTypeCompatible = true;
                    if (hasSubstrate == true && RgnList[i].HasSubstrate())
                        patchTypeCompatible = true;

                    if (patchTypeCompatible)
                    {
                        if (this.IsRegionOnGearSide(i))                        
                            return true;                        
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Operator side here means IsRegionOnGearSide is false. Because of that, an Unknown-side
        /// region with no LivePoint counts as operator side.
        /// </summary>
        public bool HasPatchesOnOperatorSide(      
            bool transportHomeIsOnGearSide,
            double transportHomeToWebCenter_mm,
            bool hasSolids, bool hasTints, bool hasOverprints, bool hasGrayBal, bool hasSubstrate)
        {
            if (this.OnTheFlyPoints.Count > 0)
                return this.hasOnTheFlyPointsOnOperatorSide(transportHomeIsOnGearSide, transportHomeToWebCenter_mm);

            for (int i = 0; i < RgnList.Count; i++)
            {
                if (RgnList[i].RgnType == Region.RegionType.Bar || RgnList[i].RgnType == Region.RegionType.Spot)
                {
                    bool patchTypeCompatible = false;
                    if (hasSolids == true && RgnList[i].HasSolid())
                        patchTypeCompatible = true;
                    if (hasTints == true && RgnList[i].HasTint())
                        patchTypeCompatible = true;
                    if (hasOverprints == true && RgnList[i].HasOverprint())
                        patchTypeCompatible = true;
                    if (hasGrayBal == true && RgnList[i].HasGrayBal())
                        patchTypeCompatible = true;
                    if (hasSubstrate == true && RgnList[i].HasSubstrate())
                        patchTypeCompatible = true;

                    if (patchTypeCompatible)
                    {
                        if (IsRegionOnGearSide(i) == false)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a new array, but it holds the same Region objects as RgnList, so changes to them
        /// show in the markup.
        /// </summary>
        public Region[] FindRegionsOfType(Region.RegionType inType)
        {
            return this.RgnList.FindAll( (Region r) => { return r.RgnType == inType; } ).ToArray();
        }

        /// <summary>
        /// Removes the first point whose PatchIndex matches and moves every point with a higher
        /// PatchIndex down by one. Points at 2, 5 and 7 become 2 and 6 after removing 5. If nothing
        /// matches, no index is shifted.
        /// </summary>
        public void RemoveOnTheFlyPointAtPatchIndex(int patchIndex)
        {
            bool pointWasRemoved = false;

            for (int i = 0; i < this.OnTheFlyPoints.Count; ++i)
            {
                if (this.OnTheFlyPoints[i].PatchIndex == patchIndex)
                {
                    this.OnTheFlyPoints.RemoveAt(i);
                    pointWasRemoved = true;
                    break;
                }
            }

            if (pointWasRemoved)
            {
                for (int i = 0; i < this.OnTheFlyPoints.Count; ++i)
                {
                    if (this.OnTheFlyPoints[i].PatchIndex > patchIndex)
                        this.OnTheFlyPoints[i].PatchIndex--;
                }
            }
        }

        /// <summary>
        /// The body matches RemoveOnTheFlyPointAtPatchIndex. The argument is compared against
        /// PatchIndex in the same flat patch numbering.
        /// </summary>
        public void RemoveOnTheFlyPointFromRegionAtSpotIndex(int patchIndex)
        {
            bool pointWasRemoved = false;

            for (int i = 0; i < this.OnTheFlyPoints.Count; ++i)
            {
                if (this.OnTheFlyPoints[i].PatchIndex == patchIndex)
                {
                    this.OnTheFlyPoints.RemoveAt(i);
                    pointWasRemoved = true;
                    break;
                }
            }

            if (pointWasRemoved)
            {
                for (int i = 0; i < this.OnTheFlyPoints.Count; ++i)
                {
                    if (this.OnTheFlyPoints[i].PatchIndex > patchIndex)
                        this.OnTheFlyPoints[i].PatchIndex--;
                }
            }
        }

        /// <summary>
        /// Bars are checked after merging, and spots are checked separately. An empty region list
        /// returns true.
        /// </summary>
        public bool AllColorRegionsHaveLivePointSet
        {
            get
            {
                // Consecutive multi-column bars are judged as one merged region built from the
                // first column. A bar passes with either a LivePoint or a QR mark patch.
                List<Region> rgns = MergeBarRegions(RgnList);

                foreach (Region r in rgns)
                {
                    if (r.LivePoint == null && !r.HasQRMarkPatch)
                        return false;
                }

                // A QR mark does not excuse a spot. Every Spot region needs its own LivePoint.
                foreach (Region r in RgnList)
                {
                    if (r.RgnType == Region.RegionType.Spot && r.LivePoint == null)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns true when no BarCode region lacks a LivePoint, which includes having no bar code
        /// regions at all.
        /// </summary>
        public bool AllBarCodeRegionsHaveLivePointSet
        {
            get
            {
                int index = RgnList.FindIndex((r) => { return r.RgnType == Region.RegionType.BarCode && r.LivePoint == null; });
                return index == -1;
            }
        }

        /// <summary>
        /// Any Spot region makes this false. Otherwise, every merged bar needs a QR mark patch, and
        /// a markup with no bars and no spots returns true.
        /// </summary>
        public bool AllColorRegionsUseMark
        {
            get
            {
                int index = RgnList.FindIndex(
                    (r) => { return r.RgnType == Region.RegionType.Spot; } );

                if (index != -1)
                    return false;

                List<Region> rgns = MergeBarRegions(RgnList);
                index = rgns.FindIndex(
                    (r) => { return !r.HasQRMarkPatch; } );

                return index == -1;
            }
        }

        /// <summary>
        /// Returns only Bar regions. A run of multi-column bars becomes one new region, and
        /// single-column bars are passed through as the same objects. Non-bar regions between
        /// multi-column bars don't end a run. Only a single-column bar or the end of the list does.
        /// </summary>
        static List<Region> MergeBarRegions(List<Region> rgnList)
        {
            List<Region> rgns = new List<Region>();
            Region mergedRgn = null;

            for (int i = 0; i < rgnList.Count; ++i)
            {
                if (rgnList[i].RgnType == Region.RegionType.Bar)
                {
                    if (rgnList[i].PartOfMultipleColumns)
                    {
                        if (mergedRgn == null)
                        {
                            // The merged region is a new Region built from the first column. The
                            // later columns only add their patches and raise NumColumns, so for
                            // example a run of three columns ends with NumColumns 3.
                            mergedRgn = new Region(rgnList[i]);
                            // The label keeps its first two characters and the name drops its last
                            // two. A label shorter than two characters or a name shorter than two
                            // characters makes this throw.
                            mergedRgn.Label = rgnList[i].Label.Substring(0, 2);
                            mergedRgn.ColorBarColumnIndex = -1;
                            mergedRgn.QRColumnIndex = -1;
                            mergedRgn.NumColumns = 1;
                            mergedRgn.Name = rgnList[i].Name.Remove(rgnList[i].Name.Length - 2);
                        }
                        else
                        {
                            mergedRgn.NumColumns++;
                            mergedRgn.Patches.AddRange(rgnList[i].Patches);
                        }
                        // This is reassigned on every column, so it ends equal to the final
                        // NumColumns.
                        mergedRgn.OrigNumColumns = mergedRgn.NumColumns;
                    }
                    else
                    {
                        if (mergedRgn != null)
                        {
                            rgns.Add(mergedRgn);
                            mergedRgn = null;
                        }
                        rgns.Add(rgnList[i]);
                    }
                }
            }

            // A run that reaches the end of the list has no single-column bar after it to flush
            // it, so it is added here.
            if (mergedRgn != null)
                rgns.Add(mergedRgn);

            return rgns;
        }

        /// <summary>
        /// Counts BarCode regions before index. When RgnList[index] is a BarCode region, the result
        /// is the bar code index that BarCodeIndexToRegionIndex maps back to index.
        /// </summary>
        public int BarCodeIndexFromRegionListIndex(int index)
        {
            int count = 0;
            for (int i = 0; i < index; i++)
            {
                if (RgnList[i].RgnType == Region.RegionType.BarCode)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The region is matched by Label, not by reference, and the first region with an equal
        /// label wins. Bars are counted by RuntimeData.NumPatches and each spot as one patch. A
        /// label that is not found returns the same total as TotalPatchesInScan.
        /// </summary>
        public int PatchIndexFromRegion(Region rgn)
        {
            int index = 0;

            for (int i = 0; i < RgnList.Count; ++i)
            {
                if (rgn.Label == RgnList[i].Label)
                    break;
                if (RgnList[i].RgnType == Region.RegionType.Spot)
                    index++;
                else if (RgnList[i].RgnType == Region.RegionType.Bar)
                    index += RgnList[i].RuntimeData.NumPatches;
            }

            return index;
        }

        /// <summary>
        /// Uses the same counting as PatchIndexFromRegion: one per Spot region plus
        /// RuntimeData.NumPatches per Bar region, with other region types adding nothing.
        /// </summary>
        public int TotalPatchesInScan()
        {
            int index = 0;

            for (int i = 0; i < RgnList.Count; ++i)
            {
                if (RgnList[i].RgnType == Region.RegionType.Spot)
                    index++;
                else if (RgnList[i].RgnType == Region.RegionType.Bar)
                    index += RgnList[i].RuntimeData.NumPatches;
            }

            return index;
        }

		#endregion
    }
}
