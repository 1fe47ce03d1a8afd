/*
 * Holds a web analytics login as a data contract: user name, password, groups, logon flag and an
 * integer IsChromaQALite setting. init sets these to Id -1, empty strings, no groups, false and 0.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class WebAnalyticsUser : Base
    {
        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public Group[] Groups { get; set; }

        [DataMember]
        public bool LogonStatus { get; set; }
        [DataMember]
        public int IsChromaQALite { get; set; }

        private void init()
        {
            Id = -1;
            Username = String.Empty;
            Password = String.Empty;
            Groups = new Group[0];
            LogonStatus = false;

            IsChromaQALite = 0;
        }

        public WebAnalyticsUser()
        {
            init();
        }

        /// <summary>
        /// Starts from the defaults, calls copy(inCopy), then takes each field from inCopy. Groups
        /// is shared with inCopy rather than cloned.
        /// </summary>
        public WebAnalyticsUser(WebAnalyticsUser inCopy)
        {
            init();
            copy(inCopy);

            Username = inCopy.Username;
            Password = inCopy.Password;
            Groups = inCopy.Groups;
            LogonStatus = inCopy.LogonStatus;
            IsChromaQALite = inCopy.IsChromaQALite;
        }
    }
}
