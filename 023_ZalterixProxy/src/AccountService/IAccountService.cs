namespace Zalterix.Proxy.AccountService
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    /// <summary>
    /// Contains all the operations in charge of manipulating the Account table
    /// </summary>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "AccountService.IAccountService")]
    internal interface IAccountService
    {
        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/Add",
            ReplyAction = "http://tempuri.org/IAccountService/AddResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/AddUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Account myAccount);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/Delete",
            ReplyAction = "http://tempuri.org/IAccountService/DeleteResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/DeleteUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int accountId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/Update",
            ReplyAction = "http://tempuri.org/IAccountService/UpdateResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/UpdateUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Account myAccount);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/Select",
            ReplyAction = "http://tempuri.org/IAccountService/SelectResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.Account Select(Zalterix.Object.ChromaQA myChromaQa, int accountId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectAll",
            ReplyAction = "http://tempuri.org/IAccountService/SelectAllResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectAllUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.Account[] SelectAll(Zalterix.Object.ChromaQA myChromaQa);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectAdminSettings",
            ReplyAction = "http://tempuri.org/IAccountService/SelectAdminSettingsResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectAdminSettingsUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.AdminSettings SelectAdminSettings(Zalterix.Object.ChromaQA myChromaQa);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/Verify",
            ReplyAction = "http://tempuri.org/IAccountService/VerifyResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/VerifyUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Verify(Zalterix.Object.ChromaQA myChromaQa, string accountGuid);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/DeleteDeviceCalibration",
            ReplyAction = "http://tempuri.org/IAccountService/DeleteDeviceCalibrationResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/DeleteDeviceCalibrationUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteDeviceCalibration(Zalterix.Object.ChromaQA myChromaQa, string serialNumber);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/DeleteDeviceCalibrationById",
            ReplyAction = "http://tempuri.org/IAccountService/DeleteDeviceCalibrationByIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/DeleteDeviceCalibrationByIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeleteDeviceCalibrationById(Zalterix.Object.ChromaQA myChromaQa, int id);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SaveDeviceCalibration",
            ReplyAction = "http://tempuri.org/IAccountService/SaveDeviceCalibrationResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SaveDeviceCalibrationUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void SaveDeviceCalibration(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeviceCalibration deviceCalibration);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectDeviceCalibration",
            ReplyAction = "http://tempuri.org/IAccountService/SelectDeviceCalibrationResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectDeviceCalibrationUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.DeviceCalibration SelectDeviceCalibration(Zalterix.Object.ChromaQA myChromaQa, string serialNum);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SaveSpectroCheck",
            ReplyAction = "http://tempuri.org/IAccountService/SaveSpectroCheckResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SaveSpectroCheckUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int SaveSpectroCheck(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.DeviceCalibration deviceCalibration);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectAllSpectroCheck",
            ReplyAction = "http://tempuri.org/IAccountService/SelectAllSpectroCheckResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectAllSpectroCheckUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.DeviceCalibration[] SelectAllSpectroCheck(Zalterix.Object.ChromaQA myChromaQa);
        
        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/GetAccountActivation",
            ReplyAction = "http://tempuri.org/IAccountService/GetAccountActivationResponse")]
        Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivation(string machineToken, string productKey, string databaseId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/GetAccountActivationByDbId",
            ReplyAction = "http://tempuri.org/IAccountService/GetAccountActivationByDbIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/GetAccountActivationByDbIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivationByDbId(string dbId, string machineToken);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/GetAccountActivationByProdId",
            ReplyAction = "http://tempuri.org/IAccountService/GetAccountActivationByProdIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/GetAccountActivationByProdIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivationByProdId(string machineToken, string productKey, int productId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/RecordAccountActivationActivity",
            ReplyAction = "http://tempuri.org/IAccountService/RecordAccountActivationActivityResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/RecordAccountActivationActivityUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void RecordAccountActivationActivity(Zalterix.ProductRegistration.Data.ProductAccountInfo pai);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/GetAccountActivationByDbIdProdId",
            ReplyAction = "http://tempuri.org/IAccountService/GetAccountActivationByDbIdProdIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/GetAccountActivationByDbIdProdIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivationByDbIdProdId(string dbId, string machineToken, int productId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/AccountActivitySelectLastCountByProdKey",
            ReplyAction = "http://tempuri.org/IAccountService/AccountActivitySelectLastCountByProdKeyResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/AccountActivitySelectLastCountByProdKeyUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.AccountActivity[] AccountActivitySelectLastCountByProdKey(string productKey, int count);
        
        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/ActivateMachine",
            ReplyAction = "http://tempuri.org/IAccountService/ActivateMachineResponse")]
        Zalterix.ProductRegistration.Data.ProductAccountInfo ActivateMachine(string machineToken, string computerName, string computerDomainName, string productKey);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/ActivateMachineProdId",
            ReplyAction = "http://tempuri.org/IAccountService/ActivateMachineProdIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/ActivateMachineProdIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccountInfo ActivateMachineProdId(string machineToken, string computerName, string computerDomainName, string productKey, int productId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SaveAccountActivation",
            ReplyAction = "http://tempuri.org/IAccountService/SaveAccountActivationResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SaveAccountActivationUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int SaveAccountActivation(Zalterix.ProductRegistration.Data.ProductAccountInfo pai);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/DeactivateMachine",
            ReplyAction = "http://tempuri.org/IAccountService/DeactivateMachineResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/DeactivateMachineUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccountInfo DeactivateMachine(string machineToken, string productKey);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/DeactivateMachineByProdKey",
            ReplyAction = "http://tempuri.org/IAccountService/DeactivateMachineByProdKeyResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/DeactivateMachineByProdKeyUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccountInfo DeactivateMachineByProdKey(string machineToken, string productKey, int prodId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectProductAccountByDbId",
            ReplyAction = "http://tempuri.org/IAccountService/SelectProductAccountByDbIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectProductAccountByDbIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccount SelectProductAccountByDbId(string dbId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectProductAccountByProdKey",
            ReplyAction = "http://tempuri.org/IAccountService/SelectProductAccountByProdKeyResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectProductAccountByProdKeyUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccount SelectProductAccountByProdKey(string productKey);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectAllProductAccountByDbId",
            ReplyAction = "http://tempuri.org/IAccountService/SelectAllProductAccountByDbIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectAllProductAccountByDbIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccount[] SelectAllProductAccountByDbId(string dbId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectFilterByProductId",
            ReplyAction = "http://tempuri.org/IAccountService/SelectFilterByProductIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectFilterByProductIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.ProductRegistration.Data.ProductAccount[] SelectFilterByProductId(int prodId, string search);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/AddScriptRunStatus",
            ReplyAction = "http://tempuri.org/IAccountService/AddScriptRunStatusResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/AddScriptRunStatusUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void AddScriptRunStatus(string step, string note);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectPantoneLiveLicenseAll",
            ReplyAction = "http://tempuri.org/IAccountService/SelectPantoneLiveLicenseAllResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectPantoneLiveLicenseAllUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.PantoneLiveLicense[] SelectPantoneLiveLicenseAll();

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectPantoneLiveLicenseById",
            ReplyAction = "http://tempuri.org/IAccountService/SelectPantoneLiveLicenseByIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectPantoneLiveLicenseByIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.PantoneLiveLicense SelectPantoneLiveLicenseById(int id);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SelectPantoneLiveLicenseByUserId",
            ReplyAction = "http://tempuri.org/IAccountService/SelectPantoneLiveLicenseByUserIdResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SelectPantoneLiveLicenseByUserIdUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.PantoneLiveLicense SelectPantoneLiveLicenseByUserId(int userId);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/SavePantoneLiveLicense",
            ReplyAction = "http://tempuri.org/IAccountService/SavePantoneLiveLicenseResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/SavePantoneLiveLicenseUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int SavePantoneLiveLicense(Zalterix.Object.PantoneLiveLicense pantoneLiveLicense);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/DeletePantoneLiveLicense",
            ReplyAction = "http://tempuri.org/IAccountService/DeletePantoneLiveLicenseResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/DeletePantoneLiveLicenseUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeletePantoneLiveLicense(int id);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/ActivateAutoAgent",
            ReplyAction = "http://tempuri.org/IAccountService/ActivateAutoAgentResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/ActivateAutoAgentUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        string ActivateAutoAgent(Zalterix.Object.ChromaQA myChromaQa, string machineToken, string machineName);

        [OperationContractAttribute(
            Action = "http://tempuri.org/IAccountService/DeactivateAutoAgent",
            ReplyAction = "http://tempuri.org/IAccountService/DeactivateAutoAgentResponse")]
        [FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action = "http://tempuri.org/IAccountService/DeactivateAutoAgentUnauthorizedAccessFaultFault", Name = "UnauthorizedAccessFault", Namespace = "http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void DeactivateAutoAgent(Zalterix.Object.ChromaQA myChromaQa, string machineToken);
    }
}
