namespace Zalterix.Proxy.NotificationService {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class NotificationServiceClient : System.ServiceModel.ClientBase<INotificationService>, INotificationService {
        
        public NotificationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Zalterix.Object.AlertMessage[] GetAlerts() {
            return base.Channel.GetAlerts();
        }
        
        public void ReceivedAlert(int deliveryTargetId) {
            base.Channel.ReceivedAlert(deliveryTargetId);
        }
        
        public System.Net.HttpStatusCode PushSmartInkAlert(Zalterix.Object.Notification.Teams.BaseSmartInkAlertArgs args) {
            return base.Channel.PushSmartInkAlert(args);
        }
        
        public System.Net.HttpStatusCode PushSmartInkColorantVerificationAlert(Zalterix.Object.Notification.Teams.ColorantSetValidationAlertArgs args) {
            return base.Channel.PushSmartInkColorantVerificationAlert(args);
        }
    }
}
