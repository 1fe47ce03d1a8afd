/*
 * Drives a spectrophotometer through the native Ci62S.dll. The constructor connects, then starts a
 * 200 ms polling loop. Whenever the library reports data ready, the loop reads every spectral set
 * and raises MeasurementReceived with one reflectance array per set. The nested Native class
 * declares the P/Invoke entry points; string results come back as IntPtr and are read with
 * Marshal.PtrToStringAnsi. Exceptions from the loop reach InternalError through the polling
 * helper's exception handler. Version and serial are fetched lazily and cached, and Dispose stops
 * the polling loop.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using DaldaVex.OmniConnect.Attributes;
using DaldaVex.OmniConnect.Helpers;
using DaldaVex.OmniConnect.Interfaces;

namespace DaldaVex.OmniConnect.Devices
{
    /// <summary>
    /// Selecting a measurement type and running calibrations are not available on this device;
    /// those members throw NotImplementedException.
    /// </summary>
    public class XRiteCI62S : ISphericalDevice
    {
        /// <summary>
        /// Only stored here; Native.Connect takes no argument, so this value is not passed to the
        /// library.
        /// </summary>
        public string Path { get; }

        public string Name => "X-Rite CI62S";

        /// <summary>
        /// Each key is the measurement type derived from a spectral set's name, and each array
        /// holds one value per wavelength, already divided by 100.
        /// </summary>
        public event EventHandler<ReadOnlyDictionary<MeasurementType, double[]>> MeasurementReceived;
        public event EventHandler<Exception> InternalError;

        private readonly AsyncPollingHelper _pollingHelper;

        /// <summary>
        /// P/Invoke declarations for Ci62S.dll. Functions that return text hand back a raw pointer,
        /// which callers convert with Marshal.PtrToStringAnsi; IntPtr.Zero becomes null.
        /// </summary>
        private static class Native
        {
            [DllImport("Ci62S.dll")]
            internal static extern IntPtr GetInterfaceVersion();

            /// <summary>
            /// UnmanagedType.Bool marshals the result as a 4-byte Win32 BOOL, where any nonzero
            /// value is true.
            /// </summary>
            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool Connect();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool Disconnect();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool IsConnected();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int GetSpectralSetCount();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int GetWavelengthCount();

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetSpectralSetName([MarshalAs(UnmanagedType.I4)] int dataSet);

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int GetWavelengthValue([MarshalAs(UnmanagedType.I4)] int index);

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetCalibrationStandard();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool Measure();

            /// <summary>
            /// The polling loop passes the spectral set index as angle and the wavelength index as
            /// wl.
            /// </summary>
            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.R4)]
            internal static extern float GetSpectralData([MarshalAs(UnmanagedType.I4)] int angle,
                [MarshalAs(UnmanagedType.I4)] int wl);

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool IsDataReady();

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetSerialNum();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int GetCalStatus();

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetCalSteps();

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetCalMode();

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool CalibrateStep(IntPtr calstep);

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int GetCalProgress();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool AbortCalibration();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool ClearSamples();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int GetSampleCount();

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool SetCurrentSample([MarshalAs(UnmanagedType.I4)] int sample);

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.R4)]
            internal static extern float GetSampleData([MarshalAs(UnmanagedType.I4)] int angle,
                [MarshalAs(UnmanagedType.I4)] int wl);

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetAvailableSettings();

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetSettingOptions(IntPtr setting);

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetOption(IntPtr setting);

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool SetOption(IntPtr setting, IntPtr option);

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int GetLastErrorCode();

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetLastErrorString();

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr Execute(IntPtr cmdString);

            [DllImport("Ci62S.dll")]
            [return: MarshalAs(UnmanagedType.I8)]
            internal static extern long ExecuteBinary(IntPtr inputBuffer,
                [MarshalAs(UnmanagedType.I8)] long inputLength, [MarshalAs(UnmanagedType.I8)] long timeout,
                IntPtr outputBuffer,
                [MarshalAs(UnmanagedType.I8)] long outputBufferSize);

            [DllImport("Ci62S.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetTolPrimaryIllumObs();
        }

        /// <summary>
        /// Connects before building the polling helper, so a failed connection throws before any
        /// loop exists and the factory's Create turns it into a DeviceCreationError.
        /// </summary>
        public XRiteCI62S(string devicePath)
        {
            Path = devicePath;

            // The exception message is the library's last error text, or an empty string when that
            // pointer is null.
            if (!Native.Connect())
                throw new Exceptions.DeviceUnavailableException(
                    Marshal.PtrToStringAnsi(Native.GetLastErrorString()) ?? string.Empty);

            // The action runs every 200 ms, and the exception handler re-raises any failure as
            // InternalError with this device as the sender.
            _pollingHelper = new AsyncPollingHelper
            {
                LoopTimeMs = 200,
                ExceptionHandler = e => InternalError?.Invoke(this, e),
                Action = () =>
                {
                    // Both early returns are silent; the next tick simply checks again.
                    if (!Native.IsConnected())
                        return;

                    if (!Native.IsDataReady())
                        return;

                    // Read once per measurement and used for every set, so all arrays in one event
                    // have the same length.
                    var waveCount = Native.GetWavelengthCount();
                    // new int[n].Select((_, i) => i) yields the indices 0..n-1. Each index is
                    // mapped to a key from its set name ("SPIN" or "SPEX") and to an array of its
                    // spectral values divided by 100, so a raw 45.5 becomes 0.455. An unknown name
                    // throws ArgumentException, and two sets with the same name make ToDictionary
                    // throw; either way no event is raised for that tick. A set count of zero
                    // produces an empty dictionary that is still raised.
                    var data = new int[Native.GetSpectralSetCount()]
                        .Select((_, dataSetIndex) => dataSetIndex)
                        .ToDictionary(dataSetIndex => Marshal.PtrToStringAnsi(Native.GetSpectralSetName(dataSetIndex))
                            switch
                            {
                                "SPIN" => MeasurementType.Specular_Included_D50,
                                "SPEX" => MeasurementType.Specular_Excluded_D50,
                                _ => throw new ArgumentException("Invalid measurement type")
                            }, dataSetIndex => new int[waveCount]
                                .Select((_, wavelengthIndex) =>
                                    Native.GetSpectralData(dataSetIndex, wavelengthIndex))
                                .Select(r => Convert.ToDouble(r) / 100)
                                .ToArray());

                    // Wraps the dictionary read-only, so subscribers cannot add or remove keys,
                    // although the arrays themselves stay writable.
                    MeasurementReceived?.Invoke(this, new ReadOnlyDictionary<MeasurementType, double[]>(data));
                }
            };

            // Polling begins only after a successful Connect.
            _pollingHelper.Start();
        }

        /// <summary>
        /// Stops the polling loop so that it raises no further events.
        /// </summary>
        public void Dispose()
        {
            _pollingHelper.Stop();
        }
        
        private string _version;
        /// <summary>
        /// The first call queries the library and caches the result. A null string throws and
        /// leaves the cache empty, so a later call queries again.
        /// </summary>
        public string GetVersion()
        {
            return _version ?? (_version = Marshal.PtrToStringAnsi(Native.GetInterfaceVersion()) ?? throw new Exception());
        }

        private string _serial;
        /// <summary>
        /// Cached the same way as the version: a null string throws and is retried on the next
        /// call.
        /// </summary>
        public string GetSerial()
        {
            return _serial ?? (_serial = Marshal.PtrToStringAnsi(Native.GetSerialNum()) ?? throw new Exception());
        }

        /// <summary>
        /// NotSupported marks members the device cannot provide; calling one throws.
        /// </summary>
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
        
        /// <summary>
        /// NotImplemented marks calibration steps that are declared but not provided; calling
        /// either throws.
        /// </summary>
        [NotImplemented]
        public void DoWhiteTileCalibration()
        {
            throw new NotImplementedException();
        }

        [NotImplemented]
        public void DoBlackTrapCalibration()
        {
            throw new NotImplementedException();
        }
    }
}
