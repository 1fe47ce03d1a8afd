/*
 * Carries one admin user with counts, group memberships and two edit permissions, filled from a
 * data row by Load.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using DaldaVex.QueryTools.Extensions;

namespace Zalterix.ProductRegistration.Data.admin
{
	[DataContract]
	public class User
	{
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public DateTime UtcCreateDate { get; set; }

		[DataMember]
		public DateTime? UtcModifiedDate { get; set; }

		[DataMember]
		public string Username { get; set; }
		
        [DataMember]
		public int DatabaseCount { get; set; }

		[DataMember]
		public int ProductKeyCount { get; set; }

		[DataMember]
		public int SeatCount { get; set; }
		
		[DataMember]
		public int[] GroupIds { get; set; }
		
		[DataMember]
		public bool CanEditUsers { get; set; }

		[DataMember]
		public bool CanEditGroups { get; set; }

        /// <summary>
        /// Maps each column onto the property with the same name, passing TimeZoneInfo.Utc for both
        /// zone arguments of the timestamps; only UtcModifiedDate may be null.
        /// </summary>
        public static User Load(DataRow row)
        {
            // GroupIds falls back to an empty array when the parsed value is null, so after Load
            // callers can enumerate it without a null check. A User created with new starts with
            // GroupIds null.
            return new User
            {
                Id = row.ParseAsInt("Id"),
                UtcCreateDate = row.ParseAsDateTime("UtcCreateDate", TimeZoneInfo.Utc, TimeZoneInfo.Utc),
                UtcModifiedDate = row.ParseAsNullableDateTime("UtcModifiedDate", TimeZoneInfo.Utc, TimeZoneInfo.Utc),

                Username = row.ParseAsString("Username"),
                DatabaseCount = row.ParseAsInt("DatabaseCount"),
                ProductKeyCount = row.ParseAsInt("ProductKeyCount"),
                SeatCount = row.ParseAsInt("SeatCount"),
                GroupIds = row.ParseAsNullableIntArray("GroupIds") ?? Array.Empty<int>(),
                CanEditUsers = row.ParseAsBool("CanEditUsers"),
                CanEditGroups = row.ParseAsBool("CanEditGroups")
            };
        }
	}
}
