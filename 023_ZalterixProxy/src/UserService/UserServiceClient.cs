namespace Zalterix.Proxy.UserService {
    using Zalterix.Object;
    using System;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class UserServiceClient : System.ServiceModel.ClientBase<IUserService>, IUserService {
        
        public UserServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void AddUserInteraction(Zalterix.Object.UserInteraction userInteraction) {
            base.Channel.AddUserInteraction(userInteraction);
        }
        
        public int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.User myUser) {
            return base.Channel.Add(myChromaQa, myUser);
        }
        
        public Zalterix.Object.User AddGenUser(Zalterix.Object.ChromaQA myChromaQa, string userName, string password, int userType) {
            return base.Channel.AddGenUser(myChromaQa, userName, password, userType);
        }
        
        public Zalterix.Object.User Authenticate(Zalterix.Object.ChromaQA myChromaQa, string userName, string password, string macAddress) {
            return base.Channel.Authenticate(myChromaQa, userName, password, macAddress);
        }
        
        public Zalterix.Object.User GetUser(Zalterix.Object.ChromaQA myChromaQa, string username, string password, bool getZalterix, bool showPassword) {
            return base.Channel.GetUser(myChromaQa, username, password, getZalterix, showPassword);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int userId) {
            base.Channel.Delete(myChromaQa, userId);
        }
        
        public int ForceLogout(Zalterix.Object.ChromaQA myChromaQa, int userId) {
            return base.Channel.ForceLogout(myChromaQa, userId);
        }
        
        public int SelectUserIdFromLoginCredentials(Zalterix.Object.ChromaQA myChromaQa, string userName, string password) {
            return base.Channel.SelectUserIdFromLoginCredentials(myChromaQa, userName, password);
        }
        
        public void Logout(Zalterix.Object.ChromaQA myChromaQa, int userId) {
            base.Channel.Logout(myChromaQa, userId);
        }
        
        public void Online(Zalterix.Object.ChromaQA myChromaQa) {
            base.Channel.Online(myChromaQa);
        }
        
        public Zalterix.Object.ChromaQAProperty OnlineStatus(Zalterix.Object.ChromaQA myChromaQa, int userId) {
            return base.Channel.OnlineStatus(myChromaQa, userId);
        }
        
        public void ResetAdminPassword(Zalterix.Object.ChromaQA myChromaQa, int accountId) {
            base.Channel.ResetAdminPassword(myChromaQa, accountId);
        }
        
        public void ResetPassword(Zalterix.Object.ChromaQA myChromaQa, int userId, string password) {
            base.Channel.ResetPassword(myChromaQa, userId, password);
        }
        
        public Zalterix.Object.User Select(Zalterix.Object.ChromaQA myChromaQa, int userId) {
            return base.Channel.Select(myChromaQa, userId);
        }
        
        public Zalterix.Object.User[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
        
        public Zalterix.Object.User[] SelectAllByUserType(Zalterix.Object.ChromaQA myChromaQa, int userType) {
            return base.Channel.SelectAllByUserType(myChromaQa, userType);
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.User myUser) {
            base.Channel.Update(myChromaQa, myUser);
        }
    }
}
