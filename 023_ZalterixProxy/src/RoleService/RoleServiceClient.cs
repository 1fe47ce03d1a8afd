namespace Zalterix.Proxy.RoleService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class RoleServiceClient : System.ServiceModel.ClientBase<IRoleService>, IRoleService {
        
        public RoleServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Role myRole) {
            return base.Channel.Add(myChromaQa, myRole);
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Role myRole) {
            base.Channel.Update(myChromaQa, myRole);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int roleId) {
            base.Channel.Delete(myChromaQa, roleId);
        }
        
        public System.Data.DataSet Select(Zalterix.Object.ChromaQA myChromaQa, int pageIndex, int pageSize, string sortColumn, bool sortAscending) {
            return base.Channel.Select(myChromaQa, pageIndex, pageSize, sortColumn, sortAscending);
        }
        
        public Zalterix.Object.Role[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
    }
}
