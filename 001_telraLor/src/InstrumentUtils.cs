/*
 * Checks that the connected colour instrument's settings match what a job, the global preferences
 * or a colour object require, and checks whether the instrument is due for calibration. Any
 * mismatch is shown to the user, and if they accept, the instrument is switched over through
 * TDService.GlobalTDService. The agreement checks all funnel into the five-argument
 * CheckInstrumentAgreementWithMeasurementConditions, which reads the device's state, decides
 * whether a change is needed, and then applies it. Calibration uses the calibration interval and
 * per-serial-number records in ChromaDatabase.GlobalChromaDatabase.
 * CheckInstrumentAgreementAndCalibration runs the agreement check and then the calibration check,
 * and reports whether the current reading should be discarded.
 */
using System;
using System.Windows.Forms;

using Zalterix.ColorLibrary;
using Zalterix.Devices;
using Zalterix.Object;

using PelvaNix;

using Job = PelvaNix.Job;
using telraLor.Strings;

namespace telraLor
{
    public class InstrumentUtils
    {
        /// <summary>
        /// Only a DatacolorPSeries device depends on a preference (DatacolorPSeriesDevice); any
        /// other device type counts as enabled.
        /// </summary>
        public static bool OmniInstrumentEnabled(DaldaVex.OmniConnect.Interfaces.IDevice device)
        {
            GlobalPreference globPref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();
            switch (device)
            {
                case DaldaVex.OmniConnect.Devices.DatacolorPSeries _:
                    return globPref.DatacolorPSeriesDevice;
                default:
                    return true;
            }
        }
        /// <summary>
        /// For a DatacolorPSeries, the measurement set matches only if it contains the SCI key when
        /// specular is included in preferences, or the SCE key otherwise; any other device type
        /// always matches.
        /// </summary>
        private static bool OmniColorEnsureMatch(DaldaVex.OmniConnect.Interfaces.IDevice device, System.Collections.ObjectModel.ReadOnlyDictionary<DaldaVex.OmniConnect.MeasurementType,double[]> measurementSet)
        {
            GlobalPreference globPref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();
            switch (device)
            {
                case DaldaVex.OmniConnect.Devices.DatacolorPSeries _:
                    return globPref.DatacolorPSeriesDeviceSpecularIncluded ? measurementSet.ContainsKey(DaldaVex.OmniConnect.MeasurementType.XRite_Frame02_Specfx_SCIReferenceLabD50) : measurementSet.ContainsKey(DaldaVex.OmniConnect.MeasurementType.XRite_Frame02_Specfx_SCEReferenceLabD50);
                default:
                    return true;
            }
        }
        /// <summary>
        /// Returns true only when the set already matches. If the user cancels the prompt, it
        /// returns false with nothing changed. If they press OK, a DatacolorPSeries has its
        /// measurement type switched to the preferred SCI/SCE type, but false is still returned, so
        /// the caller does not use the current set.
        /// </summary>
        public static bool OmniColorEnsure(DaldaVex.OmniConnect.Interfaces.ISphericalDevice device, System.Collections.ObjectModel.ReadOnlyDictionary<DaldaVex.OmniConnect.MeasurementType, double[]> measurementSet)
        {
            if (OmniColorEnsureMatch(device, measurementSet))
                return true;
            else if (MessageBox.Show(MessageBoxStrings.ChangeInstrumentSettings, MessageBoxStrings.ZalterixColorEnsure, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }
            else
            {
                GlobalPreference globPref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();
                switch (device)
                {
                    case DaldaVex.OmniConnect.Devices.DatacolorPSeries _:
                        device.SetMeasurementType(globPref.DatacolorPSeriesDeviceSpecularIncluded ? DaldaVex.OmniConnect.MeasurementType.XRite_Frame02_Specfx_SCIReferenceLabD50 : DaldaVex.OmniConnect.MeasurementType.XRite_Frame02_Specfx_SCEReferenceLabD50);
                        break;
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the out-less overload, so the caller cannot tell whether the device differed from
        /// the job.
        /// </summary>
        public static bool CheckInstrumentAgreementWithJob(Job job, bool allowScanMode)
        {
            return CheckInstrumentAgreementWithMeasurementConditions(job.MeasurementCondition, job.Illuminant, job.Observer, allowScanMode);
        }
        public static bool CheckInstrumentAgreementWithJob(Job job, bool allowScanMode, out bool didDeviceComparisonFail)
        {
            return CheckInstrumentAgreementWithMeasurementConditions(job.MeasurementCondition, job.Illuminant, job.Observer, allowScanMode, out didDeviceComparisonFail);
        }
        /// <summary>
        /// Same check for the other Job type, whose settings are read through getter methods
        /// instead of properties.
        /// </summary>
        public static bool CheckInstrumentAgreementWithJob(Zalterix.Object.Job job, bool allowScanMode)
        {
            return CheckInstrumentAgreementWithMeasurementConditions(job.GetMeasurementCondition(), job.GetIlluminant(), job.GetObserver(), allowScanMode);
        }

        /// <summary>
        /// Only the settings marked locked in the preferences are enforced; each unlocked one keeps
        /// a "don't care" value that the core check skips.
        /// </summary>
        public static bool CheckInstrumentAgreementWithGlobalPrefs(GlobalPreference prefs, bool allowScanMode, out bool didDeviceComparisonFail)
        {
            // Spex is the "no constraint" condition: the core check then neither compares the
            // measurement condition nor requires a polarization filter.
            MeasurementConditionType mc = MeasurementConditionType.Spex;
            // -1 is the sentinel for an unconstrained illuminant (and observer below); the core
            // check tests for it before comparing with the device.
            IlluminantType illum = (IlluminantType)(-1);
            ObserverType obs = (ObserverType)(-1);

            if (prefs.MeasurementConditionLocked)
                mc = (MeasurementConditionType)Enum.Parse(typeof(MeasurementConditionType), prefs.MeasurementCondition);
            if (prefs.IlluminantLocked)
                illum = (IlluminantType)Enum.Parse(typeof(IlluminantType), prefs.Illuminant);
            if (prefs.ObserverLocked)
                obs = (ObserverType)Enum.Parse(typeof(ObserverType), prefs.Observer);

            return CheckInstrumentAgreementWithMeasurementConditions(mc, illum, obs, allowScanMode, out didDeviceComparisonFail);
        }

        /// <summary>
        /// Wraps the full check and discards didDeviceComparisonFail.
        /// </summary>
        public static bool CheckInstrumentAgreementWithMeasurementConditions(MeasurementConditionType mc, IlluminantType illum, ObserverType obs, bool allowScanMode)
        {
            bool issue = false;
            return CheckInstrumentAgreementWithMeasurementConditions(mc,illum,obs,allowScanMode,out issue);
        }
        /// <summary>
        /// Reads the device state and works through a chain of tests in which the first one that
        /// finds a mismatch decides the outcome. It returns false when the user declines a prompt
        /// or an exception occurs, and true when nothing needs changing or once the changes have
        /// been applied. didDeviceComparisonFail becomes true only when a mismatch was found.
        /// </summary>
        public static bool CheckInstrumentAgreementWithMeasurementConditions(MeasurementConditionType mc, IlluminantType illum, ObserverType obs, bool allowScanMode, out bool didDeviceComparisonFail)
        {
            didDeviceComparisonFail = false;

            try
            {
                PolarizationFilterType desiredPolarizationFilter = PolarizationFilterType.None;
                // Mapping example: mc = M1 gives the M1 filter, any other non-Spex condition gives
                // M0, and Spex leaves None, so no filter is checked or set.
                if (mc != MeasurementConditionType.Spex)
                    desiredPolarizationFilter = (mc == MeasurementConditionType.M1) ? PolarizationFilterType.M1 : PolarizationFilterType.M0;

                string deviceType = TDService.GlobalTDService.GetProperty("DeviceType");
                // A device type reporting an error is turned into an exception so that the catch
                // block below shows it and returns false.
                if (((String)deviceType).ToUpper().Contains("ERROR"))
                    throw new Exception((String)deviceType);
                bool isPremium = (((String)deviceType).ToUpperInvariant().Contains("PREMIUM"));

                int hardwareVersion = TDService.GlobalTDService.GetHardwareVersion();

                MeasurementConditionType otherDevicesMeasurementCondition = MeasurementConditionType.Undefined;

                // Only hardware version 3 or later can report its measurement condition; older
                // units leave it Undefined, which triggers the unsupported-condition prompt below.
                if (hardwareVersion >= 3)
                    otherDevicesMeasurementCondition = TDService.GlobalTDService.GetMeasurementCondition();

                IlluminantType otherDevicesIlluminant = TDService.GlobalTDService.GetIlluminant();
                ObserverType otherDevicesObserver = TDService.GlobalTDService.GetObserver();
                PolarizationFilterType otherDevicesPolarizationFilter = TDService.GlobalTDService.GetPolarizationFilter();
                string mode = TDService.GlobalTDService.GetMeasurementMode();
                // An error from the mode query is treated as agreement: it returns true without
                // prompting, and didDeviceComparisonFail stays false.
                if (((String)mode).ToUpperInvariant().Contains("ERROR"))
                    return true;
                bool isDelta = TDService.GlobalTDService.GetDeltaMode();
                bool isScan = ((String)mode).ToUpperInvariant().Contains("SCAN");
                bool needsChange;

                // Example: on hardware version 2 with mc = M1, the device value is Undefined, so
                // the user is asked whether to continue without that condition. Note that mc =
                // Spex also differs from Undefined here, so it prompts as well.
                if (otherDevicesMeasurementCondition != mc && (hardwareVersion < 3))
                {
                    // There is an unsupported measurement condition setting
                    string s = string.Format(telraLor.Strings.MessageBoxStrings.InstrumentDoesNotSupport, mc.ToString());
                    if (MessageBox.Show(s, "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return false;
                    }
                    // After the user accepts, the local copy is set to mc. The condition
                    // comparison below then sees a match, and SetMeasurementCondition is not sent
                    // to this older hardware.
                    otherDevicesMeasurementCondition = mc;
                }

                // Any non-colorimetric mode, or a colorimetric one with delta mode on, always
                // needs a change.
                bool needsChangeIfNotDelta = (!TDService.GlobalTDService.IsColorimetricMode(mode)) || isDelta;
                needsChange = needsChangeIfNotDelta;

                if (!needsChange) {

                    // A premium device must be in scan mode whenever scanning is allowed.
                    if ((allowScanMode && !isScan) && isPremium)
                    {
                        needsChange = true;
                    }

                }

                if (!needsChange) {

                    // A device in scan mode needs a change whenever scanning is not allowed,
                    // whether or not it is premium.
                    if (!allowScanMode && isScan)
                    {
                        needsChange = true;
                    }

                }

                if (!needsChange)
                {
                    if (mc != MeasurementConditionType.Spex)
                        needsChange = otherDevicesMeasurementCondition != mc;
                    else
                        needsChange = false;
                }
                if (!needsChange)
                {
                    // The illuminant is compared only when one was requested, meaning not the -1
                    // sentinel; the observer test below works the same way.
                    if ((int)illum != -1)
                        needsChange = otherDevicesIlluminant != illum;
                    else
                        needsChange = false;
                }
                if (!needsChange)
                {
                    if ((int)obs != -1)
                        needsChange = otherDevicesObserver != obs;
                    else
                        needsChange = false;
                }
                if (!needsChange)
                {
                    if (desiredPolarizationFilter != PolarizationFilterType.None)
                        needsChange = otherDevicesPolarizationFilter != desiredPolarizationFilter;
                    else
                        needsChange = false;
                }
                // The "is busy" test is case-sensitive on the raw mode string, and it overrides
                // every earlier test.
                if (mode.Contains("is busy"))
                {
                    // trying to verify those settings is just going to hang until the instrument frees up and is ready to service requests, and it will just mess us up.
                    // Assume everything is good.
                    needsChange = false;
                }

                if (needsChange)
                {
                    // Set before the prompt, so it stays true even if the user then cancels.
                    didDeviceComparisonFail = true;
                    if (MessageBox.Show(telraLor.Strings.MessageBoxStrings.ChangeInstrumentSettings, telraLor.Strings.MessageBoxStrings.ZalterixColorEnsure, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return false;
                    }

                    // The target mode is SCAN only for a premium device when scanning is allowed;
                    // every other case goes to Lab.
                    if (allowScanMode && isPremium)
                        TDService.GlobalTDService.SetMeasurementMode("SCAN");
                    else
                        TDService.GlobalTDService.SetMeasurementMode("Lab");
                    System.Threading.Thread.Sleep(250);       // give the instrument a chance to "catch up" to us.
                    // Condition (version 3 or later) and filter are read again after the mode change and the pause, so
                    // the following comparisons use the instrument's state after the switch.
                    if (hardwareVersion >= 3)
                        otherDevicesMeasurementCondition = TDService.GlobalTDService.GetMeasurementCondition();
                    otherDevicesPolarizationFilter = TDService.GlobalTDService.GetPolarizationFilter();

                    // isDelta was read before the mode change; delta mode is turned off if it was
                    // on at that time.
                    if (isDelta) TDService.GlobalTDService.SetDeltaMode(false);

                    if ((desiredPolarizationFilter != PolarizationFilterType.None) && (otherDevicesPolarizationFilter != desiredPolarizationFilter))
                        TDService.GlobalTDService.SetPolarizationFilter(desiredPolarizationFilter);

                    if ((mc != MeasurementConditionType.Spex) && (otherDevicesMeasurementCondition != mc))
                        TDService.GlobalTDService.SetMeasurementCondition(mc);

                    // The illuminant and observer values used here were read before the mode
                    // change and are not read again.
                    if (((int)illum != -1) && (otherDevicesIlluminant != illum))
                        TDService.GlobalTDService.SetIlluminant(illum);

                    if (((int)obs != -1) && (otherDevicesObserver != obs))
                        TDService.GlobalTDService.SetObserver(obs);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(telraLor.Strings.MasterLocalizationList.ErrorCheckingSpectro + "\n\n" + e.Message);
                return false;
            }
            return true;
        }

        public static bool CheckInstrumentAgreementWithMeasurementConditions(Zalterix.Object.ColorObject colorObj, bool allowScanMode, out bool didDeviceComparisonFail)
        {
            // A missing colour object is reported as a failed comparison with no instrument query,
            // so callers treat it as a mismatch.
            if (colorObj == null)
            {
                didDeviceComparisonFail = true;
                return false;   // should force an uncalibrated instrument to calibrate correctly.
            }

            MeasurementConditionType mc = colorObj.GetMeasurementConditionType();
            IlluminantType illum = colorObj.GetIlluminantType();
            ObserverType obs = colorObj.GetObserverType();

            return InstrumentUtils.CheckInstrumentAgreementWithMeasurementConditions(mc, illum, obs, allowScanMode, out didDeviceComparisonFail);
        }

        /// <summary>
        /// Returns true when the device serial has no calibration record, or when the hours since
        /// the last calibration reach the interval. Example: with an interval of 24 and a last
        /// calibration 30 hours ago, 30 &gt;= 24 gives true.
        /// </summary>
        private static bool IsCalibrationNeeded(GlobalPreference prefs)
        {
            if (!prefs.AllowCalibrationInterval)
            {
                return false;
            }
            else if (!Program.DeviceIsConnected)
            {
                MessageBox.Show(telraLor.Strings.MessageBoxStrings.InstrumentNotConnected);
                return false;
            }
            string serNumber = TDService.GlobalTDService.SerialNumber;
            // An empty serial number or a busy device skips the interval check.
            if (string.IsNullOrEmpty(serNumber) || serNumber.Contains("Device is busy"))
            {
                return false;
            }
            DeviceCalibration deviceCalib = ChromaDatabase.GlobalChromaDatabase.SelectDeviceCalibration(serNumber);
            if (deviceCalib == null)
            {
                return true;
            }
            TimeSpan sinceLastCalibration = (DateTime.Now.Subtract(deviceCalib.LastCalibrationDate));
            return sinceLastCalibration.TotalHours >= (double)prefs.CalibrationInterval;
        }
        /// <summary>
        /// Returns true on every path; callers learn whether a calibration happened only through
        /// didCalibrate. The prompt and save run only when IsCalibrationNeeded is true and the
        /// dialog returns OK.
        /// </summary>
        public static bool CheckInstrumentCalibration(GlobalPreference prefs, out bool didCalibrate)
        {
            didCalibrate = false;
            if (IsCalibrationNeeded(prefs))
            {
                // show calibration UI
                ForceDeviceCalibrationDlg forceCalib = new ForceDeviceCalibrationDlg();
                if (forceCalib.ShowDialog() == DialogResult.OK)
                {
                    didCalibrate = true;
                    DeviceCalibration deviceCalib = ChromaDatabase.GlobalChromaDatabase.SelectDeviceCalibration(TDService.GlobalTDService.SerialNumber);
                    // A new record gets CreateDate and SerialNumber; the record, new or existing,
                    // is then passed to SaveDeviceCalibration.
                    if (deviceCalib == null)
                    {
                        deviceCalib = new DeviceCalibration();
                        deviceCalib.CreateDate = DateTime.Now;
                        deviceCalib.SerialNumber = TDService.GlobalTDService.SerialNumber;
                    }
                    ChromaDatabase.GlobalChromaDatabase.SaveDeviceCalibration(deviceCalib);
                }
            }
            return true;
        }
        /// <summary>
        /// Wraps the full check and discards didCalibrate.
        /// </summary>
        public static bool CheckInstrumentCalibration(GlobalPreference prefs)
        {
            bool issue = false;
            return CheckInstrumentCalibration(prefs,out issue);
        }

        // Returns false if there's an issue checking instrument agreement, or if there's an issue with calibration.
        // Also sets out parameter mustIgnoreThisMeasurement IF the user just altered settings, probably because they did a calibration.
        // Usually SOME reading you just got is still OK, so you could keep it, but carry on measurement from here.
        // You should return the current reading no matter what.
        public static bool CheckInstrumentAgreementAndCalibration(IlluminantType illum, ObserverType obs, MeasurementConditionType mc, out bool mustIgnoreThisMeasurement)
        {
            mustIgnoreThisMeasurement = false;

            bool didDeviceComparisonFail = false;
            // Scanning is allowed here, so a premium device may be switched to SCAN rather than
            // Lab.
            bool agrees = CheckInstrumentAgreementWithMeasurementConditions(mc, illum, obs, true, out didDeviceComparisonFail);
            if (!agrees)
            {
                return false;
            }

            bool didCalibrate = false;
            GlobalPreference globPref = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();
            bool ok = InstrumentUtils.CheckInstrumentCalibration(globPref, out didCalibrate);
            // CheckInstrumentCalibration currently returns true in every case, so this branch is
            // not reached through it.
            if (!ok)
            {
                return false;
            }
            if (didDeviceComparisonFail || didCalibrate)
            {
                // if the init mode was "fixed", you will have to call init mode now.
                // if you just changed illuminant you will need to reset illum/obs.   If the illum/obs changed, don't bother taking the reading from this init mode -- just init the mode again!
                mustIgnoreThisMeasurement = true;
            }
            return true;
        }

        /// <summary>
        /// A reduced form of the agreement check that looks only at the measurement mode. Any scan
        /// mode, a non-colorimetric mode or delta mode triggers the prompt, and the instrument is
        /// always switched to Lab. Condition, illuminant, observer and polarization filter are not
        /// checked.
        /// </summary>
        public static bool CheckInstrumentMode()
        {
            try
            {
                string deviceType = TDService.GlobalTDService.GetProperty("DeviceType");
                if (((String)deviceType).ToUpper().Contains("ERROR"))
                    throw new Exception((String)deviceType);

                string mode = TDService.GlobalTDService.GetMeasurementMode();
                // As in the full check, an error from the mode query counts as success and skips
                // every test.
                if (((String)mode).ToUpperInvariant().Contains("ERROR"))
                    return true;
                bool isDelta = TDService.GlobalTDService.GetDeltaMode();
                bool isScan = ((String)mode).ToUpperInvariant().Contains("SCAN");
                bool needsChange;

                bool needsChangeIfNotDelta = (!TDService.GlobalTDService.IsColorimetricMode(mode)) || isDelta;
                needsChange = needsChangeIfNotDelta;

                if (!needsChange)
                {

                    if (isScan)
                    {
                        needsChange = true;
                    }

                }
            
                if (mode.Contains("is busy"))
                {
                    // trying to verify those settings is just going to hang until the instrument frees up and is ready to service requests, and it will just mess us up.
                    // Assume everything is good.
                    needsChange = false;
                }

                if (needsChange)
                {
                    if (MessageBox.Show(telraLor.Strings.MessageBoxStrings.ChangeInstrumentSettings, telraLor.Strings.MessageBoxStrings.ZalterixColorEnsure, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return false;
                    }

                    TDService.GlobalTDService.SetMeasurementMode("Lab");
                    System.Threading.Thread.Sleep(250);       // give the instrument a chance to "catch up" to us.

                    // Delta mode is turned off after the switch to Lab, using the value read
                    // before the switch.
                    if (isDelta) TDService.GlobalTDService.SetDeltaMode(false);

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(telraLor.Strings.MasterLocalizationList.ErrorCheckingSpectro + "\n\n" + e.Message);
                return false;
            }
            return true;

        }

    }
}
