/*
 * Serializable record tying an account id and GUID to a stored file's path and name, on top of
 * whatever Base carries.
 */
using System.Runtime.Serialization;


namespace Zalterix.Object
{

    [DataContract]
    public class ChromaQAFile : Base
    {

        [DataMember]
        public int AccountId { get; set; }

        [DataMember]
        public string GUID { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public string FileName { get; set; }

    }

}
