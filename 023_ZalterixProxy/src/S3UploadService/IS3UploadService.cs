namespace Zalterix.Proxy.S3UploadService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="S3UploadService.IS3UploadService")]
    internal interface IS3UploadService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IS3UploadService/UploadFile", ReplyAction="http://tempuri.org/IS3UploadService/UploadFileResponse")]
        Zalterix.Proxy.S3UploadService.UploadFileResponse UploadFile(Zalterix.Object.FileUploadRequest request);
    }
}
