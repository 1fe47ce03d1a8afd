/*
 * Converts print-quality jobs in both directions between the PelvaNix database model and the
 * Zalterix.Object model. The data covered is groups, custom fields, color-bar patches, standards
 * (solids, K tints, overprints, gray balance, substrate), tolerances, scans and score weights.
 * OldJobToNewJob and NewJobToOldJob are the entry points, and each builds the target job by
 * calling the private helpers in an order that matters: later steps read what earlier ones stored,
 * such as standards before tolerances and the ink array before the color bar. Enum values are
 * mapped through paired switches and offset arithmetic over the contiguous C to S8 range. The only
 * shared state is a static group list cached per logged-in user id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Zalterix.ColorLibrary;
using Zalterix.Object;
using Zalterix.ZalterixDevices;

using PelvaNix;
using System.Linq;

using DataBase = PelvaNix;
using DeltaEFormulaType = Zalterix.ColorLibrary.DeltaEFormulaType;
using OldScan = PelvaNix.Scan;

namespace telraLor
{
    /// <summary>
    /// Holds only static members. The two static fields form a cache of the database group list
    /// keyed by user id, and every caller of the group conversion shares that cache.
    /// </summary>
    class ObjectConverter
    {
        /// <summary>
        /// Cached result of GetGroupList. It is null until the first group lookup and is reloaded
        /// whenever the current user id no longer equals s_loggedInUserID.
        /// </summary>
        static Group[] s_allGroups = null;
        /// <summary>
        /// User id that s_allGroups was loaded for. Its starting value of -1 lets the first lookup
        /// see a mismatch or a null list and load the groups.
        /// </summary>
        static int s_loggedInUserID = -1;

        #region Groups
        /// <summary>
        /// Turns a comma-separated id string into the matching Group objects. It parses the ids,
        /// refreshes the cached group list if needed, then keeps each cached group whose Id appears
        /// among the parsed ids. The result follows the cache order, not the string order, and a
        /// duplicated id still yields that group once.
        /// </summary>
        static Group[] GroupIDStringToGroups(string groupIDs)
        {
            // Split keeps empty tokens, so a trailing or doubled comma produces an empty token
            // that parses as id 0 below.
            string[] tokens = groupIDs.Split(',');
            int[] ids = new int[tokens.Length];
            // TryParse writes 0 into the slot when a token does not parse. For example "3,7,"
            // gives ids {3, 7, 0}, and an empty string gives {0}, which would match only a group
            // whose Id is 0.
            for (int t = 0; t < ids.Length; t++)
                int.TryParse(tokens[t], out ids[t]);

            // Reloads the group list when nothing is cached yet or when a different user has
            // logged in since the last load, so one user's groups are not reused for another.
            if (s_allGroups == null || s_loggedInUserID != ChromaDatabase.GlobalChromaDatabase.User.Id)
            {
                s_allGroups = ChromaDatabase.GlobalChromaDatabase.GetGroupList();
                s_loggedInUserID = ChromaDatabase.GlobalChromaDatabase.User.Id;
            }

            List<Group> groupList = new List<Group>();
            // Linear scan over all cached groups with Contains on the id array, so the cost grows
            // with groups times ids.
            foreach (Group g in s_allGroups)
            {
                if (ids.Contains(g.Id))
                    groupList.Add(g);
            }

            // Copies the list into a plain array because Job.Groups is typed as Group[].
            Group[] groups = new Group[groupList.Count];
            groupList.CopyTo(groups, 0);

            return groups;
        }

        /// <summary>
        /// Inverse of GroupIDStringToGroups: joins the group ids with commas. Groups with ids 3 and
        /// 7 give "3,7,", and the trim below turns it into "3,7".
        /// </summary>
        static string GroupsToGroupIDString(Group[] groups)
        {
            string groupIDs = string.Empty;
            foreach (Group g in groups)
            {
                groupIDs += g.Id.ToString();
                groupIDs += ",";
            }

            // TrimEnd drops the trailing comma. An empty group array yields an empty string, which
            // parses back as the single id 0.
            return groupIDs.TrimEnd(',');
        }
        #endregion

        #region Job Custom Fields
        /// <summary>
        /// Returns the job's custom-field object as-is when it already has the Zalterix.Object
        /// type; for null or any other type it returns a new empty JobCustomFieldData, so the new
        /// job never gets a null here.
        /// </summary>
        static JobCustomFieldData OldJobToNewCustomFields(PelvaNix.Job oldJob)
        {
            if (oldJob.JobCustomFieldData != null && oldJob.JobCustomFieldData is Zalterix.Object.JobCustomFieldData)
                return (Zalterix.Object.JobCustomFieldData)oldJob.JobCustomFieldData;

            return new Zalterix.Object.JobCustomFieldData();
        }

        /// <summary>
        /// Stores the new job's custom-field object directly on the old job, so both jobs refer to
        /// the same object afterwards. The ref parameter lets the method write through the caller's
        /// variable.
        /// </summary>
        static void NewCustomFieldsToOldJob(Zalterix.Object.Job newJob, ref PelvaNix.Job oldJob)
        {
            oldJob.JobCustomFieldData = newJob.JobCustomFieldData;
        }
        #endregion

        #region Patches and Colors
        /// <summary>
        /// Maps an old patch to a Zalterix color type from its PatchType. Solids and tints use the
        /// patch's ink index, overprints map one-to-one, and gray-balance patches are split by
        /// their second CMYK percent.
        /// </summary>
        static Zalterix.Object.ColorCMYKPlusN.ColorType OldPatchToColorType(PelvaNix.Patch oldPatch)
        {
            switch (oldPatch.PatchType)
            {
                case DataBase.PatchType.SD:
                case DataBase.PatchType.DP:
                    // The cast applies before the addition, so the result is ColorType.C offset by
                    // InkIndex. Index 0 gives C itself and index 1 gives the member right after C,
                    // which depends on ColorType listing the ink types contiguously from C.
                    return (Zalterix.Object.ColorCMYKPlusN.ColorType)(int)Zalterix.Object.ColorCMYKPlusN.ColorType.C + oldPatch.InkIndex;
                case DataBase.PatchType.CM:
                    return Zalterix.Object.ColorCMYKPlusN.ColorType.CM;
                case DataBase.PatchType.CY:
                    return Zalterix.Object.ColorCMYKPlusN.ColorType.CY;
                case DataBase.PatchType.MY:
                    return Zalterix.Object.ColorCMYKPlusN.ColorType.MY;
                case DataBase.PatchType.BAL:
                    // Only the second entry of CMYKPercents decides the gray-balance level, by
                    // exact comparison. 25, 50 and 75 give CMY25, CMY50 and CMY75, and any other
                    // value, such as 100 or 49.9, gives CMY.
                    if (oldPatch.CMYKPercents[1] == 25d)
                        return Zalterix.Object.ColorCMYKPlusN.ColorType.CMY25;
                    else if (oldPatch.CMYKPercents[1] == 50d)
                        return Zalterix.Object.ColorCMYKPlusN.ColorType.CMY50;
                    else if (oldPatch.CMYKPercents[1] == 75d)
                        return Zalterix.Object.ColorCMYKPlusN.ColorType.CMY75;
                    else
                        return Zalterix.Object.ColorCMYKPlusN.ColorType.CMY;
                // Every patch type not listed above, such as PAP, NONE, QR_MARK or SPACER, yields
                // Undefined.
                default:
                    return Zalterix.Object.ColorCMYKPlusN.ColorType.Undefined;
            }
        }

        /// <summary>
        /// Maps a new patch to the old PatchType, testing in a fixed order: QR mark, spacer, tint,
        /// overprint, gray balance, substrate, solid, and otherwise NONE. A tint is classed DP
        /// before any of the overprint or solid checks run.
        /// </summary>
        static DataBase.PatchType NewPatchToOldPatchType(Zalterix.Object.Patch newPatch)
        {
            if (newPatch.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_QRMARK)
                return DataBase.PatchType.QR_MARK;
            else if (newPatch.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_SPACER)
                return DataBase.PatchType.SPACER;
            else if (newPatch.ColorObject.IsTint)
                return DataBase.PatchType.DP;
            else
            {
                // Overprint detection needs a CMYKPlusN value. If the value is missing or no pair
                // of process inks is above zero, the overprint patch falls through to the
                // gray-balance, substrate and solid checks below.
                if (newPatch.ColorObject.IsOverprint)
                {
                    ColorValue cv = newPatch.ColorObject.GetColorValueByType(ColorValueType.CMYKPlusN);
                    if (cv != null)
                    {
                        // The pairs are tested in the order C+M, C+Y, M+Y. So a patch with cyan,
                        // magenta and yellow all above zero is classed CM, and a patch with only
                        // magenta and yellow reaches MY.
                        if (cv.ColorCMYKPlusN.Cyan > 0 && cv.ColorCMYKPlusN.Magenta > 0)	// Overprint M2C1
                            return DataBase.PatchType.CM;
                        else if (cv.ColorCMYKPlusN.Cyan > 0 && cv.ColorCMYKPlusN.Yellow > 0)	// Overprint C2Y1
                            return DataBase.PatchType.CY;
                        else if (cv.ColorCMYKPlusN.Magenta > 0 && cv.ColorCMYKPlusN.Yellow > 0) // Overprint Y2M1
                            return DataBase.PatchType.MY;
                    }
                }

                // Reached by every patch that is not a QR mark, spacer, tint or matched overprint.
                if (newPatch.ColorObject.IsGrayBalance)
                    return DataBase.PatchType.BAL;
                else if (newPatch.ColorObject.IsSubstrate)
                    return DataBase.PatchType.PAP;
                else if (newPatch.ColorObject.IsSolid)
                    return DataBase.PatchType.SD;
                else
                    return DataBase.PatchType.NONE;
            }
        }

        /// <summary>
        /// Builds a process-color object with a CMYKPlusN value for the given type and dot percent.
        /// When Lab is supplied it also adds a Lab value, placed first, so ColorValues holds Lab at
        /// index 0 and CMYK at index 1. Otherwise the CMYK value is the only entry. Both values use
        /// the same specification.
        /// </summary>
        static Zalterix.Object.ColorObject CreateColorObject(string name, Zalterix.Object.ColorCMYKPlusN.ColorType ctype, double[] lab, double dotPercent, Zalterix.Object.ColorSpecification cspec)
        {
            Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
            co.Name = name;
            co.ObjectType = Zalterix.Object.ColorObjectType.ProcessColor;

            // A non-null lab array must hold at least three entries (L, a, b).
            if (lab != null)
            {
                co.ColorValues = new Zalterix.Object.ColorValue[2];
                co.ColorValues[0] = new Zalterix.Object.ColorValue(cspec, new Zalterix.Object.ColorCIELab(lab[0], lab[1], lab[2]));
                co.ColorValues[1] = new Zalterix.Object.ColorValue(cspec, new Zalterix.Object.ColorCMYKPlusN(ctype, dotPercent));
            }
            else
            {
                co.ColorValues = new Zalterix.Object.ColorValue[1];
                co.ColorValues[0] = new Zalterix.Object.ColorValue(cspec, new Zalterix.Object.ColorCMYKPlusN(ctype, dotPercent));
            }

            return co;
        }

        /// <summary>
        /// Builds a Zalterix patch from an old patch. The color type comes from the patch's
        /// ToleranceType through OldToleranceTypeToColorType, not from its PatchType. The color
        /// specification is built from the job's illuminant, observer and measurement condition.
        /// Each PatchType branch produces its own kind of color object, and the patch size in
        /// millimetres is copied last.
        /// </summary>
        static Zalterix.Object.Patch OldPatchToNewPatch(PelvaNix.Job job, PelvaNix.Patch oldPatch)
        {
            double[] lab = oldPatch.Lab;
            Zalterix.Object.ColorSpecification cspec = new Zalterix.Object.ColorSpecification(job.Illuminant, job.Observer, job.MeasurementCondition);
            // Tolerance types outside the mapped set give Undefined, which is then stored in the
            // CMYK value of the created object.
            Zalterix.Object.ColorCMYKPlusN.ColorType ctype = OldToleranceTypeToColorType(job, oldPatch.ToleranceType);

            Zalterix.Object.ColorObject co = null;

            // Substrate patches are created at 100 percent dot and then retyped from ProcessColor
            // to Substrate.
            if (oldPatch.PatchType == DataBase.PatchType.PAP)
            {
                co = CreateColorObject(oldPatch.Label, ctype, lab, 100d, cspec);
                co.ObjectType = Zalterix.Object.ColorObjectType.Substrate;
            }
            else if (oldPatch.PatchType == DataBase.PatchType.NONE)
            {
                // An old NONE patch becomes an Undefined color object with no name and no color
                // values.
                co = new Zalterix.Object.ColorObject();
                co.ObjectType = Zalterix.Object.ColorObjectType.Undefined;
            }
            else if (oldPatch.PatchType == DataBase.PatchType.QR_MARK)
            {
                // QR-mark patches carry no color data and are recognised only by the fixed
                // QRMARK_NAME set here.
                co = new Zalterix.Object.ColorObject();
                co.ObjectType = Zalterix.Object.ColorObjectType.Undefined;
                co.Name = Zalterix.Object.Patch.QRMARK_NAME;
            }
            else if (oldPatch.PatchType == DataBase.PatchType.SPACER)
            {
                // Spacers are likewise identified only by the fixed SPACER_NAME.
                co = new Zalterix.Object.ColorObject();
                co.ObjectType = Zalterix.Object.ColorObjectType.Undefined;
                co.Name = Zalterix.Object.Patch.SPACER_NAME;
            }
            else
            {
                // Solids, tints, overprints and gray balance all go through CreateColorObject with
                // the patch's own label and DotPercent.
                co = CreateColorObject(oldPatch.Label, ctype, lab, oldPatch.DotPercent, cspec);

                // Old ink amounts are fractions and the new object uses percents, so each is
                // multiplied by 100. For example Inks {0.5, 0.4, 0.4} sets C, M and Y dot percents
                // to 50, 40 and 40. Inks needs at least three entries here.
                if (oldPatch.PatchType == DataBase.PatchType.BAL)
                    co.SetCMYDotPercent(oldPatch.Inks[0] * 100d, oldPatch.Inks[1] * 100d, oldPatch.Inks[2] * 100d);
            }

            if (co != null)
            {
                // Every branch above assigns a color object, so this wraps it in a Patch and
                // copies the millimetre size.
                Zalterix.Object.Patch p = new Zalterix.Object.Patch(co);
                p.Width_mm = oldPatch.Width_mm;
                p.Height_mm = oldPatch.Height_mm;
                return p;
            }

            return null;
        }

        /// <summary>
        /// Returns the position of the first ink whose ToleranceType equals tolType, or -1 when
        /// none matches or the array is empty. This position is the slot used in an old patch's
        /// Inks array.
        /// </summary>
        static int CalcInkIndexFromToleranceType(Ink[] inks, ToleranceType tolType)
        {
            for (int i = 0; i < inks.Length; i++)
            {
                if (inks[i].ToleranceType == tolType)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Returns the zero-based position of the first solid standard of the given color type,
        /// counting only non-null solid standards. For example, with standards [substrate, C solid,
        /// M solid] and ctype M, the substrate is not counted and the result is 1. The result is -1
        /// when no solid standard has that type.
        /// </summary>
        static int CalcSolidIndexFromColorType(Zalterix.Object.Job newJob, ColorCMYKPlusN.ColorType ctype)
        {
            int idx = 0;
            foreach (ColorObject co in newJob.Standards)
            {
                if (co != null && co.IsSolid)
                {
                    if (co.GetColorType() == ctype)
                        return idx;

                    idx++;
                }
            }

            return -1;
        }

        /// <summary>
        /// Builds an old patch from a new one. The type is set from NewPatchToOldPatchType, the
        /// label and size are copied, and the ink amounts are filled into slots matching the
        /// oldInks array. RGB and Lab are taken from the color object. oldInks must be the same ink
        /// array that the old job stores, because slot positions are looked up in it.
        /// </summary>
        static PelvaNix.Patch NewPatchToOldPatch(Zalterix.Object.Job newJob, Zalterix.Object.Patch newPatch, PelvaNix.Ink[] oldInks)
        {
            PelvaNix.Patch oldPatch = new PelvaNix.Patch();
            oldPatch.PatchType = NewPatchToOldPatchType(newPatch);
            oldPatch.LabelP = newPatch.Label;
            // Inks has one slot per old ink and starts at zero. Only the slots for the inks
            // present in the patch are filled below, as fractions from 0 to 1.
            oldPatch.Inks = new double[oldInks.Length];
            oldPatch.Width_mm = newPatch.Width_mm;
            oldPatch.Height_mm = newPatch.Height_mm;

            // Substrate patches get the PAP tolerance type and keep all ink slots at zero.
            if (newPatch.ColorObject.IsSubstrate)
            {
                oldPatch.ToleranceType = PelvaNix.ToleranceType.PAP;
            }
            else
            {
                // Patches without a CMYKPlusN value keep the default tolerance type and zero ink
                // amounts.
                ColorValue colorValue = newPatch.ColorObject.GetColorValueByType(ColorValueType.CMYKPlusN);
                if (colorValue != null)
                {
                    ColorCMYKPlusN.ColorType ctype = colorValue.ColorCMYKPlusN.GetColorType();
                    // The tolerance type is set before the switch because the single-ink cases use
                    // it to find their ink slot.
                    oldPatch.ToleranceType = ColorTypeToOldToleranceType(ctype);
                    int idx = -1;

                    // Single-ink cases put the dot percent into the slot whose ink has the same
                    // tolerance type, so the slot follows the ink array order. Overprint and
                    // gray-balance cases write fixed slots 0 to 2 instead.
                    switch (ctype)
                    {
                        case ColorCMYKPlusN.ColorType.C:
                            // For example, a 100 percent cyan solid with cyan at slot 0 sets
                            // Inks[0] = 1.0. If no ink has the C tolerance type, idx is -1 and
                            // nothing is written.
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.Cyan / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.M:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.Magenta / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.Y:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.Yellow / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.K:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.Black / 100d;
                            break;
                        // For the extra inks P5 to P8 and S1 to S8, the amount is taken from the
                        // first entry of SpotColors, so the CMYKPlusN value must hold at least one
                        // spot entry.
                        case ColorCMYKPlusN.ColorType.P5:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.P6:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.P7:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.P8:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.S1:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.S2:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.S3:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.S4:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.S5:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.S6:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.S7:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.S8:
                            idx = CalcInkIndexFromToleranceType(oldInks, oldPatch.ToleranceType);
                            if (idx >= 0 && idx < oldPatch.Inks.Length)
                                oldPatch.Inks[idx] = colorValue.ColorCMYKPlusN.SpotColors[0].Percentage / 100d;
                            break;

                        // Overprints use fixed slots: cyan in slot 0, magenta in slot 1 and yellow
                        // in slot 2, with each write guarded by the array length. This relies on
                        // the old ink array starting with C, M, Y in that order, unlike the solid
                        // cases above, which look up their slot.
                        case ColorCMYKPlusN.ColorType.CM:
                            if (oldPatch.Inks.Length > 0)
                                oldPatch.Inks[0] = colorValue.ColorCMYKPlusN.Cyan / 100d;
                            if (oldPatch.Inks.Length > 1)
                                oldPatch.Inks[1] = colorValue.ColorCMYKPlusN.Magenta / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.CY:
                            if (oldPatch.Inks.Length > 0)
                                oldPatch.Inks[0] = colorValue.ColorCMYKPlusN.Cyan / 100d;
                            if (oldPatch.Inks.Length > 2)
                                oldPatch.Inks[2] = colorValue.ColorCMYKPlusN.Yellow / 100d;
                            break;
                        case ColorCMYKPlusN.ColorType.MY:
                            if (oldPatch.Inks.Length > 1)
                                oldPatch.Inks[1] = colorValue.ColorCMYKPlusN.Magenta / 100d;
                            if (oldPatch.Inks.Length > 2)
                                oldPatch.Inks[2] = colorValue.ColorCMYKPlusN.Yellow / 100d;
                            break;
                        // All four gray-balance levels write the same three slots, and they write
                        // only when at least three slots exist. For example CMY50 at 50/40/40
                        // gives 0.5, 0.4, 0.4.
                        case ColorCMYKPlusN.ColorType.CMY:
                        case ColorCMYKPlusN.ColorType.CMY25:
                        case ColorCMYKPlusN.ColorType.CMY50:
                        case ColorCMYKPlusN.ColorType.CMY75:
                            if (oldPatch.Inks.Length > 2)
                            {
                                oldPatch.Inks[0] = colorValue.ColorCMYKPlusN.Cyan / 100d;
                                oldPatch.Inks[1] = colorValue.ColorCMYKPlusN.Magenta / 100d;
                                oldPatch.Inks[2] = colorValue.ColorCMYKPlusN.Yellow / 100d;
                            }
                            break;

                        // Other types, including Undefined for QR marks and spacers, leave every
                        // ink slot at zero.
                        default:
                            break;
                    }
                }
            }

            // RGB and Lab are copied for every patch type, including substrate, QR mark and
            // spacer, from whatever the color object reports.
            Color rgb = newPatch.ColorObject.GetColor();
            oldPatch.RGB[0] = rgb.R;
            oldPatch.RGB[1] = rgb.G;
            oldPatch.RGB[2] = rgb.B;
            oldPatch.Lab = newPatch.ColorObject.GetLab();

            return oldPatch;
        }

        #endregion

        #region ColorBar
        /// <summary>
        /// Builds the new color bar from the old job's bar. The groups passed in are attached,
        /// sizes and ids are copied, each old patch is converted through OldPatchToNewPatch, and
        /// the per-row patch counts and report metrics are carried over.
        /// </summary>
        static Zalterix.Object.ColorBar OldColorBarToNewColorBar(Group[] groups, PelvaNix.Job oldJob)
        {
            Zalterix.Object.ColorBar colorBar = new Zalterix.Object.ColorBar();

            colorBar.Groups = groups;
            colorBar.Length = oldJob.ColorBar.Length;
            colorBar.Name = oldJob.ColorBar.Name;
            // Integer division, so 40 patches on 2 strips gives 20 across, and 41 on 2 also gives
            // 20. NumStrips must be nonzero, since integer division by zero throws.
            colorBar.NumPatchesAcross = (oldJob.ColorBar.PatchCount / oldJob.ColorBar.NumStrips);
            colorBar.NumPatchesDown = oldJob.ColorBar.NumStrips;
            colorBar.PatchHeight = oldJob.ColorBar.PatchHeight;
            colorBar.PatchWidth = oldJob.ColorBar.PatchWidth;
            // The array is sized from PatchCount, and the loop below reads that many old patches,
            // so the old Patches array must hold at least PatchCount entries.
            colorBar.Patches = new Zalterix.Object.Patch[oldJob.ColorBar.PatchCount];
            colorBar.Id = oldJob.ColorBar.Id;

            for (int i = 0; i < colorBar.Patches.Length; i++)
            {
                colorBar.Patches[i] = OldPatchToNewPatch(oldJob, oldJob.ColorBar.Patches[i]);
            }

            // Copies each row's patch count into a new array, converting each entry with an int
            // cast.
            colorBar.NumRowPatches = new int[oldJob.ColorBar.NumRowPatches.Length];
            for (int i = 0; i < colorBar.NumRowPatches.Length; i++)
            {
                colorBar.NumRowPatches[i] = (int)oldJob.ColorBar.NumRowPatches[i];
            }
            // Report metrics are cast to the new type only when present; otherwise the new bar
            // keeps its default.
            if (oldJob.ColorBar.ReportMetrics != null)
                colorBar.ReportMetrics = (Zalterix.Object.ReportMetrics)oldJob.ColorBar.ReportMetrics;

            return colorBar;
        }

        /// <summary>
        /// Builds the old color bar from the new job's bar. inks supplies the ink names and the
        /// slot order used by each converted patch, so it must be the ink array the old job stores.
        /// NumPatchesDown becomes NumStrips, and the patch count is carried by the Patches array
        /// length.
        /// </summary>
        static PelvaNix.ColorBar NewColorBarToOldColorBar(Ink[] inks, Zalterix.Object.Job newJob)
        {
            PelvaNix.ColorBar oldColorBar = new PelvaNix.ColorBar();


            oldColorBar.PatchWidth = newJob.ColorBar.PatchWidth;
            oldColorBar.PatchHeight = newJob.ColorBar.PatchHeight;
            oldColorBar.Name = newJob.ColorBar.Name;
            oldColorBar.NumStrips = newJob.ColorBar.NumPatchesDown;
            oldColorBar.Id = newJob.ColorBar.Id;
            oldColorBar.Length = newJob.ColorBar.Length;

            // One ink name per ink, in the same order as the ink slots written by
            // NewPatchToOldPatch.
            oldColorBar.InkNames = new string[inks.Length];
            for (int i = 0; i < oldColorBar.InkNames.Length; i++)
                oldColorBar.InkNames[i] = inks[i].Name;

            // Patches are converted in order, so patch i in the old bar matches patch i in the new
            // bar and scan values stay aligned with them.
            oldColorBar.Patches = new PelvaNix.Patch[newJob.ColorBar.Patches.Length];
            for (int i = 0; i < newJob.ColorBar.Patches.Length; i++)
            {
                oldColorBar.Patches[i] = NewPatchToOldPatch(newJob, newJob.ColorBar.Patches[i], inks);
            }

            oldColorBar.NumRowPatches = new int[newJob.ColorBar.NumRowPatches.Length];
            for (int i = 0; i < oldColorBar.NumRowPatches.Length; i++)
            {
                oldColorBar.NumRowPatches[i] = (int)newJob.ColorBar.NumRowPatches[i];
            }

            // Report metrics are assigned across without a null check or cast in this direction.
            oldColorBar.ReportMetrics = newJob.ColorBar.ReportMetrics;

            return oldColorBar;
        }
        #endregion

        #region Standards
        /// <summary>
        /// Builds the new job's standards list from the old job's tolerances and substrate string.
        /// Solid tolerances take their name, reflectance and Pantone ids from the matching ink, and
        /// their Lab, density, RGB and TVI curve from the tolerance. Overprints, gray balance and
        /// G7 K tints get their own standards, and a PAP tolerance only supplies the substrate Lab.
        /// The substrate standard is appended after the loop.
        /// </summary>
        static ColorObject[] OldJobToStandards(PelvaNix.Job oldJob)
        {
            List<ColorObject> standards = new List<ColorObject>();
            double[] substrateLab = null;

            // Count inks.
            int inkCount = 0;
            foreach (PelvaNix.Ink ink in oldJob.Inks)
            {
                if (!ink.IsSpot)
                    inkCount++;
            }

            int toleranceCount = 0;


            foreach (PelvaNix.Tolerance tol in oldJob.Tolerances)
            {
                // The range test relies on the ink tolerance types being contiguous from C to S8
                // in the ToleranceType enum.
                if (tol.ToleranceType >= DataBase.ToleranceType.C &&
                    tol.ToleranceType <= DataBase.ToleranceType.S8)
                {
                    int iInkIndex = JobUtils.ToleranceTypeToInkIndex(oldJob, tol.ToleranceType); // index of the ink (CMYKG) that the tolerance things (eg: DataBase.ToleranceType.Cyan) refers to
                    // Tolerances whose ink index falls outside the ink array, including -1,
                    // produce no standard.
                    if (iInkIndex >= 0 && iInkIndex < oldJob.Inks.Length)
                    {
                        // The ink supplies the name, while the Lab comes from the tolerance;
                        // illuminant, observer and measurement condition come from the job.
                        ColorObject co = new ColorObject(oldJob.Inks[iInkIndex].Name, tol.Lab.L, tol.Lab.a, tol.Lab.b, oldJob.Illuminant, oldJob.Observer, oldJob.MeasurementCondition);
                        co.RGB = tol.RGB;

                        // A reflectance spectrum is added only when the ink holds valid 31-point
                        // reflectance data.
                        if (oldJob.Inks[iInkIndex].HasValidRef31Data)
                        {
                            co.AddReflectanceSpectrum(new Zalterix.Object.ReflectanceSpectrum(oldJob.Inks[iInkIndex].Ref31));
                        }

                        // Density is stored together with the tolerance's density status, which
                        // names the filter used.
                        co.AddDensity(new ColorDensity(tol.Density, tol.DensityStatus));
                        // The CMYKPlusN value carries only the color type, so later lookups by
                        // color type, such as FindStandardByColorType, can find this standard.
                        ColorCMYKPlusN.ColorType ct = OldToleranceTypeToColorType(oldJob, tol.ToleranceType);
                        ColorCMYKPlusN cmykplusN = new ColorCMYKPlusN(ct);
                        co.AddCMYKPlusN(cmykplusN);
                        // Pantone ids come from the ink here, whereas overprint and gray-balance
                        // standards below take them from the tolerance.
                        co.PantonePaletteID = oldJob.Inks[iInkIndex].PantoneLivePaletteID;
                        co.PantoneColorID = oldJob.Inks[iInkIndex].PantoneLiveColorID;
                        // A TVI curve is added only when the tolerance's curve object is a
                        // ColorTVI; the as cast yields null for other types.
                        if (tol.TVICurve != null)
                        {
                            // Counts the TVI values already on the object. With fewer than two,
                            // the new curve is simply added.
                            List<ColorValue> colorValuses = co.ColorValues.ToList().FindAll(x => x.ColorValueType == ColorValueType.TVI);
                            if (colorValuses.Count < 2)
                            {
                                ColorTVI tvi = tol.TVICurve as ColorTVI;
                                co.AddTVI(tvi);
                            }
                            else
                            {
                                // With two or more TVI values, the last entry of ColorValues,
                                // whatever its type, is removed before the new curve is added.
                                ColorTVI tvi = tol.TVICurve as ColorTVI;
                                List<ColorValue> lst = co.ColorValues.ToList();
                                lst.RemoveAt(co.ColorValues.Count() - 1);
                                co.ColorValues = lst.ToArray();
                                co.AddTVI(tvi);
                            }

                        }
                        // The solid standard is added before any K tints, so tints follow their
                        // solid in the list.
                        standards.Add(co);

                        // Add G7 25% and 75% tints.
                        if (G7Colors.CalcGrayTypeFromJob(oldJob) == G7Colors.GrayType.G7)
                        {
                            // Only the K tolerance contributes tints, and only when the job's gray
                            // type is G7.
                            if (tol.ToleranceType == DataBase.ToleranceType.K)
                            {
                                foreach (DataBase.DotGain dg in tol.DotGain)
                                {
                                    // Dot-gain entries at 25, 50 and 75 percent each become a K
                                    // tint standard, named with the integer percent, for example
                                    // "50% K". Each tint uses the dot-gain entry's own Lab
                                    // illuminant and observer but the job's measurement condition.
                                    if (dg.percent == 25 || dg.percent == 50 || dg.percent == 75)
                                    {
                                        ColorObject tintCo = new ColorObject(string.Format("{0:D}% K", (int)dg.percent), dg.lab.L, dg.lab.a, dg.lab.b, dg.lab.Illuminant, dg.lab.Observer, oldJob.MeasurementCondition);
                                        tintCo.AddDensity(new ColorDensity(dg.density, tol.DensityStatus));
                                        tintCo.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.K, dg.percent));
                                        standards.Add(tintCo);
                                    }
                                }
                            }
                        }
                    }

                }
                else if (tol.ToleranceType == DataBase.ToleranceType.PAP)
                {
                    // A PAP tolerance creates no standard. Its Lab is kept and later overrides the
                    // Lab parsed from the substrate string. If there are several PAP tolerances,
                    // the last one wins.
                    substrateLab = new double[3];
                    substrateLab[0] = tol.Lab.L;
                    substrateLab[1] = tol.Lab.a;
                    substrateLab[2] = tol.Lab.b;
                }
                else if (tol.ToleranceType == DataBase.ToleranceType.CM)
                {
                    // For overprints the tolerance's Density is stored as a trap value, not as a
                    // density, and the standard takes the tolerance's own name.
                    ColorObject co = new ColorObject(tol.Name, tol.Lab.L, tol.Lab.a, tol.Lab.b, oldJob.Illuminant, oldJob.Observer, oldJob.MeasurementCondition);
                    co.AddTrap(tol.Density);
                    co.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CM));
                    co.PantonePaletteID = tol.PantoneLivePaletteID;
                    co.PantoneColorID = tol.PantoneLiveColorID;
                    standards.Add(co);
                }
                else if (tol.ToleranceType == DataBase.ToleranceType.CY)
                {
                    ColorObject co = new ColorObject(tol.Name, tol.Lab.L, tol.Lab.a, tol.Lab.b, oldJob.Illuminant, oldJob.Observer, oldJob.MeasurementCondition);
                    co.AddTrap(tol.Density);
                    co.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CY));
                    co.PantonePaletteID = tol.PantoneLivePaletteID;
                    co.PantoneColorID = tol.PantoneLiveColorID;
                    standards.Add(co);
                }
                else if (tol.ToleranceType == DataBase.ToleranceType.MY)
                {
                    ColorObject co = new ColorObject(tol.Name, tol.Lab.L, tol.Lab.a, tol.Lab.b, oldJob.Illuminant, oldJob.Observer, oldJob.MeasurementCondition);
                    co.AddTrap(tol.Density);
                    co.AddCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.MY));
                    co.PantonePaletteID = tol.PantoneLivePaletteID;
                    co.PantoneColorID = tol.PantoneLiveColorID;
                    standards.Add(co);
                }
                else if (tol.ToleranceType == DataBase.ToleranceType.BAL)
                {
                    // Gray balance is always typed CMY here, whatever the level; the level is
                    // carried by the C, M and Y percents copied from the tolerance.
                    ColorObject co = new ColorObject(tol.Name, tol.Lab.L, tol.Lab.a, tol.Lab.b, oldJob.Illuminant, oldJob.Observer, oldJob.MeasurementCondition);
                    ColorCMYKPlusN cmykplusN = new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY);
                    cmykplusN.Cyan = tol.CMY.C;
                    cmykplusN.Magenta = tol.CMY.M;
                    cmykplusN.Yellow = tol.CMY.Y;
                    co.PantonePaletteID = tol.PantoneLivePaletteID;
                    co.PantoneColorID = tol.PantoneLiveColorID;
                    co.AddCMYKPlusN(cmykplusN);
                    // All three branches add the same density, so density is added only when cyan
                    // is exactly 25, 50 or 75. A 100 percent gray balance, for example, gets no
                    // density value.
                    if (tol.CMY.C == 25)
                        co.AddDensity(new ColorDensity(tol.Density, tol.DensityStatus));
                    else if (tol.CMY.C == 50)
                        co.AddDensity(new ColorDensity(tol.Density, tol.DensityStatus));
                    else if (tol.CMY.C == 75)
                        co.AddDensity(new ColorDensity(tol.Density, tol.DensityStatus));

                    standards.Add(co);
                }

                toleranceCount++;

            }

            // The substrate standard is built only when the substrate string is non-empty and is
            // not the ANY_SUBSTRATE marker.
            if (oldJob.Substrate.Length > 0 && oldJob.Substrate != DataBase.Job.ANY_SUBSTRATE)
            {
                PelvaNix.Ink substrate = new PelvaNix.Ink(oldJob.Substrate);
                // Restores commas that NewSubstrateToOldSubstrate replaced with '&' when it wrote
                // the name, so "Coated& White" reads back as "Coated, White".
                substrate.Name = substrate.Name.Replace('&', ',');

                // The PAP tolerance Lab, when one was found, replaces the Lab parsed from the
                // substrate string.
                if (substrateLab != null)
                {
                    substrate.Lab.L = substrateLab[0];
                    substrate.Lab.a = substrateLab[1];
                    substrate.Lab.b = substrateLab[2];
                }

                substrate.Illuminant = oldJob.Illuminant;
                substrate.Observer = oldJob.Observer;
                substrate.MeasurementCondition = oldJob.MeasurementCondition;

                // The substrate ink is converted to a measurement and then to a color object with
                // an empty second argument, and it is retyped as Substrate so
                // FindStandardForSubstrate can locate it.
                SDMeasurement measurement = substrate.ToMeasurement();
                ColorObject co = new ColorObject(measurement, "");
                co.PantonePaletteID = substrate.PantoneLivePaletteID;
                co.PantoneColorID = substrate.PantoneLiveColorID;
                co.ObjectType = Zalterix.Object.ColorObjectType.Substrate;
                standards.Add(co);
            }

            // The list is copied into an array to match the Standards property type.
            ColorObject[] sa = new ColorObject[standards.Count];
            standards.CopyTo(sa, 0);

            return sa;
        }
        /// <summary>
        /// Counts the unique solids on the new job's color bar that are not spot colors. A null
        /// result from FindUniqueSolids counts as 0.
        /// </summary>
        static int CalcProcessColorCount(Zalterix.Object.Job job)
        {
            int cnt = 0;
            ColorObject[] cos = job.ColorBar.FindUniqueSolids();
            if (cos != null)
            {
                foreach (ColorObject co in cos)
                {
                    if (!co.IsSpot())
                        cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Counts the inks in the old job that are not flagged as spot.
        /// </summary>
        static int CalcProcessColorCount(PelvaNix.Job job)
        {
            int cnt = 0;
            foreach (PelvaNix.Ink ink in job.Inks)
            {
                if (!ink.IsSpot)
                    cnt++;
            }

            return cnt;
        }

        /// <summary>
        /// Counts the unique solids on the new color bar that are spot colors. Each unique solid is
        /// counted by exactly one of this and the process-count overload for new jobs.
        /// </summary>
        static int CalcSpotColorCount(Zalterix.Object.Job job)
        {
            int cnt = 0;
            ColorObject[] cos = job.ColorBar.FindUniqueSolids();
            if (cos != null)
            {
                foreach (ColorObject co in cos)
                {
                    if (co.IsSpot())
                        cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Converts a single old ink into a color object. It uses the reflectance spectrum when the
        /// ink has valid 31-point data and otherwise uses its Lab. It then copies ids, names,
        /// notes, density, origin data and draw-down values.
        /// </summary>
        public static ColorObject InkToColorObject(PelvaNix.Ink ink)
        {
            ColorObject co = new ColorObject();

            // Exactly one color value is added, either the spectrum or the Lab, so ColorValues[0]
            // below is that value.
            if (ink.HasValidRef31Data)
            {
                co.AddReflectanceSpectrum(new Zalterix.Object.ReflectanceSpectrum(ink.Ref31));
            }
            else
            {
                co.AddLab(new ColorCIELab(ink.Lab.L, ink.Lab.a, ink.Lab.b));
            }
            co.Id = ink.Id;
            // The ink's illuminant, observer and measurement condition are written into the
            // specification of that first value after it has been created.
            co.ColorValues[0].ColorSpecification.IlluminantType = ink.Illuminant;
            co.ColorValues[0].ColorSpecification.ObserverType = ink.Observer;
            co.ColorValues[0].ColorSpecification.MeasurementConditionType = ink.MeasurementCondition;
            co.PantonePaletteID = ink.PantoneLivePaletteID;
            co.PantoneColorID = ink.PantoneLiveColorID;
            co.Name = ink.Name;
            co.Notes = ink.StdNote;
            // A density of exactly 0 is taken as no density and adds no density value.
            if (ink.Density != 0)
                co.AddDensity(new ColorDensity(ink.Density, ink.Filter));
            co.OrigDate = ink.OrigDate;
            co.OrigId = ink.OrigId;

            // Each draw-down entry is cast to ColorDrawDown, so every element of the ink's array
            // must be of that type.
            co.DrawDownValues = new ColorDrawDown[ink.DrawDownValues.Length];
            for (int i = 0; i < co.DrawDownValues.Length; i++)
                co.DrawDownValues[i] = (ColorDrawDown)(ink.DrawDownValues[i]);

            return co;
        }

        /// <summary>
        /// Builds old inks from the unique solid patches on the new color bar. For each solid it
        /// prefers the job standard of the same color type and falls back to the patch's own color
        /// object. It then makes an ink from reflectance, else Lab, else the color type alone, and
        /// copies density, spot flag, tolerance type, Pantone ids, notes and draw-down values.
        /// </summary>
        static PelvaNix.Ink[] SolidPatchesToInks(Zalterix.Object.Job job)
        {
            List<PelvaNix.Ink> inks = new List<DataBase.Ink>();

            ColorObject[] solids = job.ColorBar.FindUniqueSolids();
            foreach (ColorObject co in solids)
            {
                // The standard, not the patch, supplies the color data whenever one of the same
                // type exists.
                ColorObject std = job.FindStandardByColorType(co.GetColorType());
                if (std == null)
                    std = co;

                PelvaNix.Ink ink = null;

                // Reflectance data takes priority over Lab. Only when neither is present is the
                // ink built from the tolerance type alone, with empty strings for the other
                // fields.
                if (std.HasColorValueType(Zalterix.Object.ColorValueType.Ref31))
                {
                    double[] values = std.GetRef31();
                    PelvaNix.Ref31 ref31 = new PelvaNix.Ref31(values);
                    ink = new PelvaNix.Ink(std.Name, "", "", ref31);
                }
                else if (std.HasColorValueType(ColorValueType.Lab))
                {
                    // Only the first three Lab entries are used. The Lab carries the standard's
                    // illuminant and observer.
                    double[] lab = std.GetLab();
                    Lab lab2 = new Lab(lab[0], lab[1], lab[2]);
                    lab2.Illuminant = std.GetIlluminantType();
                    lab2.Observer = std.GetObserverType();

                    ink = new PelvaNix.Ink(std.Name, "", "", lab2);
                }
                else if (std != null)
                {
                    // Because of the fallback above, std is not null here, so this branch handles
                    // standards that have neither reflectance nor Lab.
                    ColorCMYKPlusN.ColorType ct = std.GetColorType();
                    ink = new PelvaNix.Ink(ColorTypeToOldToleranceType(ct), "", "", "");
                }

                if (ink != null)
                {
                    // Density is read with the DoubleWideVisual_M filter specifically, not the
                    // job's density filter. It is set only when the standard has a density value.
                    if (std.HasColorValueType(Zalterix.Object.ColorValueType.Density))
                    {
                        ink.Density = std.GetDensity(Zalterix.ColorLibrary.FilterType.DoubleWideVisual_M);
                    }
                    // The spot flag and tolerance type decide later how this ink is counted and
                    // which patch slots it fills.
                    ink.IsSpot = std.IsSpot();

                    ink.ToleranceType = ColorTypeToOldToleranceType(std.GetColorType());
                    ink.PantoneLivePaletteID = std.PantonePaletteID;
                    ink.PantoneLiveColorID = std.PantoneColorID;
                    ink.StdNote = std.Notes;
                    // Draw-down values are copied element by element into an object array, which
                    // is the reverse of the cast done in InkToColorObject.
                    ink.DrawDownValues = new object[std.DrawDownValues.Length];
                    for (int i = 0; i < ink.DrawDownValues.Length; i++)
                    {
                        ink.DrawDownValues[i] = std.DrawDownValues[i];
                    }
                    inks.Add(ink);

                }
            }

            PelvaNix.Ink[] solidInks = new DataBase.Ink[inks.Count];
            inks.CopyTo(solidInks, 0);

            return solidInks;
        }

        /// <summary>
        /// Builds old inks from the new job's standards list, keeping only solids that are not
        /// substrates, in the order they appear in Standards. That order becomes the ink slot order
        /// used by NewPatchToOldPatch and the bar's ink names. It uses the same reflectance, Lab or
        /// type-only choice as SolidPatchesToInks but copies no draw-down values.
        /// </summary>
        static PelvaNix.Ink[] SolidStandardsToInks(Zalterix.Object.Job job)
        {
            List<PelvaNix.Ink> inks = new List<DataBase.Ink>();

            for (int i = 0; i < job.Standards.Length; i++)
            {
                ColorObject std = job.Standards[i];

                // Tints, overprints, gray balance and the substrate are skipped, so only solid
                // inks get slots.
                if (std.IsSolid && !std.IsSubstrate)
                {
                    PelvaNix.Ink ink = null;

                    if (std.HasColorValueType(Zalterix.Object.ColorValueType.Ref31))
                    {
                        double[] values = std.GetRef31();
                        PelvaNix.Ref31 ref31 = new PelvaNix.Ref31(values);
                        ink = new PelvaNix.Ink(std.Name, "", "", ref31);
                    }
                    else if (std.HasColorValueType(ColorValueType.Lab))
                    {
                        double[] lab = std.GetLab();
                        Lab lab2 = new Lab(lab[0], lab[1], lab[2]);
                        lab2.Illuminant = std.GetIlluminantType();
                        lab2.Observer = std.GetObserverType();

                        ink = new PelvaNix.Ink(std.Name, "", "", lab2);
                    }
                    else if (std != null)
                    {
                        ColorCMYKPlusN.ColorType ct = std.GetColorType();
                        ink = new PelvaNix.Ink(ColorTypeToOldToleranceType(ct), "", "", "");
                    }

                    if (ink != null)
                    {
                        if (std.HasColorValueType(Zalterix.Object.ColorValueType.Density))
                        {
                            ink.Density = std.GetDensity(Zalterix.ColorLibrary.FilterType.DoubleWideVisual_M);
                        }
                        ink.IsSpot = std.IsSpot();

                        ink.ToleranceType = ColorTypeToOldToleranceType(std.GetColorType());
                        ink.PantoneLivePaletteID = std.PantonePaletteID;
                        ink.PantoneLiveColorID = std.PantoneColorID;
                        ink.StdNote = std.Notes;
                        // Each ink is appended in standards order, so the first solid standard
                        // becomes ink slot 0.
                        inks.Add(ink);

                    }
                }
            }

            PelvaNix.Ink[] solidInks = new DataBase.Ink[inks.Count];
            inks.CopyTo(solidInks, 0);

            return solidInks;
        }
        #endregion

        #region Tolerances
        /// <summary>
        /// Converts old tolerances into new ones. It relies on newJob already holding standards and
        /// a color bar. Each old tolerance is matched to a standard to get its name and color type,
        /// then converted by type. Solid tolerances also add a TVI curve to the matched standard,
        /// so the standards in newJob are changed as a side effect. One mid-tone-spread tolerance
        /// is appended at the end.
        /// </summary>
        static Zalterix.Object.Tolerance[] OldTolerancesToNewTolerances(ref Zalterix.Object.Job newJob, PelvaNix.Job oldJob)
        {
            List<Zalterix.Object.Tolerance> tolerances = new List<Zalterix.Object.Tolerance>();
            int procColorCount = CalcProcessColorCount(newJob);

            // Editor stuff.
            double overprintsDeltaE = 0d;
            double deltaDTextise = 0d;
            double deltaDTrap = 0d;

            DeltaEFormulaType formulaT = DeltaEFormulaType.CIE1976;

            foreach (PelvaNix.Tolerance tol in oldJob.Tolerances)
            {
                PelvaNix.ToleranceType tt = tol.ToleranceType;
                string coname = string.Empty;
                // This is the fallback color type; it is replaced by the matched standard's type
                // when a standard is found.
                ColorCMYKPlusN.ColorType ctype = OldToleranceTypeToColorType(oldJob, tt);
                ColorObject co = null;
                // The substrate standard is found by object type rather than by color type.
                if (tt == PelvaNix.ToleranceType.PAP)
                {
                    co = newJob.FindStandardForSubstrate();
                }
                else if (tt == ToleranceType.BAL)
                {
                    // Gray balance is matched by trying CMY, then CMY25, CMY50 and CMY75; the
                    // first standard found is used.
                    co = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY);
                    if (co == null)
                        co = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY25);
                    if (co == null)
                        co = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY50);
                    if (co == null)
                        co = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY75);
                }
                else
                {
                    co = newJob.FindStandardByColorType(OldToleranceTypeToColorType(oldJob, tt));
                }
                // Without a matching standard, the tolerance keeps an empty name and the mapped
                // color type, and no TVI curve is added.
                if (co != null)
                {
                    coname = co.Name;
                    ctype = co.GetColorType();
                }
                // Old tolerance types not listed in this switch add nothing. The mid-tone spread
                // below is added regardless.
                switch (tol.ToleranceType)
                {
                    case PelvaNix.ToleranceType.C:
                    case PelvaNix.ToleranceType.M:
                    case PelvaNix.ToleranceType.Y:
                    case PelvaNix.ToleranceType.K:
                    case PelvaNix.ToleranceType.P5:
                    case PelvaNix.ToleranceType.P6:
                    case PelvaNix.ToleranceType.P7:
                    case PelvaNix.ToleranceType.P8:
                    case PelvaNix.ToleranceType.S1:
                    case PelvaNix.ToleranceType.S2:
                    case PelvaNix.ToleranceType.S3:
                    case PelvaNix.ToleranceType.S4:
                    case PelvaNix.ToleranceType.S5:
                    case PelvaNix.ToleranceType.S6:
                    case PelvaNix.ToleranceType.S7:
                    case PelvaNix.ToleranceType.S8:
                        overprintsDeltaE = tol.DeltaE;
                        formulaT = tol.DeltaEFormula;

                        // The density tolerance is the distance from the target up to the maximum:
                        // Density 1.40 with MaxD 1.55 gives 0.15.
                        deltaDTextise = tol.MaxD - tol.Density;
                        // The solid's ΔE, formula and density tolerance are added before its
                        // per-tint tolerances.
                        tolerances.Add(new Zalterix.Object.Tolerance(ctype, coname, overprintsDeltaE, formulaT, deltaDTextise, null));

                        double[] autoToledTextiseArray = new double[tol.DotGain.Length];
                        double[] autoToledTargetndexArray = new double[tol.DotGain.Length];

                        // One tint tolerance is added per dot-gain entry, holding that percent and
                        // its gain tolerance. The percents and gain targets are collected into
                        // parallel arrays to build the TVI curve.
                        for (int i = 0; i < tol.DotGain.Length; i++)
                        {
                            Zalterix.Object.Tolerance autoTole = new Zalterix.Object.Tolerance(ctype, coname, tol.DotGain[i].percent, tol.DotGain[i].gainTol);
                            tolerances.Add(autoTole);
                            autoToledTextiseArray[i] = tol.DotGain[i].percent;
                            autoToledTargetndexArray[i] = tol.DotGain[i].gainTgt;
                        }

                        // The TVI curve is added to the matched standard, using the dot-gain
                        // percents as x values and the gain targets as y values.
                        if (co != null)
                        {
                            ColorTVI tvi = tol.TVICurve as ColorTVI;
                            string curveName = tvi != null ? tvi.Name : Guid.NewGuid().ToString(); // Name is just used to see if the same curve is reffered to in multiple places.
                            co.AddTVI(new ColorTVI(curveName, autoToledTextiseArray, autoToledTargetndexArray));
                        }
                        break;
                    case PelvaNix.ToleranceType.CM:
                    case PelvaNix.ToleranceType.CY:
                    case PelvaNix.ToleranceType.MY:
                        {
                            overprintsDeltaE = tol.DeltaE;
                            formulaT = tol.DeltaEFormula;
                            // The trap tolerance is half the min-to-max span: MinD 20 and MaxD 30
                            // give 5. NewJobToOldTolerances rebuilds MinD and MaxD as trap ± 5.
                            deltaDTrap = (tol.MaxD - tol.MinD) / 2;

                            // Overprint tolerances are tagged DeltaTrap so the value is read back
                            // as a trap tolerance and not as a density tolerance.
                            tolerances.Add(new Zalterix.Object.Tolerance(ctype, coname, overprintsDeltaE, formulaT, ColorDifferenceValueType.DeltaTrap, deltaDTrap, null));
                        }
                        break;
                    case PelvaNix.ToleranceType.BAL:
                        // Gray balance keeps only ΔE and its formula; the CMY levels are not part
                        // of the tolerance.
                        overprintsDeltaE = tol.DeltaE;
                        formulaT = tol.DeltaEFormula;
                        tolerances.Add(new Zalterix.Object.Tolerance(ctype, coname, overprintsDeltaE, formulaT, null));
                        break;
                    // The G7 gray tolerance is stored as four difference values on an otherwise
                    // empty tolerance: average and maximum ΔCh, then average and maximum ΔL.
                    case ToleranceType.G7_CMY:
                        double deltaCHAvg = tol.AvgDeltaCH;
                        double deltaCHMax = tol.MaxDeltaCH;
                        double deltaLAvg = tol.AvgDeltaL;
                        double deltaLMax = tol.MaxDeltaL;

                        Zalterix.Object.Tolerance cmyTolerance = new Zalterix.Object.Tolerance();

                        // The difference values use an Undefined color type and an empty name, so
                        // they are found by value type, not by color.
                        cmyTolerance.ColorObject.ColorDifferenceValues = new ColorDifferenceValue[4];
                        cmyTolerance.ColorObject.ColorDifferenceValues[0] = new ColorDifferenceValue(ColorCMYKPlusN.ColorType.Undefined, "", ColorDifferenceValueType.AvgDeltaCH, deltaCHAvg);
                        cmyTolerance.ColorObject.ColorDifferenceValues[1] = new ColorDifferenceValue(ColorCMYKPlusN.ColorType.Undefined, "", ColorDifferenceValueType.MaxDeltaCH, deltaCHMax);
                        cmyTolerance.ColorObject.ColorDifferenceValues[2] = new ColorDifferenceValue(ColorCMYKPlusN.ColorType.Undefined, "", ColorDifferenceValueType.AvgDeltaL, deltaLAvg);
                        cmyTolerance.ColorObject.ColorDifferenceValues[3] = new ColorDifferenceValue(ColorCMYKPlusN.ColorType.Undefined, "", ColorDifferenceValueType.MaxDeltaL, deltaLMax);
                        tolerances.Add(cmyTolerance);
                        break;
                    // The G7 K tolerance holds only the average and maximum ΔL.
                    case ToleranceType.G7_K:
                        double deltaLAvgK = tol.AvgDeltaL;
                        double deltaLMaxK = tol.MaxDeltaL;

                        Zalterix.Object.Tolerance kTolerance = new Zalterix.Object.Tolerance();

                        kTolerance.ColorObject.ColorDifferenceValues = new ColorDifferenceValue[2];
                        kTolerance.ColorObject.ColorDifferenceValues[0] = new ColorDifferenceValue(ColorCMYKPlusN.ColorType.Undefined, "", ColorDifferenceValueType.AvgDeltaL, deltaLAvgK);
                        kTolerance.ColorObject.ColorDifferenceValues[1] = new ColorDifferenceValue(ColorCMYKPlusN.ColorType.Undefined, "", ColorDifferenceValueType.MaxDeltaL, deltaLMaxK);

                        tolerances.Add(kTolerance);
                        break;
                    // The substrate tolerance is either a ΔE or a per-axis ΔLab.
                    case ToleranceType.PAP:
                        double[] deltaLab = tol.DeltaLab;
                        overprintsDeltaE = tol.DeltaE;
                        formulaT = tol.DeltaEFormula;

                        // A positive ΔE selects the ΔE form. A ΔE of 0 or less selects the three
                        // ΔLab limits, read from DeltaLab entries 0 to 2. NewJobToOldTolerances
                        // mirrors this by setting DeltaE to 0 when it writes a ΔLab.
                        if (overprintsDeltaE > 0)
                            tolerances.Add(new Zalterix.Object.Tolerance(ctype, coname, overprintsDeltaE, formulaT, null));
                        else
                            tolerances.Add(new Zalterix.Object.Tolerance(ctype, coname, deltaLab[0], deltaLab[1], deltaLab[2]));
                        break;
                }
            }

            // The mid-tone spread is carried as a separate tolerance with its own value type,
            // added once per job whatever tolerances exist.
            Zalterix.Object.Tolerance toleranceMidToleSpread = new Zalterix.Object.Tolerance();

            toleranceMidToleSpread.ColorObject.AddMidToneSpread(oldJob.MidToneSpread);
            tolerances.Add(toleranceMidToleSpread);

            Zalterix.Object.Tolerance[] stdTolerances = new Zalterix.Object.Tolerance[tolerances.Count];
            tolerances.CopyTo(stdTolerances, 0);

            return stdTolerances;
        }

        /// <summary>
        /// Maps a Zalterix color type to the old tolerance type. Single inks are mapped by offset
        /// from C, each overprint maps to its own type, all four gray-balance levels map to BAL,
        /// and everything else maps to NONE.
        /// </summary>
        public static DataBase.ToleranceType ColorTypeToOldToleranceType(ColorCMYKPlusN.ColorType ctype)
        {
            switch (ctype)
            {
                case ColorCMYKPlusN.ColorType.C:
                case ColorCMYKPlusN.ColorType.M:
                case ColorCMYKPlusN.ColorType.Y:
                case ColorCMYKPlusN.ColorType.K:
                case ColorCMYKPlusN.ColorType.P5:
                case ColorCMYKPlusN.ColorType.P6:
                case ColorCMYKPlusN.ColorType.P7:
                case ColorCMYKPlusN.ColorType.P8:
                case ColorCMYKPlusN.ColorType.S1:
                case ColorCMYKPlusN.ColorType.S2:
                case ColorCMYKPlusN.ColorType.S3:
                case ColorCMYKPlusN.ColorType.S4:
                case ColorCMYKPlusN.ColorType.S5:
                case ColorCMYKPlusN.ColorType.S6:
                case ColorCMYKPlusN.ColorType.S7:
                case ColorCMYKPlusN.ColorType.S8:
                    // Offset arithmetic: the distance of ctype from ColorType.C is added to
                    // ToleranceType.C. So C maps to C, and the member three after C maps to the
                    // member three after ToleranceType.C. This relies on both enums listing these
                    // sixteen members in the same order with no gaps.
                    return (DataBase.ToleranceType)((int)DataBase.ToleranceType.C + ((int)(ctype - ColorCMYKPlusN.ColorType.C)));
                case ColorCMYKPlusN.ColorType.CM:
                    return DataBase.ToleranceType.CM;
                case ColorCMYKPlusN.ColorType.CY:
                    return DataBase.ToleranceType.CY;
                case ColorCMYKPlusN.ColorType.MY:
                    return DataBase.ToleranceType.MY;
                // The gray-balance level is lost here, since every level maps to BAL; the old
                // tolerance keeps the level only in its CMY percents.
                case ColorCMYKPlusN.ColorType.CMY:
                case ColorCMYKPlusN.ColorType.CMY25:
                case ColorCMYKPlusN.ColorType.CMY50:
                case ColorCMYKPlusN.ColorType.CMY75:
                    return DataBase.ToleranceType.BAL;
                // Substrate, Undefined and any other type map to NONE.
                default:
                    return DataBase.ToleranceType.NONE;
            }
        }

        /// <summary>
        /// Inverse mapping from an old tolerance type to a Zalterix color type, using the same
        /// offset rule for the sixteen ink types. The job parameter is not read.
        /// </summary>
        static ColorCMYKPlusN.ColorType OldToleranceTypeToColorType(PelvaNix.Job oldJob, ToleranceType tolType)
        {
            switch (tolType)
            {
                case ToleranceType.C:
                case ToleranceType.M:
                case ToleranceType.Y:
                case ToleranceType.K:
                case ToleranceType.P5:
                case ToleranceType.P6:
                case ToleranceType.P7:
                case ToleranceType.P8:
                case ToleranceType.S1:
                case ToleranceType.S2:
                case ToleranceType.S3:
                case ToleranceType.S4:
                case ToleranceType.S5:
                case ToleranceType.S6:
                case ToleranceType.S7:
                case ToleranceType.S8:
                    // For example, ToleranceType.C plus 2 maps to ColorType.C plus 2, under the
                    // same same-order requirement as ColorTypeToOldToleranceType.
                    return (ColorCMYKPlusN.ColorType)((int)ColorCMYKPlusN.ColorType.C + ((int)(tolType - DataBase.ToleranceType.C)));
                case ToleranceType.CM:
                    return ColorCMYKPlusN.ColorType.CM;
                case ToleranceType.CY:
                    return ColorCMYKPlusN.ColorType.CY;
                case ToleranceType.MY:
                    return ColorCMYKPlusN.ColorType.MY;
                // BAL maps to plain CMY, so a round trip through these two mappings turns CMY25,
                // CMY50 and CMY75 into CMY.
                case ToleranceType.BAL:
                    return ColorCMYKPlusN.ColorType.CMY;
                default:
                    return ColorCMYKPlusN.ColorType.Undefined;
            }
        }

        /// <summary>
        /// Builds the old tolerance list from the new job. Entries are added in a fixed order: one
        /// per solid standard that has a tolerance, then the CM, CY and MY overprints, the four
        /// gray-balance levels, G7 CMY, G7 K, and the substrate. Where a standard has no Lab for
        /// the job's illuminant and observer, a Lab of 0,0,0 is added to it, which changes the new
        /// job's standards.
        /// </summary>
        public static PelvaNix.Tolerance[] NewJobToOldTolerances(Zalterix.Object.Job newJob)
        {
            List<PelvaNix.Tolerance> tolerances = new List<PelvaNix.Tolerance>();

            // Standard colors.
            ColorObject[] solids = newJob.FindSolidStandards();
            // Lab values are looked up for this illuminant and observer pair throughout the
            // method.
            IlluminantType illuminant = newJob.GetIlluminant();
            ObserverType observer = newJob.GetObserver();

            foreach (ColorObject std in solids)
            {
                // A solid standard with no tolerance of its color type is left out of the old list
                // altogether.
                Zalterix.Object.Tolerance tco = newJob.FindToleranceByColorType(std.GetColorType());
                if (tco != null)
                {
                    // Adds a Lab of 0,0,0 when none exists for the job's illuminant and observer,
                    // so the Lab lookup just after it finds a value.
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (std.GetLab(illuminant, observer) == null)
                        std.AddLab(defualtLab);
                    // ΔE and its formula come from the tolerance object, the Lab from the
                    // standard.
                    PelvaNix.Tolerance tol3 = new DataBase.Tolerance(std.GetLab(illuminant, observer), illuminant, observer, tco.ColorObject.GetDeltaE(), tco.ColorObject.GetDeltaEFormula());
                    tol3.Name = std.Name;

                    tol3.ToleranceType = ColorTypeToOldToleranceType(std.GetColorType());
                    // Spot standards use the job's spot density filter and process standards its
                    // density filter. The chosen filter is also recorded as the density status.
                    FilterType densityFilter = std.IsSpot() ? newJob.SpotDensityFilter : newJob.DensityFilter;
                    tol3.Density = std.GetDensity(densityFilter);
                    tol3.DensityStatus = densityFilter;
                    // The density band is symmetric around the target: Density 1.40 with ΔD 0.15
                    // gives MaxD 1.55 and MinD 1.25. An old MaxD − Density of 0.15 therefore
                    // returns as ±0.15.
                    tol3.MaxD = tol3.Density + tco.ColorObject.GetDeltaDensity();
                    tol3.MinD = tol3.Density - tco.ColorObject.GetDeltaDensity();
                    tol3.RGB = std.RGB;

                    List<PelvaNix.DotGain> dotGains = new List<DataBase.DotGain>();

                    // Tint (dot gain) colors.
                    ColorObject[] tints = newJob.FindTintColors(std);
                    // One dot-gain entry is built for each tint color linked to this solid.
                    foreach (ColorObject tint in tints)
                    {
                        DataBase.DotGain dg = new DataBase.DotGain();
                        // The tint's dot percent is the key used both to find the tint tolerance
                        // and to look up the gain target.
                        dg.percent = tint.GetDotPercent();

                        // dot gain tolerance object.
                        Zalterix.Object.Tolerance to = newJob.FindToleranceForTint(std.Name, tint.GetDotPercent());

                        // The gain target is left at its default when the standard has no TVI
                        // value.
                        if (std.HasColorValueType(ColorValueType.TVI))
                        {
                            List<ColorValue> colorValuses = std.ColorValues.ToList().FindAll(x => x.ColorValueType == ColorValueType.TVI);
                            if (colorValuses.Count == 1)
                            {
                                // With a single TVI curve, the target is read from that curve at
                                // the tint's dot percent.
                                dg.gainTgt = std.GetTVI().FindTVIForDotPercent(dg.percent);
                            }
                            else if (colorValuses.Count > 1)
                            {
                                // With several TVI values, the last one is searched for a point
                                // whose x equals the dot percent exactly.
                                int last = colorValuses.Count - 1;
                                dg.gainTgt = colorValuses[last].ColorTVI.Points.ToList().Find(x => x.x == dg.percent).y;
                                // A target of 0 from that exact lookup falls back to the GetTVI
                                // lookup used in the single-curve case.
                                if (dg.gainTgt == 0)
                                {
                                    dg.gainTgt = std.GetTVI().FindTVIForDotPercent(dg.percent);

                                }
                            }
                        }

                        // The gain tolerance is set only when a tolerance for this tint exists and
                        // carries a ΔTVI value.
                        if (to != null && to.ColorObject.HasDeltaTVI)
                            dg.gainTol = to.ColorObject.GetDeltaTVI(dg.percent);

                        // A tint without Lab for the job's illuminant and observer gets 0,0,0. In
                        // both cases the Lab is labelled with the solid standard's illuminant and
                        // observer, not the tint's.
                        double[] lab = tint.GetLab(illuminant, observer);
                        if (lab != null)
                        {
                            dg.lab = new Lab(lab[0], lab[1], lab[2]);
                            dg.lab.Illuminant = std.GetIlluminantType();
                            dg.lab.Observer = std.GetObserverType();
                        }
                        else
                        {
                            dg.lab = new Lab(0, 0, 0);
                            dg.lab.Illuminant = std.GetIlluminantType();
                            dg.lab.Observer = std.GetObserverType();
                        }

                        // Tint density is read with the job's process density filter, even for
                        // spot tints, and only when the tint has density or reflectance data.
                        if (tint.HasColorValueType(ColorValueType.Density) || tint.HasColorValueType(ColorValueType.Ref31))
                        {
                            dg.density = tint.GetDensity(newJob.DensityFilter);
                        }

                        dotGains.Add(dg);
                    }

                    // The dot-gain entries keep the order in which FindTintColors returned the
                    // tints.
                    DataBase.DotGain[] dga = new DataBase.DotGain[dotGains.Count];
                    dotGains.CopyTo(dga, 0);
                    tol3.DotGain = dga;


                    // The standard's curve is stored on the old tolerance, so OldJobToStandards
                    // can restore it when reading the job back.
                    if (std.HasColorValueType(ColorValueType.TVI))
                    {
                        tol3.TVICurve = std.GetTVI();
                    }

                    tolerances.Add(tol3);
                }
            }

            // Overprint strip for M2C1.
            ColorObject overprint1 = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CM);
            // The CM overprint tolerance is written only when both the CM standard and its
            // tolerance exist.
            if (overprint1 != null)
            {
                // Overprint tolerances take illuminant and observer from the overprint standard,
                // while the Lab is still looked up for the job's pair.
                Zalterix.Object.Tolerance to = newJob.FindToleranceByColorType(ColorCMYKPlusN.ColorType.CM);
                if (to != null)
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (overprint1.GetLab(illuminant, observer) == null)
                        overprint1.AddLab(defualtLab);
                    // The trap value is stored as Density, which is how OldJobToStandards reads it
                    // back with AddTrap.
                    PelvaNix.Tolerance tol1 = new DataBase.Tolerance(overprint1.GetLab(illuminant, observer), overprint1.GetIlluminantType(), overprint1.GetObserverType(), to.ColorObject.GetDeltaE(), to.ColorObject.GetDeltaEFormula());
                    tol1.Name = overprint1.Name;
                    tol1.RGB = overprint1.RGB;

                    tol1.ToleranceType = ColorTypeToOldToleranceType(ColorCMYKPlusN.ColorType.CM);
                    tol1.Density = overprint1.GetTrap();
                    // The trap band is symmetric: trap 25 with ΔTrap 5 gives MinD 20 and MaxD 30.
                    tol1.MinD = overprint1.GetTrap() - to.ColorObject.GetDeltaTrap();
                    tol1.MaxD = overprint1.GetTrap() + to.ColorObject.GetDeltaTrap();
                    tol1.PantoneLivePaletteID = overprint1.PantonePaletteID;
                    tol1.PantoneLiveColorID = overprint1.PantoneColorID;

                    tolerances.Add(tol1);
                }
            }

            // Overprint strip for C2Y1.
            ColorObject overprint2 = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CY);
            // Same conversion as the CM block, for the CY overprint.
            if (overprint2 != null)
            {
                Zalterix.Object.Tolerance to = newJob.FindToleranceByColorType(ColorCMYKPlusN.ColorType.CY);
                if (to != null)
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (overprint2.GetLab(illuminant, observer) == null)
                        overprint2.AddLab(defualtLab);
                    PelvaNix.Tolerance tol2 = new DataBase.Tolerance(overprint2.GetLab(illuminant, observer), overprint2.GetIlluminantType(), overprint2.GetObserverType(), to.ColorObject.GetDeltaE(), to.ColorObject.GetDeltaEFormula());
                    tol2.Name = overprint2.Name;
                    tol2.RGB = overprint2.RGB;

                    tol2.ToleranceType = ColorTypeToOldToleranceType(ColorCMYKPlusN.ColorType.CY);
                    tol2.Density = overprint2.GetTrap();
                    tol2.MinD = overprint2.GetTrap() - to.ColorObject.GetDeltaTrap();
                    tol2.MaxD = overprint2.GetTrap() + to.ColorObject.GetDeltaTrap();
                    tol2.PantoneLivePaletteID = overprint2.PantonePaletteID;
                    tol2.PantoneLiveColorID = overprint2.PantoneColorID;

                    tolerances.Add(tol2);
                }
            }

            // Overprint strip for Y2M1.
            ColorObject overprint3 = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.MY);
            // Same conversion for the MY overprint. The variable name repeats an earlier one but
            // is scoped to this block.
            if (overprint3 != null)
            {
                Zalterix.Object.Tolerance to = newJob.FindToleranceByColorType(ColorCMYKPlusN.ColorType.MY);
                if (to != null)
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (overprint3.GetLab(illuminant, observer) == null)
                        overprint3.AddLab(defualtLab);
                    PelvaNix.Tolerance tol3 = new DataBase.Tolerance(overprint3.GetLab(illuminant, observer), overprint3.GetIlluminantType(), overprint3.GetObserverType(), to.ColorObject.GetDeltaE(), to.ColorObject.GetDeltaEFormula());
                    tol3.Name = overprint3.Name;
                    tol3.RGB = overprint3.RGB;

                    tol3.ToleranceType = ColorTypeToOldToleranceType(ColorCMYKPlusN.ColorType.MY);
                    tol3.Density = overprint3.GetTrap();
                    tol3.MinD = overprint3.GetTrap() - to.ColorObject.GetDeltaTrap();
                    tol3.MaxD = overprint3.GetTrap() + to.ColorObject.GetDeltaTrap();
                    tol3.PantoneLivePaletteID = overprint3.PantonePaletteID;
                    tol3.PantoneLiveColorID = overprint3.PantoneColorID;

                    tolerances.Add(tol3);
                }
            }

            // Gray Balance tolerance.
            ColorObject cmyk = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY);
            // A single gray-balance tolerance is looked up once and shared by all four
            // gray-balance levels below.
            Zalterix.Object.Tolerance dEtol = newJob.FindToleranceForGrayBalance();
            // A level is written only when its standard exists. A job with standards at all four
            // levels yields four BAL entries, told apart by their CMY percents.
            if (cmyk != null)
            {
                if (dEtol != null)
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (cmyk.GetLab(illuminant, observer) == null)
                        cmyk.AddLab(defualtLab);
                    // Gray-balance density uses the job's process density filter.
                    PelvaNix.Tolerance tol4 = new DataBase.Tolerance(cmyk.GetLab(illuminant, observer), cmyk.GetIlluminantType(), cmyk.GetObserverType(), dEtol.ColorObject.GetDeltaE(), dEtol.ColorObject.GetDeltaEFormula());
                    tol4.Density = cmyk.GetDensity(newJob.DensityFilter);
                    tol4.Name = cmyk.Name;
                    tol4.RGB = cmyk.RGB;

                    ColorValue cv = cmyk.GetColorValueByType(ColorValueType.CMYKPlusN);
                    // Percents are truncated to int, so 49.6 becomes 49. These C, M, Y values are
                    // what OldJobToStandards and OldPatchToColorType later compare against 25, 50
                    // and 75.
                    tol4.CMY.C = (int)cv.ColorCMYKPlusN.Cyan;
                    tol4.CMY.M = (int)cv.ColorCMYKPlusN.Magenta;
                    tol4.CMY.Y = (int)cv.ColorCMYKPlusN.Yellow;
                    tol4.ToleranceType = ColorTypeToOldToleranceType(ColorCMYKPlusN.ColorType.CMY);
                    tol4.PantoneLivePaletteID = cmyk.PantonePaletteID;
                    tol4.PantoneLiveColorID = cmyk.PantoneColorID;
                    tolerances.Add(tol4);
                }
                else
                {
                    // Without a gray-balance tolerance the level is still written, with ΔE 0 and
                    // the CMC formula, so the standard's Lab and CMY percents are not lost.
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (cmyk.GetLab(illuminant, observer) == null)
                        cmyk.AddLab(defualtLab);
                    // Zero ΔE with CMC is the fixed value used for every gray-balance level that
                    // has no tolerance.
                    PelvaNix.Tolerance tol5 = new DataBase.Tolerance(cmyk.GetLab(illuminant, observer), cmyk.GetIlluminantType(), cmyk.GetObserverType(), 0, DeltaEFormulaType.CMC);
                    tol5.Density = cmyk.GetDensity(newJob.DensityFilter);
                    tol5.Name = cmyk.Name;
                    tol5.RGB = cmyk.RGB;
                    tol5.PantoneLivePaletteID = cmyk.PantonePaletteID;
                    tol5.PantoneLiveColorID = cmyk.PantoneColorID;

                    ColorValue cv = cmyk.GetColorValueByType(ColorValueType.CMYKPlusN);
                    tol5.CMY.C = (int)cv.ColorCMYKPlusN.Cyan;
                    tol5.CMY.M = (int)cv.ColorCMYKPlusN.Magenta;
                    tol5.CMY.Y = (int)cv.ColorCMYKPlusN.Yellow;
                    tol5.ToleranceType = DataBase.ToleranceType.BAL;
                    tolerances.Add(tol5);
                }
            }

            // Same pair of branches for the 25 percent level. ColorTypeToOldToleranceType returns
            // BAL for CMY25, so both branches set the same type.
            cmyk = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY25);
            if (cmyk != null)
            {
                if (dEtol != null)
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (cmyk.GetLab(illuminant, observer) == null)
                        cmyk.AddLab(defualtLab);
                    PelvaNix.Tolerance tol6 = new DataBase.Tolerance(cmyk.GetLab(illuminant, observer), cmyk.GetIlluminantType(), cmyk.GetObserverType(), dEtol.ColorObject.GetDeltaE(), dEtol.ColorObject.GetDeltaEFormula());
                    tol6.Density = cmyk.GetDensity(newJob.DensityFilter);
                    tol6.Name = cmyk.Name;
                    tol6.RGB = cmyk.RGB;
                    tol6.PantoneLivePaletteID = cmyk.PantonePaletteID;
                    tol6.PantoneLiveColorID = cmyk.PantoneColorID;
                    ColorValue cv = cmyk.GetColorValueByType(ColorValueType.CMYKPlusN);
                    tol6.CMY.C = (int)cv.ColorCMYKPlusN.Cyan;
                    tol6.CMY.M = (int)cv.ColorCMYKPlusN.Magenta;
                    tol6.CMY.Y = (int)cv.ColorCMYKPlusN.Yellow;
                    // This resolves to BAL, like the explicit BAL assignment in the other branch.
                    tol6.ToleranceType = ColorTypeToOldToleranceType(ColorCMYKPlusN.ColorType.CMY25);
                    tolerances.Add(tol6);
                }
                else
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (cmyk.GetLab(illuminant, observer) == null)
                        cmyk.AddLab(defualtLab);
                    PelvaNix.Tolerance tol7 = new DataBase.Tolerance(cmyk.GetLab(illuminant, observer), cmyk.GetIlluminantType(), cmyk.GetObserverType(), 0, DeltaEFormulaType.CMC);
                    tol7.Density = cmyk.GetDensity(newJob.DensityFilter);
                    tol7.Name = cmyk.Name;
                    tol7.RGB = cmyk.RGB;
                    tol7.PantoneLivePaletteID = cmyk.PantonePaletteID;
                    tol7.PantoneLiveColorID = cmyk.PantoneColorID;
                    ColorValue cv = cmyk.GetColorValueByType(ColorValueType.CMYKPlusN);
                    tol7.CMY.C = (int)cv.ColorCMYKPlusN.Cyan;
                    tol7.CMY.M = (int)cv.ColorCMYKPlusN.Magenta;
                    tol7.CMY.Y = (int)cv.ColorCMYKPlusN.Yellow;
                    tol7.ToleranceType = DataBase.ToleranceType.BAL;
                    tolerances.Add(tol7);
                }
            }

            // Same handling for the 50 percent level.
            cmyk = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY50);
            if (cmyk != null)
            {
                if (dEtol != null)
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (cmyk.GetLab(illuminant, observer) == null)
                        cmyk.AddLab(defualtLab);
                    PelvaNix.Tolerance tol8 = new DataBase.Tolerance(cmyk.GetLab(illuminant, observer), cmyk.GetIlluminantType(), cmyk.GetObserverType(), dEtol.ColorObject.GetDeltaE(), dEtol.ColorObject.GetDeltaEFormula());
                    tol8.Density = cmyk.GetDensity(newJob.DensityFilter);
                    tol8.Name = cmyk.Name;
                    tol8.RGB = cmyk.RGB;
                    tol8.PantoneLivePaletteID = cmyk.PantonePaletteID;
                    tol8.PantoneLiveColorID = cmyk.PantoneColorID;
                    ColorValue cv = cmyk.GetColorValueByType(ColorValueType.CMYKPlusN);
                    tol8.CMY.C = (int)cv.ColorCMYKPlusN.Cyan;
                    tol8.CMY.M = (int)cv.ColorCMYKPlusN.Magenta;
                    tol8.CMY.Y = (int)cv.ColorCMYKPlusN.Yellow;
                    tol8.ToleranceType = ColorTypeToOldToleranceType(ColorCMYKPlusN.ColorType.CMY50);
                    tolerances.Add(tol8);
                }
                else
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (cmyk.GetLab(illuminant, observer) == null)
                        cmyk.AddLab(defualtLab);
                    PelvaNix.Tolerance tol9 = new DataBase.Tolerance(cmyk.GetLab(illuminant, observer), cmyk.GetIlluminantType(), cmyk.GetObserverType(), 0, DeltaEFormulaType.CMC);
                    tol9.Density = cmyk.GetDensity(newJob.DensityFilter);
                    tol9.Name = cmyk.Name;
                    tol9.RGB = cmyk.RGB;
                    tol9.PantoneLivePaletteID = cmyk.PantonePaletteID;
                    tol9.PantoneLiveColorID = cmyk.PantoneColorID;
                    ColorValue cv = cmyk.GetColorValueByType(ColorValueType.CMYKPlusN);
                    tol9.CMY.C = (int)cv.ColorCMYKPlusN.Cyan;
                    tol9.CMY.M = (int)cv.ColorCMYKPlusN.Magenta;
                    tol9.CMY.Y = (int)cv.ColorCMYKPlusN.Yellow;
                    tol9.ToleranceType = DataBase.ToleranceType.BAL;
                    tolerances.Add(tol9);
                }
            }

            // Same handling for the 75 percent level.
            cmyk = newJob.FindStandardByColorType(ColorCMYKPlusN.ColorType.CMY75);
            if (cmyk != null)
            {
                if (dEtol != null)
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (cmyk.GetLab(illuminant, observer) == null)
                        cmyk.AddLab(defualtLab);
                    PelvaNix.Tolerance tol10 = new DataBase.Tolerance(cmyk.GetLab(illuminant, observer), cmyk.GetIlluminantType(), cmyk.GetObserverType(), dEtol.ColorObject.GetDeltaE(), dEtol.ColorObject.GetDeltaEFormula());
                    tol10.Density = cmyk.GetDensity(newJob.DensityFilter);
                    tol10.Name = cmyk.Name;
                    tol10.RGB = cmyk.RGB;
                    tol10.PantoneLivePaletteID = cmyk.PantonePaletteID;
                    tol10.PantoneLiveColorID = cmyk.PantoneColorID;
                    ColorValue cv = cmyk.GetColorValueByType(ColorValueType.CMYKPlusN);
                    tol10.CMY.C = (int)cv.ColorCMYKPlusN.Cyan;
                    tol10.CMY.M = (int)cv.ColorCMYKPlusN.Magenta;
                    tol10.CMY.Y = (int)cv.ColorCMYKPlusN.Yellow;
                    tol10.ToleranceType = ColorTypeToOldToleranceType(ColorCMYKPlusN.ColorType.CMY75);
                    tolerances.Add(tol10);
                }
                else
                {
                    ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                    if (cmyk.GetLab(illuminant, observer) == null)
                        cmyk.AddLab(defualtLab);
                    PelvaNix.Tolerance tol11 = new DataBase.Tolerance(cmyk.GetLab(illuminant, observer), cmyk.GetIlluminantType(), cmyk.GetObserverType(), 0, DeltaEFormulaType.CMC);
                    tol11.Density = cmyk.GetDensity(newJob.DensityFilter);
                    tol11.Name = cmyk.Name;
                    tol11.RGB = cmyk.RGB;
                    tol11.PantoneLivePaletteID = cmyk.PantonePaletteID;
                    tol11.PantoneLiveColorID = cmyk.PantoneColorID;
                    ColorValue cv = cmyk.GetColorValueByType(ColorValueType.CMYKPlusN);
                    tol11.CMY.C = (int)cv.ColorCMYKPlusN.Cyan;
                    tol11.CMY.M = (int)cv.ColorCMYKPlusN.Magenta;
                    tol11.CMY.Y = (int)cv.ColorCMYKPlusN.Yellow;
                    tol11.ToleranceType = DataBase.ToleranceType.BAL;
                    tolerances.Add(tol11);
                }
            }

            // G7 CMY.
            Zalterix.Object.Tolerance toleranceCmy = newJob.FindToleranceForG7CMY();
            // The G7 gray tolerance is written without Lab. Only its four ΔCh and ΔL limits, RGB
            // and Pantone ids are copied.
            if (toleranceCmy != null)
            {
                double deltaCHAvg = toleranceCmy.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaCH);
                double deltaCHMax = toleranceCmy.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaCH);
                double deltaLAvg = toleranceCmy.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaL);
                double deltaLMax = toleranceCmy.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaL);

                PelvaNix.Tolerance toleranceG7CMY = new DataBase.Tolerance();
                toleranceG7CMY.RGB = toleranceCmy.ColorObject.RGB;
                toleranceG7CMY.ToleranceType = DataBase.ToleranceType.G7_CMY;
                toleranceG7CMY.AvgDeltaCH = deltaCHAvg;
                toleranceG7CMY.MaxDeltaCH = deltaCHMax;
                toleranceG7CMY.AvgDeltaL = deltaLAvg;
                toleranceG7CMY.MaxDeltaL = deltaLMax;
                toleranceG7CMY.PantoneLivePaletteID = toleranceCmy.ColorObject.PantonePaletteID;
                toleranceG7CMY.PantoneLiveColorID = toleranceCmy.ColorObject.PantoneColorID;
                tolerances.Add(toleranceG7CMY);
            }

            // G7 K.
            Zalterix.Object.Tolerance toleranceK = newJob.FindToleranceForG7K();
            // The G7 K tolerance carries only average and maximum ΔL, plus RGB and Pantone ids.
            if (toleranceK != null)
            {
                double deltaLAvg = toleranceK.ColorObject.GetDeltaValue(ColorDifferenceValueType.AvgDeltaL);
                double deltaLMax = toleranceK.ColorObject.GetDeltaValue(ColorDifferenceValueType.MaxDeltaL);

                PelvaNix.Tolerance toleranceG7K = new DataBase.Tolerance();
                toleranceG7K.ToleranceType = DataBase.ToleranceType.G7_K;
                toleranceG7K.AvgDeltaL = deltaLAvg;
                toleranceG7K.MaxDeltaL = deltaLMax;
                toleranceG7K.RGB = toleranceK.ColorObject.RGB;
                toleranceG7K.PantoneLivePaletteID = toleranceK.ColorObject.PantonePaletteID;
                toleranceG7K.PantoneLiveColorID = toleranceK.ColorObject.PantoneColorID;
                tolerances.Add(toleranceG7K);
            }

            // Substrate
            ColorObject substrate = newJob.FindStandardForSubstrate();
            // The substrate Lab is filled in before the tolerance check, so the substrate standard
            // gets a 0,0,0 Lab even when no substrate tolerance exists.
            if (substrate != null)
            {
                Zalterix.Object.Tolerance toleranceSubstrate = newJob.FindToleranceForSubstrate();
                ColorCIELab defualtLab = new ColorCIELab(0, 0, 0);
                if (substrate.GetLab(illuminant, observer) == null)
                    substrate.AddLab(defualtLab);

                // The substrate tolerance is written only when both the substrate standard and its
                // tolerance exist.
                if (toleranceSubstrate != null)
                {
                    PelvaNix.Tolerance tol = new DataBase.Tolerance(substrate.GetLab(illuminant, observer), substrate.GetIlluminantType(), substrate.GetObserverType(), toleranceSubstrate.ColorObject.GetDeltaE(), toleranceSubstrate.ColorObject.GetDeltaEFormula());
                    tol.Name = substrate.Name;
                    tol.RGB = substrate.RGB;
                    // When a ΔLab limit exists it is stored and DeltaE is zeroed.
                    // OldTolerancesToNewTolerances uses DeltaE > 0 to choose between the two
                    // forms, so this keeps the ΔLab form on the way back.
                    if (toleranceSubstrate.ColorObject.HasDeltaLab)
                    {
                        tol.DeltaLab = toleranceSubstrate.ColorObject.GetDeltaLab();
                        tol.DeltaE = 0;
                    }

                    tol.ToleranceType = DataBase.ToleranceType.PAP;
                    tolerances.Add(tol);
                }
            }

            // The list is copied to the array type the old job expects.
            PelvaNix.Tolerance[] tols = new DataBase.Tolerance[tolerances.Count];
            tolerances.CopyTo(tols, 0);

            return tols;
        }
        #endregion


        #region Job
        /// <summary>
        /// Entry point from old to new. It returns null for a null job, otherwise it builds the new
        /// job in dependency order: groups, then standards, then the color bar (which needs the
        /// groups), then tolerances (which need the standards and the bar and add TVI curves to the
        /// standards). Job-wide settings, flags, scans and score weights follow.
        /// </summary>
        public static Zalterix.Object.Job OldJobToNewJob(PelvaNix.Job oldJob)
        {
            if (oldJob == null)
                return null;

            Zalterix.Object.Job job = new Zalterix.Object.Job();
            job.Id = oldJob.ID;
            // The timestamp is rebuilt from ticks, so the DateTime kind is not carried over from
            // the old value.
            job.ClientLastModified = new DateTime(oldJob.LastModified.Ticks);
            job.Name = oldJob.Name;

            // Each non-null set is copied with the SampleSet constructor after an as cast to the
            // new type. Null entries stay null, and a null Sets array leaves the new job's
            // default.
            if (oldJob.Sets != null)
            {
                job.Sets = new Zalterix.Object.SampleSet[oldJob.Sets.Length];
                for (int i = 0; i < job.Sets.Length; i++)
                {
                    if (oldJob.Sets[i] != null)
                        job.Sets[i] = new Zalterix.Object.SampleSet(oldJob.Sets[i] as Zalterix.Object.SampleSet);
                }
            }

            // Custom fields are never null after this call; see OldJobToNewCustomFields.
            job.JobCustomFieldData = OldJobToNewCustomFields(oldJob);
            // Groups must be resolved before the color bar, which takes them as an argument.
            job.Groups = GroupIDStringToGroups(oldJob.GroupIDs);
            // Standards must exist before OldTolerancesToNewTolerances, which matches each
            // tolerance to a standard.
            job.Standards = OldJobToStandards(oldJob);

            // Count inks.
            int inkCount = 0;
            foreach (PelvaNix.Ink ink in oldJob.Inks)
            {
                if (!ink.IsSpot)
                    inkCount++;
            }

            // The bar must exist before tolerances are converted, since the process-color count
            // there reads the bar's solids.
            job.ColorBar = OldColorBarToNewColorBar(job.Groups, oldJob);
            // This call also adds TVI curves to matching standards, so job.Standards is changed by
            // it.
            job.Tolerances = OldTolerancesToNewTolerances(ref job, oldJob);

            // Measurement condition, illuminant and observer are set on the new job only after
            // standards and tolerances are built; those helpers read them from the old job
            // instead.
            job.SetMeasurementCondition(oldJob.MeasurementCondition);
            job.SetIlluminant(oldJob.Illuminant);
            job.SetObserver(oldJob.Observer);
            // Both tone-value settings are converted by numeric enum cast, so the two enums must
            // share their underlying values.
            job.SpotColorToneValue = (Zalterix.Object.SpotColorToneValueType)(oldJob.SpotColorToneValue);
            job.ProcessColorToneValue = (Zalterix.Object.SpotColorToneValueType)(oldJob.ProcessColorToneValue);
            job.DensityFilter = (oldJob.Filter);
            job.SpotDensityFilter = (oldJob.SpotDensityFilter);
            // Each ΔE formula is copied together with its LCH factors.
            job.SetProcessDeltaEFormula(oldJob.ProcessDeltaEFormula, oldJob.ProcessDeltaEFormulaLCHFactors);
            job.SetSpotDeltaEFormula(oldJob.SpotDeltaEFormula, oldJob.SpotDeltaEFormulaLCHFactors);
            job.SetG7DeltaEFormula(oldJob.G7DeltaEFormula, oldJob.G7DeltaEFormulaLCHFactors);

            job.ColorStandardFileName = oldJob.ColorStandardFileName;
            job.ApplyG7SCCA = oldJob.ApplyG7SCCA;
            job.AllowOKSheet = oldJob.AllowOKSheet;
            job.AllowSubstrateDE = oldJob.AllowSubstrateDE;
            job.AllowProcessSolidsDE = oldJob.AllowProcessSolidsDE;
            job.AllowProcessSolidsDD = oldJob.AllowProcessSolidsDD;
            job.AllowSpotSolidsDE = oldJob.AllowSpotSolidsDE;
            job.AllowSpotSolidsDD = oldJob.AllowSpotSolidsDD;
            job.AllowTintsTVI = oldJob.AllowTintsTVI;
            job.AllowTintsMTS = oldJob.AllowTintsMTS;
            job.AllowOverprintsDE = oldJob.AllowOverprintsDE;
            job.AllowOverprintsTrap = oldJob.AllowOverprintsTrap;
            job.AllowGrayBalanceDE = oldJob.AllowGrayBalanceDE;
            job.AllowG7DLCh = oldJob.AllowG7DLCh;
            job.EnableWarningThreshold = oldJob.EnableWarningThreshold;
            job.SpecWarningThreshold = oldJob.SpecWarningThreshold;
            job.EnableColorDrive = oldJob.EnableColorDrive;
            job.ColorDriveXmlT1Response = oldJob.ColorDriveXmlT1Response;
            job.ColorCount = oldJob.ColorCount;

            // Now Scans
            job.Scans = OldScansToNewScans(oldJob);

            // Score weights.
            job.ScoreWeights = OldScoreWeightsToNewScoreWeights(oldJob.ScoreWeights);
            // Scores, user data and template flags are copied field by field; JobType below is
            // converted by numeric enum cast.
            job.MinPassingScore = oldJob.MinPassingScore;
            job.ScoreCardType = oldJob.ScoreCardType;
            // The cast keeps the underlying number, so the old and new JobType enums must agree on
            // their values.
            job.JobType = (Zalterix.Object.JobType)oldJob.JobType;
            job.SpectroXML = oldJob.SpectroXML;
            job.UserName = oldJob.UserName;
            job.JobScore = oldJob.JobScore;
            job.SCCA = oldJob.SCCA;
            job.AniloxLutId = oldJob.AniloxLutId;
            job.IsTemplate = oldJob.IsTemplate;
            job.ProcessColorProfileName = oldJob.ProcessColorProfileName;

            return job;
        }

        /// <summary>
        /// Copies each score weight field by field. The gray-balance weights have differently
        /// ordered names on each side, such as GB_DE_CMY25 becoming GB_DE_25CMY.
        /// </summary>
        public static Zalterix.Object.ScoreWeight OldScoreWeightsToNewScoreWeights(PelvaNix.ScoreWeights oldWeights)
        {
            Zalterix.Object.ScoreWeight n = new Zalterix.Object.ScoreWeight();

            n.Avg_CMY_deltaCh_G7 = oldWeights.Avg_CMY_deltaCh_G7;
            n.Avg_CMY_deltaL_G7 = oldWeights.Avg_CMY_deltaL_G7;
            n.Avg_K_deltaL_G7 = oldWeights.Avg_K_deltaL_G7;
            n.Process_DeltaD_Solids = oldWeights.Process_DeltaD_Solids;
            n.Spot_DeltaD_Solids = oldWeights.Spot_DeltaD_Solids;
            // Gray-balance weight names put the percent after the prefix in the old type and
            // before CMY in the new type; the mapping here pairs them by level.
            n.GB_DE_25CMY = oldWeights.GB_DE_CMY25;
            n.GB_DE_50CMY = oldWeights.GB_DE_CMY50;
            n.GB_DE_75CMY = oldWeights.GB_DE_CMY75;
            n.GB_DE_100CMY = oldWeights.GB_DE_CMY100;
            n.DeltaE_Overprints = oldWeights.DeltaE_Overprints;
            n.Process_DeltaE_Solids = oldWeights.Process_DeltaE_Solids;
            n.Spot_DeltaE_Solids = oldWeights.Spot_DeltaE_Solids;
            n.DeltaE_Substrates = oldWeights.DeltaE_Substrates;
            n.Max_CMY_deltaCh_G7 = oldWeights.Max_CMY_deltaCh_G7;
            n.Max_CMY_deltaL_G7 = oldWeights.Max_CMY_deltaL_G7;
            n.Max_K_deltaL_G7 = oldWeights.Max_K_deltaL_G7;
            n.MidToneSpread_Tints = oldWeights.MidToneSpread_Tints;
            n.TrapPercent_Overprints = oldWeights.TrapPercent_Overprints;
            n.TVI25_Tints = oldWeights.TVI25_Tints;
            n.TVI50_Tints = oldWeights.TVI50_Tints;
            n.TVI75_Tints = oldWeights.TVI75_Tints;

            return n;
        }

        /// <summary>
        /// Reverse of OldScoreWeightsToNewScoreWeights, field for field, so a round trip keeps
        /// every weight listed there.
        /// </summary>
        public static PelvaNix.ScoreWeights NewScoreWeightsTooOldScoreWeights(Zalterix.Object.ScoreWeight newWeights)
        {
            PelvaNix.ScoreWeights o = new PelvaNix.ScoreWeights();

            o.Avg_CMY_deltaCh_G7 = newWeights.Avg_CMY_deltaCh_G7;
            o.Avg_CMY_deltaL_G7 = newWeights.Avg_CMY_deltaL_G7;
            o.Avg_K_deltaL_G7 = newWeights.Avg_K_deltaL_G7;
            o.Process_DeltaD_Solids = newWeights.Process_DeltaD_Solids;
            o.Spot_DeltaD_Solids = newWeights.Spot_DeltaD_Solids;
            // Same level-by-level pairing of the gray-balance weight names, in the opposite
            // direction.
            o.GB_DE_CMY25 = newWeights.GB_DE_25CMY;
            o.GB_DE_CMY50 = newWeights.GB_DE_50CMY;
            o.GB_DE_CMY75 = newWeights.GB_DE_75CMY;
            o.GB_DE_CMY100 = newWeights.GB_DE_100CMY;
            o.DeltaE_Overprints = newWeights.DeltaE_Overprints;
            o.Process_DeltaE_Solids = newWeights.Process_DeltaE_Solids;
            o.Spot_DeltaE_Solids = newWeights.Spot_DeltaE_Solids;
            o.DeltaE_Substrates = newWeights.DeltaE_Substrates;
            o.Max_CMY_deltaCh_G7 = newWeights.Max_CMY_deltaCh_G7;
            o.Max_CMY_deltaL_G7 = newWeights.Max_CMY_deltaL_G7;
            o.Max_K_deltaL_G7 = newWeights.Max_K_deltaL_G7;
            o.MidToneSpread_Tints = newWeights.MidToneSpread_Tints;
            o.TrapPercent_Overprints = newWeights.TrapPercent_Overprints;
            o.TVI25_Tints = newWeights.TVI25_Tints;
            o.TVI50_Tints = newWeights.TVI50_Tints;
            o.TVI75_Tints = newWeights.TVI75_Tints;

            return o;
        }

        /// <summary>
        /// Converts each old scan into a new one. It copies metadata, marks the OK sheet by index,
        /// and turns each 31-point reflectance into a color object with the job's color
        /// specification. When the bar has no PAP patch, the scan's paper reflectance is placed
        /// first among the values.
        /// </summary>
        public static Zalterix.Object.Scan[] OldScansToNewScans(PelvaNix.Job oldJob)
        {
            MeasurementConditionType measCond = oldJob.MeasurementCondition;
            IlluminantType illuminantType = oldJob.Illuminant;
            ObserverType observerType = oldJob.Observer;
            Zalterix.Object.ColorSpecification colorSpec = new Zalterix.Object.ColorSpecification(illuminantType, observerType, measCond);
            // A bar with a PAP patch already measures substrate as a patch, so the separate paper
            // reference is not added in that case.
            bool isMulti = oldJob.ColorBar.HasPatchType(DataBase.PatchType.PAP);

            // The new scan array has one scan per old scan, in the same order.
            Zalterix.Object.Scan[] newScans = new Zalterix.Object.Scan[oldJob.Scans.Length];
            for (int s = 0; s < newScans.Length; s++)
            {
                newScans[s] = new Zalterix.Object.Scan();
                newScans[s].Id = oldJob.Scans[s].ID;
                // DateTicks is turned back into a DateTime, matching NewJobToOldJob, which stores
                // date.Ticks.
                newScans[s].ClientLastModified = new DateTime(oldJob.Scans[s].DateTicks);
                newScans[s].Comment = oldJob.Scans[s].Comment;
                newScans[s].SubmitDate = oldJob.Scans[s].SubmitDate;
                // Only the scan at OKSheetIndex is marked. An index of -1 marks none.
                newScans[s].IsOkSheet = oldJob.OKSheetIndex == s;
                newScans[s].IsMakeReady = oldJob.Scans[s].IsMakeReady;
                newScans[s].IsDirty = oldJob.Scans[s].IsDirty;
                newScans[s].ColorDriveData = oldJob.Scans[s].ColorDriveData;
                newScans[s].MediaSynx = oldJob.Scans[s].MediaSynx;
                newScans[s].UserName = oldJob.Scans[s].UserName;
                newScans[s].RollNumber = oldJob.Scans[s].RollNumber;
                newScans[s].RollDescription = oldJob.Scans[s].RollDescription;
                newScans[s].RollDistance_mm = oldJob.Scans[s].RollDistance_mm;
                // Each anilox entry is cast to ScanAnilox, so every element must already be of
                // that type.
                newScans[s].AniloxValues = oldJob.Scans[s].AniloxValues.Cast<Zalterix.Object.ScanAnilox>().ToArray();

                Zalterix.Object.ColorObject paper = null;
                // The paper becomes a Substrate color object holding only the reflectance
                // spectrum.
                if (oldJob.Scans[s].PaperRef != null && !isMulti)
                {
                    double[] pvals = oldJob.Scans[s].PaperRef.Values;
                    paper = new Zalterix.Object.ColorObject();
                    paper.ObjectType = Zalterix.Object.ColorObjectType.Substrate;
                    paper.ColorValues = new Zalterix.Object.ColorValue[1];
                    paper.ColorValues[0] = new Zalterix.Object.ColorValue(colorSpec, new Zalterix.Object.ReflectanceSpectrum(pvals));
                }

                // With paper prepended, the values array is one longer: 30 reflectances give 31
                // values, and reflectance i lands at index i + 1. NewJobToOldJob drops that first
                // entry again.
                int size = (paper != null) ? (oldJob.Scans[s].Ref31s.Count + 1) : oldJob.Scans[s].Ref31s.Count;
                int sptr = 0;
                newScans[s].Values = new Zalterix.Object.ColorObject[size];
                if (paper != null)
                    newScans[s].Values[sptr++] = paper;

                for (int i = 0; i < oldJob.Scans[s].Ref31s.Count; i++)
                {
                    Zalterix.Object.ColorObject co = new Zalterix.Object.ColorObject();
                    // Object types come from the bar patch at the same reflectance index, not the
                    // shifted value index. Substrate patches become Substrate and all others
                    // Trial; reflectances past the end of the bar keep the default type.
                    if (oldJob.ColorBar.Patches.Length > i && oldJob.ColorBar.Patches[i].PatchType == DataBase.PatchType.PAP)
                        co.ObjectType = Zalterix.Object.ColorObjectType.Substrate;
                    else if (oldJob.ColorBar.Patches.Length > i && !(oldJob.ColorBar.Patches[i].PatchType == DataBase.PatchType.PAP))
                        co.ObjectType = Zalterix.Object.ColorObjectType.Trial;
                    // Empty patch positions still get a color object, with no values, so positions
                    // stay aligned with the bar.
                    if (!oldJob.Scans[s].isEmptyPatch(i))
                    {
                        double[] vals = ((DataBase.Ref31)oldJob.Scans[s].Ref31s[i]).Values;
                        co.ColorValues = new Zalterix.Object.ColorValue[1];
                        co.ColorValues[0] = new Zalterix.Object.ColorValue(colorSpec, new Zalterix.Object.ReflectanceSpectrum(vals));
                    }

                    // sptr starts after the paper when there is one, so patches follow it in
                    // order.
                    newScans[s].Values[sptr++] = co;
                }
            }

            return newScans;
        }

        /// <summary>
        /// Serializes the substrate standard into the old comma-separated substrate string. The
        /// fields are: name, two empty fields, a flag of 0 with 31 reflectance values or 1 with Lab
        /// data, the illuminant and observer as integers, and the Pantone palette and color ids.
        /// For a Lab substrate named Paper with Lab 95.2, -0.5, 2.1, illuminant i and observer o,
        /// and no Pantone ids, it yields "Paper,,,1,95.2,-0.5,2.1,i,o,i,o,,".
        /// </summary>
        static string NewSubstrateToOldSubstrate(ColorObject newSub)
        {
            string substrate = string.Empty;
            string name = string.Empty;
            // A null name is written as empty.
            if (newSub.Name != null)
                name = newSub.Name;
            name = name.Replace(',', '&');	// Don't allow comma in name due to parsing!
            substrate += name;
            // Ends the name field and writes two empty fields after it.
            substrate += ",";

            substrate += ",";
            substrate += ",";

            // Reflectance takes priority over Lab. The loop reads exactly 31 entries, so GetRef31
            // must return at least 31 values.
            if (newSub.HasColorValueType(Zalterix.Object.ColorValueType.Ref31))
            {
                substrate += 0;
                substrate += ",";
                double[] values = newSub.GetRef31();
                // Each value is formatted with DataBase.Culture.USCultInfo rather than the current
                // culture and is followed by a comma.
                for (int i = 0; i < 31; i++)
                {
                    substrate += values[i].ToString(DataBase.Culture.USCultInfo);
                    substrate += ",";
                }
            }
            else
            {
                // A flag of 1 introduces Lab data or, when there is no Lab, a fixed block of
                // values.
                substrate += 1;
                substrate += ",";

                if (newSub.HasColorValueType(ColorValueType.Lab))
                {
                    // Lab and the integer illuminant and observer are formatted with the same
                    // culture object as the reflectance values.
                    substrate += (newSub.GetLab())[0].ToString(DataBase.Culture.USCultInfo);
                    substrate += ",";
                    substrate += (newSub.GetLab())[1].ToString(DataBase.Culture.USCultInfo);
                    substrate += ",";
                    substrate += (newSub.GetLab())[2].ToString(DataBase.Culture.USCultInfo);
                    substrate += ",";
                    substrate += ((int)newSub.GetIlluminantType()).ToString(DataBase.Culture.USCultInfo);
                    substrate += ",";
                    substrate += ((int)newSub.GetObserverType()).ToString(DataBase.Culture.USCultInfo);
                    substrate += ",";
                }
                else
                {
                    // Without Lab, the fixed text 100,0,0, followed by 2 and 0 is written in place
                    // of the Lab data.
                    substrate += "100,0,0,";
                    substrate += 2;
                    substrate += ",";
                    substrate += 0;
                    substrate += ",";
                }
            }

            // Illuminant and observer are written again here in every case, using plain ToString
            // on their integer values.
            substrate += ((int)newSub.GetIlluminantType()).ToString();
            substrate += ",";
            substrate += ((int)newSub.GetObserverType()).ToString();
            substrate += ",";

            // When the condition fails, both Pantone fields are written empty.
            if (String.IsNullOrWhiteSpace(newSub.PantoneColorID) == false && newSub.PantoneColorID.Trim().Length < 36)	// Guid without dashes is 32 + 4 spaces = 36
            {
                substrate += newSub.PantonePaletteID;
                substrate += ",";
                substrate += newSub.PantoneColorID;
            }
            else
            {
                // The two empty Pantone fields are still separated by a comma, so the field count
                // matches the branch above.
                substrate += "";
                substrate += ",";
                substrate += "";
            }

            return substrate;
        }

        /// <summary>
        /// Entry point from new to old. It copies job-level settings, custom fields and groups,
        /// then builds the inks from solid standards before the color bar, because the bar's ink
        /// names and patch slots depend on that ink array. It then adds the substrate string,
        /// tolerances, mid-tone spread, sets, flags, scans with the OK-sheet and make-ready
        /// indexes, and score weights.
        /// </summary>
        public static PelvaNix.Job NewJobToOldJob(Zalterix.Object.Job newJob)
        {
            PelvaNix.Job oldJob = new PelvaNix.Job();
            oldJob.ID = newJob.Id;
            // Without a client timestamp, the job's creation date is used.
            oldJob.LastModified = !newJob.ClientLastModified.HasValue ? newJob.CreateDate : newJob.ClientLastModified.Value;
            oldJob.Name = newJob.Name;
            oldJob.MeasurementCondition = newJob.GetMeasurementCondition();
            oldJob.Illuminant = newJob.GetIlluminant();
            oldJob.Observer = newJob.GetObserver();
            oldJob.SpotColorToneValue = (PelvaNix.SpotColorToneValueType)newJob.SpotColorToneValue;
            oldJob.ProcessColorToneValue = (PelvaNix.SpotColorToneValueType)newJob.ProcessColorToneValue;
            oldJob.Filter = newJob.DensityFilter;
            oldJob.SpotDensityFilter = newJob.SpotDensityFilter;
            oldJob.ProcessDeltaEFormula = newJob.GetProcessDeltaEFormula();
            // The LCH factors are requested for the CMC formula for all three ΔE settings,
            // whatever formula each uses.
            oldJob.ProcessDeltaEFormulaLCHFactors = newJob.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CMC);
            oldJob.SpotDeltaEFormula = newJob.GetSpotDeltaEFormula();
            oldJob.SpotDeltaEFormulaLCHFactors = newJob.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CMC);
            oldJob.G7DeltaEFormula = newJob.GetG7DeltaEFormula();
            oldJob.G7DeltaEFormulaLCHFactors = newJob.GetG7DeltaEFormulaLCHFactors(DeltaEFormulaType.CMC);
            oldJob.UserName = newJob.UserName;
            oldJob.JobScore = newJob.JobScore;
            oldJob.SCCA = newJob.SCCA;
            oldJob.IsTemplate = newJob.IsTemplate;
            oldJob.AniloxLutId = newJob.AniloxLutId;
            oldJob.ProcessColorProfileName = newJob.ProcessColorProfileName;

            // After this call the old job shares the new job's custom-field object.
            NewCustomFieldsToOldJob(newJob, ref oldJob);

            // Now Groups.
            oldJob.GroupIDs = GroupsToGroupIDString(newJob.Groups);

            // The inks come from the standards list, not from the bar, so their order follows
            // Standards.
            oldJob.Inks = SolidStandardsToInks(newJob);

            // Without a substrate standard, the old job keeps its default substrate string.
            ColorObject cs = newJob.FindStandardForSubstrate();
            if (cs != null)
                oldJob.Substrate = NewSubstrateToOldSubstrate(cs); // Convert from ColorObject cs to a much more complicated Substrate data structure.

            // Depends on oldJob.Inks having been set just above, since each patch's ink slots are
            // found by position in that array.
            oldJob.ColorBar = NewColorBarToOldColorBar(oldJob.Inks, newJob);
            // This call can add 0,0,0 Lab values to standards of the new job that lack Lab for the
            // job's illuminant and observer.
            oldJob.Tolerances = NewJobToOldTolerances(newJob);

            // The mid-tone spread is copied only when a mid-tone-spread tolerance exists.
            Zalterix.Object.Tolerance tco = newJob.FindToleranceForMidToneSpread();
            if (tco != null)
                oldJob.MidToneSpread = tco.ColorObject.GetMidToneSpread();

            // Each non-null set is copied with the SampleSet constructor; null entries stay null.
            if (newJob.Sets != null)
            {
                oldJob.Sets = new Zalterix.Object.SampleSet[newJob.Sets.Length];
                for (int i = 0; i < oldJob.Sets.Length; i++)
                {
                    if (newJob.Sets[i] != null)
                        oldJob.Sets[i] = new Zalterix.Object.SampleSet(newJob.Sets[i]);
                }
            }

            oldJob.ColorStandardFileName = newJob.ColorStandardFileName;
            oldJob.ApplyG7SCCA = newJob.ApplyG7SCCA;
            oldJob.AllowOKSheet = newJob.AllowOKSheet;
            oldJob.AllowSubstrateDE = newJob.AllowSubstrateDE;
            oldJob.AllowProcessSolidsDE = newJob.AllowProcessSolidsDE;
            oldJob.AllowProcessSolidsDD = newJob.AllowProcessSolidsDD;
            oldJob.AllowSpotSolidsDE = newJob.AllowSpotSolidsDE;
            oldJob.AllowSpotSolidsDD = newJob.AllowSpotSolidsDD;
            oldJob.AllowTintsTVI = newJob.AllowTintsTVI;
            oldJob.AllowTintsMTS = newJob.AllowTintsMTS;
            oldJob.AllowOverprintsDE = newJob.AllowOverprintsDE;
            oldJob.AllowOverprintsTrap = newJob.AllowOverprintsTrap;
            oldJob.AllowGrayBalanceDE = newJob.AllowGrayBalanceDE;
            oldJob.AllowG7DLCh = newJob.AllowG7DLCh;
            oldJob.EnableWarningThreshold = newJob.EnableWarningThreshold;
            oldJob.SpecWarningThreshold = newJob.SpecWarningThreshold;
            oldJob.EnableColorDrive = newJob.EnableColorDrive;
            oldJob.ColorDriveXmlT1Response = newJob.ColorDriveXmlT1Response;
            oldJob.ColorCount = newJob.ColorCount;


            // Now scans.
            bool usesOverprints = newJob.ColorBar.HasPatchType(Zalterix.Object.PatchType.PATCH_TYPE_OVERPRINTS);

            // Both indexes start at -1, meaning none. If several scans are flagged, the last
            // flagged scan sets the index.
            oldJob.MakeReadyIndex = -1;
            oldJob.OKSheetIndex = -1;
            DataBase.Scan[] oldScans = new DataBase.Scan[newJob.Scans.Length];
            for (int s = 0; s < oldScans.Length; s++)
            {
                oldScans[s] = new DataBase.Scan();
                oldScans[s].ID = newJob.Scans[s].Id;
                // A scan without a client timestamp uses its creation date, stored as ticks.
                DateTime date = !newJob.Scans[s].ClientLastModified.HasValue ? newJob.Scans[s].CreateDate : newJob.Scans[s].ClientLastModified.Value;
                oldScans[s].DateTicks = date.Ticks;
                oldScans[s].IsDirty = newJob.Scans[s].IsDirty;
                oldScans[s].ColorDriveData = newJob.Scans[s].ColorDriveData;
                oldScans[s].MediaSynx = newJob.Scans[s].MediaSynx;
                oldScans[s].Comment = newJob.Scans[s].Comment;
                oldScans[s].SubmitDate = newJob.Scans[s].SubmitDate;
                oldScans[s].IsMakeReady = newJob.Scans[s].IsMakeReady;
                oldScans[s].UserName = newJob.Scans[s].UserName;
                oldScans[s].RollNumber = newJob.Scans[s].RollNumber;
                oldScans[s].RollDescription = newJob.Scans[s].RollDescription;
                oldScans[s].RollDistance_mm = newJob.Scans[s].RollDistance_mm;
                oldScans[s].AniloxValues = newJob.Scans[s].AniloxValues;
                // Reverse of OldScansToNewScans, which sets IsOkSheet from this index.
                if (newJob.Scans[s].IsOkSheet)
                    oldJob.OKSheetIndex = s;
                if (newJob.Scans[s].IsMakeReady)
                    oldJob.MakeReadyIndex = s;

                // The measured substrate reflectance of this scan becomes the paper reference,
                // when one exists with reflectance data.
                ColorObject coSub = newJob.FindMeasuredColorForSubstrate(s, newJob.DensityFilter, null);
                if (coSub != null)
                {
                    double[] values = coSub.GetRef31();
                    if (values != null)
                        oldScans[s].PaperRef = new DataBase.Ref31(values);
                }
                // Drops a leading substrate value that OldScansToNewScans prepended. It does so
                // only when the scan has more values than the bar has patches and the first value
                // is a Substrate: 31 values for 30 patches with a Substrate first gives skip 1.
                int skip = 0;
                if (newJob.Scans[s].Values.Length > newJob.ColorBar.Patches.Length)
                {
                    skip += (newJob.Scans[s].Values[0].ObjectType == Zalterix.Object.ColorObjectType.Substrate) ? 1 : 0;
                }

                // Values are written in order from the skip point, so reflectance j lines up with
                // bar patch j.
                for (int i = skip; i < newJob.Scans[s].Values.Length; i++)
                {
                    // Values without reflectance become empty entries instead of being skipped,
                    // which keeps positions aligned with the bar.
                    double[] vals = newJob.Scans[s].Values[i].GetRef31();
                    if (vals != null)
                        oldScans[s].AddRef31(vals);
                    else
                        oldScans[s].AddEmptyRef31();
                }
            }
            // The scans are assigned only after the loop has set the OK-sheet and make-ready
            // indexes.
            oldJob.Scans = oldScans;

            // Score weights.
            oldJob.ScoreWeights = NewScoreWeightsTooOldScoreWeights(newJob.ScoreWeights);
            oldJob.MinPassingScore = newJob.MinPassingScore;
            oldJob.ScoreCardType = newJob.ScoreCardType;
            // Numeric enum cast, the reverse of the cast in OldJobToNewJob.
            oldJob.JobType = (PelvaNix.JobType)newJob.JobType;
            oldJob.SpectroXML = newJob.SpectroXML;

            return oldJob;
        }

        /// <summary>
        /// Copies only the anilox table id and each scan's anilox values onto an existing old job
        /// and leaves everything else untouched. Scans are paired by position up to the smaller
        /// scan count: with 5 old scans and 3 new scans, only the first 3 are updated.
        /// </summary>
        public static void NewJobAniloxDataToOldJob(Zalterix.Object.Job newJob, ref PelvaNix.Job oldJob)
        {
            oldJob.AniloxLutId = newJob.AniloxLutId;
            // The loop stops at the shorter of the two scan lists, so unmatched scans on either
            // side are left unchanged.
            for (int i = 0; i < oldJob.ScanCount && i < newJob.Scans.Length; i++)
            {
                oldJob.Scans[i].AniloxValues = newJob.Scans[i].AniloxValues;
            }
        }
        #endregion
    }
}
