/*
 * Holds one user account as a data contract: login name and password, names, last login,
 * authorization status, online flags, and the jobs, groups and roles linked to the user. Both
 * constructors start from the defaults set by init, and the copy constructor then overwrites them
 * from another instance.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class User : Base
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public DateTime LastLoginDate { get; set; }

        [DataMember]
        public AuthorizationResult AuthorizationStatus { get; set; }

        [DataMember]
        public bool IsOnline { get; set; }

        [DataMember]
        public bool IsOnlineAndMaybeInactive { get; set; }

        [DataMember]
        public bool IsZalterixUser { get; set; }

        [DataMember]
        public Job[] Jobs { get; set; }

        [DataMember]
        public Group[] Groups { get; set; }

        [DataMember]
        public Role[] Roles { get; set; }

        [DataMember]
        public UserType UserType { get; set; }

        /// <summary>
        /// Sets the defaults: Id -1, empty strings, empty arrays rather than null, status OK, type
        /// ChromaQA, and all three flags off. LastLoginDate gets DateTime's default value.
        /// </summary>
        private void init()
        {
            Id = -1;
            Name = String.Empty;
            Password = String.Empty;
            FirstName = String.Empty;
            LastName = String.Empty;
            LastLoginDate = new DateTime();
            AuthorizationStatus = AuthorizationResult.OK;
            IsOnline = false;
            IsOnlineAndMaybeInactive = false;
            Jobs = new Job[0];
            Groups = new Group[0];
            Roles = new Role[0];
            UserType = UserType.ChromaQA;
            IsZalterixUser = false;
        }

        public User()
        {
            init();
        }

        /// <summary>
        /// Calls copy(inCopy) and then assigns this class's own properties. The Jobs, Groups and
        /// Roles arrays are shared with inCopy rather than cloned, so changing an element through
        /// one user changes it for the other.
        /// </summary>
        public User(User inCopy)
        {
            init();
            copy(inCopy);

            this.Name = inCopy.Name;
            this.Password = inCopy.Password;
            this.FirstName = inCopy.FirstName;
            this.LastName = inCopy.LastName;
            this.LastLoginDate = inCopy.LastLoginDate;
            this.AuthorizationStatus = inCopy.AuthorizationStatus;
            this.IsOnline = inCopy.IsOnline;
            this.IsOnlineAndMaybeInactive = inCopy.IsOnlineAndMaybeInactive;
            this.Jobs = inCopy.Jobs;
            this.Groups = inCopy.Groups;
            this.Roles = inCopy.Roles;
            this.IsZalterixUser = inCopy.IsZalterixUser;
            this.UserType = inCopy.UserType;
        }

        /// <summary>
        /// Returns true when Name equals "ADMIN" ignoring case, so "admin" and "Admin" both
        /// qualify. Only the name is checked, and Name must not be null.
        /// </summary>
        public bool IsAdmin()
        {
            if (Name.ToUpperInvariant() == "ADMIN")
            {
                return true;
            }

            return false;
        }
    }
}
