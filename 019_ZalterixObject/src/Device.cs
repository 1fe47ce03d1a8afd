/*
 * Serializable device record that starts with Id -1 and a fixed default name; the copy constructor
 * resets to those values, runs the inherited copy and then takes over the source's name.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class Device : Base
    {
        #region Properties
        [DataMember]
        public string Name { get; set; }
        #endregion

        #region Construct / Destroct
        void init()
        {
            this.Id = -1;
            this.Name = "SpectroDens";
        }

        public Device()
        {
            this.init();
        }
        public Device(Device inCopy)
        {
            this.init();
            this.copy(inCopy);
            this.Name = inCopy.Name;
        }
        #endregion
    }
}
