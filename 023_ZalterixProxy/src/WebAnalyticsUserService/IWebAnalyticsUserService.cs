namespace Zalterix.Proxy.WebAnalyticsUserService
{
    using Zalterix.Object;
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebAnalyticsUserService.IWebAnalyticsUserService")]
    internal interface IWebAnalyticsUserService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/Add", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/AddUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.WebAnalyticsUser myUser);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/AddGenUser", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/AddGenUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/AddGenUserUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.WebAnalyticsUser AddGenUser(Zalterix.Object.ChromaQA myChromaQa, string userName, string password, int userType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/GetUser", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/GetUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/GetUserUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.WebAnalyticsUser GetUser(Zalterix.Object.ChromaQA myChromaQa, string username, string password, bool showPassword);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/Online", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/OnlineResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/OnlineUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Online(Zalterix.Object.ChromaQA myChromaQa);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/Delete", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/DeleteUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Delete(Zalterix.Object.ChromaQA myChromaQa, int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/SelectUserIdFromLoginCredentials", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/SelectUserIdFromLoginCredentialsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/SelectUserIdFromLoginCredentialsUnauthor" +
            "izedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        int SelectUserIdFromLoginCredentials(Zalterix.Object.ChromaQA myChromaQa, string userName, string password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/ResetPassword", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/ResetPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/ResetPasswordUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void ResetPassword(Zalterix.Object.ChromaQA myChromaQa, int userId, string password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/Select", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/SelectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/SelectUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.WebAnalyticsUser Select(Zalterix.Object.ChromaQA myChromaQa, int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/SelectAll", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/SelectAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/SelectAllUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.WebAnalyticsUser[] SelectAll(Zalterix.Object.ChromaQA myChromaQa);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/SelectAllByUserType", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/SelectAllByUserTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/SelectAllByUserTypeUnauthorizedAccessFaultFa" +
            "ult", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.WebAnalyticsUser[] SelectAllByUserType(Zalterix.Object.ChromaQA myChromaQa, int userType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebAnalyticsUserService/Update", ReplyAction="http://tempuri.org/IWebAnalyticsUserService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/IWebAnalyticsUserService/UpdateUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.WebAnalyticsUser myUser);
    }
}
