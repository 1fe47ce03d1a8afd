/*
 * Drives a spherical colour-measuring instrument over WinUSB. The constructor sends a sync command
 * and requires the exact reply "?\r\n", reads setup information to build Name, then starts a poll
 * loop. On each poll, CheckMeasurement reads the instrument status; while the remote trigger is
 * pressed it reads remission data, tags it with the current spec port setting and raises
 * MeasurementReceived. Exceptions from polling go to InternalError rather than to the caller. The
 * public commands use the same RunCommand channel and judge success by a single character at a
 * fixed position in the reply.
 */
namespace DaldaVex.OmniConnect.Devices;

using Exceptions;
using Helpers;
using OmniConnect.Exceptions;
using OmniConnect.Helpers;
using OmniConnect.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static Helpers.DatacolorHelper.Status;

public class DatacolorPSeries : WinUsbDeviceHelper, ISphericalDevice
{
    /// <summary>
    /// Built once and shared by GetVersion, GetMeasurementType and every poll in CheckMeasurement.
    /// </summary>
    private static readonly byte[] GetInstrumentStatusCommand = DatacolorHelper.SignCommand("S");
    /// <summary>
    /// Shared by the constructor, which takes the model number, and GetSerial, which takes the
    /// serial number.
    /// </summary>
    private static readonly byte[] GetSetupInformationCommand = DatacolorHelper.SignCommand("TY");

    public string Path { get; }

    public string Name { get; }

    private readonly AsyncPollingHelper _pollingHelper;
    /// <summary>
    /// Both caches stay null until the first GetVersion or GetSerial call; later calls return the
    /// stored value without talking to the device.
    /// </summary>
    private string? _version;
    private string? _serial;

    public event EventHandler<ReadOnlyDictionary<MeasurementType, double[]>>? MeasurementReceived;
    public event EventHandler<Exception>? InternalError;

    public DatacolorPSeries(string devicePath) : base(devicePath)
    {
        Path = devicePath;
        // Any reply other than exactly "?\r\n" aborts construction, and
        // DatacolorPSeriesFactory.Create turns that into a DeviceCreationError.
        if (Encoding.ASCII.GetString(RunCommand(DatacolorHelper.SyncCommand)) != "?\r\n")
        {
            throw new DeviceUnavailableException("Failed to establish USB communication");
        }

        Name = "Datacolor " + DatacolorHelper.SetupInformation.FromString(DatacolorHelper.Sequence(RunCommand,
            GetSetupInformationCommand)).ModelNumber;

        // Polling starts only after Path and Name are set, so CheckMeasurement never runs on a
        // half-built object; the handler makes errors thrown while polling surface as
        // InternalError events.
        _pollingHelper = new() { LoopTimeMs = 200, ExceptionHandler = e => InternalError?.Invoke(this, e), Action = CheckMeasurement, };

        _pollingHelper.Start();
    }

    public void Dispose()
    {
        // Stopping the loop ends the periodic status commands that CheckMeasurement sends.
        _pollingHelper.Stop();
    }

    /// <summary>
    /// The reply to "M1@ 10" begins with a 20-character status block, which must report Calibrated
    /// or the read fails. The rest, minus its final character (hence Length - 21), is scanned for
    /// numbers with exactly three decimals, each divided by 100, so "85.123" becomes 0.85123.
    /// </summary>
    private double[] ReadRemission()
    {
        var result = DatacolorHelper.Sequence(RunCommand, DatacolorHelper.SignCommand("M1@ 10"));

        // checking train status for calibration status
        var deviceStatus = DatacolorHelper.Status.FromString(result.Substring(0, 20));
        if (deviceStatus.Calibration is not CalibrationStatus.Calibrated)
            throw new InstrumentNotCalibratedException();

        return Regex.Matches(result.Substring(20, result.Length - 21), @"\d+\.\d\d\d")
            .Cast<Match>()
            .Select(match => double.Parse(match.Value, CultureInfo.InvariantCulture) / 100)
            .ToArray();
    }

    public string GetVersion()
    {
        // The first call asks the device for its status and keeps FirmwareVersion from it.
        return _version ??= DatacolorHelper.Status.FromString(DatacolorHelper.Sequence(RunCommand, GetInstrumentStatusCommand)).FirmwareVersion;
    }

    public string GetSerial()
    {
        return _serial ??= DatacolorHelper.SetupInformation.FromString(DatacolorHelper.Sequence(RunCommand, GetSetupInformationCommand)).SerialNumber;
    }

    public void SetMeasurementType(MeasurementType measurementCondition)
    {
        // Only the two specular settings send a command; every other type throws before anything
        // reaches the device.
        string result = measurementCondition switch
        {
            // set spec port position to included
            MeasurementType.SpecularIncluded => DatacolorHelper.Sequence(RunCommand, DatacolorHelper.SignCommand("GI")),

            // set spec port position to excluded
            MeasurementType.SpecularExcluded => DatacolorHelper.Sequence(RunCommand, DatacolorHelper.SignCommand("GE")),

            MeasurementType.Me2 => throw new InvalidMeasurementConditionException("This measurement condition is incompatible with a spherical device"),
            MeasurementType.Me4 => throw new InvalidMeasurementConditionException("This measurement condition is incompatible with a spherical device"),
            MeasurementType.Me6 => throw new InvalidMeasurementConditionException("This measurement condition is incompatible with a spherical device"),
            MeasurementType.Me8 => throw new InvalidMeasurementConditionException("This measurement condition is incompatible with a spherical device"),
            _ => throw new InvalidMeasurementConditionException("Unknown measurement condition"),
        };

        // check for error
        switch (result.ElementAtOrDefault(13))
        {
            // Character 13 of the reply holds the outcome; a reply shorter than 14 characters
            // yields '\0' and ends in the default branch.
            case 'x':
                return;
            case 'E':
                throw new InvalidMeasurementConditionException("This measurement condition is not supported by the device");
            case 'T':
                throw new OperationTimeoutException("A timeout has occurred while waiting for the spec port to open/close");
            default:
                throw new Exception("An unknown error has occurred");
        }
    }

    public MeasurementType GetMeasurementType()
    {
        // get instrument status
        var status = DatacolorHelper.Sequence(RunCommand,
            GetInstrumentStatusCommand);

        // Reads the port position from the first character of the raw status reply, while
        // CheckMeasurement uses the parsed SpecPort field of the same reply.
        return status.ElementAtOrDefault(0) switch
        {
            // Positioned in Exclusion container
            'E' => MeasurementType.SpecularExcluded,
            // Positioned in Inclusion container
            'I' => MeasurementType.SpecularIncluded,
            _ => throw new Exception("Specular port position unknown"),
        };
    }

    public void DoWhiteTileCalibration()
    {
        // Success requires 'x' at index 8 of the reply; a shorter reply gives '\0' and also
        // throws.
        var result = DatacolorHelper.Sequence(RunCommand, DatacolorHelper.SignCommand("W2RE"));

        // check for error
        if (result.ElementAtOrDefault(8) != 'x')
        {
            throw new DeviceCalibrationException();
        }
    }

    public void DoBlackTrapCalibration()
    {
        // Success here requires 'B' at index 2 of the reply instead.
        var result = DatacolorHelper.Sequence(RunCommand, DatacolorHelper.SignCommand("B2RE"));

        // check for error
        if (result.ElementAtOrDefault(2) != 'B')
        {
            throw new DeviceCalibrationException();
        }
    }

    /// <summary>
    /// Called by the poll loop each cycle; it returns at once unless the remote trigger is pressed,
    /// so each poll costs one status command.
    /// </summary>
    private void CheckMeasurement()
    {
        // get status from device
        var status = DatacolorHelper.Status.FromString(DatacolorHelper.Sequence(RunCommand, GetInstrumentStatusCommand));

        // if trigger switch is not pressed break out of function
        if (status.RemoteTrigger is not RemoteTriggerStatus.Pressed)
            return;

        // take measurement
        var measurement = ReadRemission()
            .Skip(5)
            .Take(31)
            .ToArray();

        // determine measurement type
        var measurementType = status.SpecPort switch
        {
            // specular is included
            SpecPortSetting.Included => MeasurementType.SpecularIncluded,

            // specular is excluded
            SpecPortSetting.Excluded => MeasurementType.SpecularExcluded,

            _ => throw new Exception("Specular port position unknown"),
        };

        // Each event holds one entry, keyed by the spec port position read in the same status
        // reply that reported the trigger, and its values are the remission array after the first
        // five are dropped, limited to 31.
        MeasurementReceived?.Invoke(this,
            new(new Dictionary<MeasurementType, double[]>
            {
                [measurementType] = measurement
            }));
    }
}
