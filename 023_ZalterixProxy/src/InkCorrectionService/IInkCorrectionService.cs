namespace Zalterix.Proxy.InkCorrectionService {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InkCorrectionService.IInkCorrectionService")]
    internal interface IInkCorrectionService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/RunSmartInk", ReplyAction="http://tempuri.org/IInkCorrectionService/RunSmartInkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/RunSmartInkUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.SmartInk.SmartInkResponse RunSmartInk(Zalterix.Object.SmartInk.SmartInkRequest smartInkRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/ValidateColorants", ReplyAction="http://tempuri.org/IInkCorrectionService/ValidateColorantsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/ValidateColorantsUnauthorizedAccessFaultFa" +
            "ult", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.SmartInk.SmartInkColorantValidationResponse ValidateColorants(Zalterix.Object.SmartInk.SmartInkColorantValidationRequest smartInkColorantValidationRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/EstimateSpectral", ReplyAction="http://tempuri.org/IInkCorrectionService/EstimateSpectralResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/EstimateSpectralUnauthorizedAccessFaultF" +
            "ault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.SmartInk.SpectralEstimationResponse EstimateSpectral(Zalterix.Object.SmartInk.SpectralEstimationRequest spectralEstimationRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/Add", ReplyAction="http://tempuri.org/IInkCorrectionService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.InkCorrection[] inkCorrs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/DeleteForBook", ReplyAction="http://tempuri.org/IInkCorrectionService/DeleteForBookResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/DeleteForBookUnauthorizedAccessFaultFau" +
            "lt", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteForBook(Zalterix.Object.ChromaQA myChromaQa, int bookId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/DeleteForJob", ReplyAction="http://tempuri.org/IInkCorrectionService/DeleteForJobResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/DeleteForJobUnauthorizedAccessFaultFaul" +
            "t", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteForJob(Zalterix.Object.ChromaQA myChromaQa, int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/UpdateForBook", ReplyAction="http://tempuri.org/IInkCorrectionService/UpdateForBookResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/UpdateForBookUnauthorizedAccessFaultF" +
            "ault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateForBook(Zalterix.Object.ChromaQA myChromaQa, int bookId, Zalterix.Object.InkCorrection[] inkCorrs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/UpdateForJob", ReplyAction="http://tempuri.org/IInkCorrectionService/UpdateForJobResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/UpdateForJobUnauthorizedAccessFaultFaul" +
            "t", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateForJob(Zalterix.Object.ChromaQA myChromaQa, int jobId, Zalterix.Object.InkCorrection[] inkCorrs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/SelectForStandards", ReplyAction="http://tempuri.org/IInkCorrectionService/SelectForStandardsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/SelectForStandardsUnauthorizedAccessF" +
            "aultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.InkCorrection[] SelectForStandards(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/SelectForBook", ReplyAction="http://tempuri.org/IInkCorrectionService/SelectForBookResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/SelectForBookUnauthorizedAccessFault" +
            "Fault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.InkCorrection[] SelectForBook(Zalterix.Object.ChromaQA myChromaQa, int bookId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCorrectionService/SelectForJob", ReplyAction="http://tempuri.org/IInkCorrectionService/SelectForJobResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCorrectionService/SelectForJobUnauthorizedAccessFault" +
            "Fault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.InkCorrection[] SelectForJob(Zalterix.Object.ChromaQA myChromaQa, int jobId);
    }
}
