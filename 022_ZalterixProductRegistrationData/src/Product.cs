/*
 * Declares the product record as a data contract with no DataRow loader. Its description property
 * is named Desciption, and the serialized member carries that same name.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.ProductRegistration.Data
{
    /// <summary>
    /// Product as it appears in the productDb domain_product table.
    /// </summary>
    [DataContract()]
    public class Product
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public DateTime UtcCreateDate { get; set; }

        [DataMember()]
        public DateTime? UtcModifiedDate { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public string Desciption { get; set; }
    }
}
