/*
 * Defines a family of exceptions for flash programming failures, all deriving from FlashException,
 * which is itself an ApplicationException. Callers can catch every kind with one FlashException
 * handler or pick a specific kind. Two subclasses carry extra data in settable properties: one
 * holds a hex file name and line number, the other an integer USB status.
 */
using System;

namespace Zalterix.ZalterixDevices
{
    public class FlashException : ApplicationException
    {
        public FlashException()
            : base()
        {
        }

        public FlashException(string message)
            : base(message)
        {
        }

        public FlashException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class FlashExternalFlashException : FlashException
    {
        public FlashExternalFlashException() : base() {}
        public FlashExternalFlashException(string message) : base(message) {}
        public FlashExternalFlashException(string message, Exception inner) : base(message, inner) {}
    }

    public class FlashInternalFlashException : FlashException
    {
        public FlashInternalFlashException() : base() { }
        public FlashInternalFlashException(string message) : base(message) { }
        public FlashInternalFlashException(string message, Exception inner) : base(message, inner) { }
    }

    public class HexFileFormatException : FlashException
    {
        /// <summary>
        /// No constructor takes these values, so both fields stay at their defaults (0 and null)
        /// unless the FileName and LineNumber properties are assigned after construction.
        /// </summary>
        int lineNumber_;
        string fileName_;

        public HexFileFormatException() : base() {}
        public HexFileFormatException(string message) : base(message) {}
        public HexFileFormatException(string message, Exception inner) : base(message, inner) {}


        public string FileName
        {
            get { return fileName_; }
            set { fileName_ = value; }
        }

        public int LineNumber
        {
            get { return lineNumber_; }
            set { lineNumber_ = value; }
        }
    }

    public class FlashUSBException : FlashException
    {
        /// <summary>
        /// Only the (string, int) constructor sets this field; the other constructors leave it at 0
        /// until USBStatus is assigned.
        /// </summary>
        int usbStatus_;

        public FlashUSBException() : base() {}
        public FlashUSBException(string message) : base(message) {}
        public FlashUSBException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// This constructor passes only the message to the base, so InnerException stays null while
        /// the status code is kept here.
        /// </summary>
        public FlashUSBException(string message, int usbStatus)
            : base(message)
        {
            usbStatus_ = usbStatus;
        }

        public int USBStatus
        {
            get { return usbStatus_; }
            set { usbStatus_ = value; }
        }
    }

    /// <summary>
    /// Adds no state; only its type tells it apart from the sibling exceptions when caught.
    /// </summary>
    public class FlashVerifyException : FlashException
    {
        public FlashVerifyException() : base() {}
        public FlashVerifyException(string message) : base(message) {}
        public FlashVerifyException(string message, Exception inner) : base(message, inner) {}
    }
}
