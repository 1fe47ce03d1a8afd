/*
 * Contract for a connected device identified by path and name. It raises readings keyed by
 * measurement type, and internal errors, and it offers calibration, version, serial and
 * measurement-type calls.
 */
using System;
using System.Collections.ObjectModel;

namespace DaldaVex.OmniConnect.Interfaces
{
    public interface IDevice : IDisposable
    {
        string Path { get; }

        string Name { get; }

        event EventHandler<ReadOnlyDictionary<MeasurementType, double[]>> MeasurementReceived;

        event EventHandler<Exception> InternalError;

        void DoWhiteTileCalibration();

        string GetVersion();

        string GetSerial();

        void SetMeasurementType(MeasurementType measurementCondition);

        MeasurementType GetMeasurementType();
    }
}
