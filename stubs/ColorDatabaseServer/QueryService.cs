// Stand-in for the colour database server: the query service. It keeps the query rows of the
// jobs (patch references and scan patches, spot references and samples) and the saved queries,
// and runs a query over the stored rows: one row per measured patch (or spot sample) joined with
// its reference, kept when it meets every criterion, with the query's return fields as columns.
namespace ColorDatabaseServer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Match = System.Text.RegularExpressions.Match;
    using Regex = System.Text.RegularExpressions.Regex;
    using RegexOptions = System.Text.RegularExpressions.RegexOptions;
    using Zalterix.Object;
    using Zalterix.Proxy.QueryService;
    using Utility = Zalterix.Utility.Utility;

    internal sealed class QueryService : ServiceBase, IQueryService
    {
        public QueryService(Database db) : base(db)
        {
        }

        /// <summary>
        /// Keeps the job's patch references: each save sends them all anew (before it drops the
        /// old scan patches), so a reference replaces the one of its job and patch.
        /// </summary>
        public void AddJobPatchRefs(ChromaQA myChromaQa, JobPatchRef[] jprs)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                foreach (JobPatchRef row in jprs ?? new JobPatchRef[0])
                {
                    Db.PatchRefs.DeleteWhere(r => r.JobId == row.JobId && r.PatchIndex == row.PatchIndex);
                    Db.PatchRefs.Add(row);
                }
            }
        }

        public void AddSpotJobRefs(ChromaQA myChromaQa, JobSpotReference[] spotRefs)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                foreach (JobSpotReference row in spotRefs ?? new JobSpotReference[0])
                {
                    Db.SpotRefs.DeleteWhere(r => r.JobId == row.JobId && r.StandardIndex == row.StandardIndex);
                    Db.SpotRefs.Add(row);
                }
            }
        }

        public void AddJobScanPatches(ChromaQA myChromaQa, JobScanPatch[] scanPatches)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                foreach (JobScanPatch row in scanPatches ?? new JobScanPatch[0])
                    Db.ScanPatches.Add(row);
            }
        }

        public void AddSpotJobSamples(ChromaQA myChromaQa, JobSpotSample[] samples)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                foreach (JobSpotSample row in samples ?? new JobSpotSample[0])
                    Db.SpotSamples.Add(row);
            }
        }

        /// <summary>
        /// Drops the job's scan patches (the program sends them anew, after the references).
        /// </summary>
        public void DeleteAllScanPatches(ChromaQA myChromaQa, int jobId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Db.ScanPatches.DeleteWhere(r => r.JobId == jobId);
            }
        }

        public void DeleteAllSpotSamples(ChromaQA myChromaQa, int jobId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Db.SpotSamples.DeleteWhere(r => r.JobId == jobId);
            }
        }

        public int AddQuery(ChromaQA myChromaQa, Query query)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                query.CreateDate = DateTime.Now;
                return Db.Queries.Add(query);
            }
        }

        public void UpdateQuery(ChromaQA myChromaQa, Query query)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                if (Db.Queries.Get(query.Id) == null)
                    throw NotFound("Query", query.Id);
                query.ModifiedDate = DateTime.Now;
                Db.Queries.Put(query);
            }
        }

        public void DeleteQuery(ChromaQA myChromaQa, int id, bool deleteAll)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Db.Queries.Delete(id);
            }
        }

        public Query SelectQuery(ChromaQA myChromaQa, int id, bool getAll)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Database.Copy(Db.Queries.Get(id));
            }
        }

        /// <summary>
        /// One page of the saved queries (PageIndex starts at 1). Filters and OrderBy are the SQL
        /// fragments that the query window sends: "and QueryName like ('%text%')" (quotes
        /// doubled) and "ORDER BY QueryName|UtcClientLastModified asc|desc" (by name when none).
        /// </summary>
        public QueryBatchResults SelectQueryBatches(ChromaQA myChromaQa, QueryBatchParams qbp)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Match like = Regex.Match(qbp.Filters ?? string.Empty, @"QueryName\s+like\s*\(\s*'%((?:[^']|'')*)%'\s*\)", RegexOptions.IgnoreCase);
                string text = like.Groups[1].Value.Replace("''", "'");
                Match order = Regex.Match(qbp.OrderBy ?? string.Empty, @"ORDER\s+BY\s+(\w+)\s*(desc)?", RegexOptions.IgnoreCase);
                IEnumerable<Query> queries = Db.Queries.All.Where(q => (q.QueryName ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                Func<Query, object> key = order.Groups[1].Value.Equals("UtcClientLastModified", StringComparison.OrdinalIgnoreCase)
                    ? q => q.ClientLastModified ?? q.CreateDate : (Func<Query, object>)(q => q.QueryName);
                Query[] all = (order.Groups[2].Success ? queries.OrderByDescending(key) : queries.OrderBy(key)).ToArray();
                int pageSize = qbp.PageSize > 0 ? qbp.PageSize : Math.Max(all.Length, 1);
                int pageIndex = Math.Max(qbp.PageIndex, 1);
                return new QueryBatchResults
                {
                    Queries = all.Skip((pageIndex - 1) * pageSize).Take(pageSize).Select(Database.Copy).ToArray(),
                    RecordCount = all.Length,
                    PageCount = (all.Length + pageSize - 1) / pageSize,
                    QueryBatchParams = qbp,
                };
            }
        }

        public DataTable SelectQueryNames(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                var table = new DataTable("Table");
                table.Columns.Add("Id", typeof(int));
                table.Columns.Add("QueryName", typeof(string));
                foreach (Query query in Db.Queries.All)
                    table.Rows.Add(query.Id, query.QueryName);
                return table;
            }
        }

        /// <summary>
        /// The users, as the query's user options (Id and Name).
        /// </summary>
        public QueryFieldId[] GetUsersForQuery()
        {
            lock (Db.Sync)
            {
                Caller();
                return Db.Users.All.Select(u => new QueryFieldId { Id = u.Id, Name = u.Name }).ToArray();
            }
        }

        /// <summary>
        /// Runs the query over the stored rows. The data comes back as the compressed XML of a
        /// DataTable whose columns are the job's id, the return fields in their order (the proxy
        /// reads it so), then the helper fields they need, with the field descriptions of those
        /// fields. A value that a row lacks is left empty, as a database's NULL.
        /// </summary>
        public CompressedQueryOutput RunQueryXml(ChromaQA myChromaQa, Query query)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                JobCustomFieldData customFields = new JobCustomFieldData { FieldTypes = Db.FieldTypes.All.Select(Database.Copy).ToArray() };
                List<QueryFieldId> userNames = Db.Users.All.Select(u => new QueryFieldId { Id = u.Id, Name = u.Name }).ToList();
                Group[] groups = Db.Groups.All.Select(Database.Copy).ToArray();
                QueryFieldId[] returns = query.ReturnList ?? new QueryFieldId[0];

                // A match (spot) query names the fields of the spot tables; any other the fields
                // of the patch tables.
                var patchFields = new QueryFieldInfoCreator(groups, customFields, userNames, false).FieldInfoList;
                var spotFields = new QueryFieldInfoCreator(groups, customFields, userNames, true).FieldInfoList;
                bool isSpot = returns.Count(r => spotFields.Any(f => f.FieldName == r.Name && f.TableName.StartsWith("JobSpot")))
                              > returns.Count(r => patchFields.Any(f => f.FieldName == r.Name && !f.TableName.StartsWith("JobSpot")));
                List<QueryFieldInfo> fields = isSpot ? spotFields : patchFields;

                List<QueryFieldInfo> returnList = returns.Select(r => fields.FirstOrDefault(f => f.FieldName == r.Name)).Where(f => f != null).ToList();
                // The helper fields that the chosen ones are shown with follow them, marked
                // OnlyForOtherField (the program reads them by name and hides their columns).
                returnList.AddRange(HelperFields.Where(h => h[0] == null || returnList.Any(f => f.FieldName == h[0]))
                    .Select(h => fields.FirstOrDefault(f => f.FieldName == h[1] && returnList.All(r => r.FieldName != h[1])))
                    .Where(f => f != null).ToList().Select(f => { f.OnlyForOtherField = true; return f; }));
                // The job's id comes first, hidden: the program reads column 0 as the row's job
                // (View Report, the average job score).
                QueryFieldInfo jobId = fields.First(f => f.FieldName == QueryFieldNames.JobId);
                jobId.OnlyForOtherField = true;
                returnList.Insert(0, jobId);
                IEnumerable<Dictionary<string, object>> rows = isSpot ? SpotRows() : PatchRows();
                rows = rows.Where(row => (query.QueryCriteriaList ?? new QueryCriteria[0]).All(c => Meets(row, c)));

                var table = new DataTable("Table");
                for (int i = 0; i < returnList.Count; i++)
                    table.Columns.Add("Column" + i, typeof(string));
                foreach (var row in rows)
                    table.Rows.Add(returnList.Select(f => Value(row, f)).Select(v => v == null ? DBNull.Value : (object)Text(v)).ToArray());

                string xml;
                using (var writer = new StringWriter())
                {
                    new System.Xml.Serialization.XmlSerializer(typeof(DataTable)).Serialize(writer, table);
                    xml = writer.ToString();
                }
                return new CompressedQueryOutput { CompressedData = Utility.Compress(xml), ReturnList = returnList };
            }
        }

        /// <summary>
        /// The helper fields, each after the chosen field that needs it (null: every query).
        /// </summary>
        private static readonly string[][] HelperFields =
        {
            new[] { null, "IsPantoneLive Ref" },
            new[] { "Job Score", "Production Score Passed Value" },
            new[] { "Measured - Delta E", "Tolerance - Delta E" },
            new[] { "Measured - Max Delta E", "Measured - Max Delta E Ref" },
            new[] { "Measured - Max Delta E", "MaxMeaDeltaEColorName" },
            new[] { "Measured - Max Delta E", "MaxMeaDeltaERGB" },
            new[] { "Color Name", "Color Patch Value" },
        };

        /// <summary>
        /// A measured patch with its reference: the objects of the row, by table name.
        /// </summary>
        private IEnumerable<Dictionary<string, object>> PatchRows()
        {
            foreach (JobScanPatch scan in Db.ScanPatches.All)
            {
                yield return new Dictionary<string, object>
                {
                    ["JobScanPatch"] = scan,
                    ["JobPatchRef"] = Db.PatchRefs.All.FirstOrDefault(r => r.JobId == scan.JobId && r.PatchIndex == scan.PatchIndex),
                };
            }
        }

        private IEnumerable<Dictionary<string, object>> SpotRows()
        {
            foreach (JobSpotSample sample in Db.SpotSamples.All)
            {
                yield return new Dictionary<string, object>
                {
                    ["JobSpotSample"] = sample,
                    ["JobSpotReference"] = Db.SpotRefs.All.FirstOrDefault(r => r.JobId == sample.JobId && r.StandardIndex == sample.StandardIndex),
                };
            }
        }

        /// <summary>
        /// The value of a field in a row: the property named by the field's column, on the
        /// object of the field's table; null where the row has none. A flag read as a number is
        /// 1 or 0; the reference's passed score (1 passed, 0 failed, -1 no score) and its colour
        /// ("R;G;B") are computed.
        /// </summary>
        private static object Value(Dictionary<string, object> row, QueryFieldInfo field)
        {
            object item;
            if (field?.TableName == null || field.ColumnName == null || !row.TryGetValue(field.TableName, out item) || item == null)
                return null;
            var patchRef = item as JobPatchRef;
            if (patchRef != null && field.ColumnName == "ProductionScorePassedValue")
                return patchRef.JobScore == null ? -1 : patchRef.JobScore >= (patchRef.MinimumPassingScore ?? 0) ? 1 : 0;
            if (patchRef != null && field.ColumnName == "RGBValue")
                return patchRef.R + ";" + patchRef.G + ";" + patchRef.B;
            var property = item.GetType().GetProperty(field.ColumnName);
            object value = property?.GetValue(item);
            return value is bool && field.QueryDataType == QueryFieldDataType.Int ? ((bool)value ? 1 : 0) : value;
        }

        private static string Text(object value)
        {
            if (value is IFormattable formattable)
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            return value.ToString();
        }

        /// <summary>
        /// Whether a row meets a criterion: its field's value against the criterion's values
        /// (each value's Name, or its Id for choices), as dates when the field's value is a date
        /// (a date field's text is read as a date, stored as UTC; an empty one meets no criterion),
        /// as numbers when both are numbers, else as text ignoring case. A row meets any of the
        /// values, or of the ranges (two values each) of Between; a date with (Not) Equals means its day.
        /// </summary>
        private static bool Meets(Dictionary<string, object> row, QueryCriteria criterion)
        {
            if (criterion?.Field == null)
                return true;
            object value = Value(row, criterion.Field);
            if (value != null && value.GetType().IsEnum)
                value = Convert.ToInt32(value);
            DateTime day;
            bool dateText = criterion.Field.QueryDataType == QueryFieldDataType.DateTimeString;
            if (dateText)
                value = DateTime.TryParse(value as string, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out day) ? (object)day : null;
            string text = value == null ? string.Empty : Text(value);
            string[] wanted = (criterion.Values ?? new QueryFieldId[0])
                .Select(v => string.IsNullOrEmpty(v.Name) ? v.Id.ToString(CultureInfo.InvariantCulture) : v.Name).ToArray();
            if (wanted.Length == 0)
                return true;
            if (dateText && value == null)
                return false;

            Func<string, int> compare = w =>
            {
                double a, b;
                DateTime date;
                if (value is DateTime && DateTime.TryParse(w, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return ((DateTime)value).CompareTo(date);
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out a) &&
                    double.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out b))
                    return a.CompareTo(b);
                return string.Compare(text, w, StringComparison.OrdinalIgnoreCase);
            };

            Func<string, bool> equals = w => compare(w) == 0 || (value is int && criterion.Values.Any(v => v.Id == (int)value))
                || (value is DateTime && DateTime.TryParse(w, CultureInfo.InvariantCulture, DateTimeStyles.None, out day) && ((DateTime)value).Date == day.Date);
            switch (criterion.Operator)
            {
                case QueryOperatorType.Equals:
                    return wanted.Any(equals);
                case QueryOperatorType.NotEquals:
                    return !wanted.Any(equals);
                case QueryOperatorType.Contains:
                    return wanted.Any(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
                case QueryOperatorType.NotContains:
                    return wanted.All(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) < 0);
                case QueryOperatorType.GreaterThan:
                    return value != null && wanted.Any(w => compare(w) > 0);
                case QueryOperatorType.LessThan:
                    return value != null && wanted.Any(w => compare(w) < 0);
                case QueryOperatorType.Between:
                    return value != null && Enumerable.Range(0, wanted.Length / 2).Any(i => compare(wanted[2 * i]) >= 0 && compare(wanted[2 * i + 1]) <= 0);
                case QueryOperatorType.StartsWith:
                    return wanted.Any(w => text.StartsWith(w, StringComparison.OrdinalIgnoreCase));
                default:
                    return true;
            }
        }

        public void AddJobScanPatchs(ChromaQA myChromaQa, JobScanPatch[][] jsps) { throw new NotImplementedException(); }
        public QueryOutput RunQuery(ChromaQA myChromaQa, Query query) { throw new NotImplementedException(); }
        public Query[] SelectQueryAll(ChromaQA myChromaQa, bool getAll) { throw new NotImplementedException(); }
        public string GetJobCustomFieldTableSql(ChromaQA myChromaQa) { throw new NotImplementedException(); }
    }
}
