namespace Zalterix.Proxy.JobService {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="JobService.IJobService")]
    internal interface IJobService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/Add", ReplyAction="http://tempuri.org/IJobService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Job myJob);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/Delete", ReplyAction="http://tempuri.org/IJobService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/Select", ReplyAction="http://tempuri.org/IJobService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.Job Select(Zalterix.Object.ChromaQA myChromaQa, int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/SelectXml", ReplyAction="http://tempuri.org/IJobService/SelectXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/SelectXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectXml(Zalterix.Object.ChromaQA myChromaQa, int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/SelectCompressedDataSet", ReplyAction="http://tempuri.org/IJobService/SelectCompressedDataSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/SelectCompressedDataSetUnauthorizedAccessFaultFaul" +
            "t", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        byte[] SelectCompressedDataSet(Zalterix.Object.ChromaQA myChromaQa, int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/SelectByBatch", ReplyAction="http://tempuri.org/IJobService/SelectByBatchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/SelectByBatchUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.JobBatchResults SelectByBatch(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobBatchParams jbp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/SelectByBatchAsCompressedDataSet", ReplyAction="http://tempuri.org/IJobService/SelectByBatchAsCompressedDataSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/SelectByBatchAsCompressedDataSetUnauthorizedAcce" +
            "ssFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        byte[] SelectByBatchAsCompressedDataSet(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobBatchParams jbp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/SelectByBatchXml", ReplyAction="http://tempuri.org/IJobService/SelectByBatchXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/SelectByBatchXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string SelectByBatchXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobBatchParams jbp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/SelectAllJobIdNameList", ReplyAction="http://tempuri.org/IJobService/SelectAllJobIdNameListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/SelectAllJobIdNameListUnauthorizedAccessFaultFau" +
            "lt", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        System.Data.DataTable SelectAllJobIdNameList(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/Update", ReplyAction="http://tempuri.org/IJobService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Job myJob);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/UpdateJobXml", ReplyAction="http://tempuri.org/IJobService/UpdateJobXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/UpdateJobXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateJobXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Job myJob);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/Lock", ReplyAction="http://tempuri.org/IJobService/LockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/LockUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Lock(Zalterix.Object.ChromaQA myChromaQa, int jobId, Zalterix.Object.LockProperty options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/LockedBy", ReplyAction="http://tempuri.org/IJobService/LockedByResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/LockedByUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string LockedBy(Zalterix.Object.ChromaQA myChromaQa, int jobId, Zalterix.Object.LockProperty options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/AddMeasurementSetXml", ReplyAction="http://tempuri.org/IJobService/AddMeasurementSetXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/AddMeasurementSetXmlUnauthorizedAccessFaultF" +
            "ault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int AddMeasurementSetXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.MeasurementSet measurementSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/UpdateMeasurementSetXml", ReplyAction="http://tempuri.org/IJobService/UpdateMeasurementSetXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/UpdateMeasurementSetXmlUnauthorizedAccessFa" +
            "ultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateMeasurementSetXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.MeasurementSet measurementSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/DeleteMeasurementSetXml", ReplyAction="http://tempuri.org/IJobService/DeleteMeasurementSetXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/DeleteMeasurementSetXmlUnauthorizedAccessFau" +
            "ltFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteMeasurementSetXml(Zalterix.Object.ChromaQA myChromaQa, int measurementSetId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/SelectMeasurementFromXml", ReplyAction="http://tempuri.org/IJobService/SelectMeasurementFromXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/SelectMeasurementFromXmlUnauthorizedAccessF" +
            "aultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.MeasurementSet SelectMeasurementFromXml(Zalterix.Object.ChromaQA myChromaQa, int measurementId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/SelectAllMeasurementFromXml", ReplyAction="http://tempuri.org/IJobService/SelectAllMeasurementFromXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/SelectAllMeasurementFromXmlUnauthorizedAccess" +
            "FaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.MeasurementSet[] SelectAllMeasurementFromXml(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/AddXml", ReplyAction="http://tempuri.org/IJobService/AddXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/AddXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int AddXml(Zalterix.Object.ChromaQA myChromaQa, string jobCompressedXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJobService/UpdateXml", ReplyAction="http://tempuri.org/IJobService/UpdateXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IJobService/UpdateXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateXml(Zalterix.Object.ChromaQA myChromaQa, string jobCompressedXml);
    }
}
