/*
 * Holds six double values as a data contract, each serialized under its own property name.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class G7Params
    {
        /// <summary>
        /// Properties without DataMember are left out of serialization, so any added value needs
        /// the attribute too.
        /// </summary>
        [DataMember]
        public double kAvgL { get; set; }
        [DataMember]
        public double kMaxL { get; set; }
        [DataMember]
        public double cmyAvgL { get; set; }
        [DataMember]
        public double cmyMaxL { get; set; }
        [DataMember]
        public double cmyAvgCH { get; set; }
        [DataMember]
        public double cmyMaxCH { get; set; }
    }
}
