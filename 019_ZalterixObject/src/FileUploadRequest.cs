/*
 * Message contract for a streamed upload: the bucket and file names travel as headers, and the
 * file stream travels as the body.
 */
using System;
using System.ServiceModel;
using System.IO;

namespace Zalterix.Object
{
    [MessageContract]
    public class FileUploadRequest
    {
        [MessageHeader]
        public string BucketName;

        [MessageHeader]
        public string FileName;

        [MessageBodyMember]
        public Stream FileData;
    }
}
