using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// A user group of the colour database; jobs, colour bars and libraries are shared by group.
    /// </summary>
    [DataContract]
    public class Group : Base
    {
        [DataMember]
        public string Name { get; set; }

        public Group()
        {
            Id = -1;
            Name = string.Empty;
        }

        public Group(Group inCopy)
        {
            copy(inCopy);
            Name = inCopy.Name;
        }

        /// <summary>
        /// Two groups are the same group when their ids are equal.
        /// </summary>
        public class IdEqualityComparer : IEqualityComparer<Group>
        {
            public static readonly IdEqualityComparer Default = new IdEqualityComparer();

            public bool Equals(Group x, Group y)
            {
                if (ReferenceEquals(x, y))
                    return true;
                if (x == null || y == null)
                    return false;
                return x.Id == y.Id;
            }

            public int GetHashCode(Group obj)
            {
                return obj == null ? 0 : obj.Id.GetHashCode();
            }
        }
    }
}
