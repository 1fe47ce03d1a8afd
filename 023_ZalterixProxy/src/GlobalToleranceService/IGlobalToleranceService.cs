#pragma warning disable 1591

namespace Zalterix.Proxy.GlobalToleranceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GlobalToleranceService.IGlobalToleranceService")]
    internal interface IGlobalToleranceService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalToleranceService/Update", ReplyAction="http://tempuri.org/IGlobalToleranceService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalToleranceService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.GlobalTolerance myTolerance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalToleranceService/Select", ReplyAction="http://tempuri.org/IGlobalToleranceService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalToleranceService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.GlobalTolerance Select(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalToleranceService/SelectDefault", ReplyAction="http://tempuri.org/IGlobalToleranceService/SelectDefaultResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalToleranceService/SelectDefaultUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.GlobalTolerance SelectDefault(Zalterix.Object.ChromaQA myChromaQa);
    }
    
}

#pragma warning restore 1591
