/*
 * Groups color fields into a set that carries a Guid string plus creation and modification audit
 * data, and adds helpers for arrays of such sets. A set can be built from ColorTags, deep-copied,
 * compared, and queried by name through each field's first value. The static diff methods pair
 * original and new sets by array position and pass each pair to the ColorField diff helpers. Every
 * name they report is tagged with its set index. The cleaning methods either drop empty sets or
 * filter fields against admin field types, and they either flatten the result or rebuild sets
 * sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorFieldSet
    {
        #region Public Variables
        /// <summary>
        /// Each new instance gets its own generated Guid. The copy constructor and FromTags
        /// overwrite it, so a copy shares its source's identity.
        /// </summary>
        [DataMember]
        public string Guid { get; set; } = System.Guid.NewGuid().ToString();

        [DataMember]
        public DateTime? CreatedAt { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public DateTime? LastModifiedAt { get; set; }

        [DataMember]
        public string LastModifiedBy { get; set; }

        [DataMember]
        public ColorField[] ColorFields { get; set; } = new ColorField[0];
        #endregion

        #region Constructors
        public ColorFieldSet() { }

        /// <summary>
        /// A null inCopy leaves a default set with a fresh Guid and no fields. Otherwise each field
        /// is copied through ColorField's copy constructor, so the copy's fields can be edited
        /// without touching the source. inCopy.ColorFields must be non-null for Select.
        /// </summary>
        public ColorFieldSet(ColorFieldSet inCopy)
        {
            if (inCopy is null)
            {
                return;
            }

            ColorFields = inCopy.ColorFields.Select(field => new ColorField(field)).ToArray();
            Guid = inCopy.Guid;
            CreatedAt = inCopy.CreatedAt;
            CreatedBy = inCopy.CreatedBy;
            LastModifiedAt = inCopy.LastModifiedAt;
            LastModifiedBy = inCopy.LastModifiedBy;
        }

        /// <summary>
        /// Tags without a name or value become null through FromColorTag and are filtered out. Each
        /// remaining tag becomes a single-value field, and the set keeps the tags' Guid and audit
        /// data.
        /// </summary>
        public static ColorFieldSet FromTags(ColorTags tags)
        {
            if (tags is null)
            {
                return null;
            }

            return new ColorFieldSet()
            {
                Guid = tags.Guid,

                CreatedAt = tags.CreatedAt,
                CreatedBy = tags.CreatedBy,
                LastModifiedAt = tags.LastModifiedAt,
                LastModifiedBy = tags.LastModifiedBy,

                ColorFields = tags.Tags.Select(ColorField.FromColorTag)
                                    .Where(field => field != null)
                                    .ToArray()
            };
        }
        #endregion

        /// <summary>
        /// A null ColorFields array counts as empty, just like a zero-length one.
        /// </summary>
        public bool IsEmpty()
        {
            return ColorFields is null || ColorFields.Length == 0;
        }

        /// <summary>
        /// Keeps non-empty sets in their original order. A null array gives null rather than an
        /// empty array, and every element must be non-null.
        /// </summary>
        public static ColorFieldSet[] CleanColorFieldSets(ColorFieldSet[] fieldSets)
        {
            if (fieldSets is null)
            {
                return null;
            }

            List<ColorFieldSet> notEmptyFieldSets = new List<ColorFieldSet>();
            foreach (ColorFieldSet fieldSet in fieldSets)
            {
                if (!fieldSet.IsEmpty())
                {
                    notEmptyFieldSets.Add(fieldSet);
                }
            }

            return notEmptyFieldSets.ToArray();
        }

        /// <summary>
        /// Field counts must match. Then each field of inFieldSet must find some field here with
        /// the same name and the same first value, in any order, so {A:red, B:blue} equals {B:blue,
        /// A:red}. A field here can satisfy several argument fields, so {A:red, B:blue} also equals
        /// an argument {A:red, A:red}. Every field compared needs at least one value.
        /// </summary>
        public bool ColorFieldSetEquals(ColorFieldSet inFieldSet)
        {
            if (inFieldSet == null)
            {
                return false;
            }

            if (ColorFields.Length != inFieldSet.ColorFields.Length)
            {
                return false;
            }

            List<ColorField> fields = ColorFields.ToList();
            for (int index = 0; index < inFieldSet.ColorFields.Length; index++)
            {
                if (fields.FindIndex(f => f.Name == inFieldSet.ColorFields[index].Name &&
                                            f.Values[0] == inFieldSet.ColorFields[index].Values[0]) == -1)
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Looks only at each field's first value and skips null fields and fields with no values.
        /// </summary>
        public bool ContainsNameValuePair(string name, string value)
        {
            foreach(ColorField field in this.ColorFields)
            {
                if (field != null && 
                    field.Name == name && 
                    field.Values != null && 
                    field.Values.Length > 0 && 
                    field.Values[0] == value)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first value of the first field with this name whose first value is
        /// non-empty. A same-named field with an empty first value is skipped, so a later duplicate
        /// can still supply the value. An empty string means no field matched.
        /// </summary>
        public string GetValueForName(string name)
        {
            foreach (ColorField field in this.ColorFields)
            {
                if (field != null &&
                    field.Name == name &&
                    field.Values != null &&
                    field.Values.Length > 0 &&
                    !String.IsNullOrEmpty(field.Values[0]))
                {
                    return field.Values[0];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Pairs sets by index. A new set beyond the original array's length is compared against no
        /// fields, so all its names come back as added. For example, with one original set and a
        /// second new set holding field "A", the result includes (1, "A").
        /// </summary>
        public static List<Tuple<int, string>> FindAddedFields(ColorFieldSet[] origFieldSets, ColorFieldSet[] newFieldSets)
        {
            var results = new List<Tuple<int, string>>();

            for (int index = 0; index < newFieldSets.Length; index++)
            {
                ColorField[] origFields;
                if (index >= origFieldSets.Length)
                {
                    origFields = new ColorField[0];
                }
                else
                {
                    origFields = origFieldSets[index].ColorFields;
                }

                foreach (string fieldName in ColorField.FindAddedFields(origFields, newFieldSets[index].ColorFields))
                {
                    results.Add(new Tuple<int, string>(index, fieldName));
                }
            }

            return results;
        }

        /// <summary>
        /// A new set with no original counterpart is compared against no fields. Since editing
        /// needs a name on both sides, such a set contributes nothing.
        /// </summary>
        public static List<Tuple<int, string>> FindEditedFields(ColorFieldSet[] origFieldSets, ColorFieldSet[] newFieldSets)
        {
            var results = new List<Tuple<int, string>>();

            for (int index = 0; index < newFieldSets.Length; index++)
            {
                ColorField[] origFields;
                if (index >= origFieldSets.Length)
                {
                    origFields = new ColorField[0];
                }
                else
                {
                    origFields = origFieldSets[index].ColorFields;
                }

                foreach (string fieldName in ColorField.FindEditedFields(origFields, newFieldSets[index].ColorFields))
                {
                    results.Add(new Tuple<int, string>(index, fieldName));
                }
            }

            return results;
        }

        /// <summary>
        /// Walks the original sets. An original set beyond the new array's length is compared
        /// against no fields, so every one of its names is reported as deleted.
        /// </summary>
        public static List<Tuple<int, string>> FindDeletedFields(ColorFieldSet[] origFieldSets, ColorFieldSet[] newFieldSets)
        {
            var results = new List<Tuple<int, string>>();

            for (int index = 0; index < origFieldSets.Length; index++)
            {
                ColorField[] newFields;
                if (index >= newFieldSets.Length)
                {
                    newFields = new ColorField[0];
                }
                else
                {
                    newFields = newFieldSets[index].ColorFields;
                }

                foreach (string fieldName in ColorField.FindDeletedFields(origFieldSets[index].ColorFields, newFields))
                {
                    results.Add(new Tuple<int, string>(index, fieldName));
                }
            }

            return results;
        }

        /// <summary>
        /// Flattens every set into one array, in set order and then field order, keeping the same
        /// field instances. Same-named fields from different sets are all kept. Unlike
        /// ColorField.CleanColorFields, a null or empty admin list gives an empty result here.
        /// </summary>
        public static ColorField[] CleanColorFields(ColorFieldSet[] fieldSets, FieldType[] adminFields)
        {
            if (adminFields is null || adminFields.Length < 1)
            {
                return new ColorField[0];
            }

            if (fieldSets is null || fieldSets.Length < 1)
            {
                return new ColorField[0];
            }

            var results = new List<ColorField>();

            List<FieldType> adminFieldsList = adminFields.ToList();

            for (int index = 0; index < fieldSets.Length; index++)
            {
                ColorField[] fields = fieldSets[index].ColorFields;

                int i = 0;
                while (i < fields.Length)
                {
                    if (adminFieldsList.FindIndex(x => x.Name == fields[i].Name) != -1)
                    {
                        results.Add(fields[i]);
                    }

                    i++;
                }
            }

            return results.ToArray();
        }

        /// <summary>
        /// Each set keeps only admin-named fields whose first value is not blank. The survivors are
        /// sorted by name and placed in a new set. Sets left with no fields are dropped, so an
        /// output index can differ from the input index it came from.
        /// </summary>
        public static ColorFieldSet[] CleanColorFieldSets(ColorFieldSet[] fieldSets, FieldType[] adminFields)
        {
            if (adminFields is null || adminFields.Length < 1)
            {
                return new ColorFieldSet[0];
            }

            var results = new List<ColorFieldSet>();
            List<FieldType> adminFieldsList = adminFields.ToList();

            for (int setIndex = 0; setIndex < fieldSets.Length; setIndex++)
            {
                var orderedFields = new List<ColorField>();

                ColorField[] fields = fieldSets[setIndex].ColorFields;

                int fieldIndex = 0;
                while (fieldIndex < fields.Length)
                {
                    if (adminFieldsList.FindIndex(x => x.Name == fields[fieldIndex].Name) != -1 &&
                        fields[fieldIndex].Values.Length > 0 && 
                        !string.IsNullOrWhiteSpace(fields[fieldIndex].Values[0]))
                    {
                        orderedFields.Add(fields[fieldIndex]);
                    }

                    fieldIndex++;
                }

                if (orderedFields.Count > 0)
                {
                    // List.Sort is not stable, so the relative order of same-named fields is not
                    // fixed.
                    orderedFields.Sort(new ColorFieldNameComparer());

                    // The rebuilt set gets a fresh Guid and no audit data. Its fields are the same
                    // instances as in the input set.
                    var colorFieldSet = new ColorFieldSet();
                    colorFieldSet.ColorFields = orderedFields.ToArray();
                    results.Add(colorFieldSet);
                }
            }

            return results.ToArray();
        }
    } //class
} //namespace
