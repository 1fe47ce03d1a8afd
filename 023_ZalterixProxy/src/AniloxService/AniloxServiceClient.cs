namespace Zalterix.Proxy.AniloxService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class AniloxServiceClient : System.ServiceModel.ClientBase<IAniloxService>, IAniloxService {
        
        public AniloxServiceClient() {
        }
        
        public AniloxServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AniloxServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AniloxServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AniloxServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Zalterix.Object.AniloxLookupTable[] SelectForUser() {
            return base.Channel.SelectForUser();
        }
        
        public Zalterix.Object.AniloxLookupTable Add(Zalterix.Object.AniloxLookupTable aniloxLookupTable) {
            return base.Channel.Add(aniloxLookupTable);
        }
        
        public Zalterix.Object.AniloxLookupTable Update(Zalterix.Object.AniloxLookupTable aniloxLookupTable) {
            return base.Channel.Update(aniloxLookupTable);
        }
        
        public Zalterix.Object.AniloxLookupTable Delete(Zalterix.Object.AniloxLookupTable aniloxLookupTable) {
            return base.Channel.Delete(aniloxLookupTable);
        }
    }
}
