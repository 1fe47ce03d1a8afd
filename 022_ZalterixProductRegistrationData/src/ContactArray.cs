/*
 * Wraps a Contact array for serialization; the constructor starts it empty so Contacts is
 * non-null.
 */
using System.Runtime.Serialization;

namespace Zalterix.ProductRegistration.Data
{
    [DataContract()]
    public class ContactArray
    {
        [DataMember()]
        public Contact[] Contacts { get; set; }

        public ContactArray()
        {
            this.Contacts = new Contact[0];
        }
    }
}
