/*
 * Event data that wraps runtime information for a region that changed; the information can be
 * replaced after construction.
 */
using System;

namespace Zalterix.Vision.Data
{
    public class RegionChangedEventArgs : EventArgs
    {
        public RegionRuntimeInfo Info { get; set; }

        public RegionChangedEventArgs(RegionRuntimeInfo info)
        {
            Info = info;
        }
    }
}
