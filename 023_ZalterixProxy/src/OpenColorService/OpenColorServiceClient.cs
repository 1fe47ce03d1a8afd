namespace Zalterix.Proxy.OpenColorService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class OpenColorServiceClient : System.ServiceModel.ClientBase<IOpenColorService>, IOpenColorService {
        
        public OpenColorServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Zalterix.Object.OpenColorServerConfig AddConfig(Zalterix.Object.OpenColorServerConfig config) {
            return base.Channel.AddConfig(config);
        }
        
        public void DeleteConfigs(int[] configIds) {
            base.Channel.DeleteConfigs(configIds);
        }
        
        public Zalterix.Object.OpenColorServerConfig UpdateConfig(Zalterix.Object.OpenColorServerConfig config) {
            return base.Channel.UpdateConfig(config);
        }
        
        public Zalterix.Object.OpenColorServerConfig[] GetAll() {
            return base.Channel.GetAll();
        }
    }
}
