/*
 * Carries one activity entry as a data contract and rebuilds it from a DataRow via Load, which
 * reads each property from the column of the same name. Besides the entry's own id and date, the
 * row must also supply account values such as product key, account name and expiration, plus the
 * activation link and computer names.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using DaldaVex.QueryTools.Extensions;

namespace Zalterix.ProductRegistration.Data
{
    /// <summary>
    /// AccountActivity as it appears in the domainDb domain_account_activity table.
    /// </summary>
    [DataContract()]
    public class AccountActivity
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public DateTime Date { get; set; }

        [DataMember()]
        public int ProductAccountId { get; set; }

        [DataMember()]
        public string ProductKey { get; set; }

        [DataMember()]
        public string ProductAccountName { get; set; }

        [DataMember()]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Links this entry to an AccountActivation by its Id and is read as a non-nullable int.
        /// </summary>
        [DataMember()]
        public int AccountActivationId { get; set; }

        [DataMember()]
        public string ComputerName { get; set; }

        [DataMember()]
        public string ComputerDomainName { get; set; }


        /// <summary>
        /// returns an AccountActivity from a DataRow, making sure we get null values
        /// back to avoid InvalidCast exceptions.
        /// </summary>
        public static AccountActivity Load(System.Data.DataRow dr)
        {
            // Only ExpirationDate uses a nullable parser; every other column lands in an int,
            // DateTime or string property.
            return new AccountActivity()
            {
                Id = dr.ParseAsInt("Id"),
                Date = dr.ParseAsDateTime("Date"),
                ProductAccountId = dr.ParseAsInt("ProductAccountId"),
                ProductKey = dr.ParseAsString("ProductKey"),
                ProductAccountName = dr.ParseAsString("ProductAccountName"),
                ExpirationDate = dr.ParseAsNullableDateTime("ExpirationDate"),
                AccountActivationId = dr.ParseAsInt("AccountActivationId"),
                ComputerName = dr.ParseAsString("ComputerName"),
                ComputerDomainName = dr.ParseAsString("ComputerDomainName")
            };
        }
    }
}
