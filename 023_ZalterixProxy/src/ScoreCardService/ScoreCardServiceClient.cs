namespace Zalterix.Proxy.ScoreCardService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class ScoreCardServiceClient : System.ServiceModel.ClientBase<IScoreCardService>, IScoreCardService {
        
        public ScoreCardServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Update(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ScoreCard myScoreCard) {
            base.Channel.Update(myChromaQa, myScoreCard);
        }
        
        public int Add(Zalterix.Object.ChromaQA myChromaQa, Zalterix.Object.ScoreCard myScoreCard) {
            return base.Channel.Add(myChromaQa, myScoreCard);
        }
        
        public void Delete(Zalterix.Object.ChromaQA myChromaQa, int scoreCardId) {
            base.Channel.Delete(myChromaQa, scoreCardId);
        }
        
        public Zalterix.Object.ScoreCard[] SelectAll(Zalterix.Object.ChromaQA myChromaQa) {
            return base.Channel.SelectAll(myChromaQa);
        }
        
        public Zalterix.Object.ScoreCard Select(Zalterix.Object.ChromaQA myChromaQa, int scoreCardId) {
            return base.Channel.Select(myChromaQa, scoreCardId);
        }
    }
}
