/*
 * Holds one product-account contact as a data contract. It is built either from a DataRow by Load
 * or from another Contact by the copy constructor, which carries over only the account link and
 * the contact details.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using DaldaVex.QueryTools.Extensions;

namespace Zalterix.ProductRegistration.Data
{
    [DataContract()]
    public class Contact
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
        public string FirstName { get; set; }

        [DataMember()]
        public string LastName { get; set; }

        [DataMember()]
        public string PhoneNumber { get; set; }

        [DataMember()]
        public string Email { get; set; }


        public Contact()
        {

        }

        /// <summary>
        /// Copies the account id and contact fields but resets Id to -1, takes UtcCreateDate from
        /// DateTime.Now and clears UtcModifiedDate. A null inCopy throws NullReferenceException at
        /// the first field read.
        /// </summary>
        public Contact(Contact inCopy)
        {
            Id = -1;
            UtcCreateDate = DateTime.Now;
            UtcModifiedDate = null;
            this.ProductAccountId = inCopy.ProductAccountId;
            this.FirstName = inCopy.FirstName;
            this.LastName = inCopy.LastName;
            this.PhoneNumber = inCopy.PhoneNumber;
            this.Email = inCopy.Email;
        }

        public static Contact Load(System.Data.DataRow dr)
        {
            // UtcCreateDate goes through DateTime.Parse of the column's text instead of a parser
            // extension. A DBNull column yields empty text, which makes DateTime.Parse throw
            // FormatException.
            return new Contact()
            {
                Id = dr.ParseAsInt("Id"),
                UtcCreateDate = DateTime.Parse(dr["UtcCreateDate"].ToString()),
                UtcModifiedDate = dr.ParseAsNullableDateTime("UtcModifiedDate"),
                ProductAccountId = dr.ParseAsInt("ProductAccountId"),
                FirstName = dr.ParseAsString("FirstName"),
                LastName = dr.ParseAsString("LastName"),
                PhoneNumber = dr.ParseAsString("PhoneNumber"),
                Email = dr.ParseAsString("Email")
            };
        }
    }
}
