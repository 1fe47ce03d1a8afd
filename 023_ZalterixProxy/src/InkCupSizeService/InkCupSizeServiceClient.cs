namespace Zalterix.Proxy.InkCupSizeService {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class InkCupSizeServiceClient : System.ServiceModel.ClientBase<IInkCupSizeService>, IInkCupSizeService {
        
        public InkCupSizeServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Zalterix.Object.InkCupSize[] SelectAll() {
            return base.Channel.SelectAll();
        }
        
        public Zalterix.Object.InkCupSize Add(Zalterix.Object.InkCupSize inkCupSize) {
            return base.Channel.Add(inkCupSize);
        }
        
        public Zalterix.Object.InkCupSize Update(Zalterix.Object.InkCupSize inkCupSize) {
            return base.Channel.Update(inkCupSize);
        }
        
        public Zalterix.Object.InkCupSize Delete(Zalterix.Object.InkCupSize inkCupSize) {
            return base.Channel.Delete(inkCupSize);
        }
    }
}
