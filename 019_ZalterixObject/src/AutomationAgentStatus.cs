using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// Tracks one workflow automation request by an agent: the template job, requested and actual
    /// PDF name, and last error.
    /// </summary>
    [DataContract]
    public class AutomationAgentStatus
    {
        //properties applicable to all Zalterix points
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// The account to which this agent has some affiliation.
        /// This means that the agent can do work for this account.
        /// </summary>
        [DataMember]
        public int AccountId { get; set; }

        /// <summary>
        /// The unique identifier for the account for which
        /// the agent has permission.
        /// </summary>
        [DataMember]
        public string AccountGuid { get; set; }

        /// <summary>
        /// The descriptive name of the account for which
        /// the agent has permission.
        /// </summary>
        [DataMember]
        public string AccountName { get; set; }

        //properties unique to workflow automation

        /// <summary>
        /// The Id of the Job that served as the
        /// template for the PDF to be created.
        /// </summary>
        [DataMember]
        public int TemplateJobId { get; set; }

        /// <summary>
        /// The name of the Job that served as the
        /// template for the PDF to be created.
        /// </summary>
        [DataMember]
        public string TemplateJobName { get; set; }

        /// <summary>
        /// The requested filename for the PDF to be created.
        /// </summary>
        [DataMember]
        public string RequestedNewJobName { get; set; }

        /// <summary>
        /// The filename of the PDF that was actually created.
        /// This field is set only after a successful PDF creation.
        /// </summary>
        [DataMember]
        public string ActualNewJobName { get; set; }

        /// <summary>
        /// The latest error message relating to an attempt to use workflow automation.
        /// </summary>
        [DataMember]
        public string Error { get; set; }

        /// <summary>
        /// The serialized Xml of the full Job object.
        /// </summary>
        [DataMember]
        public string TemplateXml { get; set; }

        /// <summary>
        /// The Utc date of the last interaction between an agent
        /// and this object in the server database.
        /// </summary>
        [DataMember]
        public DateTime? UtcDate { get; set; }
    }
}
