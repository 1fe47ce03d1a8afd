/*
 * Bundles administrative configuration into a single data contract, so groups, roles, users,
 * preferences, tolerances, field definitions, score cards, agent configs and the account feature
 * travel together. No member is initialized here, so any of them may be null after construction or
 * when a sender leaves it out.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class AdminSettings
    {
        [DataMember]
        public Group[] Groups { get; set; }
        [DataMember]
        public Role[] Roles { get; set; }
        [DataMember]
        public User[] Users { get; set; }
        [DataMember]
        public WebAnalyticsUser[] WAUsers { get; set; }
        [DataMember]
        public GlobalPreference Preferences { get; set; }
        [DataMember]
        public GlobalTolerance Tolerances { get; set; }
        [DataMember]
        public FieldType[] JobFields { get; set; }
        [DataMember]
        public FieldType[] ColorFields { get; set; }
        [DataMember]
        public ScoreCard[] ScoreCards { get; set; }
        
        [DataMember]
        public JobCustomFieldData ColorDriveData { get; set; }

        // workflow automation specific functionality
        [DataMember]
        public AutoAgentConfig[] AutoAgentConfigs { get; set; }

        // account specific administrative settings
        [DataMember]
        public AccountFeature AccountFeature { get; set; }
    }
}
