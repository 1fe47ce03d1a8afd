/*
 * Serializable data contract that carries a user's numeric Id, Name and Password as plain
 * read-write properties, with no logic or validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

namespace Zalterix.Object
{
    [DataContract]
    public class ZalterixUser
    {
         [DataMember]
        public int Id { get; set; }
         [DataMember]
        public string Name { get; set; }
         [DataMember]
        public string Password { get; set; }
    }
}
