using System;

namespace Zalterix.ZalterixDevices
{
    /// <summary>
    /// A message from a device connection: its name and the value that goes with it.
    /// </summary>
    public class DeviceMessageArgs : EventArgs
    {
        public DeviceMessageArgs(string messageName, object parameters)
        {
            MessageName = messageName;
            Parameters = parameters;
        }

        public string MessageName { get; private set; }

        public object Parameters { get; private set; }
    }
}
