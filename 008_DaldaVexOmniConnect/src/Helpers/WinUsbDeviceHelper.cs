/*
 * Base class that opens a WinUSB device from its device path and exchanges raw byte buffers with
 * it over bulk pipes. The constructor takes the interface GUID from the path, lists the devices
 * under that GUID and opens the one whose path matches. RunCommand and Dispose share one lock with
 * a 250 ms wait, so a command never runs while the device is being released. After Dispose,
 * commands throw DeviceUnavailableException.
 */
using System;
using System.Linq;
using System.Threading;
using MadWizard.WinUSBNet;
using DaldaVex.OmniConnect.Exceptions;
using DaldaVex.OmniConnect.Exceptions.USB;

namespace DaldaVex.OmniConnect.Helpers
{
    public abstract class WinUsbDeviceHelper
    {
        /// <summary>
        /// new WinUsbCommand() runs this constructor, but default(WinUsbCommand) does not: it
        /// leaves Type as ReadWrite and Buffer null.
        /// </summary>
        public struct WinUsbCommand
        {
            public WinUsbCommand()
            {
                Type = WinUsbCommandType.ReadWrite;
                Buffer = Array.Empty<byte>();
            }

            public WinUsbCommandType Type { get; set; }

            public byte[] Buffer { get; set; }
        }

        /// <summary>
        /// Chooses which parts of RunCommand run: writing the buffer, reading a reply, or both,
        /// always writing first.
        /// </summary>
        public enum WinUsbCommandType
        {
            ReadWrite,
            ReadOnly,
            WriteOnly
        }

        private const int UsbDeviceMutexTimeout = 250;

        /// <summary>
        /// Size of the shared read buffer, which is the upper bound for the bytes a single read can
        /// return.
        /// </summary>
        private const int ReadBufferSize = 8 * 1024;

        #region WinUsbDevice

        private USBDevice WinUsbDevice { get; set; }

        #endregion WinUsbDevice

        private readonly Mutex _usbDeviceMutex = new Mutex();
        /// <summary>
        /// Reused by every read while the lock is held; RunCommand returns a trimmed copy, so
        /// callers never share this array.
        /// </summary>
        private readonly byte[] _readBuffer = new byte[ReadBufferSize];

        protected WinUsbDeviceHelper(string devicePath)
        {
            // The GUID is in the last curly braces {}
            var guidStart = devicePath.LastIndexOf('{');
            if (guidStart == -1)
            {
                throw new ArgumentException("Invalid path", nameof(devicePath));
            }

            var guidEnd = devicePath.LastIndexOf('}');
            // A last '}' that comes before the last '{' closes an earlier brace group, which means
            // the path does not end with a GUID.
            if (guidEnd == -1 || guidEnd < guidStart)
            {
                throw new ArgumentException("Invalid path", nameof(devicePath));
            }

            // The substring keeps both braces: a path ending in #{g} passes {g} to GetDevices. The
            // exact path match then ignores case.
            var device = USBDevice
                .GetDevices(devicePath.Substring(guidStart, guidEnd - guidStart + 1))
                .FirstOrDefault(d => string.Equals(devicePath, d.DevicePath, StringComparison.OrdinalIgnoreCase));

            WinUsbDevice = new USBDevice(device);
        }

        /// <summary>
        /// Uses the first interface and its first bulk OUT and bulk IN pipes. It returns the bytes
        /// read, or an empty array for WriteOnly.
        /// </summary>
        protected byte[] RunCommand(WinUsbCommand command)
        {
            try
            {
                var lockTaken = false;
                try
                {
                    // Waits up to 250 ms for the lock and throws TimeoutException if another
                    // command or Dispose is still holding it.
                    Monitor.TryEnter(_usbDeviceMutex, UsbDeviceMutexTimeout, ref lockTaken);
                    if (!lockTaken)
                    {
                        throw new TimeoutException();
                    }

                    // Null only after Dispose has run.
                    if (WinUsbDevice == null)
                    {
                        throw new DeviceUnavailableException();
                    }

                    var iface = WinUsbDevice
                        .Interfaces
                        .FirstOrDefault();

                    if (iface == null)
                    {
                        throw new InterfaceUnavailableException("No USB interfaces are available");
                    }

                    if (command.Type == WinUsbCommandType.ReadWrite ||
                        command.Type == WinUsbCommandType.WriteOnly)
                    {
                        var outPipe = iface
                            .Pipes
                            .FirstOrDefault(p => p.IsOut && p.IsBulk);

                        if (outPipe == null)
                        {
                            throw new PipeUnavailableException("OutPipe is unavailable for the requested interface");
                        }

                        outPipe.Write(command.Buffer);
                    }

                    if (command.Type == WinUsbCommandType.ReadWrite ||
                        command.Type == WinUsbCommandType.ReadOnly)
                    {
                        var inPipe = iface
                            .Pipes
                            .FirstOrDefault(p => p.IsIn && p.IsBulk);

                        if (inPipe == null)
                        {
                            throw new PipeUnavailableException("InPipe is unavailable for the requested interface");
                        }

                        // readBytes is the count that actually arrived; for example, 12 bytes give
                        // a 12-element copy taken from the start of the buffer.
                        var readBytes = inPipe.Read(_readBuffer);
                        var actualReadBuffer = new byte[readBytes];
                        Array.Copy(_readBuffer, 0, actualReadBuffer, 0, readBytes);
                        return actualReadBuffer;
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_usbDeviceMutex);
                    }
                }
            }
            catch (USBException ex)
            {
                // USB library errors become DeviceUnavailableException, with the library exception
                // kept as the inner exception.
                throw new DeviceUnavailableException(ex.Message, ex);
            }

            // Reached only by WriteOnly commands, since every read path returns earlier.
            return Array.Empty<byte>();
        }

        /// <summary>
        /// Takes the same lock, so it waits for a running command to finish. Setting the device to
        /// null makes later commands throw DeviceUnavailableException, and a repeated call does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            var lockTaken = false;
            try
            {
                Monitor.TryEnter(_usbDeviceMutex, UsbDeviceMutexTimeout, ref lockTaken);
                if (!lockTaken)
                {
                    // Throws if a command holds the lock for more than 250 ms, and the device then
                    // stays open.
                    throw new TimeoutException();
                }

                WinUsbDevice?.Dispose();
                WinUsbDevice = null;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_usbDeviceMutex);
                }
            }
        }
    }
}
