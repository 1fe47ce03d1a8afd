namespace Zalterix.Proxy.QueryService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class QueryServiceClient : System.ServiceModel.ClientBase<IQueryService>, IQueryService {
        
        public QueryServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void AddJobPatchRefs(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobPatchRef[] jprs) {
            base.Channel.AddJobPatchRefs(myChromaQa, jprs);
        }
        
        public void AddSpotJobRefs(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobSpotReference[] spotRefs) {
            base.Channel.AddSpotJobRefs(myChromaQa, spotRefs);
        }
        
        public void AddJobScanPatchs(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobScanPatch[][] jsps) {
            base.Channel.AddJobScanPatchs(myChromaQa, jsps);
        }
        
        public int AddQuery(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Query query) {
            return base.Channel.AddQuery(myChromaQa, query);
        }
        
        public void DeleteQuery(Zalterix.Object.ChromaQA myChromaQa, int id, bool deleteAll) {
            base.Channel.DeleteQuery(myChromaQa, id, deleteAll);
        }
        
        public Zalterix.Object.QueryFieldId[] GetUsersForQuery() {
            return base.Channel.GetUsersForQuery();
        }
        
        public Zalterix.Object.QueryOutput RunQuery(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Query query) {
            return base.Channel.RunQuery(myChromaQa, query);
        }
        
        public Zalterix.Object.CompressedQueryOutput RunQueryXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Query query) {
            return base.Channel.RunQueryXml(myChromaQa, query);
        }
        
        public Zalterix.Object.Query SelectQuery(Zalterix.Object.ChromaQA myChromaQa, int id, bool getAll) {
            return base.Channel.SelectQuery(myChromaQa, id, getAll);
        }
        
        public Zalterix.Object.Query[] SelectQueryAll(Zalterix.Object.ChromaQA myChromaQa, bool getAll) {
            return base.Channel.SelectQueryAll(myChromaQa, getAll);
        }
        
        public Zalterix.Object.QueryBatchResults SelectQueryBatches(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.QueryBatchParams qbp) {
            return base.Channel.SelectQueryBatches(myChromaQa, qbp);
        }
        
        public System.Data.DataTable SelectQueryNames(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectQueryNames(myChromaQa);
        }
        
        public void UpdateQuery(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Query query) {
            base.Channel.UpdateQuery(myChromaQa, query);
        }
        
        public string GetJobCustomFieldTableSql(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.GetJobCustomFieldTableSql(myChromaQa);
        }
        
        public void DeleteAllScanPatches(Zalterix.Object.ChromaQA myChromaQa, int jobId) {
            base.Channel.DeleteAllScanPatches(myChromaQa, jobId);
        }
        
        public void AddJobScanPatches(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobScanPatch[] scanPatches) {
            base.Channel.AddJobScanPatches(myChromaQa, scanPatches);
        }
        
        public void AddSpotJobSamples(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobSpotSample[] samples) {
            base.Channel.AddSpotJobSamples(myChromaQa, samples);
        }
        
        public void DeleteAllSpotSamples(Zalterix.Object.ChromaQA myChromaQa, int jobId) {
            base.Channel.DeleteAllSpotSamples(myChromaQa, jobId);
        }
    }
}
