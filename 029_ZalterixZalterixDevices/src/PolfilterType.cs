/*
 * Numbers the Polfilter settings from NONE at -1 through NOPOL at 6.
 */
using System;

namespace Zalterix.ZalterixDevices
{
    [Serializable]
    public enum PolfilterType
    {
        NONE = -1,
        AUTO = 0,
        OFF = 1,
        ON = 2,
        Cross = 3,
        Par = 4,
        Unknown = 5,
        NOPOL = 6
    }
}
