namespace Zalterix.Proxy.QueryService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="QueryService.IQueryService")]
    internal interface IQueryService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/AddJobPatchRefs", ReplyAction="http://tempuri.org/IQueryService/AddJobPatchRefsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/AddJobPatchRefsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void AddJobPatchRefs(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobPatchRef[] jprs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/AddSpotJobRefs", ReplyAction="http://tempuri.org/IQueryService/AddSpotJobRefsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/AddSpotJobRefsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void AddSpotJobRefs(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobSpotReference[] spotRefs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/AddJobScanPatchs", ReplyAction="http://tempuri.org/IQueryService/AddJobScanPatchsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/AddJobScanPatchsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void AddJobScanPatchs(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobScanPatch[][] jsps);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/AddQuery", ReplyAction="http://tempuri.org/IQueryService/AddQueryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/AddQueryUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int AddQuery(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Query query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/DeleteQuery", ReplyAction="http://tempuri.org/IQueryService/DeleteQueryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/DeleteQueryUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteQuery(Zalterix.Object.ChromaQA myChromaQa, int id, bool deleteAll);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetUsersForQuery", ReplyAction="http://tempuri.org/IQueryService/GetUsersForQueryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/GetUsersForQueryUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.QueryFieldId[] GetUsersForQuery();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/RunQuery", ReplyAction="http://tempuri.org/IQueryService/RunQueryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/RunQueryUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.QueryOutput RunQuery(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Query query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/RunQueryXml", ReplyAction="http://tempuri.org/IQueryService/RunQueryXmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/RunQueryXmlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.CompressedQueryOutput RunQueryXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Query query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/SelectQuery", ReplyAction="http://tempuri.org/IQueryService/SelectQueryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/SelectQueryUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.Query SelectQuery(Zalterix.Object.ChromaQA myChromaQa, int id, bool getAll);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/SelectQueryAll", ReplyAction="http://tempuri.org/IQueryService/SelectQueryAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/SelectQueryAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.Query[] SelectQueryAll(Zalterix.Object.ChromaQA myChromaQa, bool getAll);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/SelectQueryBatches", ReplyAction="http://tempuri.org/IQueryService/SelectQueryBatchesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/SelectQueryBatchesUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.QueryBatchResults SelectQueryBatches(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.QueryBatchParams qbp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/SelectQueryNames", ReplyAction="http://tempuri.org/IQueryService/SelectQueryNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/SelectQueryNamesUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        System.Data.DataTable SelectQueryNames(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/UpdateQuery", ReplyAction="http://tempuri.org/IQueryService/UpdateQueryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/UpdateQueryUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateQuery(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Query query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetJobCustomFieldTableSql", ReplyAction="http://tempuri.org/IQueryService/GetJobCustomFieldTableSqlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/GetJobCustomFieldTableSqlUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string GetJobCustomFieldTableSql(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/DeleteAllScanPatches", ReplyAction="http://tempuri.org/IQueryService/DeleteAllScanPatchesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/DeleteAllScanPatchesUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteAllScanPatches(Zalterix.Object.ChromaQA myChromaQa, int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/AddJobScanPatches", ReplyAction="http://tempuri.org/IQueryService/AddJobScanPatchesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/AddJobScanPatchesUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void AddJobScanPatches(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobScanPatch[] scanPatches);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/AddSpotJobSamples", ReplyAction="http://tempuri.org/IQueryService/AddSpotJobSamplesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/AddSpotJobSamplesUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void AddSpotJobSamples(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobSpotSample[] samples);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/DeleteAllSpotSamples", ReplyAction="http://tempuri.org/IQueryService/DeleteAllSpotSamplesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IQueryService/DeleteAllSpotSamplesUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteAllSpotSamples(Zalterix.Object.ChromaQA myChromaQa, int jobId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ToleranceType", Namespace="http://schemas.datacontract.org/2004/07/PelvaNix")]
    internal enum ToleranceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NONE = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CM = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CY = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MY = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BAL = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PAP = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        C = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        M = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Y = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        K = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P5 = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P6 = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P7 = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P8 = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S1 = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S2 = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S3 = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S4 = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S5 = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S6 = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S7 = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S8 = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HC_CMY = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HC_K = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HR_CMY = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HR_K = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SC_CMY = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SC_K = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        G7_CMY = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        G7_K = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MAX_SPOT = 20,
    }
}
