using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// The solids ink check list in a dashboard cell: the same list, loaded from the job alone
    /// (the older job form it also reads is made from the job).
    /// </summary>
    public class SolidsInkCheckListDashPanel : SolidsInkCheckListPanel
    {
        public void InitFromJob(Job job, PressSideType pressSide)
        {
            if (job == null) return;
            InitFromJob(ObjectConverter.NewJobToOldJob(job), job, pressSide);
        }
    }
}
