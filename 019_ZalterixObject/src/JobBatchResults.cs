using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// Class that holds the batch parameters for jobs as well as the resulting array of jobs.
    /// </summary>
    [DataContract]
    public class JobBatchParams
    {
        // JobTemplateReturnType values: jobs (with the system templates), or all templates.
        public const int NEW_JOB = 1;
        public const int NEW_TEMPLATE = 2;
        // JobReturnType values: jobs without or with their sampled data.
        public const int NO_DATA = 1;
        public const int WITH_DATA = 2;

        [DataMember]
        public int PageIndex { get; set; }
        [DataMember]
        public int PageSize { get; set; }
        [DataMember]
        public JobFilter JobFilter { get; set; }

        /// <summary>
        /// JobTemplateReturnType.None = 0;  No Job Templates returned (fastest).
        /// JobTemplateReturnType.SystemOnly = 1; Job Templates that originated on system are returnsed (TVI Curves).
        /// JobTemplateReturnType.IncludeUserTemplates = 2; Both Job Templates that orginated on the system AND the user can be returned.
        /// </summary>
        [DataMember]
        public int JobTemplateReturnType { get; set; }

        /// <summary>
        /// When JobTemplateReturnType = 1 (meaning TVI Curves) then we can chose to return all
        /// the actual Jobs (templates or regular jobs).
        /// JobReturnType.None = 0; No Jobs are returned (Just TVI Curves). Fastest.
        /// JobReturnType.IncludeJobsWithoutSampledData = 1; Only jobs with out sampled data are returned. Medium speed
        /// JobReturnType.IncludeSampledData = 2; All Jobs returned (Job Templates not sampled and regular jobs also)
        /// </summary>
        [DataMember]
        public int JobReturnType { get; set; }

        /// <summary>
        /// Set the default Batch Params.
        /// </summary>
        public JobBatchParams()
        {
            // PageIndex starts at 1, not 0.
            PageIndex = 1;
            PageSize = 40;
            // By default all templates, both system and user, are returned, and no regular jobs.
            JobTemplateReturnType = 2;
            JobReturnType = 0;
        }
    }

    [DataContract]
    public class JobBatchResults
    {
        [DataMember]
        public Job[] Jobs { get; set; }
        [DataMember]
        public int RecordCount { get; set; }
        [DataMember]
        public int PageCount { get; set; }
        [DataMember]
        public int TviCurveJobId { get; set; }
        [DataMember]
        public List<int> GroupIds { get; set; }
        [DataMember]
        public List<string> GroupNames { get; set; }
        [DataMember]
        public JobBatchParams JobBatchParams { get; set; }

        /// <summary>
        /// Returns an empty array, never null, when there are no names.
        /// </summary>
        public string[] GetGroupNameArray()
        {
            if (GroupNames == null || GroupNames.Count < 1)
                return new string[0];

            string[] names = new string[GroupNames.Count];

            for (int i = 0; i < GroupNames.Count; ++i)
            {
                names[i] = GroupNames[i];
            }

            return names;
        }

        public static JobBatchResults LoadFromDataSet(ChromaQA myChromaQA, JobBatchParams jbp, DataSet ds)
        {
            var r = new JobBatchResults();
            // Every collection starts empty so a result set that is missing one of its tables
            // still gives empty arrays and lists rather than null.
            r.Jobs = new Job[0];
            r.JobBatchParams = jbp;
            r.GroupIds = new List<int>();
            r.GroupNames = new List<string>();

            // Result tables are recognized by the default DataSet names: Table holds the jobs,
            // Table1 the paging totals, Table2 the groups. Tables with any other name are ignored.
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName == "Table")
                {
                    var myJobs = new Job[dt.Rows.Count];
                    int i = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        myJobs[i] = Job.LoadLightObject(myChromaQA, dr);
                        ++i;
                    }

                    r.Jobs = myJobs;
                }
                else if (dt.TableName == "Table1")
                {
                    // Only the first row is read; if Table1 is present but has no rows, this
                    // throws.
                    r.PageCount = Convert.ToInt32(dt.Rows[0]["PageCount"], CultureInfo.InvariantCulture);
                    r.RecordCount = Convert.ToInt32(dt.Rows[0]["RecordCount"], CultureInfo.InvariantCulture);

                    r.TviCurveJobId = Convert.ToInt32(dt.Rows[0]["TViCurveJobId"], CultureInfo.InvariantCulture);
                }
                else if (dt.TableName == "Table2")
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // GroupIds and GroupNames are filled together, so the same index refers to
                        // the same group in both lists.
                        r.GroupIds.Add(Convert.ToInt32(dr["GroupId"], CultureInfo.InvariantCulture));
                        r.GroupNames.Add(dr["Name"].ToString());
                    }
                }
            }

            return r;
        }
    }
}
