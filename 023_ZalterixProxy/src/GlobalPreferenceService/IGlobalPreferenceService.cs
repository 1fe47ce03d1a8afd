#pragma warning disable 1591

namespace Zalterix.Proxy.GlobalPreferenceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GlobalPreferenceService.IGlobalPreferenceService")]
    internal interface IGlobalPreferenceService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/Update", ReplyAction="http://tempuri.org/IGlobalPreferenceService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.GlobalPreference myGlobalPreference);
        

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/UpdateAccountPreferences", ReplyAction="http://tempuri.org/IGlobalPreferenceService/UpdateAccountPreferencesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/UpdateAccountPreferencesUnauthorizedAccessFa" +
            "ultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateAccountPreferences(Zalterix.Object.ChromaQA myChromaQa, string accountPreferences);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/Select", ReplyAction="http://tempuri.org/IGlobalPreferenceService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.GlobalPreference Select(Zalterix.Object.ChromaQA myChromaQa);
        

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/SelectDefault", ReplyAction="http://tempuri.org/IGlobalPreferenceService/SelectDefaultResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/SelectDefaultUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.GlobalPreference SelectDefault(Zalterix.Object.ChromaQA myChromaQa);
        

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/UpdateProcessDeltaEFormula", ReplyAction="http://tempuri.org/IGlobalPreferenceService/UpdateProcessDeltaEFormulaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/UpdateProcessDeltaEFormulaUnauthorizedA" +
            "ccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateProcessDeltaEFormula(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeltaEFormulaInfo myDeltEFormulaInfo);
        

        //  Update the Spot Delta E setting.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/UpdateSpotDeltaEFormula", ReplyAction="http://tempuri.org/IGlobalPreferenceService/UpdateSpotDeltaEFormulaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/UpdateSpotDeltaEFormulaUnauthorizedAc" +
            "cessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateSpotDeltaEFormula(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeltaEFormulaInfo myDeltEFormulaInfo);
        

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/UpdateG7DeltaEFormula", ReplyAction="http://tempuri.org/IGlobalPreferenceService/UpdateG7DeltaEFormulaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/UpdateG7DeltaEFormulaUnauthorizedAc" +
            "cessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void UpdateG7DeltaEFormula(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeltaEFormulaInfo myDeltEFormulaInfo);
        

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/SelectProcessDeltaEFormula", ReplyAction="http://tempuri.org/IGlobalPreferenceService/SelectProcessDeltaEFormulaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/SelectProcessDeltaEFormulaUnauthori" +
            "zedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.DeltaEFormulaInfo SelectProcessDeltaEFormula(Zalterix.Object.ChromaQA myChromaQa);
        

        //  Select the Spot Delta E setting.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/SelectSpotDeltaEFormula", ReplyAction="http://tempuri.org/IGlobalPreferenceService/SelectSpotDeltaEFormulaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/SelectSpotDeltaEFormulaUnauthorize" +
            "dAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.DeltaEFormulaInfo SelectSpotDeltaEFormula(Zalterix.Object.ChromaQA myChromaQa);
        

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalPreferenceService/SelectG7DeltaEFormula", ReplyAction="http://tempuri.org/IGlobalPreferenceService/SelectG7DeltaEFormulaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IGlobalPreferenceService/SelectG7DeltaEFormulaUnauthorizedA" +
            "ccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.DeltaEFormulaInfo SelectG7DeltaEFormula(Zalterix.Object.ChromaQA myChromaQa);
    }
}

#pragma warning restore 1591
