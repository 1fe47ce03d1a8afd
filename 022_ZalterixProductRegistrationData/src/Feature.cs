using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using DaldaVex.QueryTools.Extensions;

namespace Zalterix.ProductRegistration.Data
{
    /// <summary>
    /// Feature as it appears in the domainDb domain_feature table.
    /// </summary>
    [DataContract()]
    public class Feature
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public DateTime UtcCreateDate { get; set; }

        /// <summary>
        /// Null when the feature has never been modified.
        /// </summary>
        [DataMember()]
        public DateTime? UtcModifiedDate { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public string Description { get; set; }

        /// <summary>
        /// returns a Feature from a DataRow, making sure we get null values
        /// back to avoid InvalidCast exceptions.
        /// </summary>
        public static Feature Load(System.Data.DataRow dr)
        {
            // Only UtcModifiedDate may be null. Id and UtcCreateDate are read with the
            // non-nullable parsers.
            return new Feature()
            {
                Id = dr.ParseAsInt("Id"),
                UtcCreateDate = dr.ParseAsDateTime("UtcCreateDate"),
                UtcModifiedDate = dr.ParseAsNullableDateTime("UtcModifiedDate"),
                Name = dr.ParseAsString("Name"),
                Description = dr.ParseAsString("Description")
            };
        }
    }
}
