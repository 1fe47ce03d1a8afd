/*
 * Carries one admin group with its name and its counts of databases, product keys and seats,
 * filled from a data row by Load.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using DaldaVex.QueryTools.Extensions;

namespace Zalterix.ProductRegistration.Data.admin
{
	[DataContract]
	public class Group
	{
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public DateTime UtcCreateDate { get; set; }

		[DataMember]
		public DateTime? UtcModifiedDate { get; set; }

		[DataMember]
		public string Name { get; set; }
		
		[DataMember]
		public int DatabaseCount { get; set; }
		
		[DataMember]
		public int ProductKeyCount { get; set; }	
		
		[DataMember]
		public int SeatCount { get; set; }

        /// <summary>
        /// Copies the counts straight from the row's columns of the same name, so they are whatever
        /// the query computed. Timestamps pass TimeZoneInfo.Utc for both zone arguments, and only
        /// UtcModifiedDate is nullable.
        /// </summary>
        public static Group Load(DataRow row)
        {
            return new Group
            {
                Id = row.ParseAsInt("Id"),
                UtcCreateDate = row.ParseAsDateTime("UtcCreateDate", TimeZoneInfo.Utc, TimeZoneInfo.Utc),
                UtcModifiedDate = row.ParseAsNullableDateTime("UtcModifiedDate", TimeZoneInfo.Utc, TimeZoneInfo.Utc),
	            
                Name = row.ParseAsString("Name"),
                DatabaseCount = row.ParseAsInt("DatabaseCount"),
                ProductKeyCount = row.ParseAsInt("ProductKeyCount"),
                SeatCount = row.ParseAsInt("SeatCount")
            };
        }
	}
}
