#pragma warning disable 1591

namespace Zalterix.Proxy.FieldTypeService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FieldTypeService.IFieldTypeService")]
    internal interface IFieldTypeService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/Update", ReplyAction="http://tempuri.org/IFieldTypeService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.FieldType myCustomJobField);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/UpdatePositions", ReplyAction="http://tempuri.org/IFieldTypeService/UpdatePositionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/UpdatePositionsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdatePositions(Zalterix.Object.ChromaQA myChromaQa, string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/Add", ReplyAction="http://tempuri.org/IFieldTypeService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.FieldType myCustomJobField);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/Delete", ReplyAction="http://tempuri.org/IFieldTypeService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int customJobFieldId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/SelectAll", ReplyAction="http://tempuri.org/IFieldTypeService/SelectAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/SelectAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.FieldType[] SelectAll(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/SelectAllColorFields", ReplyAction="http://tempuri.org/IFieldTypeService/SelectAllColorFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/SelectAllColorFieldsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.FieldType[] SelectAllColorFields(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/Select", ReplyAction="http://tempuri.org/IFieldTypeService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.FieldType Select(Zalterix.Object.ChromaQA myChromaQa, int customJobFieldId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/SelectJobCustomFieldData", ReplyAction="http://tempuri.org/IFieldTypeService/SelectJobCustomFieldDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/SelectJobCustomFieldDataUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.JobCustomFieldData SelectJobCustomFieldData(Zalterix.Object.ChromaQA myChromaQa, bool getValues, int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/AddJobCustomFieldMap", ReplyAction="http://tempuri.org/IFieldTypeService/AddJobCustomFieldMapResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/AddJobCustomFieldMapUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int AddJobCustomFieldMap(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobCustomFieldMap jcfm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/UpdateJobCustomFieldMap", ReplyAction="http://tempuri.org/IFieldTypeService/UpdateJobCustomFieldMapResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/UpdateJobCustomFieldMapUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateJobCustomFieldMap(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobCustomFieldMap jcfm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/AddJobCustomFieldValue", ReplyAction="http://tempuri.org/IFieldTypeService/AddJobCustomFieldValueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/AddJobCustomFieldValueUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int AddJobCustomFieldValue(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobCustomFieldValue jcfv);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/UpdateJobCustomFieldValue", ReplyAction="http://tempuri.org/IFieldTypeService/UpdateJobCustomFieldValueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/UpdateJobCustomFieldValueUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateJobCustomFieldValue(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobCustomFieldValue jcfv);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldTypeService/DeleteJobCustomFieldJob", ReplyAction="http://tempuri.org/IFieldTypeService/DeleteJobCustomFieldJobResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldTypeService/DeleteJobCustomFieldJobUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteJobCustomFieldJob(Zalterix.Object.ChromaQA myChromaQa, int jobId);
    }
    
}

#pragma warning restore 1591
