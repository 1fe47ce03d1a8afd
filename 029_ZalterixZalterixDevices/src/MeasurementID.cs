/*
 * Identifies a measurement by a numeric ID together with a status byte and the kind of device that
 * took it. The ID can be built from a raw byte record, and ordering compares the ID alone.
 */
using System;

namespace Zalterix.ZalterixDevices
{
    public class MeasurementID : IComparable
    {
        private uint id_;
        private byte status_;
        private DeviceType device_;

        public MeasurementID()
        {
            this.id_ = 0;
            this.status_ = 0;
            this.device_ = DeviceType.Basic;
        }

        public MeasurementID(uint id)
        {
            this.id_ = id;
            this.status_ = 0;
            this.device_ = DeviceType.Basic;
        }

        /// <summary>
        /// Fields are set only for bytes that are present: a 2-byte array leaves the ID at 0, and
        /// an empty array also leaves the device at the enum's zero value rather than Basic. A null
        /// array throws.
        /// </summary>
        public MeasurementID(byte[] values)
        {
            // Byte #1 defines the status of the measurement
            if (values.Length >= 1)
                this.status_ = values[0];
            // Byte #2 tells us, whether the measurement was done with
            // the basic device (little box with arrow) or with the
            // SpectroDens
            if (values.Length >= 2)
                this.device_ = (DeviceType)values[1];

            // Byte #3-#6 are resposible for the ID
            if (values.Length >= 6)
            {
                // The ID is little-endian: bytes {.., .., 0x10, 0x27, 0x00, 0x00} give 0x10 +
                // (0x27 << 8) = 16 + 9984 = 10000.
                this.id_ = (uint)values[2];
                this.id_ += ((uint)values[3] << 8);
                this.id_ += ((uint)values[4] << 16);
                this.id_ += ((uint)values[5] << 24);
            }
        }

        public uint ID
        {
            set
            {
                id_ = value;
            }
            get
            {
                return id_;
            }
        }
        
               public byte Status
        {
            set
            {
                status_ = value;
            }
            get
            {
                return status_;
            }
        }

        public DeviceType Device
        {
            set
            {
                device_ = value;
            }
            get
            {
                return device_;
            }
        }

        public int CompareTo(object o)
        {
            // Status and Device are ignored, so IDs equal in number but from different devices
            // compare as 0; a non-MeasurementID argument throws InvalidCastException.
            return this.ID.CompareTo(((MeasurementID)o).ID);
        }
    }
}
