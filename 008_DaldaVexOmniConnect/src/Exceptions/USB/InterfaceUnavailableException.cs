using System;

namespace DaldaVex.OmniConnect.Exceptions.USB
{
    /// <summary>
    /// The opened USB device offers no interface to talk through.
    /// </summary>
    public class InterfaceUnavailableException : Exception
    {
        public InterfaceUnavailableException(string message) : base(message)
        {
        }
    }
}
