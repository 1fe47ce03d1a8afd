namespace Zalterix.Proxy.AniloxService
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    /// <summary>
    /// Contains all the operations in charge of manipulating the anilox lookup table
    /// </summary>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "AniloxService.IAniloxService")]
    internal interface IAniloxService
    {
        [OperationContractAttribute(
            Action = "http://tempuri.org/IAniloxService/SelectForUser",
            ReplyAction = "http://tempuri.org/IAniloxService/SelectForUserResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAniloxService/SelectForUserUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.AniloxLookupTable[] SelectForUser();

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAniloxService/Add",
            ReplyAction = "http://tempuri.org/IAniloxService/AddResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAniloxService/AddUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.ForbiddenAccessFault), Action = "http://tempuri.org/IAniloxService/AddForbiddenAccessFaultFault", Name = "ForbiddenAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.AniloxLookupTable Add(Zalterix.Object.AniloxLookupTable aniloxLookupTable);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAniloxService/Update",
            ReplyAction = "http://tempuri.org/IAniloxService/UpdateResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAniloxService/UpdateUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.ForbiddenAccessFault), Action = "http://tempuri.org/IAniloxService/UpdateForbiddenAccessFaultFault", Name = "ForbiddenAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.AniloxLookupTable Update(Zalterix.Object.AniloxLookupTable aniloxLookupTable);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAniloxService/Delete",
            ReplyAction = "http://tempuri.org/IAniloxService/DeleteResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAniloxService/DeleteUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.ForbiddenAccessFault), Action = "http://tempuri.org/IAniloxService/DeleteForbiddenAccessFaultFault", Name = "ForbiddenAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.AniloxLookupTable Delete(Zalterix.Object.AniloxLookupTable aniloxLookupTable);
    }
}
