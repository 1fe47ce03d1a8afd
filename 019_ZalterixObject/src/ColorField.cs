/*
 * Models a named color field that holds an array of string values and can be serialized as a data
 * contract, along with static helpers that work on arrays of fields. Two field arrays are compared
 * by matching Name. A name found only in the new array counts as added, and a name found only in
 * the original counts as deleted. A name found in both counts as edited when the two value arrays
 * differ position by position. The helpers can also filter fields against a list of admin field
 * types and order fields by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorField
    {
        #region Variables

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string[] Values { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// Name and Values start as empty rather than null, so ColorFieldEquals can read
        /// Values.Length without a null check.
        /// </summary>
        public ColorField()
        {
            Name = String.Empty;
            Values = new string[0];
        }

        /// <summary>
        /// Builds a new Values array, so replacing elements in the copy's array leaves the source's
        /// array unchanged. A null source Values becomes an empty array.
        /// </summary>
        public ColorField(ColorField inCopy)
        {
            Name = inCopy.Name;

            if (inCopy.Values != null)
            {
                Values = new string[inCopy.Values.Length];
                inCopy.Values.CopyTo(Values, 0);
            }
            else
            {
                Values = new string[0];
            }
        }

        /// <summary>
        /// Returns null when the tag is null or lacks a name or a value, so callers must drop
        /// nulls, as ColorFieldSet.FromTags does. Otherwise the field gets exactly one value.
        /// </summary>
        public static ColorField FromColorTag(ColorTag colorTag)
        {
            if (colorTag is null ||
                String.IsNullOrEmpty(colorTag.Name) ||
                String.IsNullOrEmpty(colorTag.Value))
            {
                return null;
            }

            var colorField = new ColorField();
            colorField.Name = colorTag.Name;
            colorField.Values = new string[] { colorTag.Value };

            return colorField;
        }

        #endregion

        /// <summary>
        /// Equal only when the names match and both Values arrays have the same strings in the same
        /// order, so ["red","blue"] and ["blue","red"] are not equal. Both Values arrays and
        /// inField must be non-null.
        /// </summary>
        public bool ColorFieldEquals(ColorField inField)
        {
            if (Name != inField.Name)
            {
                return false;
            }

            if (Values.Length != inField.Values.Length)
            {
                return false;
            }

            for (int index = 0; index < Values.Length; index++)
            {
                if (Values[index] != inField.Values[index])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Compares fields pair by pair at the same index, so the same fields in a different order
        /// compare unequal.
        /// </summary>
        public static bool ColorFieldsEqual(ColorField[] fields1, ColorField[] fields2)
        {
            if (fields1.Length != fields2.Length)
            {
                return false;
            }

            for (int index = 0; index < fields1.Length; index++)
            {
                if (!fields1[index].ColorFieldEquals(fields2[index]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each field in newFields whose name has no match in origFields contributes its name, once
        /// per occurrence. Each field costs a linear search of origFields.
        /// </summary>
        public static List<string> FindAddedFields(ColorField[] origFields, ColorField[] newFields)
        {
            var results = new List<string>();
            
            List<ColorField> origFieldsList = origFields.ToList();
            foreach (ColorField newField in newFields)
            {
                if (origFieldsList.Find(x => x.Name == newField.Name) is null)
                {
                    results.Add(newField.Name);
                }
            }

            return results;
        }

        /// <summary>
        /// Only names present in both arrays are checked. Find returns the first original with that
        /// name, so when origFields repeats a name, only that first one is compared.
        /// </summary>
        public static List<string> FindEditedFields(ColorField[] origFields, ColorField[] newFields)
        {
            var results = new List<string>();

            List<ColorField> origFieldsList = origFields.ToList<ColorField>();
            foreach (var newField in newFields)
            {
                var origField = origFieldsList.Find(x => x.Name == newField.Name);
                if (origField != null &&
                    newField.ColorFieldEquals(origField) == false)
                {
                    results.Add(newField.Name);
                }
            }

            return results;
        }

        /// <summary>
        /// Mirror of FindAddedFields: walks origFields and reports names that have no match in
        /// newFields.
        /// </summary>
        public static List<string> FindDeletedFields(ColorField[] origFields, ColorField[] newFields)
        {
            var results = new List<string>();

            List<ColorField> newFieldsList = newFields.ToList();
            foreach (var origField in origFields)
            {
                if (newFieldsList.Find(x => x.Name == origField.Name) is null)
                {
                    results.Add(origField.Name);
                }
            }

            return results;
        }

        /// <summary>
        /// Keeps matching fields in their input order. When adminFields is null or empty, it
        /// returns the input array itself with no filtering.
        /// </summary>
        public static ColorField[] CleanColorFields(ColorField[] fields, FieldType[] adminFields)
        {
            if (adminFields is null || adminFields.Length == 0)
            {
                return fields;
            }

            var results =  new List<ColorField>();

            var fieldsList = adminFields.ToList();

            int index = 0;
            while (index < fields.Length)
            {
                if (fieldsList.FindIndex(x => x.Name == fields[index].Name) != -1)
                {
                    results.Add(fields[index]);
                }

                index++;
            }

            return results.ToArray();
        }
    }

    /// <summary>
    /// Orders fields by Name using string.CompareTo, which uses the current culture's comparison
    /// rules.
    /// </summary>
    public class ColorFieldNameComparer : IComparer<ColorField>
    {
        public int Compare(ColorField field1, ColorField field2)
        {
            return field1.Name.CompareTo(field2.Name);
        }
    }
}
