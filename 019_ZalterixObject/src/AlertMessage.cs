/*
 * Data contract for an alert: its HTML content, a client width and height, and the id of its
 * delivery target.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class AlertMessage
    {
        [DataMember]
        public string Html { get; set; }
        [DataMember]
        public int ClientWidth { get; set; }
        [DataMember]
        public int ClientHeight { get; set; }
        [DataMember]
        public int DeliveryTargetId { get; set; }
    }
}
