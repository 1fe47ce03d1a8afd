/*
 * Describes a named role with a description, a user count, and an access level for each admin and
 * working area. Each level is stored as an Int32 whose values are listed in AccessType. Both
 * constructors start from init, which marks every level as undefined (-1). The copy constructor
 * then takes over every field from another role. IsAdmin decides admin status from the name alone.
 */
using System;
using System.Runtime.Serialization;
using Zalterix.ProductRegistration.Data;

namespace Zalterix.Object
{
    [DataContract]
    public class Role : Base
    {
        /// <summary>
        /// The access properties are Int32, so these values must be cast when read or written.
        /// undefined = -1 is the same value init puts in every access field.
        /// </summary>
        public enum AccessType
        {
            undefined = -1,
            none = 0,
            viewOnly = 1,
            full = 2,
            mixed = 3,
            viewAdd = 4,
            viewAddEdit = 5, // viewed, added, edited
            samplesOnly = 6,
            viewRunRpt = 7,
            ViewRun = 8,
            querybasic = 9,
            fullMakeOk = 10,
            ViewAddRun = 11, // viewed, added, ran
            viewAddTags = 12 // viewed, added, edited tagging
        }
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public Int32 Users { get; set; }
        [DataMember]
        public Int32 AdminAccess { get; set; }
        [DataMember]
        public Int32 AdminGroupsAccess { get; set; }
        [DataMember]
        public Int32 AdminRolesAccess { get; set; }
        [DataMember]
        public Int32 AdminUsersAccess { get; set; }
        [DataMember]
        public Int32 AdminJobInfoAccess { get; set; }
        [DataMember]
        public Int32 AdminColorFieldsAccess { get; set; }
        [DataMember]
        public Int32 AdminPrefsAccess { get; set; }
        [DataMember]
        public Int32 AdminTolerancesAccess { get; set; }
        [DataMember]
        public Int32 AdminScoreCardsAccess { get; set; }
        [DataMember]
        public Int32 SpecAccess { get; set; }
        [DataMember]
        public Int32 SpecTolerancesAccess { get; set; }
        [DataMember]
        public Int32 PressAccess { get; set; }
        [DataMember]
        public Int32 ReportsAccess { get; set; }
        [DataMember]
        public Int32 StandardsAccess { get; set; }
        [DataMember]
        public Int32 QueriesAccess { get; set; }
        [DataMember]
        public Int32 MatchAccess { get; set; }

        /// <summary>
        /// Shared reset for both constructors. Id is -1, the strings are empty rather than null,
        /// Users is 0, and all fifteen access fields are -1 (AccessType.undefined).
        /// </summary>
        private void init()
        {
            this.Id = -1;
            this.Name = String.Empty;
            this.Description = String.Empty;
            this.Users = 0;
            this.AdminAccess = -1;
            this.AdminGroupsAccess = -1;
            this.AdminRolesAccess = -1;
            this.AdminUsersAccess = -1;
            this.AdminJobInfoAccess = -1;
            this.AdminColorFieldsAccess = -1;
            this.AdminPrefsAccess = -1;
            this.AdminTolerancesAccess = -1;
            this.AdminScoreCardsAccess = -1;
            this.SpecAccess = -1;
            this.SpecTolerancesAccess = -1;
            this.PressAccess = -1;
            this.ReportsAccess = -1;
            this.StandardsAccess = -1;
            this.QueriesAccess = -1;
            this.MatchAccess = -1;
        }

        public Role()
        {
            init();
        }

        /// <summary>
        /// Runs init first, then the base-class copy, then overwrites every Role field with
        /// inCopy's value. inCopy's members are read directly, so it must not be null.
        /// </summary>
        public Role(Role inCopy)
        {
            init();
            this.copy(inCopy);
            this.Name = inCopy.Name;
            this.Description = inCopy.Description;
            this.Users = inCopy.Users;
            this.AdminAccess = inCopy.AdminAccess;
            this.AdminGroupsAccess = inCopy.AdminGroupsAccess;
            this.AdminRolesAccess = inCopy.AdminRolesAccess;
            this.AdminUsersAccess = inCopy.AdminUsersAccess;
            this.AdminJobInfoAccess = inCopy.AdminJobInfoAccess;
            this.AdminColorFieldsAccess = inCopy.AdminColorFieldsAccess;
            this.AdminPrefsAccess = inCopy.AdminPrefsAccess;
            this.AdminTolerancesAccess = inCopy.AdminTolerancesAccess;
            this.AdminScoreCardsAccess = inCopy.AdminScoreCardsAccess;
            this.SpecAccess = inCopy.SpecAccess;
            this.SpecTolerancesAccess = inCopy.SpecTolerancesAccess;
            this.PressAccess = inCopy.PressAccess;
            this.ReportsAccess = inCopy.ReportsAccess;
            this.StandardsAccess = inCopy.StandardsAccess;
            this.QueriesAccess = inCopy.QueriesAccess;
            this.MatchAccess = inCopy.MatchAccess;
        }

        /// <summary>
        /// Compares the name case-insensitively with ToUpperInvariant: "admin", "Admin" and "ADMIN"
        /// all count. The access levels play no part. A null Name throws, although init sets it to
        /// empty.
        /// </summary>
        public Boolean IsAdmin()
        {
            if(Name.ToUpperInvariant().Equals("ADMIN")) return true;
            return false;
        }
    }
}
