/*
 * A simulated device with fixed version and serial strings. Measurements reach it only through
 * RaiseMeasurementReceived, which OmniSimFactory calls when the HTTP simulator delivers data. The
 * calibration and measurement-type members are marked NotSupported and throw. Dispose does
 * nothing, and this class never raises InternalError.
 */
namespace DaldaVex.OmniConnect.Devices;

using Attributes;
using OmniConnect.Interfaces;
using System;
using System.Collections.ObjectModel;

public class OmniSim : IZeroFortyFiveDevice
{
    public string Path { get; }
    public string Name => "OmniSim";

    /// <summary>
    /// Internal so only code in this assembly, such as OmniSimFactory, can inject a measurement.
    /// </summary>
    internal void RaiseMeasurementReceived(ReadOnlyDictionary<MeasurementType, double[]> m)
        => MeasurementReceived?.Invoke(this, m);

    public event EventHandler<ReadOnlyDictionary<MeasurementType, double[]>>? MeasurementReceived;
    public event EventHandler<Exception>? InternalError;

    public void Dispose()
    {
    }

    public string GetVersion()
    {
        return "Example Version";
    }

    public string GetSerial()
    {
        return "Example Serial";
    }

    [NotSupported]
    public void SetMeasurementType(MeasurementType measurementCondition)
    {
        throw new NotImplementedException();
    }

    [NotSupported]
    public MeasurementType GetMeasurementType()
    {
        throw new NotImplementedException();
    }

    [NotSupported]
    public void DoWhiteTileCalibration()
    {
        throw new NotImplementedException();
    }
}
