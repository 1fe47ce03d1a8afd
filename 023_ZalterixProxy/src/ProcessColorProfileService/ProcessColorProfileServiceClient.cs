namespace Zalterix.Proxy.ProcessColorProfileService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class ProcessColorProfileServiceClient : System.ServiceModel.ClientBase<IProcessColorProfileService>, IProcessColorProfileService {
        
        public ProcessColorProfileServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int Create(Zalterix.Object.ProcessColorProfile processColorProfile) {
            return base.Channel.Create(processColorProfile);
        }
        
        public bool Update(Zalterix.Object.ProcessColorProfile processColorProfile) {
            return base.Channel.Update(processColorProfile);
        }
        
        public Zalterix.Object.ProcessColorProfile[] GetAll() {
            return base.Channel.GetAll();
        }
        
        public void Delete(int processColorProfileId) {
            base.Channel.Delete(processColorProfileId);
        }
    }
}
