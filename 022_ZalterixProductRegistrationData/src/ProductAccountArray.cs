/*
 * Wraps an array of product accounts in one data contract; it starts empty rather than null when
 * built with new.
 */
using System.Runtime.Serialization;

namespace Zalterix.ProductRegistration.Data
{
    [DataContract]
    public class ProductAccountArray
	{
	    public ProductAccountArray()
	    {
            ProductAccounts = new ProductAccount[0];
	    }
        
        [DataMember]
        public ProductAccount[] ProductAccounts { get; set; }
	}
}
