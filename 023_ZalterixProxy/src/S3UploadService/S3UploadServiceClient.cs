namespace Zalterix.Proxy.S3UploadService {
    
    /// <summary>
    /// Reply of a streamed upload; it carries nothing back.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UploadFileResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class S3UploadServiceClient : System.ServiceModel.ClientBase<IS3UploadService>, IS3UploadService {
        
        public S3UploadServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        UploadFileResponse IS3UploadService.UploadFile(Zalterix.Object.FileUploadRequest request) {
            return base.Channel.UploadFile(request);
        }
        
        public void UploadFile(string BucketName, string FileName, System.IO.Stream FileData) {
            Zalterix.Object.FileUploadRequest inValue = new Zalterix.Object.FileUploadRequest();
            inValue.BucketName = BucketName;
            inValue.FileName = FileName;
            inValue.FileData = FileData;
            ((IS3UploadService)(this)).UploadFile(inValue);
        }
    }
}
