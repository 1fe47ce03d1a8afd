/*
 * Defines the data-contract request and response types exchanged by the API for chart configs,
 * jobs, templates, scans, colours and queries. Request types derive from ApiRequest, which carries
 * credential and token fields. Response types derive from ApiResponse, which holds an ErrorCode
 * array and helpers that append, test and format those errors. Constructors fill in defaults such
 * as empty arrays, -1 ids and an empty SqlCommand. DataContractSerializer does not run
 * constructors when deserializing, so those defaults only exist on objects built in code, and a
 * received object keeps null or zero for members absent from the message. CopyToChild on each base
 * class copies its shared fields from another instance into this one.
 */
using System.Data;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using Zalterix.ColorLibrary;
using DaldaVex.PipeFlow;
using Zalterix.Utility;
using System.Xml.Serialization;
using DaldaVex.Extensions;

namespace Zalterix.Object.Api
{
    /// <summary>
    /// Carries a chart configuration to add. The constructor creates an empty ApiChartConfig so
    /// callers can set its fields directly without a null check.
    /// </summary>
    public class ApiAddChartConfigRequest : ApiRequest
    {
        public ApiChartConfig ChartConfig { get; set;}
        public ApiAddChartConfigRequest()
        {
            ChartConfig = new ApiChartConfig();
        }
    }

    /// <summary>
    /// Response to an add. Id starts at -1 and keeps that value unless whoever fills the response
    /// assigns the new id.
    /// </summary>
    public class ApiAddChartConfigResponse : ApiResponse
    {
        public int Id { get; set; }

        public ApiAddChartConfigResponse()
        {
            Id = -1;
        }
    }

    /// <summary>
    /// Same shape as the add request, again with a non-null ChartConfig created up front.
    /// </summary>
    public class ApiUpdateChartConfigRequest : ApiRequest
    {
        public ApiChartConfig ChartConfig { get; set; }

        public ApiUpdateChartConfigRequest()
        {
            ChartConfig = new ApiChartConfig();
        }
    }

    /// <summary>
    /// Identifies the chart config to delete by Id. Id stays -1 until the caller sets it.
    /// </summary>
    public class ApiDeleteChartConfigRequest : ApiRequest
    {
        public int Id { get; set; }

        public ApiDeleteChartConfigRequest()
        {
            Id = -1;
        }
    }

    /// <summary>
    /// Has no members, so a serialized instance carries no data.
    /// </summary>
    [DataContract]
    public class ApiColorBar
    {
        public ApiColorBar() 
        {
        }
    }

    [DataContract]
    public class ApiSelectAllColorBarsRequest : ApiRequest
    {
        /// <summary>
        /// A private property marked DataMember is still serialized by DataContractSerializer, but
        /// no code shown here can read or set it outside serialization.
        /// </summary>
        [DataMember]
        private ChromaQA MyChromaQA { get; set; }
        public ApiSelectAllColorBarsRequest()
        {
        }
    }

    [DataContract]
    public class ApiGetJobTemplatesRequest : ApiRequest
    {
        public ApiGetJobTemplatesRequest() { }
    }

    [DataContract]
    public class ApiGetJobTemplatesResponse : ApiResponse
    {
        /// <summary>
        /// Not initialised by the constructor, so it stays null until a handler assigns it.
        /// </summary>
        [DataMember]
        public Job[] JobTemplates { get; set; }

        public ApiGetJobTemplatesResponse()
        {
        }
    }

    /// <summary>
    /// Describes the filter for a RunQuery call, holding text matching, date range, groups, custom
    /// fields and a result limit in one serializable object.
    /// </summary>
    [DataContract]
    public class ApiQueryFilter
    {
        /// <summary>
        /// These three strings are the operator values defined here for NameOperator and
        /// JobNameOperator. Both properties are plain strings, so nothing in this class enforces
        /// that only these values are used.
        /// </summary>
        public const string EqualsOperator = "equals";
        public const string ContainsOperator = "contains";
        public const string StartsWithOperator = "starts with";

        [DataMember]
        public string JobNameContains { get; set; }

        [DataMember]
        public string ColorNameContains { get; set; }

        /// <summary>
        /// An int day count. The constructor does not set it, so it starts at 0.
        /// </summary>
        [DataMember]
        public int LastNDays { get; set; }

        [DataMember]
        public string[] Groups { get; set; }

        [DataMember]
        public JobCustomFieldInfo[] JobFields { get; set; }

        [DataMember]
        public double DotPercent { get; set; }

        [DataMember]
        public int MaxResults { get; set; }

        /// <summary>
        /// Left null by the constructor, unlike Groups and JobFields, which start as empty arrays.
        /// </summary>
        [DataMember]
        public string[] FieldNamesToReturn { get; set; }

        [DataMember]
        public WebAnalyticsQueryType QueryType { get; set; }
        [DataMember]
        public bool IsColorBasedQuery { get; set; }

        [DataMember]
        public string NameOperator { get; set; }

        [DataMember]
        public string JobNameOperator { get; set; }

        /// <summary>
        /// Stored as an unsigned int rather than a DateTime. Both start and end default to 0.
        /// </summary>
        [DataMember]
        public uint UtcStartDate { get; set; }

        [DataMember]
        public uint UtcEndDate { get; set; }

        [DataMember]
        public bool ProductionOnly { get; set; }

        /// <summary>
        /// Defaults for a filter built in code: empty match strings and arrays, DotPercent 0, at
        /// most 1000 results, "contains" matching for both name operators, both dates 0, and
        /// ProductionOnly on. For example, a new ApiRunQueryRequest sends MaxResults = 1000 unless
        /// the caller overrides it.
        /// </summary>
        public ApiQueryFilter()
        {
            JobNameContains = string.Empty;
            ColorNameContains = string.Empty;
            Groups = new string[0];
            JobFields = new JobCustomFieldInfo[0];
            DotPercent = 0.0;
            MaxResults = 1000;
            NameOperator = ApiQueryFilter.ContainsOperator;
            JobNameOperator = ApiQueryFilter.ContainsOperator;
            UtcStartDate = 0;
            UtcEndDate = 0;
            ProductionOnly = true;
        }
    }

    [DataContract]
    public class ApiRunQueryRequest : ApiRequest
    {
        [DataMember]
        public ApiQueryFilter Filter { get; set; }

        /// <summary>
        /// Creates a default filter so Filter is never null on a request built in code.
        /// </summary>
        public ApiRunQueryRequest()
        {
            Filter = new ApiQueryFilter();
        }
    }

    [DataContract]
    public class ApiQueryRequest : ApiRequest
    {
        /// <summary>
        /// Holds the command text as a raw string. It defaults to empty rather than null.
        /// </summary>
        [DataMember]
        public string SqlCommand { get; set; }

        public ApiQueryRequest()
        {
            SqlCommand = string.Empty;
        }
    }

    [DataContract]
    public class ApiQueryResponse : ApiResponse
    {
        /// <summary>
        /// Starts as an empty DataTable with no columns or rows, so a response built in code always
        /// has a table object to fill.
        /// </summary>
        [DataMember]
        public DataTable Results { get; set; }

        public ApiQueryResponse()
        {
            Results = new DataTable();
        }
    }

    [DataContract]
    public class ApiRunQueryResponse : ApiResponse
    {
        /// <summary>
        /// An empty array rather than null, so a caller can iterate Results even when no rows were
        /// added.
        /// </summary>
        [DataMember]
        public ApiQueryResult[] Results { get; set; }

        public ApiRunQueryResponse()
        {
            Results = new ApiQueryResult[0];
        }
    }

    [DataContract]
    public class ApiGetUsersForQueryResponse : ApiResponse
    {
        /// <summary>
        /// Starts empty. The same empty-array default is used in the Groups and CustomFieldData
        /// responses below.
        /// </summary>
        [DataMember]
        public QueryFieldId[] Users { get; set; }

        public ApiGetUsersForQueryResponse()
        {
            Users = new QueryFieldId[0];
        }
    }

    [DataContract]
    public class ApiGetGroupsForQueryResponse : ApiResponse
    {
        [DataMember]
        public Group[] Groups { get; set; }

        public ApiGetGroupsForQueryResponse()
        {
            Groups = new Group[0];
        }
    }

    [DataContract]
    public class ApiGetCustomFieldDataForQueryResponse : ApiResponse
    {
        [DataMember]
        public JobCustomFieldData CustomFieldData { get; set; }

        public ApiGetCustomFieldDataForQueryResponse()
        {
            CustomFieldData = new JobCustomFieldData();
        }
    }

    /// <summary>
    /// One row of query output. It holds job, colour, scan, standard, set and spot measurements
    /// side by side. ChildResults lets a row carry nested rows of the same type.
    /// </summary>
    [DataContract]
    public class ApiQueryResult
    {
        [DataMember]
        public string JobName { get; set; }

        [DataMember]
        public string JobDateLastModified { get; set; }

        [DataMember]
        public string JobUserLastModified { get; set; }

        [DataMember]
        public JobCustomFieldInfo[] JobFields { get; set; }

        [DataMember]
        public double JobScore { get; set; }

        [DataMember]
        public double JobAvgDeltaE { get; set; }

        [DataMember]
        public double JobMaxDeltaE { get; set; }

        [DataMember]
        public string ColorName { get; set; }

        [DataMember]
        public string ColorScanDate { get; set; }
        [DataMember]
        public double ColorDeltaE { get; set; }
        [DataMember]
        public double ColorDeltaL { get; set; }
        [DataMember]
        public double ColorDeltaA { get; set; }
        [DataMember]
        public double ColorDeltaB { get; set; }
        [DataMember]
        public double ColorDeltaC { get; set; }
        [DataMember]
        public double ColorDeltaH { get; set; }
        [DataMember]
        public double ColorDotPercent { get; set; }
        [DataMember]
        public double ColorTVI { get; set; }
        /// <summary>
        /// An int array. The constructor sizes it to three elements, all 0.
        /// </summary>
        [DataMember]
        public int[] ColorRGB { get; set; }

        [DataMember]
        public int StandardIndex { get; set; }

        [DataMember]
        public int SetIndex { get; set; }

        [DataMember]
        public string SampleDate { get; set; }

        [DataMember]
        public int SampleIndex { get; set; }

        [DataMember]
        public bool SetProduction { get; set; }

        [DataMember]
        public string StandardName { get; set; }

        [DataMember]
        public double SpotRefL { get; set; }

        [DataMember]
        public double SpotRefa { get; set; }

        [DataMember]
        public double SpotRefb { get; set; }

        [DataMember]
        public double SpotRefC { get; set; }

        [DataMember]
        public double SpotRefH { get; set; }

        [DataMember]
        public double SpotSampleL { get; set; }

        [DataMember]
        public double SpotSamplea { get; set; }

        [DataMember]
        public double SpotSampleb { get; set; }

        [DataMember]
        public double SpotSampleC { get; set; }

        [DataMember]
        public double SpotSampleH { get; set; }

        [DataMember]
        public double SpotSampleDensity { get; set; }

        [DataMember]
        public double SpotSampleDeltaL { get; set; }

        [DataMember]
        public double SpotSampleDeltaa { get; set; }

        [DataMember]
        public double SpotSampleDeltab { get; set; }

        [DataMember]
        public double SpotSampleDeltaC { get; set; }

        [DataMember]
        public double SpotSampleDeltaH { get; set; }

        [DataMember]
        public double SpotSampleDeltaE { get; set; }

        [DataMember]
        public double SpotSampleDeltaD { get; set; }

        [DataMember]
        public double Std_L { get; set; }

        [DataMember]
        public double Std_a { get; set; }

        [DataMember]
        public double Std_b { get; set; }

        [DataMember]
        public double Std_C { get; set; }

        [DataMember]
        public double Std_H { get; set; }

        [DataMember]
        public double Std_Density { get; set; }

        [DataMember]
        public double Std_DeltaL { get; set; }

        [DataMember]
        public double Std_Deltaa { get; set; }

        [DataMember]
        public double Std_Deltab { get; set; }

        [DataMember]
        public double Std_DeltaC { get; set; }

        [DataMember]
        public double Std_DeltaH { get; set; }

        [DataMember]
        public double Std_DeltaE { get; set; }

        [DataMember]
        public double Std_MaxDeltaE { get; set; }

        [DataMember]
        public double Std_DeltaD { get; set; }

        [DataMember]
        public double Set_L { get; set; }

        [DataMember]
        public double Set_a { get; set; }

        [DataMember]
        public double Set_b { get; set; }

        [DataMember]
        public double Set_C { get; set; }

        [DataMember]
        public double Set_H { get; set; }

        [DataMember]
        public double Set_Density { get; set; }

        [DataMember]
        public double Set_DeltaL { get; set; }

        [DataMember]
        public double Set_Deltaa { get; set; }

        [DataMember]
        public double Set_Deltab { get; set; }

        [DataMember]
        public double Set_DeltaC { get; set; }

        [DataMember]
        public double Set_DeltaH { get; set; }

        [DataMember]
        public double Set_DeltaE { get; set; }

        [DataMember]
        public double Set_MaxDeltaE { get; set; }

        [DataMember]
        public double Set_DeltaD { get; set; }


        /// <summary>
        /// Defaults to -1, as do ColorOrigId, ScanIndex, PatchIndex, SetIndex, StandardIndex and
        /// SampleIndex. A row that was never linked can therefore be told apart from one pointing
        /// at id or index 0.
        /// </summary>
        [DataMember]
        public int JobId { get; set; }
       
        [DataMember]
        public double ColorDeltaTVI { get; set; }

        [DataMember]
        public double ColorDensity { get; set; }

        [DataMember]
        public double ColorDeltaDensity { get; set; }

        [DataMember]
        public int ColorOrigId { get; set; }

        [DataMember]
        public string ColorPatchName { get; set; }

        /// <summary>
        /// The only count field with a non-zero default: it starts at 1, not 0.
        /// </summary>
        [DataMember]
        public int ColorAvgCount { get; set; }

        [DataMember]
        public int ScanIndex { get; set; }

        [DataMember]
        public double ScanScore { get; set; }

        [DataMember]
        public double ScanAvgDeltaE { get; set; }

        [DataMember]
        public double ScanMaxDeltaE { get; set; }

        [DataMember]
        public int PatchIndex { get; set; }

        /// <summary>
        /// Nested results of the same type. The tree ends where a node's ChildResults is empty,
        /// which is the constructor default.
        /// </summary>
        [DataMember]
        public ApiQueryResult[] ChildResults { get; set; }


        /// <summary>
        /// Sets ids and indices to -1, strings to empty, ColorRGB to {0,0,0}, ColorAvgCount to 1,
        /// and the array members to empty arrays. JobUserLastModified is not set here, so it stays
        /// null, unlike the other string fields.
        /// </summary>
        public ApiQueryResult()
        {
            JobId = -1;
            JobName = string.Empty;
            JobDateLastModified = string.Empty;
            ColorOrigId = -1;
            ColorName = string.Empty;
            ColorScanDate = string.Empty;
            ColorPatchName = string.Empty;
            ColorRGB = new int[] { 0, 0, 0 };
            ScanIndex = -1;
            PatchIndex = -1;
            ColorAvgCount = 1;
            SetIndex = -1;
            StandardIndex = -1;
            SampleIndex = -1;
            SampleDate = string.Empty;
            StandardName = string.Empty;
            JobFields = new JobCustomFieldInfo[0];
            ChildResults = new ApiQueryResult[0];
        }
    }

    /// <summary>
    /// Base of every request type in this file. It carries the caller's user name, password,
    /// tokens, account and machine identifiers, and an untyped RequestObject.
    /// </summary>
    [DataContract]
    public class ApiRequest
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string SourceAppToken { get; set; }

        [DataMember]
        public string AccountGuid { get; set; }

        [DataMember]
        public string MachineToken { get; set; }

        [DataMember]
        public string ComputerName { get; set; }

        [DataMember]
        public string ApiAccessToken { get; set; }

        [DataMember]
        public int ApiSourceId { get; set; }

        /// <summary>
        /// Typed as object. DataContractSerializer needs the runtime type to be known to it,
        /// otherwise serializing a value here fails.
        /// </summary>
        [DataMember]
        public object RequestObject { get; set; }

        /// <summary>
        /// Copies the credential and identity strings from aReq onto this request. ApiSourceId and
        /// RequestObject are not copied, so they keep this instance's values. A null aReq leaves
        /// this request unchanged.
        /// </summary>
        public void CopyToChild(ApiRequest aReq)
        {
            if (aReq == null)
            {
                return;
            }

            this.UserName = aReq.UserName;
            this.Password = aReq.Password;
            this.SourceAppToken = aReq.SourceAppToken;
            this.AccountGuid = aReq.AccountGuid;
            this.MachineToken = aReq.MachineToken;
            this.ComputerName = aReq.ComputerName;
            this.ApiAccessToken = aReq.ApiAccessToken;
        }
    }

    [DataContract]
    public class ApiGetJobResponse : ApiResponse
    {
        [DataMember]
        public Job Job { get; set; }

        /// <summary>
        /// Not set by the constructor, so it is null unless a handler assigns it. The same holds
        /// for Job.
        /// </summary>
        [DataMember]
        public AutoAgentConfig AutoAgentConfig { get; set; }


        public ApiGetJobResponse()
        { }


    }

    [DataContract]
    public class ApiSaveJobFromAgentRequest: ApiRequest
    {
        [DataMember]
        public JobTemplateXml JobTemplateXml { get; set; }



        public ApiSaveJobFromAgentRequest()
        { }


    }

    /// <summary>
    /// Reports the name and id of a saved job. NewJobId defaults to 0, since the constructor sets
    /// nothing.
    /// </summary>
    [DataContract]
    public class ApiSaveJobFromAgentResponse : ApiResponse
    {
       

        [DataMember]
        public string NewJobNameSaved { get; set; }

        [DataMember]
        public int NewJobId { get; set; }

        public ApiSaveJobFromAgentResponse()
        { }


    }

    [DataContract]
    public class JobResponse : ApiResponse
    {
        /// <summary>
        /// Private and marked DataMember, so it travels in serialized form but cannot be read from
        /// outside the class in the code shown.
        /// </summary>
        [DataMember]
        private Job Job { get; set; }


        public JobResponse()
        { }
    }



    [DataContract]
    public class ApiGetJobStandardInfoResponse : ApiResponse
    {
        [DataMember]
        public JobTemplateList JobTemplateList { get; set; }

        [DataMember]
        public AutoAgentConfig AutoAgentConfig { get; set; }

        public ApiGetJobStandardInfoResponse()
        { }

    }

    /// <summary>
    /// Selects templates and standards by TemplateId and a Count. EmptyTemplatesOnly adds a boolean
    /// filter. All three default to 0 or false.
    /// </summary>
    [DataContract]
    public class ApiGetTemplatesStandardsLatestByIdCountRequest : ApiRequest
    {
        [DataMember]
        public int TemplateId { get; set; }

        [DataMember]
        public int Count { get; set; }

        [DataMember]
        public bool EmptyTemplatesOnly { get; set; }

        public ApiGetTemplatesStandardsLatestByIdCountRequest()
        { }
    }

    [DataContract]
    public class JobTemplateList
    {
        [DataMember]
        public JobTemplate[] JobTemplates { get; set; }

        public JobTemplateList()
        { }
    }

    [DataContract]
    public class JobTemplate
    {
        [DataMember]
        public string JobName { get; set; }

        [DataMember]
        public Int32 JobId { get; set; }

        [DataMember]
        public Boolean IsTemplate { get; set; }

        [DataMember]
        public Boolean EnableColorDrive { get; set; }

        [DataMember]
        public ColorBarInfo ColorBarInfo { get; set; }

        [DataMember]
        public ColorStandardInfo[] JobStandardInfos { get; set; }

        [DataMember]
        public JobCustomFieldInfo[] CustomFieldData { get; set; }

        [DataMember]
        public JobCustomFieldInfo[] CDCustomFieldData { get; set; }

        public JobTemplate()
        { }
    }

    /// <summary>
    /// Inherits from ApiGetJobResponse rather than ApiResponse, so besides the status list it also
    /// carries Job and AutoAgentConfig.
    /// </summary>
    [DataContract]
    public class AipGetAllAutoAgentStatusRespnse : ApiGetJobResponse
    {
        [DataMember]
        public AutomationAgentStatus[] AutomationAgentStatusList { get; set; }

        public AipGetAllAutoAgentStatusRespnse()
        { }
    }

    [DataContract]
    public class ApiJobSelectRequest : ApiRequest
    {
        [DataMember]
        public ChromaQA ChromaQA { get; set; }

        [DataMember]
        public int JobId { get; set; }

        public ApiJobSelectRequest()
        { }
    }

    [DataContract]
    public class ApiJobSelectRespnse : ApiResponse
    {
        [DataMember]
        public Job Job { get; set; }

        public ApiJobSelectRespnse()
        { }
    }

    [DataContract]
    public class ApiScansSelectByJobIdRequest : ApiRequest
    {
        [DataMember]
        public ChromaQA ChromaQA { get; set; }

        [DataMember]
        public int JobId { get; set; }

        public ApiScansSelectByJobIdRequest()
        { }
    }

    [DataContract]
    public class ApiScansSelectByJobIdRespnse : ApiResponse
    {
        [DataMember]
        public Scan[] Scans { get; set; }

        public ApiScansSelectByJobIdRespnse()
        { }
    }

    /// <summary>
    /// Base of the response types. Errors is the shared error channel that AddError, AddErrors,
    /// AnyErrors, GetErrorListToString and ContainsError all read or replace.
    /// </summary>
    [DataContract]
    public class ApiResponse
    {
        [DataMember]
        public ChromaQA ChromaQA { get; set; }

        [DataMember]
        public int ActivationCount { get; set; }

        [DataMember]
        public ErrorCode[] Errors { get; set; }

        [DataMember]
        public User User { get; set; }

        [DataMember]
        public string Json { get; set; }

        /// <summary>
        /// Errors starts as an empty array, so the helpers below can call ToList on a response
        /// built in code without a null check.
        /// </summary>
        public ApiResponse()
        {
            Errors = new ErrorCode[0];
        }

        /// <summary>
        /// A null error is ignored. Otherwise Errors is copied to a list, the error is appended,
        /// and a new array is stored. The old array object is never modified, so anyone holding a
        /// reference to it does not see the addition.
        /// </summary>
        public void AddError(ErrorCode error)
        {
            if(error == null)
            {
                return;
            }

            List<ErrorCode> aErrorlist = Errors.ToList<ErrorCode>();
            aErrorlist.Add(error == null ? new ErrorCode() : error);
            Errors = aErrorlist.ToArray();
        }

        /// <summary>
        /// Appends each non-null entry of errorList, in order, to a copy of Errors, then stores the
        /// result as a new array. Null entries are skipped.
        /// </summary>
        public void AddErrors(List<ErrorCode> errorList)
        {
            List<ErrorCode> aErrorlist = Errors.ToList<ErrorCode>();
            if (aErrorlist == null)
            {
                aErrorlist = new List<ErrorCode>();
            }

            foreach (ErrorCode aError in errorList)
            {
                if (aError != null)
                {
                    aErrorlist.Add(aError);
                }
            }
            Errors = aErrorlist.ToArray();
        }

        /// <summary>
        /// True only if some entry has ErrorCodeId &gt; 0. A default ErrorCode has id 0 (Id_OK), so
        /// a list of [Id_OK] gives false, while [Id_OK, Id_InvalidPassword (11)] gives true.
        /// Negative ids are not counted.
        /// </summary>
        public bool AnyErrors()
        {
            if (Errors == null || Errors.Length < 1)
            {
                return false;
            }

            return Errors.ToList<ErrorCode>().Exists(e => e != null && e.ErrorCodeId > 0);
        }

        /// <summary>
        /// Builds one line per entry whose id is non-zero, in the form "Error Code: &lt;id&gt;
        /// &lt;Description&gt;". When Details is not blank it also adds ", &lt;Details&gt;". Each
        /// line is followed by delim. For example, id 11 with description "Bad" and empty details,
        /// using ", ", gives "Error Code: 11 Bad".
        /// </summary>
        public string GetErrorListToString(string delim)
        {
            if (Errors == null || Errors.Length < 1)
            {
                return "";
            }

            // Null, empty or whitespace delimiters fall back to ", ". "\n" is whitespace too, but
            // the second test keeps it, so newline-separated output stays possible.
            if (string.IsNullOrWhiteSpace(delim) && delim != "\n")
            {
                delim = ", ";
            }

            StringBuilder aSb = new StringBuilder();
            foreach (ErrorCode e in Errors)
            {
                if (e != null && e.ErrorCodeId != 0)
                {
                    aSb.Append("Error Code: " + e.ErrorCodeId.ToString() + " " + e.Description + (e.Details.Trim().Length > 0 ? ", " + e.Details : "") + delim);
                }
            }

            // TrimEnd treats delim as a set of characters, not a suffix. With ", ", every trailing
            // comma and space is removed from the end of the text.
            string ret = aSb.ToString();
            if (ret.EndsWith(delim))
            {
                ret = ret.TrimEnd(delim.ToCharArray());
            }

            return ret;
        }

        /// <summary>
        /// Matches on ErrorCodeId only, comparing every entry including id 0. So ContainsError(0)
        /// is true when any Id_OK entry exists.
        /// </summary>
        public bool ContainsError(int code)  // returns true if the error code is in the Errors array
        {
            return Errors.ToList<ErrorCode>().Exists(e => e.ErrorCodeId == code);
        }

        /// <summary>
        /// Copies ChromaQA, ActivationCount, Errors, User and Json from aRes onto this response.
        /// Errors is copied by reference, but AddError and AddErrors replace the array rather than
        /// edit it, so later additions on either response do not show up on the other. A null aRes
        /// leaves this response unchanged.
        /// </summary>
        public void CopyToChild(ApiResponse aRes)
        {
            if (aRes == null)
            {
                return;
            }

            this.ChromaQA = aRes.ChromaQA;
            this.ActivationCount = aRes.ActivationCount;
            this.Errors = aRes.Errors;
            this.User = aRes.User;
            this.Json = aRes.Json;
        }
    }

    [DataContract]
    public class ApiGetStandardColorsResponse : ApiResponse
    {
        [DataMember]
        public ColorStandardInfo[] StandardColors { get; set; }

        public ApiGetStandardColorsResponse()
        { }
    }

    [DataContract]
    public class ApiGetColorsAsCxfRequest : ApiRequest
    {
        [DataMember]
        public string LibraryName { get; set; }

        [DataMember]
        public string BookName { get; set; }

        /// <summary>
        /// Carried as a string, not a DateTime, so its format is decided by whoever produces and
        /// reads it.
        /// </summary>
        [DataMember]
        public string AfterLastModifiedUTC { get; set; }


        public ApiGetColorsAsCxfRequest()
        { }
    }

    [DataContract]
    public class ApiGetColorsAsCxfResponse : ApiResponse
    {
        /// <summary>
        /// Carries the CXF payload as a single string. This class does no compression or encoding
        /// itself.
        /// </summary>
        [DataMember]
        public string ZippedCxf { get; set; }

        public ApiGetColorsAsCxfResponse()
        { }
    }

    [DataContract]
    public class ApiGetColorsLatestByIdCountRequest : ApiRequest
    {
        [DataMember]
        public int OrigId { get; set; }

        [DataMember]
        public int Count { get; set; }

        public ApiGetColorsLatestByIdCountRequest()
        { }
    }

    /// <summary>
    /// One error entry. ErrorCodeId holds one of the Id_ constants. Description and Details give
    /// the text that GetErrorListToString formats.
    /// </summary>
    [DataContract]
    public class ErrorCode
    {
        /// <summary>
        /// 0 means OK. AnyErrors only counts ids above 0, and GetErrorListToString skips id 0, so
        /// an entry with Id_OK never reports as an error.
        /// </summary>
        public const int Id_OK = 0;
        public const int Id_Exception = 1;
        public const int Id_InvalidUserNameOrDatabase = 2;
        public const int Id_InvalidApiSourceType = 3;
        public const int Id_NoActivationsAvailable = 4;
        public const int Id_APINotEnabledForDatabase = 5;
        public const int Id_APIDirectUserCantActivateMachine = 6;
        public const int Id_MachineAlreadyActivated = 7;
        public const int Id_MaxActivationsAlreadyMet = 8;
        public const int Id_MustUseAdminNameAndPassword = 9;
        public const int Id_APIMethodNotAvailable = 10;
        public const int Id_InvalidPassword = 11;
        public const int Id_CannotSaveStatus = 12;
        public const int Id_InvalidCredentials = 13;

        [DataMember]
        public int ErrorCodeId { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Details { get; set; }

        /// <summary>
        /// Defaults to Id_OK with empty text. Details starts as an empty string, which
        /// GetErrorListToString trims and then omits from the output.
        /// </summary>
        public ErrorCode()
        {
            ErrorCodeId = 0;
            Description = string.Empty;
            Details = string.Empty;
        }
    }
}
