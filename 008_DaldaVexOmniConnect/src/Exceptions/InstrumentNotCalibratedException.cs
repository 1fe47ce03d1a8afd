using System;

namespace DaldaVex.OmniConnect.Exceptions
{
    /// <summary>
    /// The instrument must be calibrated before it gives a reading.
    /// </summary>
    public class InstrumentNotCalibratedException : Exception
    {
    }
}
