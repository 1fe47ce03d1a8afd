/*
 * Defines WCF message contracts for moving plain files and job files between client and service,
 * and for requests that download or delete them. Each type that carries a Stream puts its metadata
 * in MustUnderstand headers and makes the stream the only body member, as WCF streaming requires.
 * Each of these types closes its stream in Dispose. The request types carry plain values only, all
 * in the message body.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.IO;

namespace Zalterix.Object {
    [MessageContract]
    [DataContract]
    public class DeleteRequest
    {
        [MessageBodyMember]
        [DataMember]
        public string FileName { get; set; }
    }

    [MessageContract]
    [DataContract]
    public class DownloadRequest
    {
        [MessageBodyMember]
        [DataMember]
        public string FileName { get; set; }

        [MessageBodyMember]
        [DataMember]
        public int Position { get; set; }


        [MessageBodyMember]
        [DataMember]
        public int BatchSize { get; set; }
    }



    [MessageContract]
    [DataContract]
    public class RemoteFileInfo : IDisposable
    {
        /// <summary>
        /// With MustUnderstand, a receiver that does not process this header faults on the message
        /// instead of ignoring the header.
        /// </summary>
        [MessageHeader(MustUnderstand = true)]
        [DataMember]
        public string FileName { get; set; }

        [MessageHeader(MustUnderstand = true)]
        [DataMember]
        public long Length { get; set; }

        [MessageBodyMember(Order = 1)]
        [DataMember]
        public System.IO.Stream FileByteStream { get; set; }


        /// <summary>
        /// Closes the stream and sets the property to null, so a second Dispose call does nothing;
        /// any other holder of the same stream reference finds it closed.
        /// </summary>
        public void Dispose()
        {
            if (FileByteStream != null)
            {
                FileByteStream.Close();
                FileByteStream = null;
            }
        }
    }


    [MessageContract]
    [DataContract]
    public class ColorBookFileInfo : IDisposable
    {
        [MessageHeader(MustUnderstand = true)]
        [DataMember]
        public ChromaQA ChromaQA { get; set; }

        [MessageBodyMember(Order = 1)]
        [DataMember]
        public System.IO.Stream FileByteStream { get; set; }


        public void Dispose()
        {
            if (FileByteStream != null)
            {
                FileByteStream.Close();
                FileByteStream = null;
            }
        }

    }


    [MessageContract]
    [DataContract]
    public class RemoteJobFile : IDisposable
    {
        [MessageHeader(MustUnderstand = true)]
        [DataMember]
        public ChromaQA ChromaQA { get; set; }

        [MessageHeader(MustUnderstand = true)]
        [DataMember]
        public JobFile JobFile { get; set; }

        [MessageHeader(MustUnderstand = true)]
        [DataMember]
        public long Length { get; set; }

        [MessageBodyMember(Order = 1)]
        [DataMember]
        public System.IO.Stream FileByteStream { get; set; }


        public void Dispose()
        {
            if (FileByteStream != null)
            {
                FileByteStream.Close();
                FileByteStream = null;
            }
        }
    }

    [MessageContract]
    [DataContract]
    public class DownloadJobFileRequest
    {
        [MessageBodyMember]
        [DataMember]
        public ChromaQA ChromaQA { get; set; }

        [MessageBodyMember]
        [DataMember]
        public int JobId { get; set; }

        [MessageBodyMember]
        [DataMember]
        public JobFileType JobFileType { get; set; }

        /// <summary>
        /// A long, matching the long Length headers of the streamed types.
        /// </summary>
        [MessageBodyMember]
        [DataMember]
        public long FileSize { get; set; }

    }


    [MessageContract]
    [DataContract]
    public class DeleteJobFileRequest
    {
        [MessageBodyMember]
        [DataMember]
        public ChromaQA ChromaQA { get; set; }

        /// <summary>
        /// Carries both JobFileId and FileId, while DeleteJobFileByJbIdJbFlTpRequest below selects
        /// by JobId and JobFileType instead.
        /// </summary>
        [MessageBodyMember]
        [DataMember]
        public int JobFileId { get; set; }

        [MessageBodyMember]
        [DataMember]
        public int FileId { get; set; }

    }
    
    
    [MessageContract]
    [DataContract]
    public class DeleteJobFileByJbIdJbFlTpRequest
    {
        [MessageBodyMember]
        [DataMember]
        public ChromaQA ChromaQA { get; set; }

        [MessageBodyMember]
        [DataMember]
        public int JobId { get; set; }

        [MessageBodyMember]
        [DataMember]
        public JobFileType JobFileType { get; set; }
    }

}
