using System.Runtime.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// Names one colour database: where it is and which account it belongs to. The account
    /// service is called with the ChromaQA record built from it.
    /// </summary>
    [DataContract]
    public class DatabaseInfo : Base
    {
        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string AccountGUID { get; set; }

        public DatabaseInfo()
        {
            Id = -1;
            Location = string.Empty;
            AccountGUID = string.Empty;
        }

        /// <summary>
        /// The ChromaQA record that addresses this database.
        /// </summary>
        public ChromaQA ToChromaQA()
        {
            return new ChromaQA { Location = Location, AccountGUID = AccountGUID ?? string.Empty };
        }
    }

    public partial class Account
    {
        /// <summary>
        /// The ChromaQA record that addresses the database for this account.
        /// </summary>
        public ChromaQA ToChromaQA(DatabaseInfo databaseInfo)
        {
            ChromaQA ret = databaseInfo.ToChromaQA();
            if (!string.IsNullOrEmpty(GUID))
                ret.AccountGUID = GUID;
            return ret;
        }
    }
}
