using System.Runtime.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// A connection to an OpenColor server, as set up in the admin window: the name shown to the
    /// user and the host address the OpenColor client calls.
    /// </summary>
    [DataContract]
    public class OpenColorServerConfig : Base
    {
        [DataMember]
        public string ServerName { get; set; }

        [DataMember]
        public string ServerAddress { get; set; }

        public OpenColorServerConfig()
        {
            Id = -1;
            ServerName = string.Empty;
            ServerAddress = string.Empty;
        }
    }
}
