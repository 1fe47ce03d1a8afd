/*
 * Serializable description of the calling client: its name, version, language and time zone. The
 * time zone travels only as the string TimeZoneSerialized, and its encoding depends on
 * SoftwareVersion.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using DaldaVex.Extensions.Version;

namespace Zalterix.Object
{
    [DataContract]
    public class ClientInfo
    {
        [DataMember]
        public string SoftwareName { get; set; }

        [DataMember]
        public string SoftwareVersion { get; set; }

        [XmlIgnore]
        public TimeZoneInfo TimeZone
        {
            get
            {
                if (SoftwareVersion.ToVersionUInt() < "6.5.0.7".ToVersionUInt())
                {
                    return TimeZoneInfo.FromSerializedString(TimeZoneSerialized);
                }
                else
                {
                    return TimeZoneInfo.FromSerializedString(Encoding.UTF8.GetString(Convert.FromBase64String(TimeZoneSerialized)));
                }
            }
            set
            {
                if (SoftwareVersion.ToVersionUInt() >= "6.5.0.7".ToVersionUInt())
                {
                    TimeZoneSerialized = Convert.ToBase64String(Encoding.UTF8.GetBytes(value.ToSerializedString()));
                }
                else
                {
                    TimeZoneSerialized = value.ToSerializedString();
                }
            }
        }
        [DataMember]
        public string TimeZoneSerialized { get; set; }
      
        [DataMember]
        public string Language { get; set; }
    }
}
