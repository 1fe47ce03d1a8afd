namespace Zalterix.Proxy.InkCupSizeService {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InkCupSizeService.IInkCupSizeService")]
    internal interface IInkCupSizeService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCupSizeService/SelectAll", ReplyAction="http://tempuri.org/IInkCupSizeService/SelectAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCupSizeService/SelectAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.InkCupSize[] SelectAll();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCupSizeService/Add", ReplyAction="http://tempuri.org/IInkCupSizeService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCupSizeService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.ForbiddenAccessFault), Action="http://tempuri.org/IInkCupSizeService/AddForbiddenAccessFaultFault", Name="ForbiddenAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.InkCupSize Add(Zalterix.Object.InkCupSize inkCupSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCupSizeService/Update", ReplyAction="http://tempuri.org/IInkCupSizeService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCupSizeService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.ForbiddenAccessFault), Action="http://tempuri.org/IInkCupSizeService/UpdateForbiddenAccessFaultFault", Name="ForbiddenAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.InkCupSize Update(Zalterix.Object.InkCupSize inkCupSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInkCupSizeService/Delete", ReplyAction="http://tempuri.org/IInkCupSizeService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IInkCupSizeService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.ForbiddenAccessFault), Action="http://tempuri.org/IInkCupSizeService/DeleteForbiddenAccessFaultFault", Name="ForbiddenAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.InkCupSize Delete(Zalterix.Object.InkCupSize inkCupSize);
    }
}
