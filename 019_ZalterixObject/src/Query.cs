/*
 * Defines serializable saved-query data. QueryFieldId describes one field entry with an id, index,
 * extra integer and visibility flag. Query bundles a name, criteria, group, return and order-by
 * lists, mode flags and an access value. Query's default constructor fills every list with an
 * empty array. Its copy constructor builds new arrays, so replacing an element in the copy leaves
 * the source's arrays alone, while the element objects themselves stay shared.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class QueryFieldId
    {
        public QueryFieldId()
        {
            Index = 1000000000;
            Show = true;
        }
        /// <summary>
        /// Copies every property except DisplayName, which stays null in the copy. A null copyFrom
        /// throws NullReferenceException.
        /// </summary>
        public QueryFieldId(QueryFieldId copyFrom)
        {
            Name = copyFrom.Name;
            Id = copyFrom.Id;
            Index = copyFrom.Index;
            Other1 = copyFrom.Other1;
            Show = copyFrom.Show;
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int Index { get; set; }
        [DataMember]
        public int Other1 { get; set; }
        [DataMember]
        public bool Show { get; set; }
    }
    [DataContract]
    public class Query : Base
    {
        [DataMember]
        public string QueryName { get; set; }

        [DataMember]
        public DateTime? ClientLastModified { get; set; }

        [DataMember]
        public QueryCriteria[] QueryCriteriaList { get; set; }

        [DataMember]
        public QueryFieldId[] Groups { get; set; }

        [DataMember]
        public QueryFieldId[] ReturnList { get; set; }

        [DataMember]
        public QueryFieldId[] OrderByList { get; set; }

        /// <summary>
        /// Both flags are set by default, giving the value 3.
        /// </summary>
        [DataMember] 
        public QueryMode QueryMode { get; set; } = QueryMode.Basic | QueryMode.Advanced;

        [DataMember]
        public int QueriesAccess { get; set; } = 2;
        
        /// <summary>
        /// QueryName and ClientLastModified stay null, while QueryMode and QueriesAccess keep their
        /// initializer values.
        /// </summary>
        public Query()
        {
            QueryCriteriaList = Array.Empty<QueryCriteria>();
            Groups = Array.Empty<QueryFieldId>();
            ReturnList = Array.Empty<QueryFieldId>();
            OrderByList = Array.Empty<QueryFieldId>();
            Id = -1;
        }

        /// <summary>
        /// Id is reset to -1 rather than copied. A null list in the source becomes an empty array
        /// rather than null.
        /// </summary>
        public Query(Query copyFrom)
        {
            Id = -1;
            QueryName = copyFrom.QueryName;
            QueryMode = copyFrom.QueryMode;
            QueriesAccess = copyFrom.QueriesAccess;
            ClientLastModified = copyFrom.ClientLastModified;
            if (copyFrom.QueryCriteriaList == null)
                QueryCriteriaList = Array.Empty<QueryCriteria>();
            else
            {
                // Allocates an array of the same length and copies the references. For example, a
                // 3-element source gives a new 3-element array holding the same three
                // QueryCriteria objects.
                QueryCriteriaList = new QueryCriteria[copyFrom.QueryCriteriaList.Length];
                Array.Copy(copyFrom.QueryCriteriaList, 0, QueryCriteriaList, 0, copyFrom.QueryCriteriaList.Length);
            }

            if (copyFrom.Groups == null)
                Groups = Array.Empty<QueryFieldId>();
            else
            {
                Groups = new QueryFieldId[copyFrom.Groups.Length];
                Array.Copy(copyFrom.Groups, 0, Groups, 0, copyFrom.Groups.Length);
            }
            
            if (copyFrom.ReturnList == null)
                ReturnList = Array.Empty<QueryFieldId>();
            else
            {
                ReturnList = new QueryFieldId[copyFrom.ReturnList.Length];
                Array.Copy(copyFrom.ReturnList, 0, ReturnList, 0, copyFrom.ReturnList.Length);
            }

            if (copyFrom.OrderByList == null)
                OrderByList = Array.Empty<QueryFieldId>();
            else
            {
                OrderByList = new QueryFieldId[copyFrom.OrderByList.Length];
                Array.Copy(copyFrom.OrderByList, 0, OrderByList, 0, copyFrom.OrderByList.Length);
            }
            
        }

    }
}
