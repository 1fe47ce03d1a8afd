/*
 * Represents one link between a product account and a feature, and fills that link from a data row
 * whose column names match the property names.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using DaldaVex.QueryTools.Extensions;


namespace Zalterix.ProductRegistration.Data
{
    [DataContract]
    public class ProductAccountFeature
    {
        [DataMember]
        public int Id { get; set; }
        
        [DataMember]
        public DateTime UtcCreateDate { get; set; }
        
        [DataMember]
        public DateTime? UtcModifiedDate { get; set; }

        [DataMember]
        public int FeatureId { get; set; }

        [DataMember]
        public string FeatureName { get; set; }

        [DataMember]
        public int ProductAccountId { get; set; }

        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        /// Reads each property from the column with the same name, passing TimeZoneInfo.Utc for
        /// both zone arguments of the timestamps; only UtcModifiedDate may come back null. Id is
        /// the link's own id, separate from FeatureId and ProductAccountId.
        /// </summary>
        public static ProductAccountFeature Load(DataRow dr)
        {
            return new ProductAccountFeature
            {
                Id = dr.ParseAsInt("Id"),
                UtcCreateDate = dr.ParseAsDateTime("UtcCreateDate", TimeZoneInfo.Utc, TimeZoneInfo.Utc),
                UtcModifiedDate = dr.ParseAsNullableDateTime("UtcModifiedDate", TimeZoneInfo.Utc, TimeZoneInfo.Utc),
                FeatureId = dr.ParseAsInt("FeatureId"),
                ProductAccountId = dr.ParseAsInt("ProductAccountId"),
                Active = dr.ParseAsBool("Active"),
                FeatureName = dr.ParseAsString("FeatureName")
            };
        }
    }
}
