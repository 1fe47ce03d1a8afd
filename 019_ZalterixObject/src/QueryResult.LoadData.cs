/*
 * Fills the properties of a QueryResult from one ADO.NET DataRow that holds reference values
 * (columns ending in "Ref") and measured values (columns ending in "Meas"). LoadData walks the
 * row's columns, matches each column name to exactly one property, and converts the cell to that
 * property's type. The target types are strings, nullable ints, doubles, booleans, enums, or
 * DateTime values returned by ConvertTimeFromUtc2. A database null becomes an empty string for
 * text properties and null for all others. The ChromaQA argument is read only by passing it to
 * ConvertTimeFromUtc2, so only the two timestamp columns depend on it.
 */
using static Zalterix.Object.ColorCMYKPlusN;
using static Zalterix.Object.Helper;
using System;
using System.Data;
using System.Globalization;
using System.Runtime.Serialization;
using System.ServiceModel;
using Zalterix.ColorLibrary;
using PelvaNix;

namespace Zalterix.Object
{
    public partial class QueryResult
    {
        /// <summary>
        /// A property whose column is absent from the row's table is not touched, so a reused
        /// QueryResult keeps its earlier value for that property. A null dr throws
        /// NullReferenceException at dr.Table before anything is set. If a conversion throws
        /// partway through, properties from earlier columns stay assigned and later ones do not,
        /// leaving the object partly loaded.
        /// </summary>
        public void LoadData(ChromaQA myChromaQA, DataRow dr)
        {
            // The loop is driven by the table's columns rather than a fixed property list, so the
            // same method loads result sets that carry any subset of these columns. Column order
            // does not matter, because each case writes a different property.
            for (int i = 0; i < dr.Table.Columns.Count; i++)
            {
                // The switch uses ordinal, case-sensitive string equality, so "a Ref" and "A Ref"
                // would be different columns. A column whose name differs in case or spacing, or
                // that has no matching case, is skipped without effect.
                switch (dr.Table.Columns[i].ColumnName)
                {
                    case "Job Name Ref":
                        {
                            // Text columns map DBNull to an empty string rather than null, so
                            // callers cannot tell an empty stored string from a missing one. Any
                            // non-null cell goes through ToString, so a numeric cell would arrive
                            // as its current-culture text.
                            this.JobNameRef = (dr["Job Name Ref"] != DBNull.Value) ? dr["Job Name Ref"].ToString() : "";
                            break;
                        }
                    case "Patch Index Ref":
                        {
                            // Convert.ToInt32 with the invariant culture parses string cells the
                            // same way on every machine. A floating-point cell is rounded to the
                            // nearest integer with ties to even, so 2.5 becomes 2 and 3.5 becomes
                            // 4. A value outside the Int32 range throws OverflowException.
                            this.PatchIndexRef = (dr["Patch Index Ref"] != DBNull.Value) ? Convert.ToInt32(dr["Patch Index Ref"], CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        }
                    case "Patch Type Detail Ref":
                        {
                            // Enum.Parse is case-sensitive here and throws ArgumentException for a
                            // name that is not a member. A numeric string such as "7" is accepted
                            // even when no member has that value. This column uses the unqualified
                            // PatchType, while the next one names PelvaNix.PatchType
                            // explicitly, so the two fields can hold different enum types and are
                            // not interchangeable.
                            this.PatchTypeDetailRef = (dr["Patch Type Detail Ref"] != DBNull.Value) ? (PatchType?)Enum.Parse(typeof(PatchType), dr["Patch Type Detail Ref"].ToString()) : (PatchType?)null;
                            break;
                        }
                    case "Patch Type Ref":
                        {
                            // This column is tied explicitly to the PelvaNix enum, so
                            // stored names must match that enum's members.
                            this.PatchTypeRef = (dr["Patch Type Ref"] != DBNull.Value) ? (PelvaNix.PatchType?)Enum.Parse(typeof(PelvaNix.PatchType), dr["Patch Type Ref"].ToString()) : (PelvaNix.PatchType?)null;
                            break;
                        }
                    case "Job Client Last Modified Ref":
                        {
                            // The raw cell object is passed to ConvertTimeFromUtc2 together with
                            // myChromaQA with no conversion here, so the column's stored type must
                            // be one that helper accepts. On DBNull the helper is not called at
                            // all and the property becomes null.
                            this.JobUtcClientLastModifiedRef = (dr["Job Client Last Modified Ref"] != DBNull.Value) ? ConvertTimeFromUtc2(myChromaQA, dr["Job Client Last Modified Ref"]) : (DateTime?)null;
                            break;
                        }
                    case "Color Type Ref":
                        {
                            // As with the other enum columns, the text must be a member name or a
                            // number. An empty or whitespace-only string is not DBNull, so it
                            // reaches Enum.Parse, which throws ArgumentException.
                            this.ColorTypeRef = (dr["Color Type Ref"] != DBNull.Value) ? (ColorType?)Enum.Parse(typeof(ColorType), dr["Color Type Ref"].ToString()) : (ColorType?)null;
                            break;
                        }
                    case "Group Ref":
                        {
                            // The "Group Ref" column fills GroupListRef as a single string;
                            // nothing here splits it into separate entries.
                            this.GroupListRef = (dr["Group Ref"] != DBNull.Value) ? dr["Group Ref"].ToString() : "";
                            break;
                        }
                    case "Color Bar Name Ref":
                        {
                            this.ColorBarNameRef = (dr["Color Bar Name Ref"] != DBNull.Value) ? dr["Color Bar Name Ref"].ToString() : "";
                            break;
                        }
                    case "Illuminant Ref":
                        {
                            // Illuminant and observer are parsed independently, so one can be set
                            // while the other is null when only one of the two columns is DBNull.
                            this.IlluminantRef = (dr["Illuminant Ref"] != DBNull.Value) ? (IlluminantType?)Enum.Parse(typeof(IlluminantType), dr["Illuminant Ref"].ToString()) : (IlluminantType?)null;
                            break;
                        }
                    case "Observer Ref":
                        {
                            this.ObserverRef = (dr["Observer Ref"] != DBNull.Value) ? (ObserverType?)Enum.Parse(typeof(ObserverType), dr["Observer Ref"].ToString()) : (ObserverType?)null;
                            break;
                        }
                    case "DensityFilterProcess Ref":
                        {
                            // The process and spot density filters share the FilterType enum but
                            // come from separate columns, so each can be null or set on its own.
                            this.DensityFilterProcessRef = (dr["DensityFilterProcess Ref"] != DBNull.Value) ? (FilterType?)Enum.Parse(typeof(FilterType), dr["DensityFilterProcess Ref"].ToString()) : (FilterType?)null;
                            break;
                        }
                    case "DensityFilterSpot Ref":
                        {
                            this.DensityFilterSpotRef = (dr["DensityFilterSpot Ref"] != DBNull.Value) ? (FilterType?)Enum.Parse(typeof(FilterType), dr["DensityFilterSpot Ref"].ToString()) : (FilterType?)null;
                            break;
                        }
                    case "DeltaEFormula Ref":
                        {
                            // The delta E formula and tolerance type are parsed from text like the
                            // other enums. A stored name that matches no current member of the
                            // enum stops the whole load at this column.
                            this.DeltaEFormulaRef = (dr["DeltaEFormula Ref"] != DBNull.Value) ? (DeltaEFormulaType?)Enum.Parse(typeof(DeltaEFormulaType), dr["DeltaEFormula Ref"].ToString()) : (DeltaEFormulaType?)null;
                            break;
                        }
                    case "ToleranceType Ref":
                        {
                            this.ToleranceTypeRef = (dr["ToleranceType Ref"] != DBNull.Value) ? (ToleranceType?)Enum.Parse(typeof(ToleranceType), dr["ToleranceType Ref"].ToString()) : (ToleranceType?)null;
                            break;
                        }
                    case "Color Name Ref":
                        {
                            // The color name and the display color name are separate columns. Both
                            // default to an empty string on DBNull, and neither falls back to the
                            // other.
                            this.ColorNameRef = (dr["Color Name Ref"] != DBNull.Value) ? dr["Color Name Ref"].ToString() : "";
                            break;
                        }
                    case "Display Color Name Ref":
                        {
                            this.DisplayColorNameRef = (dr["Display Color Name Ref"] != DBNull.Value) ? dr["Display Color Name Ref"].ToString() : "";
                            break;
                        }
                    case "L Ref":
                        {
                            this.LRef = (dr["L Ref"] != DBNull.Value) ? Convert.ToDouble(dr["L Ref"]) : (double?)null;
                            break;
                        }
                    case "a Ref":
                        {
                            this.aRef = (dr["a Ref"] != DBNull.Value) ? Convert.ToDouble(dr["a Ref"]) : (double?)null;
                            break;
                        }
                    case "b Ref":
                        {
                            this.bRef = (dr["b Ref"] != DBNull.Value) ? Convert.ToDouble(dr["b Ref"]) : (double?)null;
                            break;
                        }
                    case "C Ref":
                        {
                            // C and H are read as stored, not computed from a and b here, so they
                            // stay null when their own columns are DBNull even if a and b are
                            // present.
                            this.CRef = (dr["C Ref"] != DBNull.Value) ? Convert.ToDouble(dr["C Ref"]) : (double?)null;
                            break;
                        }
                    case "H Ref":
                        {
                            this.HRef = (dr["H Ref"] != DBNull.Value) ? Convert.ToDouble(dr["H Ref"]) : (double?)null;
                            break;
                        }
                    case "R Ref":
                        {
                            // The RGB components use the same invariant Int32 conversion as the
                            // patch index. No clamp to 0–255 is applied, so out-of-range stored
                            // values pass through unchanged.
                            this.RGB_RRef = (dr["R Ref"] != DBNull.Value) ? Convert.ToInt32(dr["R Ref"], CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        }
                    case "G Ref":
                        {
                            this.RGB_GRef = (dr["G Ref"] != DBNull.Value) ? Convert.ToInt32(dr["G Ref"], CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        }
                    case "B Ref":
                        {
                            this.RGB_BRef = (dr["B Ref"] != DBNull.Value) ? Convert.ToInt32(dr["B Ref"], CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        }
                    case "Density Ref":
                        {
                            // Density and the maximum delta values are nullable doubles, where
                            // null means the column was DBNull for this row; it is not replaced by
                            // zero.
                            this.DensityRef = (dr["Density Ref"] != DBNull.Value) ? Convert.ToDouble(dr["Density Ref"]) : (double?)null;
                            break;
                        }
                    case "Max Delta E Ref":
                        {
                            this.MaxDeltaERef = (dr["Max Delta E Ref"] != DBNull.Value) ? Convert.ToDouble(dr["Max Delta E Ref"]) : (double?)null;
                            break;
                        }
                    case "Max Delta D Ref":
                        {
                            this.MaxDeltaDRef = (dr["Max Delta D Ref"] != DBNull.Value) ? Convert.ToDouble(dr["Max Delta D Ref"]) : (double?)null;
                            break;
                        }
                    case "TVI Ref":
                        {
                            this.TVIRef = (dr["TVI Ref"] != DBNull.Value) ? Convert.ToDouble(dr["TVI Ref"]) : (double?)null;
                            break;
                        }
                    case "MidToneSpread Ref":
                        {
                            this.MidToneSpreadRef = (dr["MidToneSpread Ref"] != DBNull.Value) ? Convert.ToDouble(dr["MidToneSpread Ref"]) : (double?)null;
                            break;
                        }
                    case "Avg Weighted Delta Ch Ref":
                        {
                            // Each weighted delta value comes from its own column with the same
                            // conversion on the Ref and Meas sides. The CMY and K variants are
                            // separate columns and are not derived from each other.
                            this.AvgWeightedDeltaChRef = (dr["Avg Weighted Delta Ch Ref"] != DBNull.Value) ? Convert.ToDouble(dr["Avg Weighted Delta Ch Ref"]) : (double?)null;
                            break;
                        }
                    case "Max Weighted Delta Ch Ref":
                        {
                            this.MaxWeightedDeltaChRef = (dr["Max Weighted Delta Ch Ref"] != DBNull.Value) ? Convert.ToDouble(dr["Max Weighted Delta Ch Ref"]) : (double?)null;
                            break;
                        }
                    case "CMY Avg Weighted Delta L Ref":
                        {
                            this.CMYAvgWeightedDeltaLRef = (dr["CMY Avg Weighted Delta L Ref"] != DBNull.Value) ? Convert.ToDouble(dr["CMY Avg Weighted Delta L Ref"]) : (double?)null;
                            break;
                        }
                    case "CMY Max Weighted Delta L Ref":
                        {
                            this.CMYMaxWeightedDeltaLRef = (dr["CMY Max Weighted Delta L Ref"] != DBNull.Value) ? Convert.ToDouble(dr["CMY Max Weighted Delta L Ref"]) : (double?)null;
                            break;
                        }
                    case "K Avg Weighted Delta L Ref":
                        {
                            this.KAvgWeightedDeltaLRef = (dr["K Avg Weighted Delta L Ref"] != DBNull.Value) ? Convert.ToDouble(dr["K Avg Weighted Delta L Ref"]) : (double?)null;
                            break;
                        }
                    case "K Max Weighted Delta L Ref":
                        {
                            this.KMaxWeightedDeltaLRef = (dr["K Max Weighted Delta L Ref"] != DBNull.Value) ? Convert.ToDouble(dr["K Max Weighted Delta L Ref"]) : (double?)null;
                            break;
                        }
                    case "Max Trap Ref":
                        {
                            // The reference side carries both a maximum and a minimum trap value,
                            // while the measured side has a single "Trap Meas" column.
                            this.MaxTrapRef = (dr["Max Trap Ref"] != DBNull.Value) ? Convert.ToDouble(dr["Max Trap Ref"]) : (double?)null;
                            break;
                        }
                    case "Min Trap Ref":
                        {
                            this.MinTrapRef = (dr["Min Trap Ref"] != DBNull.Value) ? Convert.ToDouble(dr["Min Trap Ref"]) : (double?)null;
                            break;
                        }
                    case "Scan Client Last Modified Meas":
                        {
                            // The scan timestamp follows the same path as the job timestamp: the
                            // raw cell and myChromaQA go to ConvertTimeFromUtc2, and DBNull yields
                            // null without calling it.
                            this.ScanUtcClientLastModifiedMea = (dr["Scan Client Last Modified Meas"] != DBNull.Value) ? ConvertTimeFromUtc2(myChromaQA, dr["Scan Client Last Modified Meas"]) : (DateTime?)null;
                            break;
                        }
                    case "Scan Index Meas":
                        {
                            // The measured scan index and patch index are separate nullable ints,
                            // converted with the invariant culture like the reference patch index.
                            this.ScanIndexMea = (dr["Scan Index Meas"] != DBNull.Value) ? Convert.ToInt32(dr["Scan Index Meas"], CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        }
                    case "Patch Index Meas":
                        {
                            this.PatchIndexMea = (dr["Patch Index Meas"] != DBNull.Value) ? Convert.ToInt32(dr["Patch Index Meas"], CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        }
                    case "Submit Date Meas":
                        {
                            // Unlike the two timestamp columns, the submit date is kept as text
                            // through ToString. A DateTime cell is therefore formatted with the
                            // current culture and is not passed through ConvertTimeFromUtc2.
                            this.SubmitDateMea = (dr["Submit Date Meas"] != DBNull.Value) ? dr["Submit Date Meas"].ToString() : "";
                            break;
                        }
                    case "Ok Sheet Meas":
                        {
                            // Convert.ToBoolean takes bool or bit cells directly and treats any
                            // nonzero number as true. For string cells it accepts only "True" or
                            // "False", in any case and with surrounding whitespace allowed, so a
                            // string like "1" or "yes" throws FormatException.
                            this.IsOkSheetMea = (dr["Ok Sheet Meas"] != DBNull.Value) ? Convert.ToBoolean(dr["Ok Sheet Meas"], CultureInfo.InvariantCulture) : (bool?)null;
                            break;
                        }
                    case "Make Ready Meas":
                        {
                            this.IsMakeReadyMea = (dr["Make Ready Meas"] != DBNull.Value) ? Convert.ToBoolean(dr["Make Ready Meas"], CultureInfo.InvariantCulture) : (bool?)null;
                            break;
                        }
                    case "L Meas":
                        {
                            // The measured Lab and LCh values and their deltas are each read from
                            // their own column. No delta is recomputed from the Ref and Meas
                            // values here, so a delta can be set while its inputs are null, and
                            // the reverse.
                            this.LMea = (dr["L Meas"] != DBNull.Value) ? Convert.ToDouble(dr["L Meas"]) : (double?)null;
                            break;
                        }
                    case "a Meas":
                        {
                            this.aMea = (dr["a Meas"] != DBNull.Value) ? Convert.ToDouble(dr["a Meas"]) : (double?)null;
                            break;
                        }
                    case "b Meas":
                        {
                            this.bMea = (dr["b Meas"] != DBNull.Value) ? Convert.ToDouble(dr["b Meas"]) : (double?)null;
                            break;
                        }
                    case "C Meas":
                        {
                            this.CMea = (dr["C Meas"] != DBNull.Value) ? Convert.ToDouble(dr["C Meas"]) : (double?)null;
                            break;
                        }
                    case "H Meas":
                        {
                            this.HMea = (dr["H Meas"] != DBNull.Value) ? Convert.ToDouble(dr["H Meas"]) : (double?)null;
                            break;
                        }
                    case "Delta L Meas":
                        {
                            this.DeltaLMea = (dr["Delta L Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Delta L Meas"]) : (double?)null;
                            break;
                        }
                    case "Delta a Meas":
                        {
                            this.DeltaaMea = (dr["Delta a Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Delta a Meas"]) : (double?)null;
                            break;
                        }
                    case "Delta b Meas":
                        {
                            this.DeltabMea = (dr["Delta b Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Delta b Meas"]) : (double?)null;
                            break;
                        }
                    case "Delta C Meas":
                        {
                            this.DeltaCMea = (dr["Delta C Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Delta C Meas"]) : (double?)null;
                            break;
                        }
                    case "Delta H Meas":
                        {
                            this.DeltaHMea = (dr["Delta H Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Delta H Meas"]) : (double?)null;
                            break;
                        }
                    case "R Meas":
                        {
                            // The measured RGB components use the same invariant Int32 conversion,
                            // with no range check, as the reference components.
                            this.RGB_RMea = (dr["R Meas"] != DBNull.Value) ? Convert.ToInt32(dr["R Meas"], CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        }
                    case "G Meas":
                        {
                            this.RGB_GMea = (dr["G Meas"] != DBNull.Value) ? Convert.ToInt32(dr["G Meas"], CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        }
                    case "B Meas":
                        {
                            this.RGB_BMea = (dr["B Meas"] != DBNull.Value) ? Convert.ToInt32(dr["B Meas"], CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        }
                    case "Density Meas":
                        {
                            this.DensityMea = (dr["Density Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Density Meas"]) : (double?)null;
                            break;
                        }
                    case "Delta E Meas":
                        {
                            // Delta E and delta D are read as stored; this method does not compare
                            // them with MaxDeltaERef or MaxDeltaDRef.
                            this.DeltaEMea = (dr["Delta E Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Delta E Meas"]) : (double?)null;
                            break;
                        }
                    case "Delta D Meas":
                        {
                            this.DeltaDMea = (dr["Delta D Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Delta D Meas"]) : (double?)null;
                            break;
                        }
                    case "Delta Ch Meas":
                        {
                            this.DeltaChMea = (dr["Delta Ch Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Delta Ch Meas"]) : (double?)null;
                            break;
                        }
                    case "TVI Meas":
                        {
                            this.TVIMea = (dr["TVI Meas"] != DBNull.Value) ? Convert.ToDouble(dr["TVI Meas"]) : (double?)null;
                            break;
                        }
                    case "Delta TVI Meas":
                        {
                            // Delta TVI is taken from its own column, not computed as TVIMea minus
                            // TVIRef, so it can disagree with those two values if the source data
                            // does.
                            this.DeltaTVIMea = (dr["Delta TVI Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Delta TVI Meas"]) : (double?)null;
                            break;
                        }
                    case "MidToneSpread Meas":
                        {
                            this.MidToneSpreadMea = (dr["MidToneSpread Meas"] != DBNull.Value) ? Convert.ToDouble(dr["MidToneSpread Meas"]) : (double?)null;
                            break;
                        }
                    case "Avg Weighted Delta Ch Meas":
                        {
                            this.AvgWeightedDeltaChMea = (dr["Avg Weighted Delta Ch Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Avg Weighted Delta Ch Meas"]) : (double?)null;
                            break;
                        }
                    case "Max Weighted Delta Ch Meas":
                        {
                            this.MaxWeightedDeltaChMea = (dr["Max Weighted Delta Ch Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Max Weighted Delta Ch Meas"]) : (double?)null;
                            break;
                        }
                    case "CMY Avg Weighted Delta L Meas":
                        {
                            this.CMYAvgWeightedDeltaLMea = (dr["CMY Avg Weighted Delta L Meas"] != DBNull.Value) ? Convert.ToDouble(dr["CMY Avg Weighted Delta L Meas"]) : (double?)null;
                            break;
                        }
                    case "CMY Max Weighted Delta L Meas":
                        {
                            this.CMYMaxWeightedDeltaLMea = (dr["CMY Max Weighted Delta L Meas"] != DBNull.Value) ? Convert.ToDouble(dr["CMY Max Weighted Delta L Meas"]) : (double?)null;
                            break;
                        }
                    case "K Avg Weighted Delta L Meas":
                        {
                            this.KAvgWeightedDeltaLMea = (dr["K Avg Weighted Delta L Meas"] != DBNull.Value) ? Convert.ToDouble(dr["K Avg Weighted Delta L Meas"]) : (double?)null;
                            break;
                        }
                    case "K Max Weighted Delta L Meas":
                        {
                            this.KMaxWeightedDeltaLMea = (dr["K Max Weighted Delta L Meas"] != DBNull.Value) ? Convert.ToDouble(dr["K Max Weighted Delta L Meas"]) : (double?)null;
                            break;
                        }
                    case "Trap Meas":
                        {
                            this.TrapMea = (dr["Trap Meas"] != DBNull.Value) ? Convert.ToDouble(dr["Trap Meas"]) : (double?)null;
                            break;
                        }
                    case "Total Score":
                        {
                            // The "Total Score" column has no Meas suffix yet fills TotalScoreMea.
                            // Renaming either the column or the property requires changing this
                            // case to keep them linked, because an unmatched name is skipped
                            // without error.
                            this.TotalScoreMea = (dr["Total Score"] != DBNull.Value) ? Convert.ToDouble(dr["Total Score"]) : (double?)null;
                            break;
                        }
                }
            }
        }
    }
}
