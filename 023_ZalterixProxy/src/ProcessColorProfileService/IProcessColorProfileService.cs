namespace Zalterix.Proxy.ProcessColorProfileService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProcessColorProfileService.IProcessColorProfileService")]
    internal interface IProcessColorProfileService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProcessColorProfileService/Create", ReplyAction="http://tempuri.org/IProcessColorProfileService/CreateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IProcessColorProfileService/CreateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Create(Zalterix.Object.ProcessColorProfile processColorProfile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProcessColorProfileService/Update", ReplyAction="http://tempuri.org/IProcessColorProfileService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IProcessColorProfileService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        bool Update(Zalterix.Object.ProcessColorProfile processColorProfile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProcessColorProfileService/GetAll", ReplyAction="http://tempuri.org/IProcessColorProfileService/GetAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IProcessColorProfileService/GetAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ProcessColorProfile[] GetAll();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProcessColorProfileService/Delete", ReplyAction="http://tempuri.org/IProcessColorProfileService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IProcessColorProfileService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(int processColorProfileId);
    }
}
