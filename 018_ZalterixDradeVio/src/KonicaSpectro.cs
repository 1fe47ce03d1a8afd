/*
 * Drives one USB spectrophotometer through the SDK singleton and raises events for connection
 * changes, errors, save progress and measurements. Initialize starts a USB listener filtered to
 * one vendor ID and one product ID, then connects to the first device already listed. Later plug
 * events reconnect, and unplug events mark the device as disconnected. connect turns on trigger
 * mode, clears any pending reading and starts the background poller once. It also loads the
 * instrument info that the poller and SaveColorBooks depend on. Every SDK result passes through
 * handleError, which updates LastError and may raise OnError.
 */
using Dradevio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Zalterix.DradeVio
{
    public class KonicaSpectro : IDisposable
    {
        private static KonicaSpectro globalKonicaSpectro;
        /// <summary>
        /// The instance is created lazily on first access. The constructor is private, so this
        /// property is the only way to obtain an instance.
        /// </summary>
        public static KonicaSpectro GlobalKonicaSpectro
        {
            get
            {
                if (globalKonicaSpectro == null)
                    globalKonicaSpectro = new KonicaSpectro();
                return globalKonicaSpectro;
            }
        }

        /// <summary>
        /// Port passed to every SDK call; connect sets it, and removal events are compared against
        /// it.
        /// </summary>
        private int currentPort;

        public String LastError { get { return m_lastError; } }
        private String m_lastError = String.Empty;

        ColorManagementMISDK sdk = ColorManagementMISDK.GetInstance();
        private CancellationTokenSource triggerPollingCTS;
        private UsbEvents eventListener;

        private KonicaSpectro()
        {
        }

        public bool Initialize()
        {
            // Once the listener exists, later calls return true at once without checking for a
            // device.
            if (eventListener != null) return true;

            // check if a device is already connected
            Dictionary<int, String> devices;
            try
            {
                eventListener = new UsbEvents(new UsbEvents.Filter
                {
                    vendorIDFilter = new String[] { "132B" },
                    productIDFilter = new String[] { "210D" },
                });
                eventListener.OnDeviceAttached += eventListener_OnDeviceAttached;
                eventListener.OnDeviceRemoved += eventListener_OnDeviceRemoved;
                eventListener.StartListening();
            }
            catch (Exception e)
            {
                m_lastError = e.Message;
                return false;
            }
            // Lists devices that are already plugged in, because the listener only reports
            // creation events that occur after it starts.
            if (handleError(sdk.GetDeviceList(out devices, false)) != MessageCode.KmSuccess) return false;
            if (devices.Count == 0)
            {
                m_lastError = "No Konica Minolta device found.";
                return false;
            }

            // Takes the first entry of the dictionary, so with several devices the choice follows
            // the dictionary's order.
            return connect(devices.First().Key);
        }

        #region Event handling

        public delegate void EventHandler(KonicaSpectro sender);
        public delegate void EventHandler<A>(KonicaSpectro sender, A a);
        public delegate void EventHandler<A, B>(KonicaSpectro sender, A a, B b);

        private void clearHandlers(EventHandler target)
        {
            if (target == null) return;
            foreach (var handler in target.GetInvocationList())
                target -= (EventHandler)handler;
        }

        private void clearHandlers<A>(EventHandler<A> target)
        {
            if (target == null) return;
            foreach (var handler in target.GetInvocationList())
                target -= (EventHandler<A>)handler;
        }

        private void clearHandlers<A, B>(EventHandler<A, B> target)
        {
            if (target == null) return;
            foreach (var handler in target.GetInvocationList())
                target -= (EventHandler<A, B>)handler;
        }

        public event EventHandler<double[]> OnMeasure;
        public event EventHandler OnConnect;
        public event EventHandler OnDisConnect;
        public event EventHandler<MessageCode, String> OnError;
        public event EventHandler<int, int> OnSaveStatus;

        public InstrumentInfo InstrumentInfo { get; private set; }
        public InstrumentInfoEx InstrumentInfoEx { get; private set; }
        public bool IsConnected { get; private set; }

        #endregion



        private bool connect(int port)
        {
            // A single retry after 500 ms is made only for KmErConnectFailed; any other failure
            // returns false at once.
            var err = handleError(sdk.Connect(port));
            if (err == MessageCode.KmErConnectFailed)
            {
                Thread.Sleep(500);
                err = handleError(sdk.Connect(port));
            }
            if (err != MessageCode.KmSuccess) return false;
            err = handleError(sdk.SetTriggerMode(OnOff.ON, port));
            if (err != MessageCode.KmSuccess) return false;

            IsThereData itd;
            err = handleError(sdk.IsThereTriggerData(out itd, port));
            if (err != MessageCode.KmSuccess) return false;
            // Clears a reading left on the device before polling starts, so the poller does not
            // report it as a new measurement.
            if (itd == IsThereData.YES)
                err = handleError(sdk.DeleteTriggerData(port));
            if (err != MessageCode.KmSuccess) return false;

            // The token source is kept across disconnects, so a reconnect reuses the poller that
            // is already running instead of starting a second one.
            if (triggerPollingCTS == null)
            {
                triggerPollingCTS = new CancellationTokenSource();
                Task.Factory.StartNew(
                    triggerPollingTask,
                    triggerPollingCTS.Token,
                    TaskCreationOptions.LongRunning,
                    TaskScheduler.Default);
            }

            // currentPort must be set before the info and specular calls below, because they send
            // to it.
            currentPort = port;
            IsConnected = true;

            LoadInstrumentInfoEx();
            SetSpecularComponent(MeasCondScie.SC_SCI);

            // Raised on the calling thread; for reconnects that is the thread that raised the USB
            // attach event.
            OnConnect?.Invoke(this);

            return true;
        }

        private void eventListener_OnDeviceAttached(int port, String vendorID, String productID)
        {
            // Only one device is driven at a time, so arrivals while connected are ignored.
            if (IsConnected) return;

            Dictionary<int, String> devices;
            if (handleError(sdk.GetDeviceList(out devices, false)) != MessageCode.KmSuccess)
                return;

            // Connects only if the SDK lists a device on the port parsed from the device caption.
            if (!devices.Any(device => device.Key == port)) return;

            connect(port);
        }

        private void eventListener_OnDeviceRemoved(int port, String vendorID, String productID)
        {
            if (!IsConnected) return;
            // Removals on other ports are ignored. The poller is not cancelled here, so it keeps
            // polling currentPort.
            if (port != currentPort) return;

            IsConnected = false;
            OnDisConnect?.Invoke(this);
        }

        /// <summary>
        /// Runs as a long-running background task, so OnMeasure and OnError fire on that thread.
        /// Every 200 ms it checks for trigger data, reads it and deletes it, stopping at the first
        /// step that fails. Deleting the data keeps a single reading from being reported twice.
        /// </summary>
        private void triggerPollingTask()
        {
            while (!triggerPollingCTS.Token.IsCancellationRequested)
            {
                Thread.Sleep(200);
                if (
                    handleError(sdk.IsThereTriggerData(out IsThereData data, currentPort)) == MessageCode.KmSuccess &&
                    data == IsThereData.YES &&
                    handleError(sdk.ReadAllLatestData(out Dictionary<MeasDataType, List<double>> latest, currentPort)) == MessageCode.KmSuccess &&
                    handleError(sdk.DeleteTriggerData(currentPort)) == MessageCode.KmSuccess &&
                    latest != null)
                {
                    latest.TryGetValue(MeasDataType.DTYPE_SPEC, out List<double> refN);
                    if (refN != null)
                    {
                        // Dividing by 100 undoes the scaling KonicaColorBook applies when writing
                        // targets.
                        var refDatas = refN.Select(r => r / 100).ToList();

                        // where does 400nm start, first;
                        int startIdx = (400 - InstrumentInfoEx.WaveLengthStart) / InstrumentInfoEx.WaveLengthPitch;
                        // Example: with WaveLengthStart 360 and pitch 10, startIdx is 4, and
                        // indices 4 to 34 give the 31 values for 400 to 700 nm. The list needs at
                        // least startIdx + 31 values, otherwise GetRange throws.
                        var ref31 = refDatas.GetRange(startIdx, 31);

                        OnMeasure?.Invoke(this, ref31.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// m_lastError is overwritten on every call, successful ones included, so LastError always
        /// describes the latest SDK result. OnError is raised only when ErrorDefine.IsNormalCode
        /// rejects the raw code. Any raw value outside MessageCode comes back as KmEr.
        /// </summary>
        private MessageCode handleError(ReturnMessage message)
        {
            var messageCode = MessageUtilities.GetMessageCode(message);
            var str = MessageUtilities.GetMessageString(message);
            m_lastError = str;
            if (!ErrorDefine.IsNormalCode(message.errorCode))
                OnError?.Invoke(this, messageCode, str);
            return messageCode;
        }

        /// <summary>
        /// The setters and loaders return this for chaining and do not report failure directly;
        /// callers must check LastError or listen to OnError.
        /// </summary>
        public KonicaSpectro SetMeasurementMode(MeasCondMode mode)
        {
            handleError(sdk.SetMeasurementMode(mode, currentPort));
            return this;
        }

        public KonicaSpectro SetSpecularComponent(MeasCondScie scie)
        {
            handleError(sdk.SetSpecularComponent(scie, currentPort));
            return this;
        }

        public KonicaSpectro SetObserverAndIlluminant(Observer observer, Illuminant illuminant)
        {
            handleError(sdk.SetObserverAndIlluminant(0, observer, illuminant, currentPort));
            return this;
        }

        public KonicaSpectro GetObserverAndIlluminant(ref String observer, ref String illuminant)
        {
            Observer obs = Observer.Deg02;
            Illuminant illum = Illuminant.ILL_D65;

            handleError(sdk.GetObserverAndIlluminant(0, out obs, out illum, currentPort));
            observer = obs.ToString();
            illuminant = illum.ToString();
            return this;
        }

        public KonicaSpectro Measure()
        {
            handleError(sdk.PerformMeasurement(currentPort));
            return this;
        }

        /// <summary>
        /// connect loads InstrumentInfoEx, not this property, and InstrumentInfoEx is what the
        /// poller and SaveColorBooks use.
        /// </summary>
        public KonicaSpectro LoadInstrumentInfo()
        {
            handleError(sdk.GetInstrumentInfo(out InstrumentInfo info, currentPort));
            InstrumentInfo = info;
            return this;
        }

        public KonicaSpectro LoadInstrumentInfoEx()
        {
            handleError(sdk.GetInstrumentInfo(out InstrumentInfoEx info, currentPort));
            InstrumentInfoEx = info;
            return this;
        }

        /// <summary>
        /// Writes the targets to slots 1 to N in order and stops at the first failure. Slots
        /// already written stay written, and success stays false. OnSaveStatus receives the
        /// zero-based index just written and the total, so the last report is N-1 of N.
        /// </summary>
        public KonicaSpectro SaveColorBooks(KonicaColorBook book, out bool success)
        {
            success = false;
            var konicaPacks = book.ToTargetDataPacks(InstrumentInfoEx);
            for (int i = 0; i < konicaPacks.Count; i++)
            {
                if (handleError(sdk.SetTargetData(i + 1, konicaPacks[i], currentPort)) != MessageCode.KmSuccess)
                    return this;
                OnSaveStatus?.Invoke(this, i, konicaPacks.Count);
            }
            success = true;
            return this;
        }

        public void Dispose()
        {
            // Cancelling first makes the poller leave its loop at its next check; the device is
            // disconnected afterwards.
            triggerPollingCTS?.Cancel();
            handleError(sdk.DisConnect(currentPort));

            clearHandlers(OnMeasure);
            clearHandlers(OnConnect);
            clearHandlers(OnDisConnect);
            clearHandlers(OnError);
            clearHandlers(OnSaveStatus);

            if (eventListener != null) eventListener.Dispose();
        }
    }
}
