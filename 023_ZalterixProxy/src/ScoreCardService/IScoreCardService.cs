namespace Zalterix.Proxy.ScoreCardService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ScoreCardService.IScoreCardService")]
    internal interface IScoreCardService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScoreCardService/Update", ReplyAction="http://tempuri.org/IScoreCardService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IScoreCardService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ScoreCard myScoreCard);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScoreCardService/Add", ReplyAction="http://tempuri.org/IScoreCardService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IScoreCardService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ScoreCard myScoreCard);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScoreCardService/Delete", ReplyAction="http://tempuri.org/IScoreCardService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IScoreCardService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int scoreCardId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScoreCardService/SelectAll", ReplyAction="http://tempuri.org/IScoreCardService/SelectAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IScoreCardService/SelectAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ScoreCard[] SelectAll(Zalterix.Object.ChromaQA myChromaQa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScoreCardService/Select", ReplyAction="http://tempuri.org/IScoreCardService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IScoreCardService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ScoreCard Select(Zalterix.Object.ChromaQA myChromaQa, int scoreCardId);
    }
}
