namespace Zalterix.Proxy.ColorBookService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ColorBookService.IColorBookService")]
    internal interface IColorBookService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/AddToColorLibrary", ReplyAction="http://tempuri.org/IColorBookService/AddToColorLibraryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/AddToColorLibraryUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int AddToColorLibrary(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook, int colorLibraryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/LockedBy", ReplyAction="http://tempuri.org/IColorBookService/LockedByResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/LockedByUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string LockedBy(Zalterix.Object.ChromaQA myChromaQa, int colorBookId, Zalterix.Object.LockProperty options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/LockWhenAvailable", ReplyAction="http://tempuri.org/IColorBookService/LockWhenAvailableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/LockWhenAvailableUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        bool LockWhenAvailable(Zalterix.Object.ChromaQA myChromaQa, int colorBookId, int timeoutSecs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/Delete", ReplyAction="http://tempuri.org/IColorBookService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int colorBookId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/Select", ReplyAction="http://tempuri.org/IColorBookService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorBook Select(Zalterix.Object.ChromaQA myChromaQa, int colorBookId, bool toBook);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectXml", ReplyAction="http://tempuri.org/IColorBookService/SelectXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectXml(Zalterix.Object.ChromaQA myChromaQa, int colorBookId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectLite", ReplyAction="http://tempuri.org/IColorBookService/SelectLiteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectLiteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorBook SelectLite(Zalterix.Object.ChromaQA myChromaQa, int colorBookId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectLiteXml", ReplyAction="http://tempuri.org/IColorBookService/SelectLiteXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectLiteXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectLiteXml(Zalterix.Object.ChromaQA myChromaQa, int colorBookId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectAll", ReplyAction="http://tempuri.org/IColorBookService/SelectAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorBook[] SelectAll(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectColorantSets", ReplyAction="http://tempuri.org/IColorBookService/SelectColorantSetsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectColorantSetsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorBook[] SelectColorantSets(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectAllColors", ReplyAction="http://tempuri.org/IColorBookService/SelectAllColorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectAllColorsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.MainColor[] SelectAllColors(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectAllColorsAsCompressedXml", ReplyAction="http://tempuri.org/IColorBookService/SelectAllColorsAsCompressedXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectAllColorsAsCompressedXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectAllColorsAsCompressedXml(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectAllColorsAsCompressedDataSet", ReplyAction="http://tempuri.org/IColorBookService/SelectAllColorsAsCompressedDataSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectAllColorsAsCompressedDataSetUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        byte[] SelectAllColorsAsCompressedDataSet(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectAllXml", ReplyAction="http://tempuri.org/IColorBookService/SelectAllXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectAllXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectAllXml(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectByColorLibraryId", ReplyAction="http://tempuri.org/IColorBookService/SelectByColorLibraryIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectByColorLibraryIdUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ColorBook[] SelectByColorLibraryId(Zalterix.Object.ChromaQA myChromaQa, int colorLibraryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/SelectUtcClientLastModified", ReplyAction="http://tempuri.org/IColorBookService/SelectUtcClientLastModifiedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/SelectUtcClientLastModifiedUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectUtcClientLastModified(Zalterix.Object.ChromaQA myChromaQa, int colorBookId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/Update", ReplyAction="http://tempuri.org/IColorBookService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/UpdateXml", ReplyAction="http://tempuri.org/IColorBookService/UpdateXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/UpdateXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateXml(Zalterix.Object.ChromaQA myChromaQa, string cbDcprs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/UpdateColorBookXml", ReplyAction="http://tempuri.org/IColorBookService/UpdateColorBookXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/UpdateColorBookXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateColorBookXml(Zalterix.Object.ChromaQA myChromaQa, string cbDcprs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/UpdateName", ReplyAction="http://tempuri.org/IColorBookService/UpdateNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/UpdateNameUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateName(Zalterix.Object.ChromaQA myChromaQa, int colorBookId, string name, System.DateTime clientLastModified);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/RemoveColorBookColors", ReplyAction="http://tempuri.org/IColorBookService/RemoveColorBookColorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/RemoveColorBookColorsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void RemoveColorBookColors(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/UpdateColorsBatch", ReplyAction="http://tempuri.org/IColorBookService/UpdateColorsBatchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/UpdateColorsBatchUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateColorsBatch(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/UpdateEmptyBook", ReplyAction="http://tempuri.org/IColorBookService/UpdateEmptyBookResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/UpdateEmptyBookUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateEmptyBook(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ColorBook myColorBook);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IColorBookService/AddColors", ReplyAction="http://tempuri.org/IColorBookService/AddColorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IColorBookService/AddColorsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void AddColors(Zalterix.Object.ChromaQA myChromaQa, string compressedXml);
    }
}
