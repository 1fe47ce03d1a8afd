namespace Zalterix.Proxy.WebAnalyticsUserService {
    using Zalterix.Object;
    using System;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class WebAnalyticsUserServiceClient : System.ServiceModel.ClientBase<IWebAnalyticsUserService>, IWebAnalyticsUserService {
        
        public WebAnalyticsUserServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.WebAnalyticsUser myUser) {
            return base.Channel.Add(myChromaQa, myUser);
        }
        
        public Zalterix.Object.WebAnalyticsUser AddGenUser(Zalterix.Object.ChromaQA myChromaQa, string userName, string password, int userType) {
            return base.Channel.AddGenUser(myChromaQa, userName, password, userType);
        }
        
        public Zalterix.Object.WebAnalyticsUser GetUser(Zalterix.Object.ChromaQA myChromaQa, string username, string password, bool showPassword) {
            return base.Channel.GetUser(myChromaQa, username, password, showPassword);
        }
        
        public void Online(Zalterix.Object.ChromaQA myChromaQa) {
            base.Channel.Online(myChromaQa);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int userId) {
            base.Channel.Delete(myChromaQa, userId);
        }
        
        public int SelectUserIdFromLoginCredentials(Zalterix.Object.ChromaQA myChromaQa, string userName, string password) {
            return base.Channel.SelectUserIdFromLoginCredentials(myChromaQa, userName, password);
        }
        
        public void ResetPassword(Zalterix.Object.ChromaQA myChromaQa, int userId, string password) {
            base.Channel.ResetPassword(myChromaQa, userId, password);
        }
        
        public Zalterix.Object.WebAnalyticsUser Select(Zalterix.Object.ChromaQA myChromaQa, int userId) {
            return base.Channel.Select(myChromaQa, userId);
        }
        
        public Zalterix.Object.WebAnalyticsUser[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
        
        public Zalterix.Object.WebAnalyticsUser[] SelectAllByUserType(Zalterix.Object.ChromaQA myChromaQa, int userType) {
            return base.Channel.SelectAllByUserType(myChromaQa, userType);
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.WebAnalyticsUser myUser) {
            base.Channel.Update(myChromaQa, myUser);
        }
    }
}
