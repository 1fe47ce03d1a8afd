/*
 * Models a color bar as a grid of patches, with patch sizes, a per-row layout, groups and optional
 * report settings, and answers queries about its patches. Both constructors run init first so
 * every array starts non-null, and the copy constructor then replaces each array with a deep copy.
 * Almost every query makes one linear pass over Patches, filtering by patch type, color type or
 * dot percent with exact double equality. Each returns the first match, indexes in patch order, or
 * distinct values in the order first seen. Width calculations walk Patches row by row as
 * NumRowPatches directs, and ValidateNumRowPatches keeps that array consistent with NumPatchesDown
 * and NumPatchesAcross.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using DaldaVex.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorBar : Base
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public double PatchWidth { get; set; }
        [DataMember] public double PatchHeight { get; set; }
        [DataMember] public int NumPatchesAcross { get; set; }
        [DataMember] public int NumPatchesDown { get; set; }
        /// <summary>
        /// Number of patches in each row. In the width calculations, a row past the end of this
        /// array uses NumPatchesAcross instead.
        /// </summary>
        [DataMember] public int[] NumRowPatches { get; set; }
        /// <summary>
        /// init sets this to 5 and the copy constructor copies it; nothing in this class recomputes
        /// it from the patch widths.
        /// </summary>
        [DataMember] public double Length { get; set; }
        [DataMember] public Patch[] Patches { get; set; }
        [DataMember] public Group[] Groups { get; set; }
        [DataMember] public DateTime? ClientLastModified { get; set; }
        [DataMember] public ColorbarType DefaultColorbarType { get; set; }
        /// <summary>
        /// Can be null, because init never sets it. ReportMetricsString then returns an empty
        /// string, and the copy constructor leaves it null.
        /// </summary>
        [DataMember] public ReportMetrics ReportMetrics { get; set; }

        /// <summary>
        /// Builds a comma-separated summary of the metrics that are both enabled in ReportMetrics
        /// and backed by matching patches. For example, process solids with ΔE and ΔD allowed plus
        /// tints with only TVI allowed give "Solids-Process ΔE ΔD, Tints ΔTVI".
        /// </summary>
        public string ReportMetricsString()
        {
            string retVal = string.Empty;
            if (ReportMetrics != null)
            {
                // Substrate appears only when a substrate patch exists and the flag is set. The
                // other sections check patch presence first and then the flags.
                if (HasPatchType(PatchType.PATCH_TYPE_SUBSTRATE) && ReportMetrics.AllowSubstrateDE)
                {
                    retVal += "Substrate ΔE/ΔLab, ";
                }
                if (HasProcessSolids)
                {
                    // The section label is written only when at least one of its metrics is
                    // allowed, so a label never appears with nothing after it.
                    if (ReportMetrics.AllowProcessSolidsDD || ReportMetrics.AllowProcessSolidsDE)
                    {
                        retVal += "Solids-Process";
                        if (ReportMetrics.AllowProcessSolidsDE)
                        {
                            retVal += " ΔE";
                        }
                        if (ReportMetrics.AllowProcessSolidsDD)
                        {
                            retVal += " ΔD";
                        }
                        retVal += ", ";
                    }
                }
                if (HasSpotSolids)
                {
                    if (ReportMetrics.AllowSpotSolidsDD || ReportMetrics.AllowSpotSolidsDE)
                    {
                        retVal += "Solids-Spot";
                        if (ReportMetrics.AllowSpotSolidsDE)
                        {
                            retVal += " ΔE";
                        }
                        if (ReportMetrics.AllowSpotSolidsDD)
                        {
                            retVal += " ΔD";
                        }
                        retVal += ", ";
                    }
                }
                if (HasPatchType(PatchType.PATCH_TYPE_TINTS))
                {
                    if (ReportMetrics.AllowTintsTVI || ReportMetrics.AllowTintsMTS)
                    {
                        retVal += "Tints";
                        if (ReportMetrics.AllowTintsTVI)
                        {
                            retVal += " ΔTVI";
                        }
                        if (ReportMetrics.AllowTintsMTS)
                        {
                            retVal += " MTS";
                        }
                        retVal += ", ";
                    }
                }
                if (HasPatchType(PatchType.PATCH_TYPE_OVERPRINTS))
                {
                    if (ReportMetrics.AllowOverprintsDE || ReportMetrics.AllowOverprintsTrap)
                    {
                        retVal += "Overprints";
                        if (ReportMetrics.AllowOverprintsDE)
                        {
                            retVal += " ΔE";
                        }
                        if (ReportMetrics.AllowOverprintsTrap)
                        {
                            retVal += " ΔTrap";
                        }
                        retVal += ", ";
                    }
                }

                // G7 takes priority: when both G7 and gray-balance ΔE are allowed, only "G7 ΔLCh"
                // is written.
                if (ReportMetrics.AllowG7DLCh && HasPatchType(PatchType.PATCH_TYPE_GRAYBAL))
                {
                    retVal += "G7 ΔLCh, ";
                }
                else if (ReportMetrics.AllowGrayBalanceDE && HasPatchType(PatchType.PATCH_TYPE_GRAYBAL))
                {
                    retVal += "GrayBal ΔE, ";
                }

            }
            // Every section ends with ", ", so trimming trailing commas and spaces removes the
            // last separator. If nothing was added, the result is empty.
            return retVal.TrimEnd(new[] { ',', ' ' });
        }

        /// <summary>
        /// One shared serializer instance for the class, created when the type is first used.
        /// </summary>
        public static readonly XmlSerializer<ColorBar> Serializer = new XmlSerializer<ColorBar>();

        /// <summary>
        /// A bar counts as lite when it has no patches or when its first patch has no color values.
        /// Only the first patch is checked.
        /// </summary>
        public bool IsLite => Patches.Length == 0 || Patches[0].ColorObject.ColorValues.Length == 0;

        /// <summary>
        /// Defaults for a new bar: a 1×1 grid of 5×5 patches, one default Patch, no groups, an
        /// empty row layout and Id -1. Both constructors call this before setting anything else.
        /// </summary>
        private void init()
        {
            Id = -1;
            Name = string.Empty;
            PatchWidth = 5.0d;
            PatchHeight = 5.0d;
            NumPatchesAcross = 1;
            NumPatchesDown = 1;
            NumRowPatches = new int[0];
            Length = 5.0d;
            Patches = new Patch[1];
            Patches[0] = new Patch();
            Groups = new Group[0];
            // Uses local time but marks the kind as Unspecified, so the value carries no time-zone
            // meaning.
            ClientLastModified = DateTime.SpecifyKind(System.DateTime.Now, DateTimeKind.Unspecified);
            DefaultColorbarType = ColorbarType.SpectroDens;
        }

        /// <summary>
        /// Adds up Width_mm for every patch. An empty Patches array gives 0.
        /// </summary>
        private double calcLength_mm()
        {
            double retVal = 0;

            for (int i = 0; i < Patches.Length; i++)
            {
                retVal += Patches[i].Width_mm;
            }

            return retVal;
        }

        public ColorBar()
        {
            init();
        }

        /// <summary>
        /// Deep copy. Each array is reallocated and every Patch, Group and ReportMetrics is rebuilt
        /// with its own copy constructor, so the new bar shares no arrays with inCopy. The
        /// NumRowPatches, Patches and Groups arrays of inCopy must not be null.
        /// </summary>
        public ColorBar(ColorBar inCopy)
        {
            init();

            copy(inCopy);
            Name = inCopy.Name;
            PatchWidth = inCopy.PatchWidth;
            PatchHeight = inCopy.PatchHeight;
            NumPatchesAcross = inCopy.NumPatchesAcross;
            NumPatchesDown = inCopy.NumPatchesDown;
            NumRowPatches = new int[inCopy.NumRowPatches.Length];
            for (int i = 0; i < NumRowPatches.Length; i++)
            {
                NumRowPatches[i] = inCopy.NumRowPatches[i];
            }
            Length = inCopy.Length;

            Patches = new Patch[inCopy.Patches.Length];
            for (int i = 0; i < Patches.Length; i++)
            {
                Patches[i] = new Patch(inCopy.Patches[i]);
            }

            Groups = new Group[inCopy.Groups.Length];
            for (int i = 0; i < Groups.Length; i++)
            {
                Groups[i] = new Group(inCopy.Groups[i]);
            }

            ClientLastModified = inCopy.ClientLastModified;
            DefaultColorbarType = inCopy.DefaultColorbarType;

            // A null ReportMetrics stays null in the copy, because init never assigns it.
            if (inCopy.ReportMetrics != null)
            {
                ReportMetrics = new ReportMetrics(inCopy.ReportMetrics);
            }
        }

        /// <summary>
        /// Returns true when at least one patch has this type. It stops at the first match.
        /// </summary>
        public bool HasPatchType(PatchType ptype)
        {
            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].PatchType == ptype)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Looks for a K tint patch whose dot percent is exactly 25, 50 or 75. A value such as
        /// 50.0001 does not match.
        /// </summary>
        public bool HasG7KTint()
        {
            foreach (Patch patch in Patches)
            {
                if (patch.PatchType == PatchType.PATCH_TYPE_TINTS && patch.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.K)
                {
                    double dot = patch.ColorObject.GetDotPercent();
                    if (dot == 25.0d || dot == 50.0d || dot == 75.0d)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Both bounds are inclusive and only tint patches are checked. If fromPercent is greater
        /// than toPercent, nothing can match and the result is false.
        /// </summary>
        public bool HasDotPercentRange(double fromPercent, double toPercent)
        {
            foreach (Patch patch in Patches)
            {
                if (patch.PatchType == PatchType.PATCH_TYPE_TINTS)
                {
                    double dot = patch.ColorObject.GetDotPercent();
                    if (dot >= fromPercent && dot <= toPercent)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Counts patches of the given type that are distinct under PatchEqualityComparer. Each
        /// candidate is compared against those already kept, so the work grows quadratically with
        /// the number of patches.
        /// </summary>
        public int CountUniquePatchesOfType(PatchType type)
        {
            PatchEqualityComparer comparer = new PatchEqualityComparer();
            List<Patch> uniquePatches = new List<Patch>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].PatchType == type)
                {
                    if (!uniquePatches.Contains(Patches[i], comparer))
                    {
                        uniquePatches.Add(Patches[i]);
                    }
                }
            }

            return uniquePatches.Count;
        }

        /// <summary>
        /// The list only ever receives the type argument itself, so the result is 1 when any
        /// patch's ColorObject.ObjectType equals type and 0 otherwise.
        /// </summary>
        public int CountUniquePatchesOfTypeFromLite(ColorObjectType type)
        {
            PatchEqualityComparer comparer = new PatchEqualityComparer();
            List<ColorObjectType> uniquePatches = new List<ColorObjectType>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].ColorObject.ObjectType == type)
                {
                    if (!uniquePatches.Contains(type))
                    {
                        uniquePatches.Add(type);
                    }
                }
            }

            return uniquePatches.Count;
        }

        /// <summary>
        /// Keeps the first solid patch of each group that PatchEqualityComparer treats as equal and
        /// returns their ColorObjects in patch order.
        /// </summary>
        public ColorObject[] FindUniqueSolids()
        {
            PatchEqualityComparer comparer = new PatchEqualityComparer();
            List<Patch> uniquePatches = new List<Patch>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].PatchType == PatchType.PATCH_TYPE_SOLIDS)
                {
                    if (!uniquePatches.Contains(Patches[i], comparer))
                    {
                        uniquePatches.Add(Patches[i]);
                    }
                }
            }

            ColorObject[] retVal = new ColorObject[uniquePatches.Count];
            for (int i = 0; i < uniquePatches.Count; i++)
            {
                retVal[i] = uniquePatches[i].ColorObject;
            }

            return retVal;
        }

        /// <summary>
        /// Collects the distinct color types of solid and tint patches in the order they first
        /// appear. Other patch types, such as substrate or spacer, are ignored.
        /// </summary>
        public ColorCMYKPlusN.ColorType[] FindColorChannels()
        {
            List<ColorCMYKPlusN.ColorType> colorChannels = new List<ColorCMYKPlusN.ColorType>();
            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].PatchType == PatchType.PATCH_TYPE_SOLIDS || Patches[i].PatchType == PatchType.PATCH_TYPE_TINTS)
                {
                    ColorCMYKPlusN.ColorType ctype = Patches[i].ColorObject.GetColorType();
                    if (!colorChannels.Contains(ctype))
                    {
                        colorChannels.Add(ctype);
                    }
                }
            }

            return colorChannels.ToArray();
        }

        /// <summary>
        /// Does the same as FindUniqueSolids for any patch type. With PATCH_TYPE_SOLIDS it returns
        /// the same result.
        /// </summary>
        public ColorObject[] FindUniqueColorsOfType(PatchType ptype)
        {
            PatchEqualityComparer comparer = new PatchEqualityComparer();
            List<Patch> uniquePatches = new List<Patch>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].PatchType == ptype)
                {
                    if (!uniquePatches.Contains(Patches[i], comparer))
                    {
                        uniquePatches.Add(Patches[i]);
                    }
                }
            }

            ColorObject[] retVal = new ColorObject[uniquePatches.Count];
            for (int i = 0; i < uniquePatches.Count; i++)
            {
                retVal[i] = uniquePatches[i].ColorObject;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the indexes of patches that match a standard color. If validPatchList is given,
        /// only the indexes it contains are considered. A substrate standard matches every
        /// substrate patch. A tint or solid standard needs the same color type and exactly the same
        /// dot percent. Any other standard matches on color type alone. For example, a 50% C tint
        /// standard matches C patches at 50% but not the C solid at 100%.
        /// </summary>
        public int[] FindPatchIndexesForStandard(ColorObject std, List<int> validPatchList = null)
        {
            List<int> indexList = new List<int>();
            for (int i = 0; i < Patches.Length; i++)
            {
                if (validPatchList == null || validPatchList.Contains(i))
                {
                    if (std.IsSubstrate)
                    {
                        if (Patches[i].ColorObject.IsSubstrate)
                        {
                            indexList.Add(i);
                        }
                    }
                    else if (Patches[i].ColorObject.GetColorType() == std.GetColorType())
                    {
                        if (std.IsTint || std.IsSolid)
                        {
                            if (std.GetDotPercent() == Patches[i].ColorObject.GetDotPercent())
                            {
                                indexList.Add(i);
                            }
                        }
                        else
                        {
                            indexList.Add(i);
                        }
                    }
                }
            }

            return indexList.ToArray();
        }

        /// <summary>
        /// Returns the indexes of every patch of the given type in ascending order. The array is
        /// empty when there is no match.
        /// </summary>
        public int[] FindPatchIndexesByPatchType(PatchType type)
        {
            List<int> indexList = new List<int>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].PatchType == type)
                {
                    indexList.Add(i);
                }
            }

            int[] retVal = new int[indexList.Count];
            indexList.CopyTo(retVal, 0);
            return retVal;
        }

        /// <summary>
        /// By default it skips tint patches, so asking for a color type returns only its non-tint
        /// patches. With includeTints set, tints are included too.
        /// </summary>
        public int[] FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType ctype, bool includeTints = false)
        {
            List<int> indexList = new List<int>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].ColorObject.GetColorType() == ctype)
                {
                    if (includeTints || !Patches[i].ColorObject.IsTint)
                    {
                        indexList.Add(i);
                    }
                }
            }

            int[] retVal = new int[indexList.Count];
            indexList.CopyTo(retVal, 0);
            return retVal;
        }

        /// <summary>
        /// Matches on color type and exact dot percent together. SolidsAreEqual uses 100 here to
        /// test whether a channel has a solid.
        /// </summary>
        public int[] FindPatchIndexesByColorTypeAndDotPercent(ColorCMYKPlusN.ColorType ctype, double dotPercent)
        {
            List<int> indexList = new List<int>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].ColorObject.GetColorType() == ctype && Patches[i].ColorObject.GetDotPercent() == dotPercent)
                {
                    indexList.Add(i);
                }
            }

            int[] retVal = new int[indexList.Count];
            indexList.CopyTo(retVal, 0);
            return retVal;
        }

        /// <summary>
        /// Matches on dot percent alone, across all patch types and color types.
        /// </summary>
        public int[] FindPatchIndexesByDotPercent(double dotPercent)
        {
            List<int> indexList = new List<int>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].ColorObject.GetDotPercent() == dotPercent)
                {
                    indexList.Add(i);
                }
            }

            int[] retVal = new int[indexList.Count];
            indexList.CopyTo(retVal, 0);
            return retVal;
        }

        /// <summary>
        /// The dot percent of solid is ignored; only its color type is used.
        /// </summary>
        public ColorObject[] FindUniqueTintsForSolid(ColorObject solid)
        {
            return FindUniqueTintsForColorType(solid.GetColorType());
        }

        /// <summary>
        /// Tints count as unique by their Label string, not by PatchEqualityComparer. Two tints
        /// with the same label but different colors collapse into the first one, and tints with
        /// different labels are kept even when their colors match.
        /// </summary>
        public ColorObject[] FindUniqueTintsForColorType(ColorCMYKPlusN.ColorType ctype)
        {
            List<ColorObject> uniqueTints = new List<ColorObject>();
            List<string> labelList = new List<string>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].PatchType == PatchType.PATCH_TYPE_TINTS && Patches[i].ColorObject.GetColorType() == ctype && !labelList.Contains(Patches[i].Label))
                {
                    labelList.Add(Patches[i].Label);
                    uniqueTints.Add(Patches[i].ColorObject);
                }
            }

            return uniqueTints.ToArray();
        }

        /// <summary>
        /// Returns the distinct dot percents of tint patches sorted in ascending order. For
        /// example, tints at 75, 25, 50 and 25 give [25, 50, 75].
        /// </summary>
        public double[] FindUniqueDotPercents()
        {
            List<double> uniqueDotPercents = new List<double>();

            for (int i = 0; i < Patches.Length; i++)
            {
                if (Patches[i].PatchType == PatchType.PATCH_TYPE_TINTS)
                {
                    double dot = Patches[i].ColorObject.GetDotPercent();
                    if (!uniqueDotPercents.Contains(dot))
                    {
                        uniqueDotPercents.Add(dot);
                    }
                }
            }

            uniqueDotPercents.Sort();
            return uniqueDotPercents.ToArray();
        }

        /// <summary>
        /// Compares the name, the patch size, the grid counts, Length, the row layout and each
        /// Patch in order. Groups, ClientLastModified, DefaultColorbarType, ReportMetrics and Id
        /// are not compared. The array lengths are checked before the element loops, so the
        /// indexing stays in range.
        /// </summary>
        public bool Equals(ColorBar inBar)
        {
            if (inBar == null)
            {
                return false;
            }

            if (!Name.Equals(inBar.Name))
            {
                return false;
            }

            if (!PatchWidth.Equals(inBar.PatchWidth))
            {
                return false;
            }

            if (!PatchHeight.Equals(inBar.PatchHeight))
            {
                return false;
            }

            if (!NumPatchesAcross.Equals(inBar.NumPatchesAcross))
            {
                return false;
            }

            if (!NumPatchesDown.Equals(inBar.NumPatchesDown))
            {
                return false;
            }

            if (!Length.Equals(inBar.Length))
            {
                return false;
            }

            if (!NumRowPatches.Length.Equals(inBar.NumRowPatches.Length))
            {
                return false;
            }
            for (int i = 0; i < NumRowPatches.Length; i++)
            {
                if (!NumRowPatches[i].Equals(inBar.NumRowPatches[i]))
                {
                    return false;
                }
            }

            if (!Patches.Length.Equals(inBar.Patches.Length))
            {
                return false;
            }

            for (int i = 0; i < Patches.Length; i++)
            {
                if (!Patches[i].Equals(inBar.Patches[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when any patch, of any type, reports IsSpot.
        /// </summary>
        public bool HasSpotColors
        {
            get
            {
                foreach (Patch patch in Patches)
                {
                    if (patch.IsSpot())
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true when any solid patch is not a spot patch. ReportMetricsString uses this to
        /// decide whether the Solids-Process section is written.
        /// </summary>
        public bool HasProcessSolids
        {
            get
            {
                foreach (Patch patch in Patches)
                {
                    if (!patch.IsSpot() && patch.PatchType == PatchType.PATCH_TYPE_SOLIDS)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool HasSpotSolids
        {
            get
            {
                foreach (Patch patch in Patches)
                {
                    if (patch.IsSpot() && patch.PatchType == PatchType.PATCH_TYPE_SOLIDS)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The default dot percent of 100 makes this a check for a solid of the given channel. Any
        /// other value checks for a tint at that exact percent.
        /// </summary>
        public bool HasColorType(ColorCMYKPlusN.ColorType ctype, double dotPercent = 100.0)
        {
            foreach (Patch patch in Patches)
            {
                if (patch.ColorObject.GetColorType() == ctype && patch.ColorObject.GetDotPercent() == dotPercent)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Filters on spot status and dot percent only. The patch type is not checked, so passing
        /// 100 can also match spot solids.
        /// </summary>
        public bool HasSpotTints(double dotPercent)
        {
            foreach (Patch patch in Patches)
            {
                if (patch.IsSpot() && patch.ColorObject.GetDotPercent() == dotPercent)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The non-spot counterpart of HasSpotTints, with the same lack of a patch-type filter.
        /// </summary>
        public bool HasProcessTints(double dotPercent)
        {
            foreach (Patch patch in Patches)
            {
                if (!patch.IsSpot() && patch.ColorObject.GetDotPercent() == dotPercent)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when both bars have a 100% patch for the same set of color types, from C up
        /// to the enum value with integer value 15. Only presence is compared, not the colors
        /// themselves or the number of patches.
        /// </summary>
        public bool SolidsAreEqual(ColorBar inBar)
        {
            for (ColorCMYKPlusN.ColorType ctype = ColorCMYKPlusN.ColorType.C; (int)ctype <= 15; ctype++)
            {
                bool thisHas = FindPatchIndexesByColorTypeAndDotPercent(ctype, 100.0d).Length != 0;
                bool otherHas = inBar.FindPatchIndexesByColorTypeAndDotPercent(ctype, 100.0d).Length != 0;

                if (thisHas != otherHas)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when any patch reports IsMTS.
        /// </summary>
        public bool HasMidTones()
        {
            foreach (Patch patch in Patches)
            {
                if (patch.IsMTS())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Picks the unique tint of the solid's channel whose dot percent is closest to 50. Because
        /// the comparison is strict, the first tint wins a tie. For example, tints at 40 and 70
        /// give 40, since 40 is 10 away and 70 is 20 away. If no tint lies within 10 of 50, or
        /// there are no tints, retVal stays far from 50 and the result is -1.
        /// </summary>
        public double FindMidToneDotPercent(ColorObject solid)
        {
            double retVal = double.MaxValue;
            foreach (ColorObject tint in FindUniqueTintsForSolid(solid))
            {
                double dotPercent = tint.GetDotPercent();
                if (Math.Abs(dotPercent - 50.0) < Math.Abs(retVal - 50.0))
                {
                    retVal = dotPercent;
                }
            }

            if (Math.Abs(retVal - 50.0) > 10.0)
            {
                return -1.0d;
            }

            return retVal;
        }

        /// <summary>
        /// Splits the patches into lanes in order: row i takes NumRowPatches[i] patches, or
        /// NumPatchesAcross when the array is shorter. The result is the widest lane. For example,
        /// with two rows laid out as [3, 2] and every patch 5 mm wide, the lanes are 15 and 10,
        /// giving 15. If the patches run out early, the lanes filled so far are measured. When
        /// NumPatchesDown is 0, Max throws because the array is empty.
        /// </summary>
        public double CalcWidth_mm()
        {
            double[] laneWidth = new double[this.NumPatchesDown];
            int k = 0;
            for (int i = 0; i < NumPatchesDown; i++)
            {
                int rowCount = i < NumRowPatches.Length ? NumRowPatches[i] : NumPatchesAcross;

                for (int j = 0; j < rowCount; j++)
                {
                    if (k >= this.Patches.Length)
                    {
                        return laneWidth.Max();
                    }

                    laneWidth[i] += Patches[k++].Width_mm;
                }
            }
            return laneWidth.Max();
        }

        /// <summary>
        /// Uses the same lane walk as CalcWidth_mm, but spacer patches are capped at their preview
        /// width.
        /// </summary>
        public double CalcPreviewWidth_mm()
        {
            double[] laneWidth = new double[this.NumPatchesDown];
            int k = 0;
            for (int i = 0; i < NumPatchesDown; i++)
            {
                int rowCount = i < NumRowPatches.Length ? NumRowPatches[i] : NumPatchesAcross;

                for (int j = 0; j < rowCount; j++)
                {
                    if (k >= this.Patches.Length)
                    {
                        return laneWidth.Max();
                    }

                    laneWidth[i] += GetPatchPreviewWidth_mm(k);
                    k++;
                }
            }
            return laneWidth.Max();
        }

        /// <summary>
        /// A spacer patch counts as at most 25 mm in the preview. Every other patch uses its full
        /// width.
        /// </summary>
        public double GetPatchPreviewWidth_mm(int index)
        {
            if (Patches[index].PatchType == PatchType.PATCH_TYPE_SPACER)
            {
                return Math.Min(25.0d, Patches[index].Width_mm);
            }

            return Patches[index].Width_mm;
        }

        /// <summary>
        /// Every row has the same height. For example, 3 rows of 5 mm patches give 15 mm.
        /// </summary>
        public double CalcHeight_mm()
        {
            return NumPatchesDown * PatchHeight;
        }

        /// <summary>
        /// Changes cbar in place and returns the same instance. If the row layout is missing or
        /// empty, every row gets NumPatchesAcross patches. If the layout is the single default [1]
        /// but there are several patches, NumPatchesAcross is rebuilt by integer division. For
        /// example, 7 patches in 2 rows give 3 per row, and the seventh patch is left out of the
        /// layout. Otherwise, NumPatchesAcross becomes the largest row count.
        /// </summary>
        public static ColorBar ValidateNumRowPatches(ColorBar cbar)
        {
            if (cbar.NumRowPatches == null || cbar.NumRowPatches.Length == 0)
            {
                cbar.NumRowPatches = new int[cbar.NumPatchesDown];
                for (int i = 0; i < cbar.NumRowPatches.Length; i++)
                {
                    cbar.NumRowPatches[i] = cbar.NumPatchesAcross;
                }
            }
            else if (cbar.NumRowPatches.Length == 1 && cbar.NumRowPatches[0] == 1 && cbar.NumPatchesDown > 0 && cbar.Patches.Length > 1)
            {
                cbar.NumPatchesAcross = cbar.Patches.Length / cbar.NumPatchesDown;
                cbar.NumRowPatches = new int[cbar.NumPatchesDown];
                for (int i = 0; i < cbar.NumRowPatches.Length; i++)
                {
                    cbar.NumRowPatches[i] = cbar.NumPatchesAcross;
                }
            }
            else
            {
                cbar.NumPatchesAcross = 0;
                for (int i = 0; i < cbar.NumRowPatches.Length; i++)
                {
                    cbar.NumPatchesAcross = Math.Max(cbar.NumPatchesAcross, cbar.NumRowPatches[i]);
                }
            }

            return cbar;
        }

    }
}
