#pragma warning disable 1591

namespace Zalterix.Proxy.GroupService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GroupService.IGroupService")]
    internal interface IGroupService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGroupService/Add", ReplyAction="http://tempuri.org/IGroupService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGroupService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Group myGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGroupService/Update", ReplyAction="http://tempuri.org/IGroupService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGroupService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Group myGroup);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGroupService/Delete", ReplyAction="http://tempuri.org/IGroupService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGroupService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int groupId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGroupService/Select", ReplyAction="http://tempuri.org/IGroupService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGroupService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.Group Select(Zalterix.Object.ChromaQA myChromaQa, int groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGroupService/SelectAll", ReplyAction="http://tempuri.org/IGroupService/SelectAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGroupService/SelectAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.Group[] SelectAll(Zalterix.Object.ChromaQA myChromaQa);
    }
}

#pragma warning restore 1591
