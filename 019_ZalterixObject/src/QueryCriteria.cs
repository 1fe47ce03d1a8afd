/*
 * Holds one query condition: a field, an operator and a list of QueryFieldId values. Helpers join
 * the value names and look up a value's display name.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class QueryCriteria : Base
    {
        [DataMember]
        public DateTime? ClientLastModified { get; set; }

        [DataMember]

        public QueryFieldInfo Field { get; set; }
        

        [DataMember]
        public QueryOperatorType Operator { get; set; }
        

        [DataMember]
        public QueryFieldId[] Values { get; set; }

        public QueryCriteria()
        {
            Values = new QueryFieldId[0];
        }

        /// <summary>
        /// Builds a new QueryFieldInfo from the source Field and a new Values array that shares the
        /// source's elements. A null Values becomes an empty array, and ClientLastModified is not
        /// copied.
        /// </summary>
        public QueryCriteria(QueryCriteria copyFrom)
        {
            Field = new QueryFieldInfo(copyFrom.Field);
            Operator = copyFrom.Operator;
            Values = new QueryFieldId[copyFrom.Values != null ? copyFrom.Values.Length : 0];
            for (var i = 0; i < (copyFrom.Values != null ? copyFrom.Values.Length : 0); i++)
            {
                Values[i] = copyFrom.Values[i];
            }
        }

        /// <summary>
        /// Joins the value names with delim, for example names A, B and C give "A|B|C". Null or
        /// empty Values gives an empty string.
        /// </summary>
        public string GetValuesList(string delim = "|")
        {
            var result = "";

            if (Values == null || Values.Length < 1)
                return "";

            for (int i=0; i<Values.Length; i++)
            {
                result += Values[i].Name;
                if (i < Values.Length - 1)
                    result += delim;
            }
            return result;
        }

        /// <summary>
        /// When Field has OptionsDisplay entries, returns the DisplayName of the first option whose
        /// Name equals Values[i].Name, or empty if none does. Otherwise it returns the raw name. An
        /// index outside Values throws.
        /// </summary>
        public string GetValueName(int i)
        {
            if (Field.OptionsDisplay != null && Field.OptionsDisplay.Count > 0)
            {
                var obj = Field.OptionsDisplay.FirstOrDefault(x => x.Name == Values[i].Name);
                return obj != null ? obj.DisplayName : string.Empty;
            }

            return Values[i].Name;
        }
    }
}
