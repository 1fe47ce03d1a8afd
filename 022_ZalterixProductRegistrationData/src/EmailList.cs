/*
 * Carries one email-list entry as a data contract. Load rebuilds it from a DataRow, reading each
 * property from the column of the same name with the query-tools parsers.
 */
using System.Data.SqlClient;
using DaldaVex.QueryTools.Extensions;
using System.Linq;
using System.Runtime.Serialization;

namespace Zalterix.ProductRegistration.Data
{
    [DataContract()]
    public class EmailList
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public string CompanyName { get; set; }

        [DataMember()]
        public string FirstName { get; set; }

        [DataMember()]
        public string LastName { get; set; }

        [DataMember()]
        public string PhoneNumber { get; set; }

        [DataMember()]
        public string Email { get; set; }

        [DataMember()]
        public string Title { get; set; }

        /// <summary>
        /// Read with ParseAsLong into a long, unlike the int Id, so the column may hold values
        /// wider than int.
        /// </summary>
        [DataMember()]
        public long EmailUsage { get; set; }


        /// <summary>
        /// returns an EmailList from a DataRow, making sure we get null values
        /// back to avoid InvalidCast exceptions.
        /// </summary>
        public static EmailList Load(System.Data.DataRow dr)
        {
            // Every text column uses the non-nullable string parser, and the type has no nullable
            // properties, so no field here is meant to stay null after loading.
            return new EmailList()
            {
                Id = dr.ParseAsInt("Id"),
                CompanyName = dr.ParseAsString("CompanyName"),
                FirstName = dr.ParseAsString("FirstName"),
                LastName = dr.ParseAsString("LastName"),
                PhoneNumber = dr.ParseAsString("PhoneNumber"),
                Email = dr.ParseAsString("Email"),
                Title = dr.ParseAsString("Title"),
                EmailUsage = dr.ParseAsLong("EmailUsage")
            };
        }
    }
}
