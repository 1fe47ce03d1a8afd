namespace Zalterix.Proxy.OpenColorService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OpenColorService.IOpenColorService")]
    internal interface IOpenColorService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOpenColorService/AddConfig", ReplyAction="http://tempuri.org/IOpenColorService/AddConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IOpenColorService/AddConfigUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.OpenColorServerConfig AddConfig(Zalterix.Object.OpenColorServerConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOpenColorService/DeleteConfigs", ReplyAction="http://tempuri.org/IOpenColorService/DeleteConfigsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IOpenColorService/DeleteConfigsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteConfigs(int[] configIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOpenColorService/UpdateConfig", ReplyAction="http://tempuri.org/IOpenColorService/UpdateConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IOpenColorService/UpdateConfigUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.OpenColorServerConfig UpdateConfig(Zalterix.Object.OpenColorServerConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOpenColorService/GetAll", ReplyAction="http://tempuri.org/IOpenColorService/GetAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IOpenColorService/GetAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.OpenColorServerConfig[] GetAll();
    }
}
