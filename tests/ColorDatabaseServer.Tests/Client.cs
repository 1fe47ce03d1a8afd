using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Zalterix.Object;
using Zalterix.Proxy;

namespace ColorDatabaseServer.Tests
{
    /// <summary>
    /// The program's side, run in the client domain: the calls go through 023's proxies as
    /// ChromaDatabase makes them, and the answers come back as plain values.
    /// </summary>
    public sealed class Client : MarshalByRefObject
    {
        private ChromaQA _chromaQa;

        public string SignIn(string url, string userName, string password)
        {
            _chromaQa = new ChromaQA { Location = url };
            User user = UserProxy.Authenticate(_chromaQa, userName, password, "000000000000");
            if (user.AuthorizationStatus == AuthorizationResult.OK)
                _chromaQa.UserId = user.Id;
            return user.AuthorizationStatus.ToString();
        }

        /// <summary>
        /// Adds a template job and selects it back: "name|type|template|first standard".
        /// </summary>
        public string AddAndSelectJob(string name)
        {
            var job = new Job
            {
                Name = name,
                IsTemplate = true,
                JobType = JobType.SpectroEdge,
                Standards = new[] { new ColorObject { Name = "Cyan" } },
            };
            int id = JobProxy.Add(_chromaQa, job);
            Job back = JobProxy.Select(_chromaQa, id);
            return string.Join("|", back.Name, back.JobType, back.IsTemplate, back.Standards[0].Name);
        }

        public int AddJob(string name)
        {
            return JobProxy.Add(_chromaQa, new Job { Name = name });
        }

        public string JobName(int id)
        {
            return JobProxy.Select(_chromaQa, id)?.Name;
        }

        /// <summary>
        /// Stores a library and in it a book with two colours; returns the books listed
        /// ("name:colour count") and the colour names of the book selected back.
        /// </summary>
        public string StoreAndListBook(string bookName)
        {
            int libraryId = ColorLibraryProxy.Add(_chromaQa, new ColorLibrary { Name = "Library" });
            var book = new ColorBook { Name = bookName };
            book.Colors = new[] { new ColorObject { Name = "Red" }, new ColorObject { Name = "Blue" } };
            int bookId = ColorBookProxy.AddToColorLibrary(_chromaQa, book, libraryId);

            string listed = string.Join(",", ColorBookProxy.SelectAllAsEmpty(_chromaQa).Select(b => b.Name + ":" + b.ColorCount));
            string colors = string.Join(",", ColorBookProxy.Select(_chromaQa, bookId).Colors.Select(c => c.Name));
            return listed + "|" + colors;
        }

        /// <summary>
        /// Stores a job's two reference patches (scored 80 against 75, the first from PantoneLIVE),
        /// each measured once, and queries their Job Score: "returned fields (helper fields in
        /// brackets)|rows".
        /// </summary>
        public string QueryJobScores(int jobId)
        {
            QueryProxy.AddJobPatchRefs(_chromaQa, new[] { 1, 2 }.Select(i => new JobPatchRef
            { JobId = jobId, PatchIndex = i, JobScore = 80, MinimumPassingScore = 75, IsPantoneLive = i == 1 }).ToList());
            QueryProxy.AddJobScanPatches(_chromaQa, new[] { 1, 2 }.Select(i => new JobScanPatch { JobId = jobId, PatchIndex = i }).ToList());
            QueryOutput output = QueryProxy.RunQuery(_chromaQa, new Query { ReturnList = new[] { new QueryFieldId { Name = "Job Score" } } });
            return string.Join(",", output.ReturnList.Select(f => f.OnlyForOtherField ? "(" + f.FieldName + ")" : f.FieldName)) + "|"
                + string.Join(";", output.Data.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));
        }

        /// <summary>
        /// The licence answer as ChromaDatabase.GetLicenseInfo reads it: "activation present|error
        /// code".
        /// </summary>
        public string LicenceInfo(string url)
        {
            var chromaQa = new ChromaQA { Location = url, AccountGUID = Guid.NewGuid().ToString() };
            var info = AccountProxy.GetAccountActivation(chromaQa, "machine-token", "PRODUCT-KEY", 1);
            return (info.AccountActivation != null) + "|" + info.IsError + "|" + info.ErrorCode;
        }
    }

    /// <summary>
    /// The client side of the proxy tests, in its own domain.
    /// </summary>
    public sealed class ServerAndClient : ServerAndClient<Client>
    {
        public ServerAndClient()
        {
        }

        internal ServerAndClient(string dataFolder) : base(dataFolder)
        {
        }
    }
}
