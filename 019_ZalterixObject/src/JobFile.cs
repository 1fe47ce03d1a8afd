/*
 * Serializable link from an account and job to a ChromaQAFile; the constructor sets JobFileType to
 * None and pre-creates File with Id -1, so File is never null.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class JobFile: Base
    {
        [DataMember]
        public int AccountId { get; set; }
        [DataMember]
        public int JobId { get; set; }
        [DataMember]
        public ChromaQAFile File { get; set; }
        [DataMember]
        public JobFileType JobFileType { get; set; }

        public JobFile()
        {
            JobFileType = JobFileType.None;
            File = new ChromaQAFile();
            File.Id = -1;
        }

    }
}
