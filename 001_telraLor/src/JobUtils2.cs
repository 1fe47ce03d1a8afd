/*
 * Static helpers that judge whether a job's scans are complete, work out which press side (gear or
 * operator) each color-bar patch lies on, and build or refresh the job's color standards. Side
 * questions all follow one path: the markup in the job's SpectroXML is parsed, then combined with
 * the transport settings from user config and the configured home-to-web-centre distance. Color
 * helpers sum and average 31-band reflectance spectra and compute Lab from them under the job's
 * illuminant and observer. The PantoneLIVE refresh replaces the job's standards and then rebuilds
 * its color bar from them, so that order matters.
 */
using System;
using System.Collections.Generic;

using Zalterix.Object;
using Zalterix.ColorLibrary;

namespace telraLor
{
  /// <summary>
  /// Holds only static members and no fields, so no state carries between calls except what is read
  /// from config and the job each time.
  /// </summary>
  public class JobUtils2
  {
    /// <summary>
    /// Returns true if there is significant readings already in the TD buffer, but not enough
    /// to be considered a full scan.
    /// </summary>
    /// <param name="job"></param>
    /// <returns></returns>
    public static bool LastScanIsUnfinished(Job job, bool requiresSubstrate = true)
    {
      // With no scans at all, nothing counts as unfinished; otherwise only the last scan,
      // Scans[Length - 1], is checked.
      if (job.Scans.Length > 0)
      {
#pragma warning disable CS0618 // Type or member is obsolete
        // Expected reading count is the color bar's patch count, or the standards count when the
        // bar has no patches. Example: 8 patches, no substrate patch and requiresSubstrate true
        // gives 9 readings needed.
        int cnt = job.ColorBar.Patches.Length;
        if (cnt == 0)
          cnt = job.Standards.Length;
        // One extra reading is expected for substrate when one is required but the bar has no
        // patch marked as substrate.
        if (requiresSubstrate && !job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SUBSTRATE))
          cnt++;
        if (!IsScanComplete(job.Scans[job.Scans.Length - 1], cnt))
        {
          return true;
        }
#pragma warning restore CS0618 // Type or member is obsolete
      }
      return false;
    }

    /// <summary>
    /// Same counting rule as LastScanIsUnfinished, but it checks the scan at scanIndex, which must
    /// lie within job.Scans.
    /// </summary>
    public static bool ScanIsUnfinished(Job job, int scanIndex, bool requiresSubstrate = true)
    {
      if (job.Scans.Length > 0)
      {
#pragma warning disable CS0618 // Type or member is obsolete
        int cnt = job.ColorBar.Patches.Length;
        if (cnt == 0)
          cnt = job.Standards.Length;
        if (requiresSubstrate && !job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SUBSTRATE))
          cnt++;
        if (!IsScanComplete(job.Scans[scanIndex], cnt))
        {
          return true;
        }
#pragma warning restore CS0618 // Type or member is obsolete
      }
      return false;
    }

    /// <summary>
    /// Complete means at least numPatches values and every value present, including any beyond
    /// numPatches, is non-null with a non-null spectrum. Example: numPatches 9 and 10 values all
    /// with spectra gives true; 9 values with one null gives false.
    /// </summary>
    public static bool IsScanComplete(Scan scan, int numPatches)
    {
      if (scan.Values.Length < numPatches)
        return false;

      for (int i = 0; i < scan.Values.Length; i++)
      {
        // The cast to object makes this a plain reference null test, so no overloaded == operator
        // on the value type takes part.
        if (((object)scan.Values[i] == null) || (scan.Values[i].GetRef31() == null))
          return false;
      }
      return true;
    }

    /// <summary>
    /// An out-of-range index leaves the job unchanged. Otherwise a new array one shorter keeps the
    /// other scans in their order. Example: 4 scans with index 1 removed leaves the old scans 0, 2
    /// and 3.
    /// </summary>
    public static void RemoveScan(Job job, int scanIndex)
    {
      if (scanIndex < 0 || scanIndex >= job.Scans.Length)
        return;

      int j = 0;
      Scan[] scans = new Scan[job.Scans.Length - 1];
      for (int i = 0; i < job.Scans.Length; i++)
      {
        if (i == scanIndex)
          continue;
        scans[j++] = job.Scans[i];
      }
      job.Scans = scans;
    }

    public static string FindVisionPatchDescriptor(PelvaNix.Job job, int patchIndex)
    {
      // The fallback is the 1-based patch number as text, e.g. patchIndex 4 gives "5"; it is used
      // unless vision markup loads.
      string deflt = (patchIndex + 1).ToString();
      if (job.IsVisionJob && job.SpectroXML.Length > 0)
      {
        Zalterix.Vision.Data.MarkupFile markup = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
        if (markup != null)
        {
          return markup.PatchDescriptor(patchIndex);
        }
      }
      return deflt;
    }

    /// <summary>
    /// Starts from whether the motor is configured on the gear side; bidirectional transports keep
    /// that value. For other transports the home side decides: home at the motor means gear when
    /// the motor is on the gear side, otherwise gear when the motor is on the operator side. Config
    /// is read again on every access.
    /// </summary>
    public static bool TransportHomeIsOnGearSide
    {
      get
      {
        bool transportHomeIsOnGearSide = SpectroVisionUserConfig.GetValueAsString("TransportMotorSide") == Zalterix.Vision.Data.TransportMotorSide.Gear.ToString();
        if (telraLor.Properties.Settings.UserSettings.TransportType != Zalterix.Vision.Data.TransportType.BiDirectional.ToString())
        {
          if (SpectroVisionUserConfig.GetValueAsString("TransportHomeSide") == Zalterix.Vision.Data.TransportHomeSide.Motor.ToString())
            transportHomeIsOnGearSide = SpectroVisionUserConfig.GetValueAsString("TransportMotorSide") == Zalterix.Vision.Data.TransportMotorSide.Gear.ToString();
          else
            transportHomeIsOnGearSide = SpectroVisionUserConfig.GetValueAsString("TransportMotorSide") == Zalterix.Vision.Data.TransportMotorSide.Operator.ToString();
        }
        return transportHomeIsOnGearSide;
      }
    }

    public static System.Drawing.Image GetSideImage(PelvaNix.Job job, int patchIndex, ViewType viewType)
    {
      // Report views get the 35x35 gray icons, every other view the 16x16 ones; gear means the
      // gear side, person the operator side.
      if (viewType == ViewType.Report)
        return (IsVisionPatchOnGearSide(job, patchIndex)) ? Properties.Resources.GRAYgear_35x35 : Properties.Resources.GRAYperson_35x35;
      else
        return (IsVisionPatchOnGearSide(job, patchIndex)) ? Properties.Resources.gear_16x16 : Properties.Resources.person_16x16;
    }

    public static bool IsVisionPatchOnGearSide(PelvaNix.Job job, int patchIndex)
    {
      // Stays false for non-vision jobs or empty XML; markup that fails to load gives null, which
      // the overload below also treats as false.
      bool onGearSide = false;
      if (job.IsVisionJob && job.SpectroXML.Length > 0)
      {
        Zalterix.Vision.Data.MarkupFile markup = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
        onGearSide = IsVisionPatchOnGearSide(markup, patchIndex);
      }
      return onGearSide;
    }

    public static bool IsVisionPatchOnGearSide(Zalterix.Vision.Data.MarkupFile markup, int patchIndex)
    {
      bool onGearSide = false;
      if (markup != null)
      {
        // The side decision is left to the markup, given the transport home side and the
        // home-to-web-centre distance in millimetres.
        onGearSide = markup.IsPatchOnGearSide(TransportHomeIsOnGearSide, SpectroVisionUserConfig.GetValueAsDouble("HomeToWebCtrDistanceMM"), patchIndex);
      }
      return onGearSide;
    }

    public static bool IsVisionBarCodeOnGearSide(Zalterix.Vision.Data.MarkupFile markup, int barCodeIndex)
    {
      bool onGearSide = false;
      if (markup != null)
      {
        // Same inputs as the patch check, applied to a bar code index.
        onGearSide = markup.IsBarCodeOnGearSide(TransportHomeIsOnGearSide, SpectroVisionUserConfig.GetValueAsDouble("HomeToWebCtrDistanceMM"), barCodeIndex);
      }
      return onGearSide;
    }

    /// <summary>
    /// This routine is used to determine if a patch should be plotted on a dual-side show
    /// </summary>
    /// <param name="patchIndex">0-patch index</param>
    /// <param name="side">0=both, 1=gear, 2=mechanical</param>
    /// <returns></returns>
    public static bool ShouldPlotPatch(PelvaNix.Job job, int patchIndex, PressSideType side)
    {
      // Both, non-vision jobs, empty XML and markup that fails to load all plot the patch, so side
      // filtering only applies when the markup is usable.
      if (side == PressSideType.Both)
        return true;

      if (!job.IsVisionJob)
        return true;

      if (job.SpectroXML.Length == 0)
        return true;

      Zalterix.Vision.Data.MarkupFile markup = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
      if (markup == null)
        return true;

      bool gear = markup.IsPatchOnGearSide(TransportHomeIsOnGearSide, SpectroVisionUserConfig.GetValueAsDouble("HomeToWebCtrDistanceMM"), patchIndex);
      // Otherwise the patch is plotted only when its computed side matches the requested one.
      if (gear)
        return (side == PressSideType.Gear);
      else
        return (side == PressSideType.Operator);
    }

    /// <summary>
    /// This routine is used to determine which standards are relevant for a given press-side (both sides, gear-side, or mechanical-side).
    /// </summary>
    /// <param name="pressSide"></param>
    /// <returns></returns>
    public static ColorObject[] FindStandardsForPressSide(Job job, PressSideType pressSide)
    {
      // A solid standard is kept only when at least one of its color-bar patches is among the
      // indexes valid for the requested side.
      List<int> validPatchIndexes = FindValidPatchesForSides(job, pressSide);
      List<ColorObject> validStandards = new List<ColorObject>();

      // Get all of the known solid standards for the job
      ColorObject[] standards = job.FindSolidStandards();
      foreach (ColorObject colorobj in standards)
      {
        // Find the patches on the pressSide where the standard is found
        int[] patches = job.ColorBar.FindPatchIndexesForStandard(colorobj, validPatchIndexes);

        // If any of these patches are on the side, we need to keep this standard
        if (patches.Length > 0)
          validStandards.Add(colorobj);
      }

      return validStandards.ToArray();
    }

    /// <summary>
    /// Returns indexes into ColorBar.Patches. Both, or a job without usable markup, yields every
    /// index; Gear and Operator split patches by the markup. Example: 6 patches with 0 to 2 on the
    /// gear side gives Gear [0,1,2] and Operator [3,4,5]. Any other enum value adds nothing.
    /// </summary>
    public static List<int> FindValidPatchesForSides(Job job, PressSideType sides = PressSideType.Both)
    {
      List<int> valid = new List<int>();

      Zalterix.Vision.Data.MarkupFile m = null;
      if (job.IsVisionJob && job.SpectroXML.Length > 0)
      {
        // The markup is parsed once before the loop, while the home side and distance settings are
        // read again for each patch.
        m = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
      }

      for (int i = 0; i < job.ColorBar.Patches.Length; i++)
      {
        switch (sides)
        {
          case PressSideType.Both:
            valid.Add(i);
            break;

          case PressSideType.Gear:
            if (m != null)
            {
              if (m.IsPatchOnGearSide(TransportHomeIsOnGearSide, SpectroVisionUserConfig.GetValueAsDouble("HomeToWebCtrDistanceMM"), i))
                valid.Add(i);
            }
            else
            {
              valid.Add(i);
            }
            break;

          case PressSideType.Operator:
            if (m != null)
            {
              if (!m.IsPatchOnGearSide(TransportHomeIsOnGearSide, SpectroVisionUserConfig.GetValueAsDouble("HomeToWebCtrDistanceMM"), i))
                valid.Add(i);
            }
            else
            {
              valid.Add(i);
            }
            break;
        }
      }
      return valid;
    }

    /// <summary>
    /// Same logic for a PelvaNix.Job, with no default for sides.
    /// </summary>
    public static List<int> FindValidPatchesForSides(PelvaNix.Job job, PressSideType sides)
    {
      List<int> valid = new List<int>();

      Zalterix.Vision.Data.MarkupFile m = null;
      if (job.IsVisionJob && job.SpectroXML.Length > 0)
      {
        m = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(job.SpectroXML);
      }

      for (int i = 0; i < job.ColorBar.Patches.Length; i++)
      {
        switch (sides)
        {
          case PressSideType.Both:
            valid.Add(i);
            break;

          case PressSideType.Gear:
            if (m != null)
            {
              if (m.IsPatchOnGearSide(TransportHomeIsOnGearSide, SpectroVisionUserConfig.GetValueAsDouble("HomeToWebCtrDistanceMM"), i))
                valid.Add(i);
            }
            else
            {
              valid.Add(i);
            }
            break;

          case PressSideType.Operator:
            if (m != null)
            {
              if (!m.IsPatchOnGearSide(TransportHomeIsOnGearSide, SpectroVisionUserConfig.GetValueAsDouble("HomeToWebCtrDistanceMM"), i))
                valid.Add(i);
            }
            else
            {
              valid.Add(i);
            }
            break;
        }
      }
      return valid;
    }

    /// <summary>
    /// True only for vision jobs whose XML is non-empty and loads into markup flagged as
    /// on-the-fly; null XML is also handled here.
    /// </summary>
    public static bool IsOnTheFlyJob(Job job)
    {
      if (!job.IsVisionJob)
        return false;

      string s = job.SpectroXML;
      if (string.IsNullOrEmpty(s))
      {
        return false;
      }

      Zalterix.Vision.Data.MarkupFile markup = Zalterix.Vision.Data.MarkupFile.LoadXMLFromDBString(s);
      if (markup != null)
        return markup.IsOnTheFly;
      return false;
    }

    public static ColorObject SampleToColorObject(Job job, ColorDrawDown sample)
    {

      // The standard keeps the drawdown's spectrum and modified date and takes the job's spot
      // delta E formula.
      ColorObject colorObject = new ColorObject();
      colorObject.AddReflectanceSpectrum(sample.Ref31);
      colorObject.ModifiedDate = sample.ClientLastModified;
      colorObject.ObjectType = ColorObjectType.Standard;
      colorObject.SetDeltaEFormula(job.GetSpotDeltaEFormula());

      //get Lab
      double[] lab = ColorLib.Ref31ToLab(sample.Ref31.Values, job.GetIlluminant(), job.GetObserver());
      ColorCIELab labObj = new ColorCIELab(lab[0], lab[1], lab[2]);
      colorObject.AddLab(labObj);

      return colorObject;
    }

    /// <summary>
    /// Returns a ColorObject by averaging the DrawDownValues of the passed ColorObject.
    /// </summary>
    /// <param name="job"></param>
    /// <param name="standardSet"></param>
    /// <returns></returns>
    public static ColorObject SamplesToAvgColorObject(Job job, ColorObject standardSet)
    {
      // No drawdowns gives null rather than an empty color.
      if (standardSet.DrawDownValues.Length < 1)
        return null;

      double[] sumRef31 = new double[31];
      IlluminantType illuminant = job.GetIlluminant();
      ObserverType observer = job.GetObserver();
      FilterType filter = job.SpotDensityFilter;
      ColorDrawDown[] dds = standardSet.DrawDownValues;

      double[] cmcRatio = job.CMCRatio;

      // Each drawdown's spectrum must have at least 31 values; bands are summed, then divided by
      // the count. Example: two drawdowns with 0.40 and 0.50 in a band give 0.45.
      foreach (ColorDrawDown dd in dds)
      {
        for (int i = 0; i < sumRef31.Length; i++)
        {
          sumRef31[i] += dd.Ref31.Values[i];
        }
      }
      // With a single drawdown the sum already is the average.
      if (dds.Length > 1)
      {
        for (int i = 0; i < sumRef31.Length; i++)
        {
          sumRef31[i] /= dds.Length;
        }
      }

      //get Lab
      double[] lab = Zalterix.Object.ColorLib.Ref31ToLab(sumRef31, illuminant, observer);

      ColorObject colorObject = new ColorObject();
      colorObject.AddReflectanceSpectrum(new ReflectanceSpectrum(sumRef31));
      colorObject.AddLab(new ColorCIELab(lab[0], lab[1], lab[2]));
      // The modified date comes from the last drawdown in the array.
      colorObject.ModifiedDate = dds[dds.Length - 1].ClientLastModified;
      colorObject.ObjectType = ColorObjectType.Standard;

      return colorObject;
    }

    public static double? CalculateProductionScore(Job job)
    {
      double? totalScore = null;

      ScoreCard[] scoreCards = ChromaDatabase.GlobalChromaDatabase.GetScoreCards(false);
      // Null means no score, either because no score cards exist or, below, because the job has no
      // production scans.
      if (scoreCards == null || scoreCards.Length == 0)
      {
        return totalScore;
      }

      int[] scanIndexes = job.GetProductionScanIndexes();
      if (scanIndexes == null || scanIndexes.Length == 0)
      {
        return totalScore;
      }

      double tempTotalScore = 0.0;
      ScoreCalculator calc = new ScoreCalculator(scoreCards, job);
      // The total over all production scan indexes is what ScoreCalculator returns through its out
      // parameter.
      calc.CalcTotalScore(scanIndexes, out tempTotalScore);
      totalScore = tempTotalScore;

      return totalScore;
    }

    /// <summary>
    /// This code is used to reset the "standards" so the display name and any other
    /// fields on the object are updated to reflect any changes in the PantoneLIVE files.
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="job"></param>
    /// <returns></returns>
    public static bool FillInPantoneLiveColors(System.Windows.Forms.Form parent, ref Job job)
    {
      // A failed login returns false before any dialog or cursor change.
      if (!PantoneLIVELogin.CheckPantoneLIVELogin(parent))
        return false;

      WaitDlg waitDlg = new WaitDlg();
      waitDlg.Show(parent);
      waitDlg.Message = "Loading PantoneLIVE colors...";
      // The previous cursor is saved so that each exit after this point can close the dialog and
      // restore it.
      System.Windows.Forms.Cursor cursor = parent.Cursor;
      parent.Cursor = System.Windows.Forms.Cursors.WaitCursor;

      List<SelmeRia.CXF3File> PLColorFiles = new List<SelmeRia.CXF3File>();
      ColorObject[] standards = job.GetStandards();
      ColorObject[] updatedColors = new ColorObject[standards.Length];

      // A bad handle is first passed to the error handler; only if that also fails does the method
      // stop, with the job unchanged.
      if (!Zalterix.PantoneLIVE.Pantone_Live.OkPL(Zalterix.PantoneLIVE.Pantone_Live.CurrentPantoneHandle))
      {
        if (!Zalterix.PantoneLIVE.Pantone_Live.HandleGetPaletteError(Zalterix.PantoneLIVE.Pantone_Live.CurrentPantoneHandle))
        {
          waitDlg.Close();
          parent.Cursor = cursor;
          return false;
        }
      }

      // Remembers the palette last loaded, so consecutive standards from the same palette reuse
      // it; alternating palette IDs fetch again.
      string LoadedPLpaletteString = string.Empty;
      string LoadedPLpalletID = string.Empty;
      for (int i = 0; i < standards.Length; i++)
      {
        if (!string.IsNullOrEmpty(standards[i].PantoneColorID))
        {
          if (standards[i].PantonePaletteID != LoadedPLpalletID)
          {
            // GetPaletteWithoutTints is tried only when GetPalette returns null. The remembered ID
            // changes only on success, so a failed palette is fetched again for its next standard.
            LoadedPLpaletteString = Zalterix.PantoneLIVE.Pantone_Live.GetPalette(Zalterix.PantoneLIVE.Pantone_Live.CurrentPantoneHandle, standards[i].PantonePaletteID, 1);
            if (LoadedPLpaletteString == null)
              LoadedPLpaletteString = Zalterix.PantoneLIVE.Pantone_Live.GetPaletteWithoutTints(Zalterix.PantoneLIVE.Pantone_Live.CurrentPantoneHandle, standards[i].PantonePaletteID, 0);
            if (LoadedPLpaletteString != null)
              LoadedPLpalletID = standards[i].PantonePaletteID;
          }
          // The palette entry becomes a new color object; job-specific values it lacks are copied
          // from the old standard: CMYK+N for solids, overprints and gray balance, TVI for solids,
          // and substrates get the Substrate type back.
          SelmeRia.CXF3File PLfile = new SelmeRia.CXF3File(LoadedPLpaletteString, standards[i].PantonePaletteID, standards[i].PantoneColorID, null);
          updatedColors[i] = new ColorObject(PLfile.GetPantoneLiveColorObjectForJob(PLfile.PantonePalette, standards[i].PantoneColorID));
          ColorValue colorValue = standards[i].GetColorValueByType(ColorValueType.CMYKPlusN);

          if (standards[i].IsSolid)
          {
            if (colorValue != null)
              updatedColors[i].AddCMYKPlusN(colorValue.ColorCMYKPlusN);
            if (standards[i].HasColorValueType(ColorValueType.TVI))
              updatedColors[i].AddTVI(standards[i].GetTVI());
          }
          else if (standards[i].IsOverprint)
          {
            if (colorValue != null)
              updatedColors[i].AddCMYKPlusN(colorValue.ColorCMYKPlusN);
          }
          else if (standards[i].IsGrayBalance)
          {
            if (colorValue != null)
              updatedColors[i].AddCMYKPlusN(colorValue.ColorCMYKPlusN);
          }
          else if (standards[i].IsSubstrate)
          {
            updatedColors[i].ObjectType = ColorObjectType.Substrate;
          }
        }
        else
        {
          // Standards without a Pantone color ID are kept as they are, so updatedColors lines up
          // index by index with the old standards.
          updatedColors[i] = standards[i];
        }
      }

      // Standards are replaced before the color bar is rebuilt from them.
      job.Standards = updatedColors;
      job.UpdateColorBarFromStandards(false);

      waitDlg.Close();
      parent.Cursor = cursor;
      return true;
    }

    public static void AddRef31(ref double[] ref31, double[] addRef31)
    {
      // Adds in place over the shorter of the two lengths; extra entries in either array are
      // ignored.
      for (int j = 0; j < ref31.Length && j < addRef31.Length; j++)
        ref31[j] += addRef31[j];
    }

    public static void DivideRef31(ref double[] ref31, int divideBy)
    {
      // Divisors of 0 or 1 leave the array unchanged, which avoids division by zero and leaves an
      // empty sum at all zeros.
      if (divideBy <= 1)
        return;
      for (int j = 0; j < ref31.Length; j++)
        ref31[j] /= divideBy;

    }

    public static ColorObject PaperFromFirstSampleSet(Job job)
    {
      // Returns the first Substrate object in the first sample set's StandardSet, or null when the
      // job is null, has no sets, or none is found.
      if (((object)job != null) && ((object)job.Sets != null) && (job.Sets.Length > 0))
      {
        SampleSet set = job.Sets[0];
        foreach (ColorObject obj in set.StandardSet)
        {
          if (obj.ObjectType == ColorObjectType.Substrate)
            return obj;
        }
      }
      return null;
    }

    public static double[] CalcAvgRef31FromSamples(ColorDrawDown[] samples)
    {
      // Averages the first 31 bands of all samples; an empty array gives all zeros. Example: three
      // samples with 0.3, 0.6 and 0.9 in a band give 0.6.
      double[] avgRef31 = new double[31];
      for (int i = 0; i < samples.Length; i++)
      {
        AddRef31(ref avgRef31, samples[i].Ref31.Values);
      }
      DivideRef31(ref avgRef31, samples.Length);
      return avgRef31;
    }
  }
}
