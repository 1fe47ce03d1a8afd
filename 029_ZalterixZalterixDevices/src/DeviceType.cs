/*
 * Device kinds, each tied to a one-byte character code; NewXml uses zero.
 */
using System;

namespace Zalterix.ZalterixDevices
{
    [Serializable]
    public enum DeviceType
    {
        Basic = (byte)'U',
        Advanced = (byte)'V',
        Premium = (byte)'W',
        Start = (byte)'X',
        NewXml = 0
    }
}
