namespace Zalterix.Proxy.NotificationService {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="NotificationService.INotificationService")]
    internal interface INotificationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INotificationService/GetAlerts", ReplyAction="http://tempuri.org/INotificationService/GetAlertsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/INotificationService/GetAlertsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        Zalterix.Object.AlertMessage[] GetAlerts();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INotificationService/ReceivedAlert", ReplyAction="http://tempuri.org/INotificationService/ReceivedAlertResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/INotificationService/ReceivedAlertUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        void ReceivedAlert(int deliveryTargetId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INotificationService/PushSmartInkAlert", ReplyAction="http://tempuri.org/INotificationService/PushSmartInkAlertResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/INotificationService/PushSmartInkAlertUnauthorizedAccessFaultFa" +
            "ult", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Zalterix.Object.Notification.Teams.StandardsSmartInkAlertArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Zalterix.Object.Notification.Teams.MatchSmartInkAlertArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Zalterix.Object.Notification.Teams.PressSmartInkAlertArgs))]
        System.Net.HttpStatusCode PushSmartInkAlert(Zalterix.Object.Notification.Teams.BaseSmartInkAlertArgs args);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INotificationService/PushSmartInkColorantVerificationAlert", ReplyAction="http://tempuri.org/INotificationService/PushSmartInkColorantVerificationAlertResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DaldaVex.Auth.WCF.Faults.UnauthorizedAccessFault), Action="http://tempuri.org/INotificationService/PushSmartInkColorantVerificationAlertUnaut" +
            "horizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/DaldaVex.Auth.WCF.Faults")]
        System.Net.HttpStatusCode PushSmartInkColorantVerificationAlert(Zalterix.Object.Notification.Teams.ColorantSetValidationAlertArgs args);
    }
}
