namespace Zalterix.Proxy.ColorBarService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ColorBarService.IColorBarService")]
    internal interface IColorBarService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/Add", ReplyAction="http://tempuri.org/IColorBarService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBar myColorBar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/Update", ReplyAction="http://tempuri.org/IColorBarService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBar myColorBar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/LockedBy", ReplyAction="http://tempuri.org/IColorBarService/LockedByResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/LockedByUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string LockedBy(Zalterix.Object.ChromaQA myChromaQa, int colorBarId, Zalterix.Object.LockProperty options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/Delete", ReplyAction="http://tempuri.org/IColorBarService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int colorBarId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/GetJobCount", ReplyAction="http://tempuri.org/IColorBarService/GetJobCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/GetJobCountUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int GetJobCount(Zalterix.Object.ChromaQA myChromaQa, int colorBarId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/Select", ReplyAction="http://tempuri.org/IColorBarService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorBar Select(Zalterix.Object.ChromaQA myChromaQa, int colorBarId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/SelectXml", ReplyAction="http://tempuri.org/IColorBarService/SelectXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/SelectXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectXml(Zalterix.Object.ChromaQA myChromaQa, int colorBarId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/SelectAllXml", ReplyAction="http://tempuri.org/IColorBarService/SelectAllXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/SelectAllXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectAllXml(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/SelectAll", ReplyAction="http://tempuri.org/IColorBarService/SelectAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/SelectAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorBar[] SelectAll(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/SelectAllLite", ReplyAction="http://tempuri.org/IColorBarService/SelectAllLiteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/SelectAllLiteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorBar[] SelectAllLite(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBarService/SelectAllLiteXml", ReplyAction="http://tempuri.org/IColorBarService/SelectAllLiteXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBarService/SelectAllLiteXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectAllLiteXml(Zalterix.Object.ChromaQA myChromaQa);
    }
}
