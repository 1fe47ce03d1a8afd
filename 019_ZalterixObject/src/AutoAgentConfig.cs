using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public partial class AutoAgentConfig
    {
        //properties applicable to all Zalterix points
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int AccountId { get; set; }

        [DataMember]
        public string MachineToken { get; set; }

        [DataMember]
        public string ComputerName { get; set; }


        //properties unique to workflow automation
        [DataMember]
        public string BaseAgentFolder { get; set; }

        [DataMember]
        public string ApiAccessToken { get; set; }

        /// <summary>
        /// The unique GUID for this account.
        /// </summary>
        [DataMember]
        public string AccountGUID { get; set; }

        /// <summary>
        /// Used to reload big config changes to clients after they sit idle.
        /// </summary>
        [DataMember]
        public DateTime? UtcModifiedDate { get; set; }
    }

    public partial class AutoAgentConfig
    {
        /// <summary>
        /// Parameterless constructor kept for serializers alongside the copy constructor.
        /// </summary>
        public AutoAgentConfig() { }

        //copy constructor used to make a fake/temporary instance of AutoAgentConfig
        public AutoAgentConfig(AutoAgentConfig inCopy)
        {
            this.AccountGUID = inCopy.AccountGUID;
            this.AccountId = inCopy.AccountId;
            this.ApiAccessToken = inCopy.ApiAccessToken;
            this.BaseAgentFolder = inCopy.BaseAgentFolder;
            this.ComputerName = inCopy.ComputerName;
            // Id -1 marks an instance not yet saved.
            this.Id = -1; //not created yet
            this.MachineToken = inCopy.MachineToken;
            // Local time is stored in a property named for UTC.
            this.UtcModifiedDate = DateTime.Now;
        }
    }
}
