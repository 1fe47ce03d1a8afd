/*
 * Event data with three flags that tell handlers which roll fields changed: the number, the
 * description or the distance. More than one flag can be true at once, and the constructor takes
 * them in that order.
 */
using System;

namespace Zalterix.Vision.Data
{
    public class RollDataChangedEventArgs : EventArgs
    {
        public Boolean RollNumberChanged { get; set; }
        public Boolean RollDescriptionChanged { get; set; }
        public Boolean RollDistanceChanged { get; set; }

        public RollDataChangedEventArgs(
            Boolean numChanged,
            Boolean descChanged,
            Boolean distanceChanged)
        {
            RollNumberChanged = numChanged;
            RollDescriptionChanged = descChanged;
            RollDistanceChanged = distanceChanged;
        }
    }
}
