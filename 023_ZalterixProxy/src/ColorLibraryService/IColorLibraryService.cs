#pragma warning disable 1591

namespace Zalterix.Proxy.ColorLibraryService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ColorLibraryService.IColorLibraryService")]
    internal interface IColorLibraryService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/Add", ReplyAction="http://tempuri.org/IColorLibraryService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorLibrary myColorLibrary);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/Delete", ReplyAction="http://tempuri.org/IColorLibraryService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int colorLibraryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/LockedBy", ReplyAction="http://tempuri.org/IColorLibraryService/LockedByResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/LockedByUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string LockedBy(Zalterix.Object.ChromaQA myChromaQa, int colorLibraryId, Zalterix.Object.LockProperty options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/Select", ReplyAction="http://tempuri.org/IColorLibraryService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorLibrary Select(Zalterix.Object.ChromaQA myChromaQa, int colorLibraryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/SelectPantoneLiveLib", ReplyAction="http://tempuri.org/IColorLibraryService/SelectPantoneLiveLibResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/SelectPantoneLiveLibUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorLibrary SelectPantoneLiveLib(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/SelectAll", ReplyAction="http://tempuri.org/IColorLibraryService/SelectAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/SelectAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorLibrary[] SelectAll(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/SelectAllXml", ReplyAction="http://tempuri.org/IColorLibraryService/SelectAllXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/SelectAllXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectAllXml(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/SelectAllTobooks", ReplyAction="http://tempuri.org/IColorLibraryService/SelectAllTobooksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/SelectAllTobooksUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorLibrary[] SelectAllTobooks(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/SelectAllTobooksXml", ReplyAction="http://tempuri.org/IColorLibraryService/SelectAllTobooksXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/SelectAllTobooksXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectAllTobooksXml(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorLibraryService/Update", ReplyAction="http://tempuri.org/IColorLibraryService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorLibraryService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorLibrary myColorLibrary);
    }
}

#pragma warning restore 1591
