namespace Zalterix.Proxy.JobService {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class JobServiceClient : System.ServiceModel.ClientBase<IJobService>, IJobService {
        
        public JobServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Job myJob) {
            return base.Channel.Add(myChromaQa, myJob);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int jobId) {
            base.Channel.Delete(myChromaQa, jobId);
        }
        
        public Zalterix.Object.Job Select(Zalterix.Object.ChromaQA myChromaQa, int jobId) {
            return base.Channel.Select(myChromaQa, jobId);
        }
        
        public string SelectXml(Zalterix.Object.ChromaQA myChromaQa, int jobId) {
            return base.Channel.SelectXml(myChromaQa, jobId);
        }
        
        public byte[] SelectCompressedDataSet(Zalterix.Object.ChromaQA myChromaQa, int jobId) {
            return base.Channel.SelectCompressedDataSet(myChromaQa, jobId);
        }
        
        public Zalterix.Object.JobBatchResults SelectByBatch(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobBatchParams jbp) {
            return base.Channel.SelectByBatch(myChromaQa, jbp);
        }
        
        public byte[] SelectByBatchAsCompressedDataSet(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobBatchParams jbp) {
            return base.Channel.SelectByBatchAsCompressedDataSet(myChromaQa, jbp);
        }
        
        public string SelectByBatchXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.JobBatchParams jbp) {
            return base.Channel.SelectByBatchXml(myChromaQa, jbp);
        }
        
        public System.Data.DataTable SelectAllJobIdNameList(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllJobIdNameList(myChromaQa);
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Job myJob) {
            base.Channel.Update(myChromaQa, myJob);
        }
        
        public void UpdateJobXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.Job myJob) {
            base.Channel.UpdateJobXml(myChromaQa, myJob);
        }
        
        public int Lock(Zalterix.Object.ChromaQA myChromaQa, int jobId, Zalterix.Object.LockProperty options) {
            return base.Channel.Lock(myChromaQa, jobId, options);
        }
        
        public string LockedBy(Zalterix.Object.ChromaQA myChromaQa, int jobId, Zalterix.Object.LockProperty options) {
            return base.Channel.LockedBy(myChromaQa, jobId, options);
        }
        
        public int AddMeasurementSetXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.MeasurementSet measurementSet) {
            return base.Channel.AddMeasurementSetXml(myChromaQa, measurementSet);
        }
        
        public void UpdateMeasurementSetXml(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.MeasurementSet measurementSet) {
            base.Channel.UpdateMeasurementSetXml(myChromaQa, measurementSet);
        }
        
        public void DeleteMeasurementSetXml(Zalterix.Object.ChromaQA myChromaQa, int measurementSetId) {
            base.Channel.DeleteMeasurementSetXml(myChromaQa, measurementSetId);
        }
        
        public Zalterix.Object.MeasurementSet SelectMeasurementFromXml(Zalterix.Object.ChromaQA myChromaQa, int measurementId) {
            return base.Channel.SelectMeasurementFromXml(myChromaQa, measurementId);
        }
        
        public Zalterix.Object.MeasurementSet[] SelectAllMeasurementFromXml(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAllMeasurementFromXml(myChromaQa);
        }
        
        public int AddXml(Zalterix.Object.ChromaQA myChromaQa, string jobCompressedXml) {
            return base.Channel.AddXml(myChromaQa, jobCompressedXml);
        }
        
        public void UpdateXml(Zalterix.Object.ChromaQA myChromaQa, string jobCompressedXml) {
            base.Channel.UpdateXml(myChromaQa, jobCompressedXml);
        }
    }
}
