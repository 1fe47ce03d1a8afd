using System;

namespace DaldaVex.OmniConnect.Exceptions.USB
{
    /// <summary>
    /// The USB interface has no bulk pipe in the needed direction.
    /// </summary>
    public class PipeUnavailableException : Exception
    {
        public PipeUnavailableException(string message) : base(message)
        {
        }
    }
}
