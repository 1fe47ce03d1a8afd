using System;
using Zalterix.Log;


namespace Zalterix.Transport
{
    #region common definitions
    // Class: TransportInfo
    //
    //  Encapsulates information on status of transport.
    //  Useful, so that Start,End events can return the state of traverse operation.
    public struct TransportInfo
    {
        /// <summary>
        /// Position and speed are read against the bounds in Limits.
        /// </summary>
        public TransportError error;
        public int position;
        public int speed;
    }
    #endregion
    #region public enums
    /// <summary>
    /// These bounds are approximate, so they suit only rough range checks, not exact travel stops.
    /// </summary>
    public enum Limits  // rough approximation
    {
        max_position_mm = 3000,
        max_speed_mmPerSec = 600
    }

    public enum TransportError
    {
        /// <summary>
        /// Zero is none, so a default TransportInfo reports no error.
        /// </summary>
        none,
        timeout,
        not_connected,
        bad_reply,
        serial_error,
        stuck,
        alarm
    }

    #endregion
    // EventHandler definition for transport object
    public delegate void TransportEventHandler(object sender, TransportEventArgs e);
}
