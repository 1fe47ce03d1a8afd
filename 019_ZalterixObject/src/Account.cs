/*
 * Holds an account's serializable details on top of the shared Base fields, and turns its product
 * accounts into one readable expiry summary. The constructor runs init, which sets defaults before
 * any caller sees the object: Id -1, empty strings for the text fields, Active true and an empty
 * Contacts array. ProductAccounts is left unset, so GetExperationValue checks it for null before
 * reading it.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using Zalterix.ProductRegistration.Data;

namespace Zalterix.Object
{
    [DataContract]
    public partial class Account : Base
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string GUID { get; set; }

        [DataMember]
        public DateTime? LastLogin { get; set; }

        [DataMember]
        public string LastLoginUser { get; set; }

        [DataMember]
        public string SalesPerson { get; set; }

        [DataMember]
        public string ActivationNotes { get; set; }

        [DataMember]
        public string DeactivationNotes { get; set; }

        [DataMember]
        public bool Active { get; set; }

        [DataMember, XmlElement(Namespace = "Zalterix.Object")]
        public Contact[] Contacts { get; set; }

        [DataMember]
        public ProductAccount[] ProductAccounts { get; set; }

        [DataMember]
        public int? LastLoggedInUserId { get; set; }

        [DataMember]
        public string LastLoggedInUserName { get; set; }

        [DataMember]
        public DateTime? LastLoggedInDate { get; set; }

        [DataMember]
        public int JobCount { get; set; }

        [DataMember]
        public int JobWkCount { get; set; }

        [DataMember]
        public int TemplCount { get; set; }

        [DataMember]
        public int TemplWkCount { get; set; }

        /// <summary>
        /// LastLogin, the counts and the last-logged-in members keep their type defaults (null or
        /// 0), and so does ProductAccounts.
        /// </summary>
        private void init()
        {
            Id = -1;

            Name = string.Empty;

            GUID = string.Empty;

            LastLoginUser = string.Empty;

            SalesPerson = string.Empty;

            ActivationNotes = string.Empty;

            DeactivationNotes = string.Empty;

            Active = true;

            Contacts = new Contact[] { };
        }

        public Account()
        {
            init();
        }

        /// <summary>
        /// Writes one entry per product account in array order, joined by delim with none after the
        /// last. An entry is the key plus " - None" when there is no expiry date, plus " - " and
        /// the date when that date is after the current local time, or plus the date and " -
        /// Expired" otherwise, so a date equal to now counts as expired. For key A with no date and
        /// key B with a past date, delim "; " gives "A - None; B - &lt;date&gt; - Expired".
        /// </summary>
        public string GetExperationValue(string delim) 
        {
            StringBuilder sb = new StringBuilder();

            // Null and empty both return the fixed text, not an empty string.
            if ((ProductAccounts == null) || (ProductAccounts.Length < 1))
            {
                return "No Product Keys";
            }
            for (int i = 0; i < ProductAccounts.Length; i++)
            {
                if (!ProductAccounts[i].ExpirationDate.HasValue)
                {
                    sb.Append(ProductAccounts[i].ProductKey + " - None");
                }
                else
                {
                    if (ProductAccounts[i].ExpirationDate.HasValue && ProductAccounts[i].ExpirationDate.Value > DateTime.Now)
                    {
                        sb.Append(ProductAccounts[i].ProductKey + " - " + ProductAccounts[i].ExpirationDate.Value.ToString());
                    }
                    else
                    {
                        sb.Append(ProductAccounts[i].ProductKey + " - " + ProductAccounts[i].ExpirationDate.Value.ToString() + " - Expired");
                    }
                }
                if (i < ProductAccounts.Length - 1)
                {
                    sb.Append(delim);
                }
            }
            return sb.ToString();
        }
    }
}
