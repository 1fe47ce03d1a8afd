// Stand-in for the colour database server: the job service (jobs, job lists, job locks).
namespace ColorDatabaseServer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using Zalterix.Object;
    using Zalterix.Proxy.JobService;
    using Utility = Zalterix.Utility.Utility;

    /// <summary>
    /// DataSets in the shape the program reads: the server's result tables are named Table,
    /// Table1, Table2 ..., and a column holds the property of the same name.
    /// </summary>
    internal static class DataSets
    {
        private static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal);
        }

        /// <summary>
        /// A table with a column for each readable scalar property of T (enums as their numbers),
        /// and a row for each item.
        /// </summary>
        public static DataTable Table<T>(string name, IEnumerable<T> items)
        {
            var table = new DataTable(name);
            var properties = typeof(T).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && IsScalar(p.PropertyType)).ToArray();
            foreach (var property in properties)
            {
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                table.Columns.Add(property.Name, type.IsEnum ? typeof(int) : type);
            }
            foreach (T item in items)
            {
                DataRow row = table.NewRow();
                foreach (var property in properties)
                {
                    object value = property.GetValue(item);
                    row[property.Name] = value == null ? DBNull.Value : value.GetType().IsEnum ? Convert.ToInt32(value) : value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        public static string UtcText(DateTime? time)
        {
            return time == null ? null : time.Value.ToUniversalTime().ToString("s", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The locks of jobs, colour books, colour bars and colour libraries.
    /// </summary>
    internal static class Locks
    {
        public static LockEntry Holder(Database db, string kind, int id)
        {
            return db.Locks.All.FirstOrDefault(l => l.Kind == kind && l.ItemId == id);
        }

        /// <summary>
        /// Lock takes the lock for the user unless another user holds it; Unlock releases it; any
        /// other option only asks. Returns who holds the lock afterwards ("" for nobody).
        /// </summary>
        public static string Apply(Database db, string kind, int id, LockProperty options, User user)
        {
            LockEntry holder = Holder(db, kind, id);
            if (options == LockProperty.Lock && holder == null)
            {
                holder = new LockEntry { Kind = kind, ItemId = id, UserName = user.Name };
                db.Locks.Add(holder);
                Monitor.PulseAll(db.Sync);
            }
            else if (options == LockProperty.Unlock && holder != null)
            {
                db.Locks.Delete(holder.Id);
                holder = null;
                Monitor.PulseAll(db.Sync);
            }
            return holder?.UserName ?? string.Empty;
        }

        public static void Release(Database db, string kind, int id)
        {
            db.Locks.DeleteWhere(l => l.Kind == kind && l.ItemId == id);
            Monitor.PulseAll(db.Sync);
        }
    }

    internal sealed class JobService : ServiceBase, IJobService
    {
        private const string LockKind = "Job";

        public JobService(Database db) : base(db)
        {
        }

        /// <summary>
        /// The job arrives as compressed XML (JobProxy.Add); it is stored under a new id, which is
        /// returned.
        /// </summary>
        public int AddXml(ChromaQA myChromaQa, string jobCompressedXml)
        {
            lock (Db.Sync)
            {
                User caller = Caller(myChromaQa);
                Job job = Utility.FromXml<Job>(Utility.Decompress(jobCompressedXml));
                if (job == null)
                    throw new System.ServiceModel.FaultException("The job could not be read");
                job.CreateDate = DateTime.Now;
                if (string.IsNullOrEmpty(job.UserName))
                    job.UserName = caller.Name;
                return Db.Jobs.Add(job);
            }
        }

        public void UpdateXml(ChromaQA myChromaQa, string jobCompressedXml)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Job job = Utility.FromXml<Job>(Utility.Decompress(jobCompressedXml));
                if (job == null)
                    throw new System.ServiceModel.FaultException("The job could not be read");
                if (Db.Jobs.Get(job.Id) == null)
                    throw NotFound("Job", job.Id);
                job.ModifiedDate = DateTime.Now;
                Db.Jobs.Put(job);
            }
        }

        /// <summary>
        /// Deletes the job, its lock and what was stored for it (ink corrections).
        /// </summary>
        public void Delete(ChromaQA myChromaQa, int jobId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Db.Jobs.Delete(jobId);
                Locks.Release(Db, LockKind, jobId);
                Db.Owned.DeleteWhere(r => r.Kind == "InkCorrection.Job" && r.OwnerId == jobId);
            }
        }

        /// <summary>
        /// Lock and Unlock set and clear the caller's lock; any other option asks. Returns the
        /// number of locks the job has afterwards (a positive number: locked).
        /// </summary>
        public int Lock(ChromaQA myChromaQa, int jobId, LockProperty options)
        {
            lock (Db.Sync)
            {
                User caller = Caller(myChromaQa);
                return Locks.Apply(Db, LockKind, jobId, options, caller).Length > 0 ? 1 : 0;
            }
        }

        /// <summary>
        /// The header columns of a job row, as Job.LoadLightObject reads them.
        /// </summary>
        private static DataTable JobTable(IEnumerable<Job> jobs, bool withData)
        {
            var table = new DataTable("Table");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("UserName", typeof(string));
            table.Columns.Add("IsTemplate", typeof(bool));
            table.Columns.Add("JobType", typeof(int));
            table.Columns.Add("ScanCount", typeof(int));
            table.Columns.Add("ColorCount", typeof(int));
            table.Columns.Add("GroupNameList", typeof(string));
            table.Columns.Add("UtcClientLastModified", typeof(string));
            if (withData)
                table.Columns.Add("JobData", typeof(string));
            foreach (Job job in jobs)
            {
                DataRow row = table.NewRow();
                row["Id"] = job.Id;
                row["Name"] = (object)job.Name ?? DBNull.Value;
                row["UserName"] = (object)job.UserName ?? DBNull.Value;
                row["IsTemplate"] = job.IsTemplate;
                row["JobType"] = (int)job.JobType;
                row["ScanCount"] = job.ScanCount;
                // A job added without its count (the program counts a press job's solids when it
                // updates one) is counted the same way.
                row["ColorCount"] = job.ColorCount != 0 || job.ColorBar == null ? job.ColorCount : job.ColorBar.CountUniquePatchesOfType(PatchType.PATCH_TYPE_SOLIDS);
                row["GroupNameList"] = job.GroupNameList;
                row["UtcClientLastModified"] = (object)DataSets.UtcText(job.ClientLastModified) ?? DBNull.Value;
                if (withData)
                    row["JobData"] = Database.ToXml(job);
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// The whole job (Job.LoadFromDataSet reads it from the JobData column); null when there
        /// is no job with this id.
        /// </summary>
        public byte[] SelectCompressedDataSet(ChromaQA myChromaQa, int jobId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Job job = Db.Jobs.Get(jobId);
                if (job == null)
                    return null;
                var ds = new DataSet();
                ds.Tables.Add(JobTable(new[] { job }, true));
                return Utility.CompressDataSet(ds);
            }
        }

        /// <summary>
        /// One page of the job list. JobTemplateReturnType 0 lists templates, 1 jobs, anything
        /// else both; the filter keeps the jobs within its selected ids, colour and scan counts (no
        /// scans unless it includes run jobs in a jobs list: a template list, as Spec's, holds no
        /// runs) and last-modified span, of its job type and groups (where it does not show all
        /// of them),
        /// whose name holds SearchText and compares with JobNameQuery as JobNameCompare says, in
        /// its order (newest first without one). Table holds the jobs, Table1 the page and record
        /// counts, Table2 the groups.
        /// </summary>
        public byte[] SelectByBatchAsCompressedDataSet(ChromaQA myChromaQa, JobBatchParams jbp)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                IEnumerable<Job> jobs = Db.Jobs.All;
                if (jbp.JobTemplateReturnType == 0)
                    jobs = jobs.Where(j => j.IsTemplate);
                else if (jbp.JobTemplateReturnType == 1)
                    jobs = jobs.Where(j => !j.IsTemplate);

                JobFilter f = jbp.JobFilter;
                Func<Job, object> order = j => j.ClientLastModified ?? j.CreateDate;
                bool ascending = false;
                if (f != null)
                {
                    jobs = jobs.Where(j => j.Id >= f.IdSelected[0] && j.Id <= f.IdSelected[1]
                        && j.ColorCount >= f.ColorSelected[0] && j.ColorCount <= f.ColorSelected[1]
                        && j.ScanCount >= f.ScanSelected[0] && j.ScanCount <= f.ScanSelected[1] && ((f.IncludeRunJobs && jbp.JobTemplateReturnType == JobBatchParams.NEW_JOB) || j.ScanCount == 0));
                    if (!f.ShowingAllJobTypes())
                        jobs = jobs.Where(j => j.JobType == f.JobTypeSelected);
                    if (!f.ShowingAllGroups())
                        jobs = jobs.Where(j => (j.Groups ?? new Group[0]).Any(g => f.GroupsSelected.Contains(g.Name)));
                    if (!f.ShowingAllLastModified())
                        jobs = jobs.Where(j => (j.ClientLastModified ?? j.CreateDate) >= f.LastModSelected[0] && (j.ClientLastModified ?? j.CreateDate) <= f.LastModSelected[1]);
                    if (!string.IsNullOrEmpty(f.SearchText))
                        jobs = jobs.Where(j => (j.Name ?? string.Empty).IndexOf(f.SearchText, StringComparison.OrdinalIgnoreCase) >= 0);
                    string query = f.JobNameQuery;
                    if (!string.IsNullOrEmpty(query))
                        jobs = jobs.Where(j => f.JobNameCompare == JobFilter.JobNameCompareType.Equals ? string.Equals(j.Name, query, StringComparison.OrdinalIgnoreCase)
                            : f.JobNameCompare == JobFilter.JobNameCompareType.StartsWith ? (j.Name ?? string.Empty).StartsWith(query, StringComparison.OrdinalIgnoreCase)
                            : (j.Name ?? string.Empty).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0);
                    switch (f.OrderByField)
                    {
                        case "Name": order = j => j.Name ?? string.Empty; break;
                        case "JobTypeId": order = j => (int)j.JobType; break;
                        case "ColorCount": order = j => j.ColorCount; break;
                        case "Measurements": order = j => j.ScanCount; break;
                    }
                    ascending = f.OrderByDirection == JobFilter.OrderByDirectionType.Ascending;
                }

                Job[] all = (ascending ? jobs.OrderBy(order) : jobs.OrderByDescending(order)).ToArray();
                int pageSize = jbp.PageSize > 0 ? jbp.PageSize : Math.Max(all.Length, 1);
                int pageIndex = Math.Max(jbp.PageIndex, 1);
                int pageCount = (all.Length + pageSize - 1) / pageSize;

                var ds = new DataSet();
                ds.Tables.Add(JobTable(all.Skip((pageIndex - 1) * pageSize).Take(pageSize), false));

                DataTable counts = ds.Tables.Add("Table1");
                counts.Columns.Add("PageCount", typeof(int));
                counts.Columns.Add("RecordCount", typeof(int));
                counts.Columns.Add("TViCurveJobId", typeof(int));
                counts.Rows.Add(pageCount, all.Length, 0);

                DataTable groups = ds.Tables.Add("Table2");
                groups.Columns.Add("GroupId", typeof(int));
                groups.Columns.Add("Name", typeof(string));
                foreach (Group group in Db.Groups.All)
                    groups.Rows.Add(group.Id, group.Name);

                return Utility.CompressDataSet(ds);
            }
        }

        /// <summary>
        /// Id and Name of every job and template.
        /// </summary>
        public DataTable SelectAllJobIdNameList(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                var table = new DataTable("Table");
                table.Columns.Add("Id", typeof(int));
                table.Columns.Add("Name", typeof(string));
                foreach (Job job in Db.Jobs.All)
                    table.Rows.Add(job.Id, job.Name);
                return table;
            }
        }

        public int Add(ChromaQA myChromaQa, Job myJob) { throw new NotImplementedException(); }
        public string LockedBy(ChromaQA myChromaQa, int jobId, LockProperty options) { throw new NotImplementedException(); }
        public Job Select(ChromaQA myChromaQa, int jobId) { throw new NotImplementedException(); }
        public string SelectXml(ChromaQA myChromaQa, int jobId) { throw new NotImplementedException(); }
        public JobBatchResults SelectByBatch(ChromaQA myChromaQa, JobBatchParams jbp) { throw new NotImplementedException(); }
        public string SelectByBatchXml(ChromaQA myChromaQa, JobBatchParams jbp) { throw new NotImplementedException(); }
        public void Update(ChromaQA myChromaQa, Job myJob) { throw new NotImplementedException(); }
        public void UpdateJobXml(ChromaQA myChromaQa, Job myJob) { throw new NotImplementedException(); }
        public int AddMeasurementSetXml(ChromaQA myChromaQa, MeasurementSet measurementSet) { throw new NotImplementedException(); }
        public void UpdateMeasurementSetXml(ChromaQA myChromaQa, MeasurementSet measurementSet) { throw new NotImplementedException(); }
        public void DeleteMeasurementSetXml(ChromaQA myChromaQa, int measurementSetId) { throw new NotImplementedException(); }
        public MeasurementSet SelectMeasurementFromXml(ChromaQA myChromaQa, int measurementId) { throw new NotImplementedException(); }
        public MeasurementSet[] SelectAllMeasurementFromXml(ChromaQA myChromaQa) { throw new NotImplementedException(); }
    }
}
