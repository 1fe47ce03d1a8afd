namespace Zalterix.Proxy.UserService
{
    using Zalterix.Object;
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UserService.IUserService")]
    internal interface IUserService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/AddUserInteraction", ReplyAction="http://tempuri.org/IUserService/AddUserInteractionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/AddUserInteractionUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void AddUserInteraction(Zalterix.Object.UserInteraction userInteraction);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Add", ReplyAction="http://tempuri.org/IUserService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.User myUser);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/AddGenUser", ReplyAction="http://tempuri.org/IUserService/AddGenUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/AddGenUserUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.User AddGenUser(Zalterix.Object.ChromaQA myChromaQa, string userName, string password, int userType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Authenticate", ReplyAction="http://tempuri.org/IUserService/AuthenticateResponse")]
        Zalterix.Object.User Authenticate(Zalterix.Object.ChromaQA myChromaQa, string userName, string password, string macAddress);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/GetUser", ReplyAction="http://tempuri.org/IUserService/GetUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/GetUserUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.User GetUser(Zalterix.Object.ChromaQA myChromaQa, string username, string password, bool getZalterix, bool showPassword);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Delete", ReplyAction="http://tempuri.org/IUserService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/ForceLogout", ReplyAction="http://tempuri.org/IUserService/ForceLogoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/ForceLogoutUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int ForceLogout(Zalterix.Object.ChromaQA myChromaQa, int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SelectUserIdFromLoginCredentials", ReplyAction="http://tempuri.org/IUserService/SelectUserIdFromLoginCredentialsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/SelectUserIdFromLoginCredentialsUnauthorizedAccessFaultF" +
            "ault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int SelectUserIdFromLoginCredentials(Zalterix.Object.ChromaQA myChromaQa, string userName, string password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Logout", ReplyAction="http://tempuri.org/IUserService/LogoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/LogoutUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Logout(Zalterix.Object.ChromaQA myChromaQa, int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Online", ReplyAction="http://tempuri.org/IUserService/OnlineResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/OnlineUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Online(Zalterix.Object.ChromaQA myChromaQa);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/OnlineStatus", ReplyAction="http://tempuri.org/IUserService/OnlineStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/OnlineStatusUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.ChromaQAProperty OnlineStatus(Zalterix.Object.ChromaQA myChromaQa, int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/ResetAdminPassword", ReplyAction="http://tempuri.org/IUserService/ResetAdminPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/ResetAdminPasswordUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void ResetAdminPassword(Zalterix.Object.ChromaQA myChromaQa, int accountId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/ResetPassword", ReplyAction="http://tempuri.org/IUserService/ResetPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/ResetPasswordUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void ResetPassword(Zalterix.Object.ChromaQA myChromaQa, int userId, string password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Select", ReplyAction="http://tempuri.org/IUserService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.User Select(Zalterix.Object.ChromaQA myChromaQa, int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SelectAll", ReplyAction="http://tempuri.org/IUserService/SelectAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/SelectAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.User[] SelectAll(Zalterix.Object.ChromaQA myChromaQa);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SelectAllByUserType", ReplyAction="http://tempuri.org/IUserService/SelectAllByUserTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/SelectAllByUserTypeUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.User[] SelectAllByUserType(Zalterix.Object.ChromaQA myChromaQa, int userType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Update", ReplyAction="http://tempuri.org/IUserService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IUserService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.User myUser);
    }
}
