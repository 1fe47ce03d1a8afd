/*
 * Holds one product account record with its contacts and feature links, and turns a product type
 * index into the feature links that type may use. A type constant picks a fixed list of Branches
 * ids, GetFeaturesByProductType filters a feature array against that list, and
 * GetProductAccountFeaturesByProductType wraps each match in a new active link for this account.
 * GetLoader builds a delegate that fills an account from a data row and gets its contacts and
 * features through loaders the caller supplies. GetContactList renders the contacts as one
 * delimited string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DaldaVex.QueryTools.Extensions;


namespace Zalterix.ProductRegistration.Data
{
    [DataContract]
    public class ProductAccount
    {
        /// <summary>
        /// Starts Contacts and ProductAccountTypeString empty rather than null, while
        /// ProductAccountFeatures is left null. DataContractSerializer does not run constructors,
        /// so a deserialized account can still have null Contacts, a case GetContactList checks
        /// for.
        /// </summary>
        public ProductAccount()
        {
            Contacts = new Contact[0];
            ProductAccountTypeString = "";
        }


        /// <summary>
        /// Product type indexes accepted by GetFeaturesByProductType. Each one selects a single
        /// BranchList array, and any other value makes that method throw.
        /// </summary>
        public const int CHROMA_QA = 0; //branches 1-6,8-9
        public const int CHROMA_QA_LITE = 1; //branches 1,7,8
        public const int CHROMA_QA_INK = 2; //branches 8, 1
        public const int CHROMA_DEMO = 3;
        public const int CHROMA_QA_INK_VIEWONLY = 4; //branch 8
        public const int CHROMA_QA_BRAND_CONNECTOR = 5; //branch 3,4

        public const int CHROMA_DEMO_MULTI_DATABASE = 6; //branch 10,12
        
        /// <summary>
        /// Branch id lists for each product type, cast from Branches to int so they compare
        /// directly with feature ids.
        /// </summary>
        private static class BranchList
        {
            public static readonly int[] ChromaDemoMultiDatabase = {
                (int)Branches.Demo,
                (int)Branches.CrossDatabase
            };
            public static readonly int[] ChromaDemo = {
                (int)Branches.Demo
            };

            public static readonly int[] ChromaQa = {
                (int) Branches.Admin,
                (int) Branches.Spec,
                (int) Branches.Press,
                (int) Branches.Reports,
                (int) Branches.Query,
                (int) Branches.AutomationAgent,
                (int) Branches.Standards,
                (int) Branches.WebAnalytics
            };

            public static readonly int[] ChromaQaLite = {
                (int) Branches.Admin,
                (int) Branches.Match,
                (int) Branches.Standards
            };

            public static readonly int[] ChromaQaInk = {
                (int) Branches.Standards,
                (int) Branches.Admin
            };

            public static readonly int[] ChromaQaInkViewonly = {
                (int) Branches.Standards
            };
            
            public static readonly int[] ChromaQaBrandConnector = {
                (int) Branches.Press,
                (int) Branches.Reports
            };
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public DateTime UtcCreateDate { get; set; }

        [DataMember]
        public DateTime? UtcModifiedDate { get; set; }

        [DataMember]
        public int ProductId { get; set; }

        [DataMember]
        public string ProductKey { get; set; }

        [DataMember]
        public string Name { get; set; }
        
        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string Notes { get; set; }

        [DataMember]
        public bool Active { get; set; }

        [DataMember]
        public bool IsEval { get; set; }

        [DataMember]
        public bool AllowVm { get; set; }


        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        [DataMember]
        public int MaxActivation { get; set; }

        [DataMember]
        public int ActivationCount { get; set; }

        /// <summary>
        /// When XmlSerializer writes the account, the contact elements carry this XML namespace.
        /// DataContract serialization ignores this attribute.
        /// </summary>
        [XmlElement(Namespace = "Zalterix.ProductRegistration.Objects")]
        [DataMember]
        public Contact[] Contacts { get; set; }

        [DataMember]
        public ProductAccountFeature[] ProductAccountFeatures { get; set; }


        [DataMember]
        public string DatabaseId { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

        /// <summary>
        /// Has no DataMember, so DataContract serialization skips it, as it does Password below.
        /// </summary>
        public string ProductAccountTypeString { get; set; }
        [DataMember]
        public string Guid { get; set; }

        [DataMember]
        public bool IsZalterixProductKey { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Returns a lazy filter that keeps a feature only when its Id equals a value in the list
        /// for the type, so feature ids must use Branches numbering. For example, CHROMA_QA_INK on
        /// features with ids 1, 3 and 8 keeps 1 and 8. This is not an iterator method, so an
        /// unknown index such as 7 throws at call time rather than on enumeration. A null features
        /// array makes Where throw.
        /// </summary>
        private static IEnumerable<Feature> GetFeaturesByProductType(Feature[] features, int productTypeIndex = CHROMA_QA)
        {
            switch(productTypeIndex)
            {
                case CHROMA_DEMO_MULTI_DATABASE:
                    return features.Where(feature => BranchList.ChromaDemoMultiDatabase.Contains(feature.Id));

                case CHROMA_DEMO:
                    return features.Where(feature => BranchList.ChromaDemo.Contains(feature.Id));

                case CHROMA_QA:
                    return features.Where(feature => BranchList.ChromaQa.Contains(feature.Id));

                case CHROMA_QA_LITE:
                    return features.Where(feature => BranchList.ChromaQaLite.Contains(feature.Id));

                case CHROMA_QA_INK:
                    return features.Where(feature => BranchList.ChromaQaInk.Contains(feature.Id));
            
                case CHROMA_QA_INK_VIEWONLY:
                    return features.Where(feature => BranchList.ChromaQaInkViewonly.Contains(feature.Id));
            
                case CHROMA_QA_BRAND_CONNECTOR:
                    return features.Where(feature => BranchList.ChromaQaBrandConnector.Contains(feature.Id));
            
                default:
                    // The index's text becomes the exception message, and the parameter name
                    // becomes ParamName.
                    throw new ArgumentOutOfRangeException(nameof(productTypeIndex), productTypeIndex.ToString());
            }
        }


        /// <summary>
        /// Builds new, active feature links for this account from the features allowed for the
        /// product type. Id is copied into a local first, so every link gets the account id as it
        /// stood when this was called. UtcCreateDate is set from DateTime.UtcNow, which is UTC
        /// as the name says. An empty or non-matching feature array gives an empty result.
        /// </summary>
        public ProductAccountFeature[] GetProductAccountFeaturesByProductType(Feature[] features, int productTypeIndex = CHROMA_QA)
        {
            int productAccountID = Id;
            return GetFeaturesByProductType(features, productTypeIndex)
                .Select(feature => new ProductAccountFeature
                {
                    FeatureId = feature.Id,
                    ProductAccountId = productAccountID,
                    UtcCreateDate = DateTime.UtcNow,
                    UtcModifiedDate = null,
                    FeatureName = feature.Name,
                    Active = true
                })
                .ToArray();
        }

        /// <summary>
        /// Appends each contact as "First Last, Email:  address, Phone #:number" followed by delim,
        /// then strips the trailing delimiter. Null or empty Contacts gives an empty string.
        /// </summary>
        public string GetContactList(string delim)
        {
            string toReturn = "";
            if(Contacts == null || Contacts.Length < 1) return toReturn;
            foreach (var contact in Contacts)
            {
                toReturn += $"{contact.FirstName} {contact.LastName}, Email: " +
                            " " + contact.Email + $", Phone #:{contact.PhoneNumber}" +
                            ""+delim+"";
            }

            // TrimEnd takes delim as a set of characters and removes every trailing character
            // found in that set, not one copy of the string. For example, with delim "; " the text
            // "...Phone #:555; " becomes "...Phone #:555". An empty delim always passes EndsWith,
            // and TrimEnd with no characters trims trailing white space instead. A null delim
            // throws here once there is at least one contact.
            if (toReturn.EndsWith(delim))
            {
                toReturn = toReturn.TrimEnd(delim.ToArray());
            }

            return toReturn;
        }

        /// <summary>
        /// Constructs a delegate that loads a product account from a data row
        /// </summary>
        /// <param name="contactLoader">Loads the contacts of a product account by its id</param>
        /// <param name="productAccountFeatureLoader">Loads the features of a product account by its id</param>
        /// <returns></returns>
        public static Func<DataRow, ProductAccount> GetLoader(
            Func<int, Contact[]> contactLoader,
            Func<int, ProductAccountFeature[]> productAccountFeatureLoader)
        {
            // The returned delegate reads Id three times: once for the property and once for each
            // loader. Both loaders are called per row, so loading n rows makes 2n loader calls.
            // DatabaseName, Guid, IsZalterixProductKey, ProductAccountTypeString and Password are
            // not read and keep their defaults.
            return (dr) => new ProductAccount
            {
                Id = dr.ParseAsInt("Id"),
                ProductId = dr.ParseAsInt("ProductId"),
                UtcCreateDate = dr.ParseAsDateTime("UtcCreateDate", TimeZoneInfo.Utc, TimeZoneInfo.Utc),
                UtcModifiedDate = dr.ParseAsNullableDateTime("UtcModifiedDate", TimeZoneInfo.Utc, TimeZoneInfo.Utc),
                ProductKey = dr.ParseAsString("ProductKey"),
                Name = dr.ParseAsString("Name"),
                ProductName = dr.ParseAsString("ProductName"),
                DatabaseId = dr.ParseAsString("DatabaseId"),
                Notes = dr.ParseAsString("Notes"),
                IsEval = dr.ParseAsBool("IsEval"),
                Active = dr.ParseAsBool("Active"),
                AllowVm = dr.ParseAsBool("AllowVm"),
                ExpirationDate = dr.ParseAsNullableDateTime("ExpirationDate", TimeZoneInfo.Utc, TimeZoneInfo.Utc),
                MaxActivation = dr.ParseAsInt("MaxActivation"),
                ActivationCount = dr.ParseAsInt("ActivationCount"),
                Contacts = contactLoader(dr.ParseAsInt("Id")),
                ProductAccountFeatures = productAccountFeatureLoader(dr.ParseAsInt("Id"))
            }; 
        }
        /// <summary>
        /// Numeric values are matched against feature ids, so changing one changes which features
        /// each product type gets.
        /// </summary>
        public enum Branches
        {
            /// <summary>
            /// NONE appears in no BranchList array.
            /// </summary>
            NONE = 0,
            Admin = 1,
            Spec = 2,
            Press = 3,
            Reports = 4,
            Query = 5,
            AutomationAgent = 6,
            Match = 7,
            Standards = 8,
            WebAnalytics = 9,
            Demo = 10,
            CrossDatabase = 12,
            // Feature ids the edition mapping in Zalterix.Object.ProductAccountFeatureExtensions reads.
            QA = 13,
            Ink = 14,
            BrandConnector = 15,
            BT1256 = 16,
            PantoneLIVE = 17,
            InkViewOnly = 18,
            CxF = 19
        }
    }
}
