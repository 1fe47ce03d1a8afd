/*
 * Holds one activation record as a DataContractSerializer contract and rebuilds it from an ADO.NET
 * DataRow through the static Load method. Load reads each column by name with the query-tools
 * parsing extensions, so any result set passed to it must contain every column it names. Most
 * properties map to activation columns. A second group is meant for rows that also carry joined
 * columns, and Load fills only part of that group. Nothing in the class queries the database
 * itself: callers run the query and hand each row to Load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using DaldaVex.QueryTools.Extensions;

namespace Zalterix.ProductRegistration.Data
{
    /// <summary>
    /// AccountActivation as it appears in the domainDb domain_account_activation table.
    /// </summary>
    [DataContract()]
    public class AccountActivation
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public DateTime UtcCreateDate { get; set; }

        [DataMember()]
        public DateTime? UtcModifiedDate { get; set; }

        [DataMember()]
        public int ProductAccountId { get; set; }

        [DataMember()]
        public string MachineToken { get; set; }

        [DataMember()]
        public string ComputerName { get; set; }

        [DataMember()]
        public string ComputerDomainName { get; set; }

        [DataMember()]
        public string ProductKey { get; set; }

        [DataMember()]
        public int MaxActivation { get; set; }

        [DataMember()]
        public DateTime? ExpirationDate { get; set; }

        [DataMember()]
        public bool Active { get; set; }

        [DataMember()]
        public int IsZalterixUser { get; set; }

        //-------------------------------
        // For inner join query only
        [DataMember()]
        public int ActivationCount { get; set; }

        /// <summary>
        /// DatabaseId is read by Load as a string, while the DatabaseName and ActivationCount
        /// properties in this group are never read by Load and keep their defaults, null and 0,
        /// unless a caller assigns them.
        /// </summary>
        [DataMember()]
        public string DatabaseId { get; set; }

        [DataMember()]
        public string DatabaseName { get; set; }

        /// <summary>
        /// GenUsername, GenPassword and GenUserId go through the nullable parsers, unlike the other
        /// string and int columns of this type.
        /// </summary>
        [DataMember()]
        public string GenUsername { get; set; }

        [DataMember()]
        public string GenPassword { get; set; }

        [DataMember()]
        public int? GenUserId { get; set; }

        [DataMember()]
        public int ProductId { get; set; }

        
        /// <summary>
        /// returns an AccountActivation from a DataRow, making sure we get null values
        /// back to avoid InvalidCast exceptions.
        /// </summary>
        public static AccountActivation Load(System.Data.DataRow dr)
        {
            // Builds the object in a single initializer from seventeen columns. ProductId is among
            // them, so the row must include a ProductId column even though that property sits with
            // the joined-query fields.
            return new AccountActivation()
            {
                Id = dr.ParseAsInt("Id"),
                UtcCreateDate = dr.ParseAsDateTime("UtcCreateDate"),
                UtcModifiedDate = dr.ParseAsNullableDateTime("UtcModifiedDate"),
                ProductAccountId = dr.ParseAsInt("ProductAccountId"),
                ProductId = dr.ParseAsInt("ProductId"),
                MaxActivation = dr.ParseAsInt("MaxActivation"),
                MachineToken = dr.ParseAsString("MachineToken"),
                ComputerName = dr.ParseAsString("ComputerName"),
                ComputerDomainName = dr.ParseAsString("ComputerDomainName"),
                ExpirationDate = dr.ParseAsNullableDateTime("ExpirationDate"),
                ProductKey = dr.ParseAsString("ProductKey"),
                Active = dr.ParseAsBool("Active"),
                IsZalterixUser = dr.ParseAsInt("IsZalterixUser"),
                DatabaseId = dr.ParseAsString("DatabaseId"),
                GenUsername = dr.ParseAsNullableString("GenUsername"),
                GenPassword = dr.ParseAsNullableString("GenPassword"),
                GenUserId = dr.ParseAsNullableInt("GenUserId")
            };
        }



    }
}
