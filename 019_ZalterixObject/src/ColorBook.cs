/*
 * A serializable book of colours, with book-level named field sets and optional colorant-set
 * settings (print technology, anilox volume and units). Colors and ColorFieldSetArray are the
 * shared state. init gives both empty arrays, the copy constructor and Split rebuild them deeply,
 * and ToEmptyBook shares the field sets. ApplyBookFieldsToColors pushes book fields into each
 * colour's own field sets, while GetAllUniqueFieldValues merges both levels back into one list.
 * Comparison, search, splitting and validation helpers all walk these two arrays in index order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorBook : Base, IValidatableObject
    {
        #region [ Properties ]

        [DataMember]
        public string Name { get; set; }    

        [DataMember]
        public ColorObject[] Colors { get; set;}

        [DataMember]
        public bool IsLock { get; set; }

        [DataMember]
        public bool IsColorantSet { get; set; }

        [DataMember]
        public PrintTechnologyType? PrintTechnology { get; set; }

        [DataMember]
        public decimal? AniloxVolume { get; set; }

        [DataMember]
        public AniloxVolumeUnits? AniloxVolumeUnits { get; set; }

        public string AniloxVolumeUnitsString
        {
            get
            {
                // Null maps to an empty string. Any enum value other than Bcm and Cm3M2 throws
                // rather than falling back.
                switch (AniloxVolumeUnits)
                {
                    case Object.AniloxVolumeUnits.Bcm:
                        return "BCM";

                    case Object.AniloxVolumeUnits.Cm3M2:
                        return "cm3/m2";

                    case null:
                        return string.Empty;

                    default:
                        throw new ArgumentOutOfRangeException("AniloxVolumeUnits");
                }
            }
        }

        [DataMember]
        public DateTime? ClientLastModified { get; set; }

        [DataMember]
        public string PantoneLivePalID { get; set; }

        [DataMember]
        public int StatusTypeId_Non_Db { get; set; }

        [DataMember]
        public bool IsFullyLoaded { get; set; }

        /// <summary>
        /// Color Field Set for this colorbook.
        /// This should be the only field sets a client recognizes.
        /// </summary>
        [DataMember]
        public ColorFieldSet[] ColorFieldSetArray {get; set;}
            
        /// <summary>
        /// Obsolete.  Only single-entry color fields is valid for now.  No visuals supports this yet either.
        /// </summary>
        [Obsolete]
        public ColorField[] ColorFields 
        {
            // Reads only the first field set. An empty array gives a new empty field array, not
            // null.
            get
            {
                if(ColorFieldSetArray.Length > 0
                    && ColorFieldSetArray[0] != null)
                    return ColorFieldSetArray[0].ColorFields;
                else
                    return new ColorField[0];
            }
            // Only the first set is replaced or created; any later sets stay as they are.
            set
            {
                if(ColorFieldSetArray.Length > 0)
                {
                    //Set color fields only if there is already a color field set
                    if(ColorFieldSetArray[0] != null)
                        ColorFieldSetArray[0].ColorFields = value;
                    else
                        ColorFieldSetArray[0] = new ColorFieldSet { ColorFields = value };
                }
                else
                {
                    ColorFieldSetArray = new ColorFieldSet[] { new ColorFieldSet { ColorFields = value } };
                }
            }
        }
        #endregion [ Properties ]

        #region [ Methods ]

        /// <summary>
        /// Gets all unique fields and values for the book
        /// </summary>
        public List<ColorField> GetAllUniqueFieldValues()
        {
            // Merges fields by exact, case-sensitive name. The first occurrence of a name is added
            // as a copy, so appending values afterwards leaves the book's own field objects as
            // they were.
            List<ColorField> retFields = new List<ColorField>();

            // Book-level fields are merged before the colours' own fields, so a name's first
            // values come from the book.
            foreach(ColorFieldSet cfs in ColorFieldSetArray)
            {
                foreach(ColorField field in cfs.ColorFields)
                {
                    // Fields with an empty name, no values or an empty first value are skipped.
                    // For a repeated name only Values[0] is considered, so its other values are
                    // not merged.
                    if(field.Name == string.Empty ||
                       field.Values.Length == 0 ||
                       field.Values[0] == string.Empty)
                        continue;

                    int index = retFields.FindIndex(f => f.Name == field.Name);
                    //If field doesn't exist
                    if (index == -1)
                    {
                        retFields.Add(new ColorField(field));
                    }
                    else // update field with new value if not already in the field
                    {
                        // Values are compared as exact strings; "Matte" and "matte" both end up in
                        // the list.
                        if (!retFields[index].Values.Contains(field.Values[0]))
                        {
                            List<string> tempValues = retFields[index].Values.ToList();
                            tempValues.Add(field.Values[0]);
                            retFields[index].Values = tempValues.ToArray();
                        }
                    }
                }
            }

            //for engine versions earlier than 1.1, colorfields in individual colors may be different from those in the book
            
            foreach (ColorObject co in Colors)
            {
                // For example, a book field Finish=Matte and a colour field Finish=Gloss merge
                // into one Finish with values Matte, Gloss.
                foreach(ColorFieldSet cfs in co.ColorFieldSetArray)
                {
                    foreach (ColorField field in cfs.ColorFields)
                    {
                        if (field.Name == string.Empty ||
                            field.Values.Length == 0 ||
                            field.Values[0] == string.Empty)
                            continue;

                        int index = retFields.FindIndex(f => f.Name == field.Name);

                        //If field doesn't exist
                        if (index == -1)
                        {
                            retFields.Add(new ColorField(field));
                        }
                        else // update field with new value if not already in the field
                        {
                            if (!retFields[index].Values.Contains(field.Values[0]))
                            {
                                List<string> tempValues = retFields[index].Values.ToList();
                                tempValues.Add(field.Values[0]);
                                retFields[index].Values = tempValues.ToArray();
                            }
                        }
                    }
                }
            }

            return retFields;
        }

        private void init()
        {
            // Defaults that let every loop in this class run over empty arrays. ClientLastModified
            // gets the local clock time with its kind cleared to Unspecified.
            this.Id = -1;
            this.Name = string.Empty;
            this.Colors = new ColorObject[0];
            this.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            this.IsFullyLoaded = false;
            this.ColorFieldSetArray = Array.Empty<ColorFieldSet>();
        }

        public bool ColorantSetNotOneClear
        {
            get
            {
                // True for zero clear colours as well as for more than one.
                return (Colors.Count(c => c.IsClear) != 1);
            }
        }

        public bool ColorantSetAnyMissingSpectral
        {
            get
            {
                // An empty Colors array makes All true, so this reports false.
                return !(Colors.All(c => c.HasRef31));
            }
        }

        public bool ColorantSetAnyMissingPigmentLoad
        {
            get
            {
                // An empty Colors array reports false.
                return Colors.Any(c => !c.PigmentLoad.HasValue);
            }
        }
        /// <summary>
        /// Checks a ColorBook to ensure it has proper requirements to be considered a colorant set
        /// </summary>
        /// <returns>true if ColorBook passes all checks</returns>
        public bool IsValidColorantSet()
        {
            if (IsColorantSet == false)
            {
                return false;
            }

            // An empty book always fails here, because it has zero clear colours rather than
            // exactly one.
            if(ColorantSetNotOneClear || ColorantSetAnyMissingPigmentLoad || ColorantSetAnyMissingSpectral)
            {
                return false;
            }
            
            if (PrintTechnology == PrintTechnologyType.Flexo)
            {
                // Unlike Validate, an anilox volume of 0 is rejected here. Other print
                // technologies skip the anilox checks entirely.
                if (AniloxVolume == null || AniloxVolume == 0 || AniloxVolumeUnits == null)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region [ Constructors ]
        public ColorBook() { init(); }

        /// <summary>
        /// Deep-copies the colours and field sets plus the colorant settings and name. Id stays -1
        /// from init, and dates, IsLock and PantoneLivePalID are not copied.
        /// </summary>
        public ColorBook(ColorBook inBook)
        {
            init();
            IsColorantSet = inBook.IsColorantSet;
            PrintTechnology = inBook.PrintTechnology;
            AniloxVolume = inBook.AniloxVolume;
            AniloxVolumeUnits = inBook.AniloxVolumeUnits;
            Name = inBook.Name;

            this.Colors = new ColorObject[inBook.Colors.Length];
            for (int i = 0; i < this.Colors.Length; i++)
            {
                this.Colors[i] = new ColorObject(inBook.Colors[i]);
            }
            if(inBook.ColorFieldSetArray != null)
                this.ColorFieldSetArray = CopyColorFieldsSetArray(inBook.ColorFieldSetArray);
        }

        public ColorBook ToEmptyBook()
        {
            // Colors stays empty from init. ColorFields is assigned before ColorFieldSetArray, and
            // that later assignment replaces the new book's array with this book's own array
            // object. The result therefore shares its field sets with this book rather than
            // copying them.
            ColorBook ret = new ColorBook()
            {
                Id = this.Id,
                IsColorantSet = this.IsColorantSet,
                Name = this.Name,
                CreateDate = this.CreateDate,
                ModifiedDate = this.ModifiedDate,
                ClientLastModified = this.ClientLastModified,
                ColorFields = this.ColorFields,
                ColorFieldSetArray = ColorFieldSetArray,
                PrintTechnology = this.PrintTechnology,
                AniloxVolume = this.AniloxVolume,
                AniloxVolumeUnits = this.AniloxVolumeUnits
            };

            return ret;
        }

        /// <summary>
        /// Deep-copies names and value strings into new objects, so edits to the result never reach
        /// the source. When a source set has no fields, the new set keeps whatever field array its
        /// own constructor gives it.
        /// </summary>
        public static ColorFieldSet[] CopyColorFieldsSetArray(ColorFieldSet[] inArray)
        {
            ColorFieldSet[] ret = new ColorFieldSet[inArray.Length];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = new ColorFieldSet();
                if(inArray[i].ColorFields.Length > 0)
                    ret[i].ColorFields = new ColorField[inArray[i].ColorFields.Length];
                for (int j = 0; j < ret[i].ColorFields.Length; j++)
                {
                    ret[i].ColorFields[j] = new ColorField();
                    ret[i].ColorFields[j].Name = inArray[i].ColorFields[j].Name;
                    ret[i].ColorFields[j].Values = new string[inArray[i].ColorFields[j].Values.Length];
                    for (int k = 0; k < ret[i].ColorFields[j].Values.Length; k++)
                    {
                        ret[i].ColorFields[j].Values[k] = inArray[i].ColorFields[j].Values[k];
                    }
                }
            }
            return ret;
        }
        #endregion [ Constructors ]

        /// <summary>
        /// Checks run cheapest first and return at the first difference: colorant settings, colour
        /// count, cleaned field sets, then each colour. Anilox values count only for flexo colorant
        /// sets. Colours are compared by position, so the same colours in another order differ.
        /// Name and Id are not compared.
        /// </summary>
        public bool ColorBookCompare(ColorBook inComp, FieldType[] adminColorFields = null, bool useColorantBasePercentages = false)
        {
            if (this.IsColorantSet != inComp.IsColorantSet)
            {
                return false;
            }
            if (this.IsColorantSet)
            {
                if (this.PrintTechnology != inComp.PrintTechnology)
                {
                    return false;
                }
                if(this.PrintTechnology == PrintTechnologyType.Flexo)
                {
                    if(this.AniloxVolume != inComp.AniloxVolume)
                    {
                        return false;
                    }
                    if(this.AniloxVolumeUnits != inComp.AniloxVolumeUnits)
                    {
                        return false;
                    }
                }
            }

            if(Colors.Length != inComp.Colors.Length)
            {
                Console.WriteLine("Colors length is different.");
                return false;
            }

            // Both sides go through the same cleaning with the same adminColorFields, so like is
            // compared with like.
            ColorFieldSet[] fieldCompA = ColorFieldSet.CleanColorFieldSets(ColorFieldSetArray, adminColorFields);
            ColorFieldSet[] fieldCompB = ColorFieldSet.CleanColorFieldSets(inComp.ColorFieldSetArray, adminColorFields);

            if (fieldCompA.Length != fieldCompB.Length)
            {
                Console.WriteLine("Book field sets lengths are different.");
                return false;
            }

            for(int i = 0; i < fieldCompA.Length; i++)
            {
                if(!fieldCompA[i].ColorFieldSetEquals(fieldCompB[i]))
                {
                    Console.WriteLine("Book field set at index " + i.ToString() + " is different.");
                    return false;
                }
            }

            for (int i = 0; i < this.Colors.Length; i++)
            {
                if (!this.Colors[i].ColorObjectCompare(inComp.Colors[i], adminColorFields))
                {
                    Console.WriteLine("Color at index " + i.ToString() + " is different.");
                    return false;
                }
            }

            return true;
        }

        public bool HasColorDrawDown()
        {
            // Iterates over the colours the book holds, not the serialized ColorCount, which a book
            // built or extended locally leaves unset.
            for(int i = 0; i < this.Colors.Length; i++)
            {
                if(Colors[i].DrawDownValues.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        [DataMember]
        public int ColorCount { get; set; }

        public string GetPantonePaletteID()
        {
            // The book's own id wins. Otherwise only the first colour's id is consulted.
            if (!string.IsNullOrEmpty(this.PantoneLivePalID))
                return this.PantoneLivePalID;
            if (this.Colors.Length > 0 && 
                !string.IsNullOrEmpty(this.Colors[0].PantonePaletteID))
                return this.Colors[0].PantonePaletteID;
            return string.Empty;
        }

        public void AddColorObject(ColorObject newCo)
        {
            List<ColorObject> colorList = new List<ColorObject>();
            foreach (ColorObject color in this.Colors)
            {
                colorList.Add(color);
            }
            colorList.Add(newCo);
            colorList.ToArray();
            // Colors is replaced by a new array, so any reference to the old array does not see
            // the added colour.
            this.Colors = colorList.ToArray();

        }

        public bool HasMatchingFieldValue(FieldType inField)
        {
            for (int j = 0; j < ColorFieldSetArray.Length; j++)
            {

                for (int i = 0; i < ColorFieldSetArray[j].ColorFields.Length; i++)
                {
                    // Field names match case-insensitively, but values must match exactly. An
                    // inField with no values never matches.
                    if (this.ColorFieldSetArray[j].ColorFields[i].Name.ToLower() == inField.Name.ToLower())
                    {
                        foreach (string val in inField.Values)
                        {
                            if (this.ColorFieldSetArray[j].ColorFields[i].Values.Contains(val))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }


        bool containsFieldName(ColorField[] colorFields, string fieldName)
        {
            foreach (ColorField cf in colorFields)
            {
                if (cf.Name == fieldName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each field set is judged on its own; it passes when every AND field matches and at least
        /// one OR value matches, or when the OR list is empty. A match needs an equal name and a
        /// field whose first value equals the wanted value; an AND field only offers its first
        /// value. For example, AND [Brand=X] with OR [Finish: Matte, Gloss] against a set holding
        /// Brand=X and Finish=Gloss ends with andTracker 0 and orTracker 1, which is below 2, so
        /// the method returns true.
        /// </summary>
        public bool HasMatchingFieldValuePerSet(List<FieldType> andFields, List<FieldType> orFields)
        {
            int originalORFieldsCount = orFields.Count;
            int originalANDFieldsCount = andFields.Count;

            for (int j = 0; j < ColorFieldSetArray.Length; j++)
            {
                ColorField[] originalColorFields = ColorFieldSetArray[j].ColorFields;
                List<ColorField> originalFieldSet = new List<ColorField>();
                originalFieldSet = originalColorFields.ToList();

                int andFieldSetCountTracker = originalANDFieldsCount;
                int orFieldSetCountTracker = originalORFieldsCount;

                //only 1 value per color field
                int andFieldCount = andFields.Count;
                for (int i = 0; i < andFieldCount; i++)
                {

                    if (originalFieldSet.FindIndex(x => x.Name == andFields[i].Name && x.Values[0] == andFields[i].Values[0]) != -1)
                    {
                        andFieldSetCountTracker--;
                    }
                }


                int orFieldCount = orFields.Count;
                for (int i = 0; i < orFieldCount; i++)
                {
                    int orValuesCount = orFields[i].Values.Length;
                    for (int k = 0; k < orValuesCount; k++)
                    {
                        if (originalFieldSet.FindIndex(x => x.Name == orFields[i].Name && x.Values[0] == orFields[i].Values[k]) != -1)
                        {
                            // With no AND fields, the first OR match anywhere is enough.
                            if (andFields.Count == 0) //short circuit
                            {
                                return true;
                            }
                            else
                            {
                                orFieldSetCountTracker--;
                            }
                        }
                    }
                }

                if (andFieldSetCountTracker == 0)
                {
                    // orTracker equals 0 when the OR list is empty. A value below the original
                    // count means at least one OR value matched.
                    if (orFieldSetCountTracker == 0 || orFieldSetCountTracker < originalORFieldsCount)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        public bool HasMatchingFieldName(string fieldName)
        {
            bool nameMatch = false;

            for (int j = 0; j < ColorFieldSetArray.Length; j++)
            {
                for (int i = 0; i < ColorFieldSetArray[j].ColorFields.Length; i++)
                {
                    // Exact, case-sensitive name match. The break only leaves the inner loop, but
                    // the result is already fixed as true.
                    if (this.ColorFieldSetArray[j].ColorFields[i].Name == fieldName)
                    {
                        nameMatch = true;
                        break;
                    }
                }
            }

            return nameMatch;
        }
        public MainColor[] ToMainColors(int standardIndexStart = 0)
        {
            // Falls back to CreateDate when the client never stamped a modification time.
            DateTime clientLastUpdate = (ClientLastModified == null) ? CreateDate : ClientLastModified.Value;
            List<MainColor> ret = new List<MainColor>();
            for (int i = 0; i < this.Colors.Length; i++)
            {
                // A colour's standard index is the start plus its position. With
                // standardIndexStart 10, the third colour gets 12. Each colour may yield several
                // MainColors, and they are flattened in order.
                MainColor[] mainColors = this.Colors[i].ToMainColors(this.Id, clientLastUpdate, standardIndexStart + i);
                for (int j = 0; j < mainColors.Length; j++)
                    ret.Add(mainColors[j]);
            }
            return ret.ToArray();
        }

        public bool SetColorIds(int[] ids)
        {
            bool updated = false;

            // Ids are applied by position up to the shorter of the two arrays. With three colours
            // and ids [5, 6], the third colour keeps its Id.
            for(int i = 0; i < Colors.Length && i < ids.Length; i++)
            {
                Colors[i].Id = ids[i];

                //Setup up orig id if requried.  This is only really a thing for color copy scenarios.
                if (Colors[i].OrigId <= 0)
                {
                    Colors[i].OrigId = Colors[i].Id;
                    updated = true;
                }
            }

            return updated;
        }

        /// <summary>
        /// Call this when making a color book, often from a csv or aggregated source.
        /// This copies values from the book fields to the color object fields if not set at the individual field level already.
        /// </summary>
        public void ApplyBookFieldsToColors()
        {
            // Book field set i is matched to colour field set i by position, and book sets with no
            // fields are skipped.
            List<ColorFieldSet> bookFields = ColorFieldSetArray.ToList();
            for (int i = 0; i < ColorFieldSetArray.Length; i++)
            {
                List<ColorField> individualFields = new List<ColorField>();
                individualFields = ColorFieldSetArray[i].ColorFields.ToList();
                
                //No point in checking color fields if the book fields are empty
                if (individualFields.Count != 0)
                {
                    for (int j = 0; j < Colors.Length; j++)
                    {
                        List<ColorFieldSet> fieldSet = new List<ColorFieldSet>();
                        fieldSet = Colors[j].ColorFieldSetArray.ToList();
                        // A colour that already has set i only has its empty first values filled,
                        // from the book field of the same exact name. Book fields the colour lacks
                        // are not added, and every colour field must hold at least one value slot.
                        if (i < Colors[j].ColorFieldSetArray.Length)
                        {
                            //check color field values
                            //if color field value empty, apply what's in the book
                            for (int k = 0; k < Colors[j].ColorFieldSetArray[i].ColorFields.Length; k++)
                            {
                                if (string.IsNullOrEmpty(Colors[j].ColorFieldSetArray[i].ColorFields[k].Values[0]))
                                {
                                    int bookFieldIndex = individualFields.FindIndex(x => x.Name == Colors[j].ColorFieldSetArray[i].ColorFields[k].Name);
                                    if (bookFieldIndex != -1)
                                    {
                                        Colors[j].ColorFieldSetArray[i].ColorFields[k].Values[0] = individualFields[bookFieldIndex].Values[0];
                                    }
                                }
                            }

                        }
                        else
                        {
                            // A colour without set i gets a copy of the whole book set appended.
                            // Because sets are handled in index order, a colour with no sets ends
                            // up with copies at matching positions.
                            fieldSet.Add(new ColorFieldSet(ColorFieldSetArray[i]));
                            Colors[j].ColorFieldSetArray = fieldSet.ToArray();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Find the index of a color for a given name,
        /// returns -1 if there is no match.
        /// </summary>
        /// <param name="name">Name to match.</param>
        /// <returns>
        /// The index of the color with matching name,
        /// or -1 if there is no match.
        /// </returns>
        public int FindColorByName(string name)
        {
            if (this.Colors == null)
            {
                return -1;
            }

            // Exact name comparison. The first of several colours with the same name wins, and
            // null entries are skipped.
            for (int i = 0; i < this.Colors.Length; ++i)
            {
                if (this.Colors[i] != null && this.Colors[i].Name == name)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The chunk count is the ceiling of Colors.Length / chunkSize: 25 colours in chunks of 10
        /// give books of 10, 10 and 5. chunkSize must be positive, because zero throws
        /// DivideByZeroException. With fewer than two chunks, including an empty book, this same
        /// instance is returned, not a copy.
        /// </summary>
        public ColorBook[] Split(int chunkSize)
        {
            //How many do we need to split it into?
            int numBooks = this.Colors.Length / chunkSize;
            if ((this.Colors.Length % chunkSize) > 0)
                numBooks++;

            //If only one then just return the current book
            if (numBooks < 2)
                return new ColorBook[] { this };

            //Create the copies
            int start = 0;
            ColorBook[] ret = new ColorBook[numBooks];
            for (int i = 0; i < ret.Length; i++)
            {
                int size = Math.Min(chunkSize, (this.Colors.Length - start));
                ret[i] = new ColorBook();
                ret[i].Name = this.Name;
                ret[i].ClientLastModified = this.ClientLastModified;
                ret[i].IsFullyLoaded = this.IsFullyLoaded;
                // Only the first chunk receives copies of the book field sets; the others keep
                // empty arrays. No chunk carries the Id, so each has -1.
                if(i == 0 && ColorFieldSetArray != null)
                    ret[i].ColorFieldSetArray = CopyColorFieldsSetArray(ColorFieldSetArray);

                ret[i].Colors = new ColorObject[size];
                for (int j = 0; j < ret[i].Colors.Length; j++)
                {
                    // Colours are deep-copied, so the chunks share no colour objects with this
                    // book.
                    ret[i].Colors[j] = new ColorObject(this.Colors[start + j]);
                }

                start = start + chunkSize;
            }

            return ret;
        }

        public void AssertValid()
        {
            //Check names are unique
            var groups = this.Colors.GroupBy(c => c.Name).Where(n => n.Count() > 1).ToArray();
            // Names are grouped by the default, case-sensitive comparer. Colours "Red", "Red",
            // "Blue" throw with the list "Red" in quotes.
            if (groups.Any())
            {
                var names = string.Join(", ", groups.Select(g => "\"" + g.Key + "\""));
                throw new Exception("The following color names exist multiple times in this book. Please remove or rename the colors and try again.\n" + names);
            }

            //If we have modified clean up OrigId's then just move on.  A new color book will be saved.
            //Otherwise fail because we have the same color edited twice and saved at the same time by two operatores
            if (this.Colors.Where(c => c.OrigId != null && c.OrigId != -1 && c.OrigId != 0).GroupBy(c => c.OrigId).Where(o => o.Count() > 1).Any())
            {
                // Only real original ids count here: null, -1 and 0 are excluded.
                throw new Exception("An unhandled error has occured. Please reload the color book and try again.");
            }
        }

        /// <summary>
        /// Data validation
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // A flexo book missing either anilox value yields one error. A volume of 0 is accepted
            // here, although IsValidColorantSet rejects it.
            if (this.PrintTechnology == PrintTechnologyType.Flexo && (this.AniloxVolume == null || this.AniloxVolumeUnits == null))
                yield return new ValidationResult("Flexo colorant sets must have an anilox volume and units specified");
            else if (this.PrintTechnology != PrintTechnologyType.Flexo && (this.AniloxVolume != null || this.AniloxVolumeUnits != null))
            {
                // Validation also mutates the book: for non-flexo technologies, stray anilox
                // values are cleared silently and no result is yielded.
                this.AniloxVolume = null;
                this.AniloxVolumeUnits = null;
            }
        }
    }




    /// <summary>
    /// Serializable wrapper so a list of books travels as a single contract object.
    /// </summary>
    [DataContract]
    public class ColorBookArray
    {
        [DataMember]
        public ColorBook[] ColorBooks { get; set; }
    }
}
