/*
 * Carries paging parameters and one page of saved queries with record and page counts.
 * QueryBatchParams defaults to page 1 with 40 entries per page. QueryBatchResults starts with no
 * queries and zero counts. Its parameters have null Filters and an order by clause text on
 * UtcClientLastModified descending.
 */
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class QueryBatchParams
    {
        [DataMember]
        public int PageIndex { get; set; }
        [DataMember]
        public int PageSize { get; set; }
        [DataMember]
        public string Filters { get; set; }
        [DataMember]
        public string OrderBy { get; set; }

        public QueryBatchParams()
        {
            // Pages are numbered from 1, not 0.
            PageIndex = 1;
            PageSize = 40;
        }
    }
    [DataContract]
    public class QueryBatchResults
    {
        [DataMember]
        public Query[] Queries { get; set; }
        [DataMember]
        public int RecordCount { get; set; }
        [DataMember]
        public int PageCount { get; set; }
        [DataMember]
        public QueryBatchParams QueryBatchParams { get; set; }
        public QueryBatchResults()
        {
            RecordCount = 0;
            PageCount = 0;
            // The initializer repeats the PageIndex and PageSize that the QueryBatchParams
            // constructor already sets. OrderBy keeps its leading and trailing spaces as written.
            QueryBatchParams = new QueryBatchParams
            {
                Filters = null,
                OrderBy = " order by UtcClientLastModified DESC ",
                PageIndex = 1,
                PageSize = 40
            };
            Queries = new Query[0];
        }
    }
}
