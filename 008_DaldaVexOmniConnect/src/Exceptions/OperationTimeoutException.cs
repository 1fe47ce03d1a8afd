using System;

namespace DaldaVex.OmniConnect.Exceptions
{
    /// <summary>
    /// The device did not answer or finish within the time allowed.
    /// </summary>
    public class OperationTimeoutException : Exception
    {
        public OperationTimeoutException()
        {
        }

        public OperationTimeoutException(string message) : base(message)
        {
        }
    }
}
