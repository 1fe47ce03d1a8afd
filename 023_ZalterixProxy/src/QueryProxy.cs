using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using Zalterix.Object;
using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.QueryService;
using Zalterix.Proxy.Tools;
using Zalterix.Utility;
using DaldaVex.Serialization;

namespace Zalterix.Proxy
{
    /// <summary>
    /// Every call in this class follows one pattern: start the global time logger, build a fresh
    /// ProxyFactory, create a client for myChromaQa.Location, then invoke with Globals.Headers and
    /// a callback that stops the logger. The logger is started before the client is created, so the
    /// logged time covers client setup as well as the remote call.
    /// </summary>
    public static class QueryProxy
    {
        #region Query Control

        /// <summary>
        /// Updates the EXTERNALPATCHTABLEA, B, and O from a list of patches with rn's based on a GUID
        /// </summary>
        public static void AddJobPatchRefs(ChromaQA myChromaQa, List<JobPatchRef> jprs)
        {
            // The stop callback is handed to Invoke rather than called here, so the timing ends
            // when the factory runs the callback, not when this method returns.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            // ToArray copies the list into the array the service contract takes; a null list
            // throws here before any remote call is made.
            proxyFactory.Invoke(() => serviceClient.AddJobPatchRefs(myChromaQa, jprs.ToArray()), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Updates the EXTERNALSPOTJOBSAMPLES tables from a list of sample references based on a GUID
        /// </summary>
        public static void AddSpotJobRefs(ChromaQA myChromaQa, List<JobSpotReference> jobSpotRef)
        {
            // Same pattern as AddJobPatchRefs; a null jobSpotRef throws on ToArray before the
            // service is reached.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            proxyFactory.Invoke(() => serviceClient.AddSpotJobRefs(myChromaQa, jobSpotRef.ToArray()), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Deletes all scan patches from the JOBSCANPATCHES for a particular job
        /// </summary>
        public static void DeleteJobScanPatches(ChromaQA myChromaQa, int jobId)
        {
            // Deletes on the server by job id only; nothing here checks that the job exists or has
            // patches.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            proxyFactory.Invoke(() => serviceClient.DeleteAllScanPatches(myChromaQa, jobId), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Deletes all scan patches from the JOBSPOTSAMPLES for a particular job
        /// </summary>
        public static void DeleteSpotJobSamples(ChromaQA myChromaQa, int jobId)
        {
            // Calls DeleteAllSpotSamples, so the rows removed are spot samples even though the
            // summary speaks of scan patches.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            proxyFactory.Invoke(() => serviceClient.DeleteAllSpotSamples(myChromaQa, jobId), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Update the JOBSCANPATCHES for a particular job in the ChromaQA db
        /// </summary>
        /// <param name="myChromaQa">ChromaQA structure containing all context information</param>
        /// <param name="scanPatches">List of JobScanPatch records to insert into the ChromaQA JOBSCANPATCHES table</param>
        public static void AddJobScanPatches(ChromaQA myChromaQa, List<JobScanPatch> scanPatches)
        {
            // The list is sent as an array in one call, so a large list goes out as a single
            // request message.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            proxyFactory.Invoke(() => serviceClient.AddJobScanPatches(myChromaQa, scanPatches.ToArray()),
                Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Update the JOBSPOTSAMPLES for a particular job in the ChromaQA db
        /// </summary>
        /// <param name="myChromaQa">ChromaQA structure containing all context information</param>
        /// <param name="samples">List of JobSpotSample records to insert into the ChromaQA JOBSPOTSAMPLES table</param>
        public static void AddSpotJobSamples(ChromaQA myChromaQa, List<JobSpotSample> samples)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            proxyFactory.Invoke(() => serviceClient.AddSpotJobSamples(myChromaQa, samples.ToArray()),
                Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Attempt to add a new query to the database. 
        /// 
        /// Exceptions:
        ///   Zalterix.Utilities.Exceptions.DuplicateDbNameException
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <param name="query">Query structure containing the query definitions</param>
        /// <returns>int representing new queryId or null</returns>
        public static int AddQuery(ChromaQA myChromaQa, Query query)
        {
            // The return value is the service's int; this wrapper never yields null, whatever the
            // summary says. A duplicate name surfaces as whatever Invoke does with the service
            // fault.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            // The string passed last names the operation; the value-returning calls pass one and
            // the void calls do not.
            return proxyFactory.Invoke(() => serviceClient.AddQuery(myChromaQa, query), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), "AddQuery");
        }

        /// <summary>
        /// Updates a pre-existing query definition in the database
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <param name="query">Query structure containing the query definitions</param>
        public static void UpdateQuery(ChromaQA myChromaQa, Query query)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            proxyFactory.Invoke(() => serviceClient.UpdateQuery(myChromaQa, query), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Selects a pre-existing query definition from the database
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <param name="queryId">Id for the query we want to select</param>
        /// <param name="getAll">Normally false; will return more verbose query results if set to true</param>
        /// <returns>Query structure containing the query definitions</returns>
        public static Query SelectQuery(ChromaQA myChromaQa, int queryId, bool getAll)
        {
            // getAll is passed through unchanged; the level of detail it selects is decided by the
            // service.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            return proxyFactory.Invoke(() => serviceClient.SelectQuery(myChromaQa, queryId, getAll), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), "SelectQuery");
        }

        /// <summary>
        /// Selects a all pre-existing query definitions from the database
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <param name="getAll">Normally false; will return more verbose query results if set to true</param>
        /// <returns>Query structure containing the query definitions</returns>
        public static Query[] SelectQueryAll(ChromaQA myChromaQa, bool getAll)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            return proxyFactory.Invoke(() => serviceClient.SelectQueryAll(myChromaQa, getAll), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), "SelectQueryAll");
        }

        /// <summary>
        /// Sends the batch parameters as given and returns the service's result; no paging or
        /// checks happen on this side.
        /// </summary>
        public static QueryBatchResults SelectQueryBatches(ChromaQA myChromaQa, QueryBatchParams qbp)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            return proxyFactory.Invoke(() => serviceClient.SelectQueryBatches(myChromaQa, qbp), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), "SelectQueryBatches");
        }

        /// <summary>
        /// Selects all Query Names of the form:
        ///     Job.JobName User:UserName (hide=xx)
        /// Where xx is either 0 or 1
        ///  void: When Query visibility is 0, all can show
        ///  void: When Query visibility is 1 and your UserId matches the one that created the query, you can "show"
        ///  void: When Query visibility is 2 and your UserId is an admin, you can "show"
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static DataTable SelectQueryNames(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            // The DataTable comes straight from the service; the visibility rules in the summary
            // are applied there, not here.
            return proxyFactory.Invoke(() => serviceClient.SelectQueryNames(myChromaQa), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), "SelectQueryNames");
        }

        /// <summary>
        /// Gets the users available for queries.
        /// Exceptions:
        ///            Zalterix.Utilities.Exceptions.RecordNotFoundException
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <returns>Array of QueryFieldId records for the users</returns>
        [ExcludeFromCodeCoverage]
        public static QueryFieldId[] GetUsersForQuery(ChromaQA myChromaQa)
        {
            // myChromaQa is used only to pick the service location; the remote call itself takes
            // no arguments.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            return proxyFactory.Invoke(() => serviceClient.GetUsersForQuery(), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), "GetUsersForQuery");
        }

        /// <summary>
        /// Runs a query against the database
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <param name="query">Object containing all query definitions</param>
        /// <returns>QueryOutput containing data rows as determined by the query and ReturnList</returns>
        public static QueryOutput RunQuery(ChromaQA myChromaQa, Query query)
        {
            // Only forwards to RunQueryXml, so both entry points return the same result.
            var qo = RunQueryXml(myChromaQa, query);
            return qo;
        }

        /// <summary>
        /// Runs a query against the database
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <param name="query">Object containing all query definitions</param>
        /// <returns>QueryOutput containing data rows as determined by the query and ReturnList</returns>
        public static QueryOutput RunQueryXml(ChromaQA myChromaQa, Query query)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            // The decompress and deserialise steps run inside the Invoke lambda, so their failures
            // are reported by Invoke in the same way as a failed remote call, and the logger stop
            // covers them too.
            return proxyFactory.Invoke(() =>
            {
                var co = serviceClient.RunQueryXml(myChromaQa, query);
                // CompressedData must be the compressed XML form of a DataTable; FromXml reads the
                // decompressed text as that type.
                var decomp = Utility.Utility.Decompress(co.CompressedData);
                // ReturnList is copied into a new list, so the caller owns it apart from the
                // response object. A null ReturnList makes ToList throw.
                return new QueryOutput
                {
                    Data = Utility.Utility.FromXml<DataTable>(decomp),
                    ReturnList = co.ReturnList.ToList()
                };
            }, Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), "RunQueryXml");
        }

        /// <summary>
        /// Removes a query from the database.
        /// Exceptions:
        ///            Zalterix.Utilities.Exceptions.RecordNotFoundException
        /// </summary>
        /// <param name="queryId">Id for the query we wish to delete</param>
        /// <param name="deleteAll">By default false, set to true and we will delete all job/user references</param>
        [ExcludeFromCodeCoverage]
        public static void DeleteQuery(ChromaQA myChromaQa, int queryId, bool deleteAll)
        {
            // With deleteAll true the service also removes the job and user references to the
            // query; when false those are left in place.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            proxyFactory.Invoke(() => serviceClient.DeleteQuery(myChromaQa, queryId, deleteAll), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Gets the sql that creates a new job custom field table and deletes the previous one
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static string GetJobCustomFieldTableSql(ChromaQA myChromaQa)
        {
            // Returns the SQL text only; nothing here runs it.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<QueryServiceClient, IQueryService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            return proxyFactory.Invoke(() => serviceClient.GetJobCustomFieldTableSql(myChromaQa), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), "GetJobCustomFieldTableSql");
        }

        #endregion
    }
}
