using System;
using System.Collections;

namespace Zalterix.ZalterixDevices
{
    /// <summary>
    /// The measurements of one colour library, in the order they were added.
    /// </summary>
    [Serializable]
    public class MeasurementCollection : CollectionBase, ICloneable
    {
        public SDMeasurement this[int index]
        {
            get { return (SDMeasurement)List[index]; }
            set { List[index] = value; }
        }

        public int Add(SDMeasurement measurement)
        {
            return List.Add(measurement);
        }

        /// <summary>A new collection holding the same measurements.</summary>
        public object Clone()
        {
            MeasurementCollection copy = new MeasurementCollection();
            foreach (SDMeasurement m in List)
                copy.Add(m);
            return copy;
        }
    }

    /// <summary>
    /// The colour libraries of a device or a file.
    /// </summary>
    [Serializable]
    public class ColorLibraryCollection : CollectionBase
    {
        public ColorLibrary this[int index]
        {
            get { return (ColorLibrary)List[index]; }
            set { List[index] = value; }
        }

        public int Add(ColorLibrary library)
        {
            return List.Add(library);
        }
    }

    /// <summary>
    /// The IDs of the measurements a device holds.
    /// </summary>
    public class MeasurementIDCollection : CollectionBase
    {
        public MeasurementID this[int index]
        {
            get { return (MeasurementID)List[index]; }
            set { List[index] = value; }
        }

        public int Add(MeasurementID id)
        {
            return List.Add(id);
        }
    }
}
