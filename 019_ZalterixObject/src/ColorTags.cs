/*
 * Converts between color field sets and serializable tag types, in both directions. ColorTag holds
 * one name and value pair taken from a color field. ColorTags carries a list of those tags
 * together with the set's guid and its created and modified details. ColorTagSet holds a list of
 * ColorTags and maps whole collections of field sets to tags and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorTag
    {
        [DataMember]
        [XmlElement]
        public string Name { get; set; }

        [DataMember]
        [XmlElement]
        public string Value { get; set; }

        /// <summary>
        /// Keeps only the first value, and returns null when the field is null, has no name, or its
        /// first value is missing or empty; for example, Values of "" and "red" yields null because
        /// only the first entry is checked.
        /// </summary>
        public static ColorTag FromColorField(ColorField colorField)
        {
            return colorField == null || string.IsNullOrEmpty(colorField.Name) || string.IsNullOrEmpty(colorField.Values.FirstOrDefault())
                ? null
                : new ColorTag
                {
                    Name = colorField.Name,
                    Value = colorField.Values[0],
                };
        }
    }

    [DataContract]
    public class ColorTags
    {
        [DataMember]
        [XmlArray(nameof(Tags))]
        [XmlArrayItem(nameof(Tags) + "Item")]
        public List<ColorTag> Tags { get; set; }

        [DataMember]
        public string Guid { get; set; }
        [DataMember]
        public DateTime? CreatedAt { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public DateTime? LastModifiedAt { get; set; }
        [DataMember]
        public string LastModifiedBy { get; set; }

        /// <summary>
        /// Copies the guid and audit fields, then converts each color field and drops the ones
        /// FromColorField rejects, so Tags can be shorter than ColorFields.
        /// </summary>
        public static ColorTags FromColorFieldSet(ColorFieldSet colorFieldSet)
        {
            return colorFieldSet == null ? null : new ColorTags
            {
                Guid = colorFieldSet.Guid,
                CreatedAt = colorFieldSet.CreatedAt,
                CreatedBy = colorFieldSet.CreatedBy,
                LastModifiedAt = colorFieldSet.LastModifiedAt,
                LastModifiedBy = colorFieldSet.LastModifiedBy,
                Tags = colorFieldSet.ColorFields
                    .Select(ColorTag.FromColorField)
                    .Where(colorTag => colorTag != null).ToList()
            };
        }

        /// <summary>
        /// Starting with an empty list lets ToColorFields run on a new instance without a null
        /// check.
        /// </summary>
        public ColorTags()
        {
            Tags = new List<ColorTag>();
        }

        /// <summary>
        /// Converts each tag through ColorField.FromColorTag and discards any null results.
        /// </summary>
        public ColorField[] ToColorFields()
        {
            return Tags.Select(ColorField.FromColorTag)
                .Where(field => field != null).ToArray();
        }

    }

    [DataContract]
    public class ColorTagSet
    {
        [DataMember]
        [XmlArray(nameof(TagSet))]
        [XmlArrayItem(nameof(TagSet) + "Item")]
        public List<ColorTags> TagSet { get; set; } = new List<ColorTags>();

        /// <summary>
        /// Field sets that map to null are filtered out, so TagSet may hold fewer entries than the
        /// input.
        /// </summary>
        public static ColorTagSet FromColorFieldSets(IEnumerable<ColorFieldSet> colorFieldSets)
        {
            return new ColorTagSet
            {
                TagSet = colorFieldSets.Select(ColorTags.FromColorFieldSet).Where(tags => tags != null).ToList()
            };
        }

        public ColorFieldSet[] ToColorFieldSets()
        {
            return TagSet.Select(ColorFieldSet.FromTags).ToArray();
        }

        /// <summary>
        /// Does the same as the instance method, but works on the list passed in instead of this
        /// object's TagSet.
        /// </summary>
        public static ColorFieldSet[] ToColorFieldSets(List<ColorTags> thisTagSet)
        {
            return thisTagSet.Select(x => ColorFieldSet.FromTags(x)).ToArray();
        }
    }
}
