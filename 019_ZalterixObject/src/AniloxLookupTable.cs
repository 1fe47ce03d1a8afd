/*
 * Represents a named anilox lookup table that holds entries and a list of group ids, with a
 * deep-copy constructor and an equality test that looks only at its descriptive strings. Id and
 * the two dates carry XmlIgnore, so XML written from a table leaves them out.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalterix.Object
{
    [Serializable]
    public class AniloxLookupTable
    {
        [DataMember]
        [XmlIgnore]
        public int Id { get; set; }

        [DataMember]
        [XmlIgnore]
        public DateTime CreateDate { get; set; }

        [DataMember]
        [XmlIgnore]
        public DateTime? ModifiedDate { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string InkSystem { get; set; }

        [DataMember]
        public string Substrate { get; set; }

        [DataMember]
        public AniloxLookupTableEntry[] Entries { get; set; }

        [DataMember]
        public int[] GroupIds { get; set; }

        public AniloxLookupTable()
        {
            // Empty arrays let callers enumerate Entries and GroupIds without null checks.
            this.Entries = Array.Empty<AniloxLookupTableEntry>();
            this.GroupIds = Array.Empty<int>();
        }

        public AniloxLookupTable(AniloxLookupTable inCopy)
        {
            this.Id = inCopy.Id;
            this.CreateDate = inCopy.CreateDate;
            this.ModifiedDate = inCopy.ModifiedDate;
            this.Name = inCopy.Name;
            this.InkSystem = inCopy.InkSystem;
            this.Substrate = inCopy.Substrate;
            // Each entry goes through the entry copy constructor, so the new table shares no entry
            // objects or arrays with the source. A null Entries stays null.
            this.Entries = inCopy.Entries?.Select(aniloxLookupTableEntry => new AniloxLookupTableEntry(aniloxLookupTableEntry)).ToArray();
            this.GroupIds = inCopy.GroupIds.ToArray();
        }

        /// <summary>
        /// Two tables are equal when Name, InkSystem and Substrate match by ordinal string
        /// comparison. Id, the dates, the entries and the group ids are ignored, so tables with the
        /// same three strings but different entries compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is AniloxLookupTable other)
            {
                if (this.Name != other.Name)
                {
                    return false;
                }
                if (this.InkSystem != other.InkSystem)
                {
                    return false;
                }
                if (this.Substrate != other.Substrate)
                {
                    return false;
                }

                return true;
            }
            return false;
        }
    }
}
