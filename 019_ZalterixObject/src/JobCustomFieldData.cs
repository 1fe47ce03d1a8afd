/*
 * Holds one job's custom-field data as three parallel slot sets: a map of field type ids, string
 * values and press-fill flags. Each set has 20 CustomField_ slots and 40 CD_CustomField_ slots,
 * and the class also keeps the job's FieldTypes and a list of ids marked to be filled in at run
 * time. To read or write a field, the code scans JobCustomFieldMap for the slot whose stored id
 * equals FieldType.Id, then uses the slot with the same name in the value or press-fill object.
 * New mappings come from GetNextCustomFieldCol or GetNextColorDriveCustomFieldCol, which find the
 * first slot holding a value below 1, and SetCustomFieldMap or SetColorDriveCustomFieldMap, which
 * write the id into that slot. FixCustomFieldMaps combines these steps: it clears map entries
 * whose ids are not in FieldTypes, then maps each unmapped field type. GetAllFields returns the
 * mapped, non-blank values after passing each through a resource lookup and a culture-based swap
 * of the run-time fill-in phrase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Zalterix.ProductRegistration.Data;
using Zalterix.ColorLibrary;
using System.Windows.Forms;

namespace Zalterix.Object {
    /// <summary>
    /// Serialized as a data contract, so only members marked DataMember travel with it.
    /// DataContractSerializer builds instances without running constructors or property
    /// initializers. After deserialization, JobCustomFieldMap, the value objects and FieldTypes
    /// hold only what the payload carried. Most methods below read JobCustomFieldMap without a null
    /// check, so they expect it to be present.
    /// </summary>
    [DataContract]
    public class JobCustomFieldData {
        /// <summary>
        /// Set by the copy constructor and serialized with the rest. No method in this class reads
        /// it.
        /// </summary>
        [DataMember]
        public string AccountGuid { get; set; }

        /// <summary>
        /// Identifies the job the slots belong to. The default constructor sets it to 0, and the
        /// copy constructor copies it last, after the three slot objects are rebuilt.
        /// </summary>
        [DataMember]
        public int JobId { get; set; }

        /// <summary>
        /// Holds the string value of each slot. A value belongs to a field type only through the
        /// map entry with the same slot name, so CustomField_03 here pairs with
        /// JobCustomFieldMap.CustomField_03.
        /// </summary>
        [DataMember]
        public JobCustomFieldValue JobCustomFieldValue { get; set; }

        /// <summary>
        /// Holds one bool per slot, paired with the map by slot name in the same way as
        /// JobCustomFieldValue. It is read by GetCustomFieldValuePressFill and written by
        /// SetCustomFieldValuePressFill.
        /// </summary>
        [DataMember]
        public JobCustomFieldValuePressFill JobCustomFieldValuePressFill { get; set; }

        /// <summary>
        /// Stores, for each of the 60 slots, the Id of the FieldType assigned to it. The GetNext
        /// and GetFree methods treat any entry below 1 as a free slot, and FixMissingFtId sets
        /// entries back to 0 to free them.
        /// </summary>
        [DataMember]
        public JobCustomFieldMap JobCustomFieldMap { get; set; }

        /// <summary>
        /// Stores the FieldType ids flagged to be filled in at run time, in a fixed-length array
        /// where 0 marks an unused entry. It stays null until the first id is flagged.
        /// </summary>
        [DataMember]
        public int[] FillInAtRunTimeFieldTypeIds { get; set; }

        /// <summary>
        /// Returns false while the array is still null, and otherwise checks whether the id occurs
        /// anywhere in it. fieldType is dereferenced, so it must not be null.
        /// </summary>
        public bool IsFillInAtRunTime(FieldType fieldType) { 
            return this.FillInAtRunTimeFieldTypeIds != null && this.FillInAtRunTimeFieldTypeIds.Contains(fieldType.Id);
        }

        /// <summary>
        /// Turns the run-time flag on or off for one field type by editing the array in place
        /// rather than resizing it. Each id is stored at most once. Clearing an id writes 0 into
        /// its entry, which lets a later call reuse that entry.
        /// </summary>
        public void SetCustomFieldValueFillInAtRunTime(FieldType fieldType, bool fillIn) { 
            if(fillIn) {
                if(this.FillInAtRunTimeFieldTypeIds == null) {
                    // The array gets 60 entries (20 plus 40), one for each slot across both sets,
                    // and stays that length afterward. The new id goes into entry 0 and the other
                    // entries start at 0. For example, flagging id 12 on a null array gives [12,
                    // 0, 0, …].
                    this.FillInAtRunTimeFieldTypeIds = new int[20 + 40];
                    this.FillInAtRunTimeFieldTypeIds[0] = fieldType.Id;
                } else { 
                    // A duplicate id is ignored. Otherwise the id goes into the first entry still
                    // holding 0. If all 60 entries are nonzero, IndexOf returns -1 and the id is
                    // not recorded, with no error.
                    if(!this.FillInAtRunTimeFieldTypeIds.Contains(fieldType.Id)) { 
                        int p = Array.IndexOf(this.FillInAtRunTimeFieldTypeIds, 0);
                        if(p != -1) { 
                            this.FillInAtRunTimeFieldTypeIds[p] = fieldType.Id;
                        }
                    }
                }
            } else { 
                if(this.FillInAtRunTimeFieldTypeIds != null) { 
                    // Only the first entry holding the id is cleared. Because the set branch never
                    // stores duplicates, that is the only one. If the array is still null there is
                    // nothing to clear, and the call does nothing.
                    int p = Array.IndexOf(this.FillInAtRunTimeFieldTypeIds, fieldType.Id);
                    if(p != -1) { 
                        this.FillInAtRunTimeFieldTypeIds[p] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps one field type with its raw stored value from GetCustomFieldValue. Unlike
        /// GetAllFields, it applies no localization and includes blank or unmapped values (as ""),
        /// and it always sets Id to 0.
        /// </summary>
        public Field GetField(FieldType ft) { 
            return new Field() { FieldType = ft, Id = 0, Value = this.GetCustomFieldValue(ft) };
        }

        /// <summary>
        /// Starts as an empty array when the object is built by a constructor, so the loops in
        /// GetAllFields and FixCustomFieldMaps run zero times instead of failing. The copy
        /// constructor overwrites it with the source's array reference.
        /// </summary>
        [DataMember]
        public FieldType[] FieldTypes { get; set; } = new FieldType[] { };

        /// <summary>
        /// The number of standard CustomField_ slots. It is also returned literally as the slot
        /// number for slot 20 by the GetNext and Check methods, and compared against in
        /// SetCustomFieldMap and SetColorDriveCustomFieldMap. Changing it would move which number
        /// reaches slot 20.
        /// </summary>
        public const int MaxCustomFields = 20;
        /// <summary>
        /// The number of CD_CustomField_ slots. It is returned as the slot number for CD slot 40
        /// and matched in SetColorDriveCustomFieldMap. Its value must stay 40 for that last branch
        /// to line up with the slot names.
        /// </summary>
        public const int MaxColorDriveCustomFields = 40;

        /// <summary>
        /// Creates empty map, value and press-fill objects so that lookups and setters have
        /// something to dereference. FieldTypes comes from its initializer, while AccountGuid and
        /// FillInAtRunTimeFieldTypeIds stay null.
        /// </summary>
        public JobCustomFieldData() {
            this.JobId = 0;
            this.JobCustomFieldMap = new JobCustomFieldMap();
            this.JobCustomFieldValue = new JobCustomFieldValue();
            this.JobCustomFieldValuePressFill = new JobCustomFieldValuePressFill();
        }

        /// <summary>
        /// Builds a working copy from another instance. The three slot objects are rebuilt through
        /// their own copy constructors, or newly created when the source lacks them, so the copy
        /// always ends up with non-null slot objects.
        /// </summary>
        public JobCustomFieldData(JobCustomFieldData jcfd) {
            // With a null source, the constructor returns before anything is assigned.
            // JobCustomFieldMap and both value objects are then left null, and only the FieldTypes
            // initializer has run. Most methods here will then throw on their first map access.
            if (jcfd == null) {
                return;
            }
            this.AccountGuid = jcfd.AccountGuid;
            // Both arrays are reference types assigned directly, so the copy and the source share
            // the same array objects. An in-place edit by SetCustomFieldValueFillInAtRunTime on
            // one instance is therefore seen by the other, unless that array was null and gets
            // replaced.
            this.FieldTypes = jcfd.FieldTypes;
            this.FillInAtRunTimeFieldTypeIds = jcfd.FillInAtRunTimeFieldTypeIds;

            if (jcfd.JobCustomFieldMap != null) {
                // A missing map in the source becomes a fresh empty map rather than null. Every
                // slot is then free, so FixCustomFieldMaps would assign new slots to all field
                // types.
                this.JobCustomFieldMap = new JobCustomFieldMap(jcfd.JobCustomFieldMap);
            } else {
                this.JobCustomFieldMap = new JobCustomFieldMap();
            }
            if (jcfd.JobCustomFieldValue != null) {
                this.JobCustomFieldValue = new JobCustomFieldValue(jcfd.JobCustomFieldValue);
            } else {
                this.JobCustomFieldValue = new JobCustomFieldValue();
            }
            if (jcfd.JobCustomFieldValuePressFill != null) {
                this.JobCustomFieldValuePressFill = new JobCustomFieldValuePressFill(jcfd.JobCustomFieldValuePressFill);
            } else {
                this.JobCustomFieldValuePressFill = new JobCustomFieldValuePressFill();
            }
            // JobId is copied only after the early return for null. A copy made from null keeps
            // JobId at its default of 0.
            this.JobId = jcfd.JobId;
        }

        /// <summary>
        /// Returns the map entry that equals ft.Id, which is ft.Id itself, not a slot number.
        /// Callers only test whether the result is above 0. It returns 0 for a null ft or when no
        /// slot in either set holds the id.
        /// </summary>
        public int GetCustomFieldCol(FieldType ft) {
            // if the ftId found in the job's custom field mappings, return it
            int r = 0;

            if (ft == null) {
                return 0;
            }

            // Standard slots are checked before CD_ slots, and the first match returns. If ft.Id
            // is 0, an unused slot can match, but its stored value is 0 as well, so the result is
            // still 0.
            if (this.JobCustomFieldMap.CustomField_01 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_01;
            } else if (this.JobCustomFieldMap.CustomField_02 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_02;
            } else if (this.JobCustomFieldMap.CustomField_03 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_03;
            } else if (this.JobCustomFieldMap.CustomField_04 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_04;
            } else if (this.JobCustomFieldMap.CustomField_05 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_05;
            } else if (this.JobCustomFieldMap.CustomField_06 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_06;
            } else if (this.JobCustomFieldMap.CustomField_07 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_07;
            } else if (this.JobCustomFieldMap.CustomField_08 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_08;
            } else if (this.JobCustomFieldMap.CustomField_09 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_09;
            } else if (this.JobCustomFieldMap.CustomField_10 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_10;
            } else if (this.JobCustomFieldMap.CustomField_11 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_11;
            } else if (this.JobCustomFieldMap.CustomField_12 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_12;
            } else if (this.JobCustomFieldMap.CustomField_13 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_13;
            } else if (this.JobCustomFieldMap.CustomField_14 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_14;
            } else if (this.JobCustomFieldMap.CustomField_15 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_15;
            } else if (this.JobCustomFieldMap.CustomField_16 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_16;
            } else if (this.JobCustomFieldMap.CustomField_17 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_17;
            } else if (this.JobCustomFieldMap.CustomField_18 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_18;
            } else if (this.JobCustomFieldMap.CustomField_19 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_19;
            } else if (this.JobCustomFieldMap.CustomField_20 == ft.Id) {
                return this.JobCustomFieldMap.CustomField_20;
            } else if (this.JobCustomFieldMap.CD_CustomField_01 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_01;
            } else if (this.JobCustomFieldMap.CD_CustomField_02 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_02;
            } else if (this.JobCustomFieldMap.CD_CustomField_03 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_03;
            } else if (this.JobCustomFieldMap.CD_CustomField_04 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_04;
            } else if (this.JobCustomFieldMap.CD_CustomField_05 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_05;
            } else if (this.JobCustomFieldMap.CD_CustomField_06 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_06;
            } else if (this.JobCustomFieldMap.CD_CustomField_07 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_07;
            } else if (this.JobCustomFieldMap.CD_CustomField_08 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_08;
            } else if (this.JobCustomFieldMap.CD_CustomField_09 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_09;
            } else if (this.JobCustomFieldMap.CD_CustomField_10 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_10;
            } else if (this.JobCustomFieldMap.CD_CustomField_11 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_11;
            } else if (this.JobCustomFieldMap.CD_CustomField_12 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_12;
            } else if (this.JobCustomFieldMap.CD_CustomField_13 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_13;
            } else if (this.JobCustomFieldMap.CD_CustomField_14 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_14;
            } else if (this.JobCustomFieldMap.CD_CustomField_15 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_15;
            } else if (this.JobCustomFieldMap.CD_CustomField_16 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_16;
            } else if (this.JobCustomFieldMap.CD_CustomField_17 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_17;
            } else if (this.JobCustomFieldMap.CD_CustomField_18 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_18;
            } else if (this.JobCustomFieldMap.CD_CustomField_19 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_19;
            } else if (this.JobCustomFieldMap.CD_CustomField_20 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_20;
            } else if (this.JobCustomFieldMap.CD_CustomField_21 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_21;
            } else if (this.JobCustomFieldMap.CD_CustomField_22 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_22;
            } else if (this.JobCustomFieldMap.CD_CustomField_23 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_23;
            } else if (this.JobCustomFieldMap.CD_CustomField_24 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_24;
            } else if (this.JobCustomFieldMap.CD_CustomField_25 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_25;
            } else if (this.JobCustomFieldMap.CD_CustomField_26 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_26;
            } else if (this.JobCustomFieldMap.CD_CustomField_27 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_27;
            } else if (this.JobCustomFieldMap.CD_CustomField_28 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_28;
            } else if (this.JobCustomFieldMap.CD_CustomField_29 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_29;
            } else if (this.JobCustomFieldMap.CD_CustomField_30 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_30;
            } else if (this.JobCustomFieldMap.CD_CustomField_31 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_31;
            } else if (this.JobCustomFieldMap.CD_CustomField_32 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_32;
            } else if (this.JobCustomFieldMap.CD_CustomField_33 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_33;
            } else if (this.JobCustomFieldMap.CD_CustomField_34 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_34;
            } else if (this.JobCustomFieldMap.CD_CustomField_35 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_35;
            } else if (this.JobCustomFieldMap.CD_CustomField_36 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_36;
            } else if (this.JobCustomFieldMap.CD_CustomField_37 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_37;
            } else if (this.JobCustomFieldMap.CD_CustomField_38 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_38;
            } else if (this.JobCustomFieldMap.CD_CustomField_39 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_39;
            } else if (this.JobCustomFieldMap.CD_CustomField_40 == ft.Id) {
                return this.JobCustomFieldMap.CD_CustomField_40;
            }

            // The id was not found in any of the 60 map entries, so r keeps its starting value of
            // 0.
            return r;
        }

        /// <summary>
        /// Returns the property name of the first slot whose map entry equals ft.Id, such as
        /// "CustomField_04" or "CD_CustomField_12". It uses the same search order as
        /// GetCustomFieldCol and returns "" for a null ft or an unmapped id.
        /// </summary>
        public string GetCustomFieldColName(FieldType ft) {
            // if the ftId found in the job's custom field mappings, return it

            if (ft == null) {
                return "";
            }

            // The returned names match the property names of the map and value classes. A caller
            // can therefore use the result as a column or member name for the same slot.
            if (this.JobCustomFieldMap.CustomField_01 == ft.Id) {
                return "CustomField_01";
            } else if (this.JobCustomFieldMap.CustomField_02 == ft.Id) {
                return "CustomField_02";
            } else if (this.JobCustomFieldMap.CustomField_03 == ft.Id) {
                return "CustomField_03";
            } else if (this.JobCustomFieldMap.CustomField_04 == ft.Id) {
                return "CustomField_04";
            } else if (this.JobCustomFieldMap.CustomField_05 == ft.Id) {
                return "CustomField_05";
            } else if (this.JobCustomFieldMap.CustomField_06 == ft.Id) {
                return "CustomField_06";
            } else if (this.JobCustomFieldMap.CustomField_07 == ft.Id) {
                return "CustomField_07";
            } else if (this.JobCustomFieldMap.CustomField_08 == ft.Id) {
                return "CustomField_08";
            } else if (this.JobCustomFieldMap.CustomField_09 == ft.Id) {
                return "CustomField_09";
            } else if (this.JobCustomFieldMap.CustomField_10 == ft.Id) {
                return "CustomField_10";
            } else if (this.JobCustomFieldMap.CustomField_11 == ft.Id) {
                return "CustomField_11";
            } else if (this.JobCustomFieldMap.CustomField_12 == ft.Id) {
                return "CustomField_12";
            } else if (this.JobCustomFieldMap.CustomField_13 == ft.Id) {
                return "CustomField_13";
            } else if (this.JobCustomFieldMap.CustomField_14 == ft.Id) {
                return "CustomField_14";
            } else if (this.JobCustomFieldMap.CustomField_15 == ft.Id) {
                return "CustomField_15";
            } else if (this.JobCustomFieldMap.CustomField_16 == ft.Id) {
                return "CustomField_16";
            } else if (this.JobCustomFieldMap.CustomField_17 == ft.Id) {
                return "CustomField_17";
            } else if (this.JobCustomFieldMap.CustomField_18 == ft.Id) {
                return "CustomField_18";
            } else if (this.JobCustomFieldMap.CustomField_19 == ft.Id) {
                return "CustomField_19";
            } else if (this.JobCustomFieldMap.CustomField_20 == ft.Id) {
                return "CustomField_20";
            } else if (this.JobCustomFieldMap.CD_CustomField_01 == ft.Id) {
                return "CD_CustomField_01";
            } else if (this.JobCustomFieldMap.CD_CustomField_02 == ft.Id) {
                return "CD_CustomField_02";
            } else if (this.JobCustomFieldMap.CD_CustomField_03 == ft.Id) {
                return "CD_CustomField_03";
            } else if (this.JobCustomFieldMap.CD_CustomField_04 == ft.Id) {
                return "CD_CustomField_04";
            } else if (this.JobCustomFieldMap.CD_CustomField_05 == ft.Id) {
                return "CD_CustomField_05";
            } else if (this.JobCustomFieldMap.CD_CustomField_06 == ft.Id) {
                return "CD_CustomField_06";
            } else if (this.JobCustomFieldMap.CD_CustomField_07 == ft.Id) {
                return "CD_CustomField_07";
            } else if (this.JobCustomFieldMap.CD_CustomField_08 == ft.Id) {
                return "CD_CustomField_08";
            } else if (this.JobCustomFieldMap.CD_CustomField_09 == ft.Id) {
                return "CD_CustomField_09";
            } else if (this.JobCustomFieldMap.CD_CustomField_10 == ft.Id) {
                return "CD_CustomField_10";
            } else if (this.JobCustomFieldMap.CD_CustomField_11 == ft.Id) {
                return "CD_CustomField_11";
            } else if (this.JobCustomFieldMap.CD_CustomField_12 == ft.Id) {
                return "CD_CustomField_12";
            } else if (this.JobCustomFieldMap.CD_CustomField_13 == ft.Id) {
                return "CD_CustomField_13";
            } else if (this.JobCustomFieldMap.CD_CustomField_14 == ft.Id) {
                return "CD_CustomField_14";
            } else if (this.JobCustomFieldMap.CD_CustomField_15 == ft.Id) {
                return "CD_CustomField_15";
            } else if (this.JobCustomFieldMap.CD_CustomField_16 == ft.Id) {
                return "CD_CustomField_16";
            } else if (this.JobCustomFieldMap.CD_CustomField_17 == ft.Id) {
                return "CD_CustomField_17";
            } else if (this.JobCustomFieldMap.CD_CustomField_18 == ft.Id) {
                return "CD_CustomField_18";
            } else if (this.JobCustomFieldMap.CD_CustomField_19 == ft.Id) {
                return "CD_CustomField_19";
            } else if (this.JobCustomFieldMap.CD_CustomField_20 == ft.Id) {
                return "CD_CustomField_20";
            } else if (this.JobCustomFieldMap.CD_CustomField_21 == ft.Id) {
                return "CD_CustomField_21";
            } else if (this.JobCustomFieldMap.CD_CustomField_22 == ft.Id) {
                return "CD_CustomField_22";
            } else if (this.JobCustomFieldMap.CD_CustomField_23 == ft.Id) {
                return "CD_CustomField_23";
            } else if (this.JobCustomFieldMap.CD_CustomField_24 == ft.Id) {
                return "CD_CustomField_24";
            } else if (this.JobCustomFieldMap.CD_CustomField_25 == ft.Id) {
                return "CD_CustomField_25";
            } else if (this.JobCustomFieldMap.CD_CustomField_26 == ft.Id) {
                return "CD_CustomField_26";
            } else if (this.JobCustomFieldMap.CD_CustomField_27 == ft.Id) {
                return "CD_CustomField_27";
            } else if (this.JobCustomFieldMap.CD_CustomField_28 == ft.Id) {
                return "CD_CustomField_28";
            } else if (this.JobCustomFieldMap.CD_CustomField_29 == ft.Id) {
                return "CD_CustomField_29";
            } else if (this.JobCustomFieldMap.CD_CustomField_30 == ft.Id) {
                return "CD_CustomField_30";
            } else if (this.JobCustomFieldMap.CD_CustomField_31 == ft.Id) {
                return "CD_CustomField_31";
            } else if (this.JobCustomFieldMap.CD_CustomField_32 == ft.Id) {
                return "CD_CustomField_32";
            } else if (this.JobCustomFieldMap.CD_CustomField_33 == ft.Id) {
                return "CD_CustomField_33";
            } else if (this.JobCustomFieldMap.CD_CustomField_34 == ft.Id) {
                return "CD_CustomField_34";
            } else if (this.JobCustomFieldMap.CD_CustomField_35 == ft.Id) {
                return "CD_CustomField_35";
            } else if (this.JobCustomFieldMap.CD_CustomField_36 == ft.Id) {
                return "CD_CustomField_36";
            } else if (this.JobCustomFieldMap.CD_CustomField_37 == ft.Id) {
                return "CD_CustomField_37";
            } else if (this.JobCustomFieldMap.CD_CustomField_38 == ft.Id) {
                return "CD_CustomField_38";
            } else if (this.JobCustomFieldMap.CD_CustomField_39 == ft.Id) {
                return "CD_CustomField_39";
            } else if (this.JobCustomFieldMap.CD_CustomField_40 == ft.Id) {
                return "CD_CustomField_40";
            }

            // An empty string means the id is in no slot, the same outcome GetCustomFieldCol
            // reports with 0.
            return "";
        }

        // find the next empty Color Drive custom field
        public int GetNextColorDriveCustomFieldCol() {
            // Returns the 1-based number of the first free CD_ slot, meaning the first entry below
            // 1. It returns 0 when the map is null or all 40 are in use. For example, with CD
            // slots 1 and 2 holding ids and slot 3 holding 0, it returns 3.
            if (this.JobCustomFieldMap == null) {
                return 0;
            }

            int r = 0;

            // The scan goes in slot order, so freed slots lower down are reused before higher
            // ones. A negative entry counts as free as well as 0.
            if (this.JobCustomFieldMap.CD_CustomField_01 < 1) {
                return 1;
            } else if (this.JobCustomFieldMap.CD_CustomField_02 < 1) {
                return 2;
            } else if (this.JobCustomFieldMap.CD_CustomField_03 < 1) {
                return 3;
            } else if (this.JobCustomFieldMap.CD_CustomField_04 < 1) {
                return 4;
            } else if (this.JobCustomFieldMap.CD_CustomField_05 < 1) {
                return 5;
            } else if (this.JobCustomFieldMap.CD_CustomField_06 < 1) {
                return 6;
            } else if (this.JobCustomFieldMap.CD_CustomField_07 < 1) {
                return 7;
            } else if (this.JobCustomFieldMap.CD_CustomField_08 < 1) {
                return 8;
            } else if (this.JobCustomFieldMap.CD_CustomField_09 < 1) {
                return 9;
            } else if (this.JobCustomFieldMap.CD_CustomField_10 < 1) {
                return 10;
            } else if (this.JobCustomFieldMap.CD_CustomField_11 < 1) {
                return 11;
            } else if (this.JobCustomFieldMap.CD_CustomField_12 < 1) {
                return 12;
            } else if (this.JobCustomFieldMap.CD_CustomField_13 < 1) {
                return 13;
            } else if (this.JobCustomFieldMap.CD_CustomField_14 < 1) {
                return 14;
            } else if (this.JobCustomFieldMap.CD_CustomField_15 < 1) {
                return 15;
            } else if (this.JobCustomFieldMap.CD_CustomField_16 < 1) {
                return 16;
            } else if (this.JobCustomFieldMap.CD_CustomField_17 < 1) {
                return 17;
            } else if (this.JobCustomFieldMap.CD_CustomField_18 < 1) {
                return 18;
            } else if (this.JobCustomFieldMap.CD_CustomField_19 < 1) {
                return 19;
            } else if (this.JobCustomFieldMap.CD_CustomField_20 < 1) {
                // Slot 20 reports MaxCustomFields, which is 20, so the result still equals the
                // slot number.
                return JobCustomFieldData.MaxCustomFields;
            } else if (this.JobCustomFieldMap.CD_CustomField_21 < 1) {
                return 21;
            } else if (this.JobCustomFieldMap.CD_CustomField_22 < 1) {
                return 22;
            } else if (this.JobCustomFieldMap.CD_CustomField_23 < 1) {
                return 23;
            } else if (this.JobCustomFieldMap.CD_CustomField_24 < 1) {
                return 24;
            } else if (this.JobCustomFieldMap.CD_CustomField_25 < 1) {
                return 25;
            } else if (this.JobCustomFieldMap.CD_CustomField_26 < 1) {
                return 26;
            } else if (this.JobCustomFieldMap.CD_CustomField_27 < 1) {
                return 27;
            } else if (this.JobCustomFieldMap.CD_CustomField_28 < 1) {
                return 28;
            } else if (this.JobCustomFieldMap.CD_CustomField_29 < 1) {
                return 29;
            } else if (this.JobCustomFieldMap.CD_CustomField_30 < 1) {
                return 30;
            } else if (this.JobCustomFieldMap.CD_CustomField_31 < 1) {
                return 31;
            } else if (this.JobCustomFieldMap.CD_CustomField_32 < 1) {
                return 32;
            } else if (this.JobCustomFieldMap.CD_CustomField_33 < 1) {
                return 33;
            } else if (this.JobCustomFieldMap.CD_CustomField_34 < 1) {
                return 34;
            } else if (this.JobCustomFieldMap.CD_CustomField_35 < 1) {
                return 35;
            } else if (this.JobCustomFieldMap.CD_CustomField_36 < 1) {
                return 36;
            } else if (this.JobCustomFieldMap.CD_CustomField_37 < 1) {
                return 37;
            } else if (this.JobCustomFieldMap.CD_CustomField_38 < 1) {
                return 38;
            } else if (this.JobCustomFieldMap.CD_CustomField_39 < 1) {
                return 39;
            } else if (this.JobCustomFieldMap.CD_CustomField_40 < 1) {
                // Slot 40 reports MaxColorDriveCustomFields, which is 40.
                return JobCustomFieldData.MaxColorDriveCustomFields;
            }

            // Reached only when all 40 CD_ entries are 1 or more. SetColorDriveCustomFieldMap
            // ignores a column of 0, so callers passing this result straight through assign
            // nothing.
            return r;
        }

        /// <summary>
        /// Counts the CD_ map entries below 1, giving 0 to 40. Unlike
        /// GetNextColorDriveCustomFieldCol, it tests every slot with separate ifs instead of
        /// stopping at the first free one.
        /// </summary>
        public int GetFreeColorDriveCustomFieldCols() {
            if (this.JobCustomFieldMap == null) {
                return 0;
            }

            int count = 0;

            // Each test adds at most one, so the count equals the number of free slots however
            // they are spread. For example, if slots 1 and 40 are free, the count is 2.
            if (this.JobCustomFieldMap.CD_CustomField_01 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_02 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_03 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_04 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_05 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_06 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_07 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_08 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_09 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_10 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_11 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_12 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_13 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_14 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_15 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_16 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_17 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_18 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_19 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_20 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_21 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_22 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_23 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_24 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_25 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_26 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_27 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_28 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_29 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_30 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_31 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_32 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_33 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_34 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_35 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_36 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_37 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_38 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_39 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CD_CustomField_40 < 1) {
                count++;
            }

            // A null map also yields 0, so callers cannot tell "no map" apart from "no free
            // slots".
            return count;
        }

        /// <summary>
        /// Returns the 1-based number of the first CD_ slot whose map entry equals ft.Id, or 0 when
        /// ft is null or the id is in no CD_ slot. Standard slots are not searched.
        /// JobCustomFieldMap must be set.
        /// </summary>
        public int CheckColorDriveCustomFieldCol(FieldType ft) {
            // if the ftId found in the job's custom field mappings, return it
            if (ft == null) {
                return 0;
            }

            int r = 0;

            // For example, if CD_CustomField_05 holds ft.Id, the result is 5. If the same id also
            // sits in CD_CustomField_09, the lower slot wins.
            if (this.JobCustomFieldMap.CD_CustomField_01 == ft.Id) {
                return 1;
            } else if (this.JobCustomFieldMap.CD_CustomField_02 == ft.Id) {
                return 2;
            } else if (this.JobCustomFieldMap.CD_CustomField_03 == ft.Id) {
                return 3;
            } else if (this.JobCustomFieldMap.CD_CustomField_04 == ft.Id) {
                return 4;
            } else if (this.JobCustomFieldMap.CD_CustomField_05 == ft.Id) {
                return 5;
            } else if (this.JobCustomFieldMap.CD_CustomField_06 == ft.Id) {
                return 6;
            } else if (this.JobCustomFieldMap.CD_CustomField_07 == ft.Id) {
                return 7;
            } else if (this.JobCustomFieldMap.CD_CustomField_08 == ft.Id) {
                return 8;
            } else if (this.JobCustomFieldMap.CD_CustomField_09 == ft.Id) {
                return 9;
            } else if (this.JobCustomFieldMap.CD_CustomField_10 == ft.Id) {
                return 10;
            } else if (this.JobCustomFieldMap.CD_CustomField_11 == ft.Id) {
                return 11;
            } else if (this.JobCustomFieldMap.CD_CustomField_12 == ft.Id) {
                return 12;
            } else if (this.JobCustomFieldMap.CD_CustomField_13 == ft.Id) {
                return 13;
            } else if (this.JobCustomFieldMap.CD_CustomField_14 == ft.Id) {
                return 14;
            } else if (this.JobCustomFieldMap.CD_CustomField_15 == ft.Id) {
                return 15;
            } else if (this.JobCustomFieldMap.CD_CustomField_16 == ft.Id) {
                return 16;
            } else if (this.JobCustomFieldMap.CD_CustomField_17 == ft.Id) {
                return 17;
            } else if (this.JobCustomFieldMap.CD_CustomField_18 == ft.Id) {
                return 18;
            } else if (this.JobCustomFieldMap.CD_CustomField_19 == ft.Id) {
                return 19;
            } else if (this.JobCustomFieldMap.CD_CustomField_20 == ft.Id) {
                // Slot 20 answers with MaxCustomFields, which is 20.
                return JobCustomFieldData.MaxCustomFields;
            } else if (this.JobCustomFieldMap.CD_CustomField_21 == ft.Id) {
                return 21;
            } else if (this.JobCustomFieldMap.CD_CustomField_22 == ft.Id) {
                return 22;
            } else if (this.JobCustomFieldMap.CD_CustomField_23 == ft.Id) {
                return 23;
            } else if (this.JobCustomFieldMap.CD_CustomField_24 == ft.Id) {
                return 24;
            } else if (this.JobCustomFieldMap.CD_CustomField_25 == ft.Id) {
                return 25;
            } else if (this.JobCustomFieldMap.CD_CustomField_26 == ft.Id) {
                return 26;
            } else if (this.JobCustomFieldMap.CD_CustomField_27 == ft.Id) {
                return 27;
            } else if (this.JobCustomFieldMap.CD_CustomField_28 == ft.Id) {
                return 28;
            } else if (this.JobCustomFieldMap.CD_CustomField_29 == ft.Id) {
                return 29;
            } else if (this.JobCustomFieldMap.CD_CustomField_30 == ft.Id) {
                return 30;
            } else if (this.JobCustomFieldMap.CD_CustomField_31 == ft.Id) {
                return 31;
            } else if (this.JobCustomFieldMap.CD_CustomField_32 == ft.Id) {
                return 32;
            } else if (this.JobCustomFieldMap.CD_CustomField_33 == ft.Id) {
                return 33;
            } else if (this.JobCustomFieldMap.CD_CustomField_34 == ft.Id) {
                return 34;
            } else if (this.JobCustomFieldMap.CD_CustomField_35 == ft.Id) {
                return 35;
            } else if (this.JobCustomFieldMap.CD_CustomField_36 == ft.Id) {
                return 36;
            } else if (this.JobCustomFieldMap.CD_CustomField_37 == ft.Id) {
                return 37;
            } else if (this.JobCustomFieldMap.CD_CustomField_38 == ft.Id) {
                return 38;
            } else if (this.JobCustomFieldMap.CD_CustomField_39 == ft.Id) {
                return 39;
            } else if (this.JobCustomFieldMap.CD_CustomField_40 == ft.Id) {
                return JobCustomFieldData.MaxColorDriveCustomFields;
            }

            // A result of 0 means the id is absent from all CD_ slots, even if a standard slot
            // holds it.
            return r;
        }

        // find the next empty custom field
        public int GetNextCustomFieldCol() {
            // Returns the number, 1 to 20, of the first standard slot whose map entry is below 1.
            // It returns 0 for a null map or when all 20 are taken. FixCustomFieldMaps uses it to
            // place CUSTOM field types.
            if (this.JobCustomFieldMap == null) {
                return 0;
            }

            int r = 0;

            // For example, with CustomField_01 to _04 in use and _05 holding 0, it returns 5.
            if (this.JobCustomFieldMap.CustomField_01 < 1) {
                return 1;
            } else if (this.JobCustomFieldMap.CustomField_02 < 1) {
                return 2;
            } else if (this.JobCustomFieldMap.CustomField_03 < 1) {
                return 3;
            } else if (this.JobCustomFieldMap.CustomField_04 < 1) {
                return 4;
            } else if (this.JobCustomFieldMap.CustomField_05 < 1) {
                return 5;
            } else if (this.JobCustomFieldMap.CustomField_06 < 1) {
                return 6;
            } else if (this.JobCustomFieldMap.CustomField_07 < 1) {
                return 7;
            } else if (this.JobCustomFieldMap.CustomField_08 < 1) {
                return 8;
            } else if (this.JobCustomFieldMap.CustomField_09 < 1) {
                return 9;
            } else if (this.JobCustomFieldMap.CustomField_10 < 1) {
                return 10;
            } else if (this.JobCustomFieldMap.CustomField_11 < 1) {
                return 11;
            } else if (this.JobCustomFieldMap.CustomField_12 < 1) {
                return 12;
            } else if (this.JobCustomFieldMap.CustomField_13 < 1) {
                return 13;
            } else if (this.JobCustomFieldMap.CustomField_14 < 1) {
                return 14;
            } else if (this.JobCustomFieldMap.CustomField_15 < 1) {
                return 15;
            } else if (this.JobCustomFieldMap.CustomField_16 < 1) {
                return 16;
            } else if (this.JobCustomFieldMap.CustomField_17 < 1) {
                return 17;
            } else if (this.JobCustomFieldMap.CustomField_18 < 1) {
                return 18;
            } else if (this.JobCustomFieldMap.CustomField_19 < 1) {
                return 19;
            } else if (this.JobCustomFieldMap.CustomField_20 < 1) {
                // Slot 20 reports MaxCustomFields, which is 20.
                return JobCustomFieldData.MaxCustomFields;
            }

            // With no free standard slot the result is 0, and SetCustomFieldMap then writes
            // nothing.
            return r;
        }

        /// <summary>
        /// Returns the number, 1 to 20, of the first standard slot holding ft.Id, or 0 when ft is
        /// null or the id is not in a standard slot. CD_ slots are ignored, and the map must be
        /// non-null.
        /// </summary>
        public int CheckCustomFieldCol(FieldType ft) {
            // if the ftId found in the job's custom field mappings, return it
            if (ft == null) {
                return 0;
            }

            int r = 0;

            // Slots are tested in ascending order, so for an id stored in slots 3 and 7 the result
            // is 3.
            if (this.JobCustomFieldMap.CustomField_01 == ft.Id) {
                return 1;
            } else if (this.JobCustomFieldMap.CustomField_02 == ft.Id) {
                return 2;
            } else if (this.JobCustomFieldMap.CustomField_03 == ft.Id) {
                return 3;
            } else if (this.JobCustomFieldMap.CustomField_04 == ft.Id) {
                return 4;
            } else if (this.JobCustomFieldMap.CustomField_05 == ft.Id) {
                return 5;
            } else if (this.JobCustomFieldMap.CustomField_06 == ft.Id) {
                return 6;
            } else if (this.JobCustomFieldMap.CustomField_07 == ft.Id) {
                return 7;
            } else if (this.JobCustomFieldMap.CustomField_08 == ft.Id) {
                return 8;
            } else if (this.JobCustomFieldMap.CustomField_09 == ft.Id) {
                return 9;
            } else if (this.JobCustomFieldMap.CustomField_10 == ft.Id) {
                return 10;
            } else if (this.JobCustomFieldMap.CustomField_11 == ft.Id) {
                return 11;
            } else if (this.JobCustomFieldMap.CustomField_12 == ft.Id) {
                return 12;
            } else if (this.JobCustomFieldMap.CustomField_13 == ft.Id) {
                return 13;
            } else if (this.JobCustomFieldMap.CustomField_14 == ft.Id) {
                return 14;
            } else if (this.JobCustomFieldMap.CustomField_15 == ft.Id) {
                return 15;
            } else if (this.JobCustomFieldMap.CustomField_16 == ft.Id) {
                return 16;
            } else if (this.JobCustomFieldMap.CustomField_17 == ft.Id) {
                return 17;
            } else if (this.JobCustomFieldMap.CustomField_18 == ft.Id) {
                return 18;
            } else if (this.JobCustomFieldMap.CustomField_19 == ft.Id) {
                return 19;
            } else if (this.JobCustomFieldMap.CustomField_20 == ft.Id) {
                // Slot 20 answers with MaxCustomFields, which is 20.
                return JobCustomFieldData.MaxCustomFields;
            }

            // 0 means "not in a standard slot"; the id may still be mapped in a CD_ slot.
            return r;
        }

        /// <summary>
        /// Finds the first slot whose map entry equals fieldType.Id and returns the value stored in
        /// the same slot of JobCustomFieldValue. It returns "" for a null fieldType, a null value
        /// object or an unmapped id. The returned string can itself be null if the slot was never
        /// set.
        /// </summary>
        public string GetCustomFieldValue(FieldType fieldType) {
            if (fieldType == null) {
                return "";
            }

            string s = "";

            // The value object is checked for null here, but JobCustomFieldMap is read below
            // without a check, so it must be present.
            if (this.JobCustomFieldValue == null) {
                return s;
            }

            // SEARCH in jobcustomfields 
            if (this.JobCustomFieldMap.CustomField_01 == fieldType.Id) {
                // The same slot name is used on both objects, so the map entry and the value must
                // be kept in step. Moving an id to another slot without moving its value would
                // return the wrong text.
                return this.JobCustomFieldValue.CustomField_01;
            } else if (this.JobCustomFieldMap.CustomField_02 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_02;
            } else if (this.JobCustomFieldMap.CustomField_03 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_03;
            } else if (this.JobCustomFieldMap.CustomField_04 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_04;
            } else if (this.JobCustomFieldMap.CustomField_05 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_05;
            } else if (this.JobCustomFieldMap.CustomField_06 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_06;
            } else if (this.JobCustomFieldMap.CustomField_07 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_07;
            } else if (this.JobCustomFieldMap.CustomField_08 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_08;
            } else if (this.JobCustomFieldMap.CustomField_09 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_09;
            } else if (this.JobCustomFieldMap.CustomField_10 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_10;
            } else if (this.JobCustomFieldMap.CustomField_11 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_11;
            } else if (this.JobCustomFieldMap.CustomField_12 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_12;
            } else if (this.JobCustomFieldMap.CustomField_13 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_13;
            } else if (this.JobCustomFieldMap.CustomField_14 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_14;
            } else if (this.JobCustomFieldMap.CustomField_15 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_15;
            } else if (this.JobCustomFieldMap.CustomField_16 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_16;
            } else if (this.JobCustomFieldMap.CustomField_17 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_17;
            } else if (this.JobCustomFieldMap.CustomField_18 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_18;
            } else if (this.JobCustomFieldMap.CustomField_19 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_19;
            } else if (this.JobCustomFieldMap.CustomField_20 == fieldType.Id) {
                return this.JobCustomFieldValue.CustomField_20;
            } else if (this.JobCustomFieldMap.CD_CustomField_01 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_01;
            } else if (this.JobCustomFieldMap.CD_CustomField_02 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_02;
            } else if (this.JobCustomFieldMap.CD_CustomField_03 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_03;
            } else if (this.JobCustomFieldMap.CD_CustomField_04 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_04;
            } else if (this.JobCustomFieldMap.CD_CustomField_05 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_05;
            } else if (this.JobCustomFieldMap.CD_CustomField_06 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_06;
            } else if (this.JobCustomFieldMap.CD_CustomField_07 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_07;
            } else if (this.JobCustomFieldMap.CD_CustomField_08 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_08;
            } else if (this.JobCustomFieldMap.CD_CustomField_09 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_09;
            } else if (this.JobCustomFieldMap.CD_CustomField_10 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_10;
            } else if (this.JobCustomFieldMap.CD_CustomField_11 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_11;
            } else if (this.JobCustomFieldMap.CD_CustomField_12 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_12;
            } else if (this.JobCustomFieldMap.CD_CustomField_13 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_13;
            } else if (this.JobCustomFieldMap.CD_CustomField_14 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_14;
            } else if (this.JobCustomFieldMap.CD_CustomField_15 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_15;
            } else if (this.JobCustomFieldMap.CD_CustomField_16 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_16;
            } else if (this.JobCustomFieldMap.CD_CustomField_17 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_17;
            } else if (this.JobCustomFieldMap.CD_CustomField_18 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_18;
            } else if (this.JobCustomFieldMap.CD_CustomField_19 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_19;
            } else if (this.JobCustomFieldMap.CD_CustomField_20 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_20;
            } else if (this.JobCustomFieldMap.CD_CustomField_21 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_21;
            } else if (this.JobCustomFieldMap.CD_CustomField_22 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_22;
            } else if (this.JobCustomFieldMap.CD_CustomField_23 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_23;
            } else if (this.JobCustomFieldMap.CD_CustomField_24 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_24;
            } else if (this.JobCustomFieldMap.CD_CustomField_25 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_25;
            } else if (this.JobCustomFieldMap.CD_CustomField_26 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_26;
            } else if (this.JobCustomFieldMap.CD_CustomField_27 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_27;
            } else if (this.JobCustomFieldMap.CD_CustomField_28 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_28;
            } else if (this.JobCustomFieldMap.CD_CustomField_29 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_29;
            } else if (this.JobCustomFieldMap.CD_CustomField_30 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_30;
            } else if (this.JobCustomFieldMap.CD_CustomField_31 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_31;
            } else if (this.JobCustomFieldMap.CD_CustomField_32 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_32;
            } else if (this.JobCustomFieldMap.CD_CustomField_33 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_33;
            } else if (this.JobCustomFieldMap.CD_CustomField_34 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_34;
            } else if (this.JobCustomFieldMap.CD_CustomField_35 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_35;
            } else if (this.JobCustomFieldMap.CD_CustomField_36 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_36;
            } else if (this.JobCustomFieldMap.CD_CustomField_37 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_37;
            } else if (this.JobCustomFieldMap.CD_CustomField_38 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_38;
            } else if (this.JobCustomFieldMap.CD_CustomField_39 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_39;
            } else if (this.JobCustomFieldMap.CD_CustomField_40 == fieldType.Id) {
                return this.JobCustomFieldValue.CD_CustomField_40;
            } 

            // Reached only when none of the 60 map entries held the id, so s is still "".
            return s;
        }

        /// <summary>
        /// Looks up the press-fill flag of the first slot whose map entry equals fieldType.Id. It
        /// returns false when either object is null or the id is unmapped. fieldType itself is
        /// dereferenced, so it must not be null.
        /// </summary>
        public bool GetCustomFieldValuePressFill(FieldType fieldType) { 
            // A missing map means no slot can match, so false is returned without scanning.
            if (this.JobCustomFieldMap == null) { 
                return false;
            }
            if (this.JobCustomFieldValuePressFill == null) { 
                return false;
            }

            // SEARCH in jobcustomfields 
            if (this.JobCustomFieldMap.CustomField_01 == fieldType.Id) {
                // The flag comes from the same-named slot on JobCustomFieldValuePressFill,
                // following the same standard-then-CD_ order as GetCustomFieldValue.
                return this.JobCustomFieldValuePressFill.CustomField_01;
            } else if (this.JobCustomFieldMap.CustomField_02 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_02;
            } else if (this.JobCustomFieldMap.CustomField_03 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_03;
            } else if (this.JobCustomFieldMap.CustomField_04 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_04;
            } else if (this.JobCustomFieldMap.CustomField_05 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_05;
            } else if (this.JobCustomFieldMap.CustomField_06 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_06;
            } else if (this.JobCustomFieldMap.CustomField_07 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_07;
            } else if (this.JobCustomFieldMap.CustomField_08 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_08;
            } else if (this.JobCustomFieldMap.CustomField_09 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_09;
            } else if (this.JobCustomFieldMap.CustomField_10 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_10;
            } else if (this.JobCustomFieldMap.CustomField_11 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_11;
            } else if (this.JobCustomFieldMap.CustomField_12 == fieldType.Id) {
                return this.JobCustomFieldValuePressFill.CustomField_12;
            } else if (this.JobCustomFieldMap.CustomField_13 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CustomField_13;
            } else if (this.JobCustomFieldMap.CustomField_14 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CustomField_14;
            } else if (this.JobCustomFieldMap.CustomField_15 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CustomField_15;
            } else if (this.JobCustomFieldMap.CustomField_16 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CustomField_16;
            } else if (this.JobCustomFieldMap.CustomField_17 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CustomField_17;
            } else if (this.JobCustomFieldMap.CustomField_18 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CustomField_18;
            } else if (this.JobCustomFieldMap.CustomField_19 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CustomField_19;
            } else if (this.JobCustomFieldMap.CustomField_20 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CustomField_20;
            } else if (this.JobCustomFieldMap.CD_CustomField_01 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_01;
            } else if (this.JobCustomFieldMap.CD_CustomField_02 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_02;
            } else if (this.JobCustomFieldMap.CD_CustomField_03 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_03;
            } else if (this.JobCustomFieldMap.CD_CustomField_04 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_04;
            } else if (this.JobCustomFieldMap.CD_CustomField_05 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_05;
            } else if (this.JobCustomFieldMap.CD_CustomField_06 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_06;
            } else if (this.JobCustomFieldMap.CD_CustomField_07 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_07;
            } else if (this.JobCustomFieldMap.CD_CustomField_08 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_08;
            } else if (this.JobCustomFieldMap.CD_CustomField_09 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_09;
            } else if (this.JobCustomFieldMap.CD_CustomField_10 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_10;
            } else if (this.JobCustomFieldMap.CD_CustomField_11 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_11;
            } else if (this.JobCustomFieldMap.CD_CustomField_12 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_12;
            } else if (this.JobCustomFieldMap.CD_CustomField_13 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_13;
            } else if (this.JobCustomFieldMap.CD_CustomField_14 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_14;
            } else if (this.JobCustomFieldMap.CD_CustomField_15 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_15;
            } else if (this.JobCustomFieldMap.CD_CustomField_16 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_16;
            } else if (this.JobCustomFieldMap.CD_CustomField_17 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_17;
            } else if (this.JobCustomFieldMap.CD_CustomField_18 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_18;
            } else if (this.JobCustomFieldMap.CD_CustomField_19 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_19;
            } else if (this.JobCustomFieldMap.CD_CustomField_20 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_20;
            } else if (this.JobCustomFieldMap.CD_CustomField_21 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_21;
            } else if (this.JobCustomFieldMap.CD_CustomField_22 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_22;
            } else if (this.JobCustomFieldMap.CD_CustomField_23 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_23;
            } else if (this.JobCustomFieldMap.CD_CustomField_24 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_24;
            } else if (this.JobCustomFieldMap.CD_CustomField_25 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_25;
            } else if (this.JobCustomFieldMap.CD_CustomField_26 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_26;
            } else if (this.JobCustomFieldMap.CD_CustomField_27 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_27;
            } else if (this.JobCustomFieldMap.CD_CustomField_28 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_28;
            } else if (this.JobCustomFieldMap.CD_CustomField_29 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_29;
            } else if (this.JobCustomFieldMap.CD_CustomField_30 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_30;
            } else if (this.JobCustomFieldMap.CD_CustomField_31 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_31;
            } else if (this.JobCustomFieldMap.CD_CustomField_32 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_32;
            } else if (this.JobCustomFieldMap.CD_CustomField_33 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_33;
            } else if (this.JobCustomFieldMap.CD_CustomField_34 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_34;
            } else if (this.JobCustomFieldMap.CD_CustomField_35 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_35;
            } else if (this.JobCustomFieldMap.CD_CustomField_36 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_36;
            } else if (this.JobCustomFieldMap.CD_CustomField_37 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_37;
            } else if (this.JobCustomFieldMap.CD_CustomField_38 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_38;
            } else if (this.JobCustomFieldMap.CD_CustomField_39 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_39;
            } else if (this.JobCustomFieldMap.CD_CustomField_40 == fieldType.Id) { 
                return this.JobCustomFieldValuePressFill.CD_CustomField_40;
            }
            // false is returned both for an unmapped id and for a mapped slot whose flag is off.
            // Callers cannot distinguish the two from this result.
            return false;
        }

        /// <summary>
        /// Counts the standard map entries below 1, from 0 to 20. It returns 0 for a null map, the
        /// same as for a full one.
        /// </summary>
        public int GetFreeCustomFieldCols() {
            if (this.JobCustomFieldMap == null) {
                return 0;
            }

            int count = 0;

            // Each slot is tested on its own, so gaps anywhere are counted. For example, entries
            // 1, 5 and 20 at 0 give 3.
            if (this.JobCustomFieldMap.CustomField_01 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_02 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_03 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_04 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_05 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_06 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_07 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_08 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_09 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_10 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_11 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_12 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_13 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_14 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_15 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_16 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_17 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_18 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_19 < 1) {
                count++;
            }
            if (this.JobCustomFieldMap.CustomField_20 < 1) {
                count++;
            }

            // The result counts only standard slots; GetFreeColorDriveCustomFieldCols covers the
            // CD_ set.
            return count;
        }

        /// <summary>
        /// Filters FieldTypes by JobFieldType according to csType. 0 keeps any type except NONE, 1
        /// keeps only CUSTOM, and 2 keeps types that are neither CUSTOM nor NONE. Any other csType
        /// gives an empty array.
        /// </summary>
        public FieldType[] GetAllCustomFields(int csType) {
            // A new list is filled and returned as an array, so the caller gets its own array. The
            // FieldType objects in it are the ones held in FieldTypes.
            List<FieldType> fts = new List<FieldType>();

            // FieldTypes is enumerated directly, so it must not be null. An empty array yields an
            // empty result.
            foreach (FieldType ft in this.FieldTypes) {
                // csType is checked again for each element. With csType 5, no branch matches and
                // nothing is added.
                if (csType == 0) {
                    if (ft.JobFieldType != JobFieldType.NONE) {
                        fts.Add(ft);
                    }
                } else if (csType == 1) {
                    // CUSTOM types are the ones FixCustomFieldMaps places in the standard
                    // CustomField_ slots.
                    if (ft.JobFieldType == JobFieldType.CUSTOM) {
                        fts.Add(ft);
                    }
                } else if (csType == 2) {
                    // This keeps the types that FixCustomFieldMaps would send to CD_ slots,
                    // together with COLORSTANDARD_FIELD, which FixCustomFieldMaps skips.
                    if (ft.JobFieldType != JobFieldType.CUSTOM && ft.JobFieldType != JobFieldType.NONE) { 
                        fts.Add(ft);
                    }
                }
            }

            // Order follows FieldTypes, so csType 0 returns the union of the csType 1 and csType 2
            // results in their original order.
            return fts.ToArray();
        }

        /// <summary>
        /// Writes value into the first slot whose map entry equals fieldType.Id. An unmapped id
        /// changes nothing. fieldType and JobCustomFieldValue are dereferenced, so both must be
        /// non-null.
        /// </summary>
        public void SetCustomFieldValue(FieldType fieldType, string value) {
            // Without a map there is no slot to match, so the value is dropped silently.
            if (this.JobCustomFieldMap == null) {
                return;
            }

            // Only the first matching slot is written, using the same standard-then-CD_ order as
            // GetCustomFieldValue. A later read through that method therefore returns this value.
            if (fieldType.Id == this.JobCustomFieldMap.CustomField_01) {
                this.JobCustomFieldValue.CustomField_01 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_02) {
                this.JobCustomFieldValue.CustomField_02 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_03) {
                this.JobCustomFieldValue.CustomField_03 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_04) {
                this.JobCustomFieldValue.CustomField_04 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_05) {
                this.JobCustomFieldValue.CustomField_05 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_06) {
                this.JobCustomFieldValue.CustomField_06 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_07) {
                this.JobCustomFieldValue.CustomField_07 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_08) {
                this.JobCustomFieldValue.CustomField_08 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_09) {
                this.JobCustomFieldValue.CustomField_09 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_10) {
                this.JobCustomFieldValue.CustomField_10 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_11) {
                this.JobCustomFieldValue.CustomField_11 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_12) {
                this.JobCustomFieldValue.CustomField_12 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_13) {
                this.JobCustomFieldValue.CustomField_13 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_14) {
                this.JobCustomFieldValue.CustomField_14 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_15) {
                this.JobCustomFieldValue.CustomField_15 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_16) {
                this.JobCustomFieldValue.CustomField_16 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_17) {
                this.JobCustomFieldValue.CustomField_17 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_18) {
                this.JobCustomFieldValue.CustomField_18 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_19) {
                this.JobCustomFieldValue.CustomField_19 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CustomField_20) {
                this.JobCustomFieldValue.CustomField_20 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_01) {
                this.JobCustomFieldValue.CD_CustomField_01 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_02) {
                this.JobCustomFieldValue.CD_CustomField_02 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_03) {
                this.JobCustomFieldValue.CD_CustomField_03 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_04) {
                this.JobCustomFieldValue.CD_CustomField_04 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_05) {
                this.JobCustomFieldValue.CD_CustomField_05 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_06) {
                this.JobCustomFieldValue.CD_CustomField_06 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_07) {
                this.JobCustomFieldValue.CD_CustomField_07 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_08) {
                this.JobCustomFieldValue.CD_CustomField_08 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_09) {
                this.JobCustomFieldValue.CD_CustomField_09 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_10) {
                this.JobCustomFieldValue.CD_CustomField_10 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_11) {
                this.JobCustomFieldValue.CD_CustomField_11 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_12) {
                this.JobCustomFieldValue.CD_CustomField_12 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_13) {
                this.JobCustomFieldValue.CD_CustomField_13 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_14) {
                this.JobCustomFieldValue.CD_CustomField_14 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_15) {
                this.JobCustomFieldValue.CD_CustomField_15 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_16) {
                this.JobCustomFieldValue.CD_CustomField_16 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_17) {
                this.JobCustomFieldValue.CD_CustomField_17 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_18) {
                this.JobCustomFieldValue.CD_CustomField_18 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_19) {
                this.JobCustomFieldValue.CD_CustomField_19 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_20) {
                this.JobCustomFieldValue.CD_CustomField_20 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_21) {
                this.JobCustomFieldValue.CD_CustomField_21 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_22) {
                this.JobCustomFieldValue.CD_CustomField_22 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_23) {
                this.JobCustomFieldValue.CD_CustomField_23 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_24) {
                this.JobCustomFieldValue.CD_CustomField_24 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_25) {
                this.JobCustomFieldValue.CD_CustomField_25 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_26) {
                this.JobCustomFieldValue.CD_CustomField_26 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_27) {
                this.JobCustomFieldValue.CD_CustomField_27 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_28) {
                this.JobCustomFieldValue.CD_CustomField_28 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_29) {
                this.JobCustomFieldValue.CD_CustomField_29 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_30) {
                this.JobCustomFieldValue.CD_CustomField_30 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_31) {
                this.JobCustomFieldValue.CD_CustomField_31 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_32) {
                this.JobCustomFieldValue.CD_CustomField_32 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_33) {
                this.JobCustomFieldValue.CD_CustomField_33 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_34) {
                this.JobCustomFieldValue.CD_CustomField_34 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_35) {
                this.JobCustomFieldValue.CD_CustomField_35 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_36) {
                this.JobCustomFieldValue.CD_CustomField_36 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_37) {
                this.JobCustomFieldValue.CD_CustomField_37 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_38) {
                this.JobCustomFieldValue.CD_CustomField_38 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_39) {
                this.JobCustomFieldValue.CD_CustomField_39 = value;
            } else if (fieldType.Id == this.JobCustomFieldMap.CD_CustomField_40) {
                this.JobCustomFieldValue.CD_CustomField_40 = value;
            }
        }

        /// <summary>
        /// Sets a value by field type id, accepting only ids present in FieldTypes. An id that is
        /// mapped in JobCustomFieldMap but missing from FieldTypes is ignored.
        /// </summary>
        public void SetCustomFieldValue(int ftId, string value) {
            // if the ftId found in the job's custom field mappings, set its value to the given value
            if (this.FieldTypes == null || this.FieldTypes.Length < 1) {
                // With no field types, no id can be resolved, so the call ends before touching the
                // map.
                return;
            }

            // The first FieldType with a matching Id is used. Duplicates later in the array are
            // never reached.
            FieldType ft = this.FieldTypes.ToList().FirstOrDefault(f => f.Id == ftId);

            // Unknown ids end the call here, leaving all values unchanged.
            if (ft == null) { 
                return;
            }

            // From here on, the slot chain is the same as in SetCustomFieldValue(FieldType,
            // string), but without its null check on JobCustomFieldMap.
            if (ft.Id == this.JobCustomFieldMap.CustomField_01) {
                this.JobCustomFieldValue.CustomField_01 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_02) {
                this.JobCustomFieldValue.CustomField_02 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_03) {
                this.JobCustomFieldValue.CustomField_03 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_04) {
                this.JobCustomFieldValue.CustomField_04 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_05) {
                this.JobCustomFieldValue.CustomField_05 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_06) {
                this.JobCustomFieldValue.CustomField_06 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_07) {
                this.JobCustomFieldValue.CustomField_07 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_08) {
                this.JobCustomFieldValue.CustomField_08 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_09) {
                this.JobCustomFieldValue.CustomField_09 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_10) {
                this.JobCustomFieldValue.CustomField_10 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_11) {
                this.JobCustomFieldValue.CustomField_11 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_12) {
                this.JobCustomFieldValue.CustomField_12 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_13) {
                this.JobCustomFieldValue.CustomField_13 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_14) {
                this.JobCustomFieldValue.CustomField_14 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_15) {
                this.JobCustomFieldValue.CustomField_15 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_16) {
                this.JobCustomFieldValue.CustomField_16 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_17) {
                this.JobCustomFieldValue.CustomField_17 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_18) {
                this.JobCustomFieldValue.CustomField_18 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_19) {
                this.JobCustomFieldValue.CustomField_19 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CustomField_20) {
                this.JobCustomFieldValue.CustomField_20 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_01) {
                this.JobCustomFieldValue.CD_CustomField_01 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_02) {
                this.JobCustomFieldValue.CD_CustomField_02 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_03) {
                this.JobCustomFieldValue.CD_CustomField_03 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_04) {
                this.JobCustomFieldValue.CD_CustomField_04 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_05) {
                this.JobCustomFieldValue.CD_CustomField_05 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_06) {
                this.JobCustomFieldValue.CD_CustomField_06 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_07) {
                this.JobCustomFieldValue.CD_CustomField_07 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_08) {
                this.JobCustomFieldValue.CD_CustomField_08 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_09) {
                this.JobCustomFieldValue.CD_CustomField_09 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_10) {
                this.JobCustomFieldValue.CD_CustomField_10 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_11) {
                this.JobCustomFieldValue.CD_CustomField_11 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_12) {
                this.JobCustomFieldValue.CD_CustomField_12 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_13) {
                this.JobCustomFieldValue.CD_CustomField_13 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_14) {
                this.JobCustomFieldValue.CD_CustomField_14 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_15) {
                this.JobCustomFieldValue.CD_CustomField_15 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_16) {
                this.JobCustomFieldValue.CD_CustomField_16 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_17) {
                this.JobCustomFieldValue.CD_CustomField_17 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_18) {
                this.JobCustomFieldValue.CD_CustomField_18 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_19) {
                this.JobCustomFieldValue.CD_CustomField_19 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_20) {
                this.JobCustomFieldValue.CD_CustomField_20 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_21) {
                this.JobCustomFieldValue.CD_CustomField_21 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_22) {
                this.JobCustomFieldValue.CD_CustomField_22 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_23) {
                this.JobCustomFieldValue.CD_CustomField_23 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_24) {
                this.JobCustomFieldValue.CD_CustomField_24 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_25) {
                this.JobCustomFieldValue.CD_CustomField_25 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_26) {
                this.JobCustomFieldValue.CD_CustomField_26 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_27) {
                this.JobCustomFieldValue.CD_CustomField_27 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_28) {
                this.JobCustomFieldValue.CD_CustomField_28 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_29) {
                this.JobCustomFieldValue.CD_CustomField_29 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_30) {
                this.JobCustomFieldValue.CD_CustomField_30 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_31) {
                this.JobCustomFieldValue.CD_CustomField_31 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_32) {
                this.JobCustomFieldValue.CD_CustomField_32 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_33) {
                this.JobCustomFieldValue.CD_CustomField_33 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_34) {
                this.JobCustomFieldValue.CD_CustomField_34 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_35) {
                this.JobCustomFieldValue.CD_CustomField_35 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_36) {
                this.JobCustomFieldValue.CD_CustomField_36 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_37) {
                this.JobCustomFieldValue.CD_CustomField_37 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_38) {
                this.JobCustomFieldValue.CD_CustomField_38 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_39) {
                this.JobCustomFieldValue.CD_CustomField_39 = value;
            } else if (ft.Id == this.JobCustomFieldMap.CD_CustomField_40) {
                this.JobCustomFieldValue.CD_CustomField_40 = value;
            } 
        }

        /// <summary>
        /// Sets the press-fill flag for a field type. Each slot is tested with a separate if, so
        /// every slot whose map entry equals fieldType.Id is written, not only the first. fieldType
        /// and both slot objects must be non-null.
        /// </summary>
        public void SetCustomFieldValuePressFill(FieldType fieldType, bool value) {
            // if the ftId found in the job's custom field mappings, set its value to the given value
            if (this.JobCustomFieldMap.CustomField_01 == fieldType.Id) {
                // For example, if the id sits in CustomField_02 and CD_CustomField_07, both flags
                // are set. GetCustomFieldValuePressFill later reads only CustomField_02.
                this.JobCustomFieldValuePressFill.CustomField_01 = value;
            }
            // The tests are independent, so the order of these blocks does not change the outcome.
            // Each matching slot ends up holding value.
            if (this.JobCustomFieldMap.CustomField_02 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_02 = value;
            }
            if (this.JobCustomFieldMap.CustomField_03 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_03 = value;
            }
            if (this.JobCustomFieldMap.CustomField_04 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_04 = value;
            }
            if (this.JobCustomFieldMap.CustomField_05 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_05 = value;
            }
            if (this.JobCustomFieldMap.CustomField_06 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_06 = value;
            }
            if (this.JobCustomFieldMap.CustomField_07 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_07 = value;
            }
            if (this.JobCustomFieldMap.CustomField_08 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_08 = value;
            }
            if (this.JobCustomFieldMap.CustomField_09 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_09 = value;
            }
            if (this.JobCustomFieldMap.CustomField_10 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_10 = value;
            }
            if (this.JobCustomFieldMap.CustomField_11 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_11 = value;
            }
            if (this.JobCustomFieldMap.CustomField_12 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_12 = value;
            }
            if (this.JobCustomFieldMap.CustomField_13 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_13 = value;
            }
            if (this.JobCustomFieldMap.CustomField_14 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_14 = value;
            }
            if (this.JobCustomFieldMap.CustomField_15 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_15 = value;
            }
            if (this.JobCustomFieldMap.CustomField_16 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_16 = value;
            }
            if (this.JobCustomFieldMap.CustomField_17 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_17 = value;
            }
            if (this.JobCustomFieldMap.CustomField_18 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_18 = value;
            }
            if (this.JobCustomFieldMap.CustomField_19 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_19 = value;
            }
            if (this.JobCustomFieldMap.CustomField_20 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CustomField_20 = value;
            }
            // The CD_ slots are checked even after a standard slot matched, unlike in the value
            // setters.
            if (this.JobCustomFieldMap.CD_CustomField_01 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_01 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_02 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_02 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_03 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_03 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_04 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_04 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_05 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_05 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_06 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_06 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_07 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_07 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_08 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_08 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_09 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_09 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_10 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_10 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_11 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_11 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_12 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_12 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_13 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_13 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_14 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_14 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_15 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_15 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_16 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_16 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_17 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_17 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_18 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_18 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_19 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_19 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_20 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_20 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_21 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_21 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_22 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_22 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_23 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_23 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_24 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_24 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_25 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_25 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_26 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_26 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_27 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_27 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_28 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_28 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_29 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_29 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_30 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_30 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_31 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_31 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_32 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_32 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_33 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_33 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_34 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_34 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_35 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_35 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_36 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_36 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_37 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_37 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_38 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_38 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_39 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_39 = value;
            }
            if (this.JobCustomFieldMap.CD_CustomField_40 == fieldType.Id) {
                this.JobCustomFieldValuePressFill.CD_CustomField_40 = value;
            }
        }

        /// <summary>
        /// Stores fieldType.Id in standard map slot jobCustomFieldColumn, for columns 1 to 20. Any
        /// other number, including the 0 that GetNextCustomFieldCol returns when no slot is free,
        /// writes nothing.
        /// </summary>
        public void SetCustomFieldMap(FieldType fieldType, int jobCustomFieldColumn) {
            // The slot is overwritten without checking whether it already held another id. An
            // existing mapping there is lost, while its value stays in JobCustomFieldValue.
            if (jobCustomFieldColumn == 1) {
                this.JobCustomFieldMap.CustomField_01 = fieldType.Id;
            } else if (jobCustomFieldColumn == 2) {
                this.JobCustomFieldMap.CustomField_02 = fieldType.Id;
            } else if (jobCustomFieldColumn == 3) {
                this.JobCustomFieldMap.CustomField_03 = fieldType.Id;
            } else if (jobCustomFieldColumn == 4) {
                this.JobCustomFieldMap.CustomField_04 = fieldType.Id;
            } else if (jobCustomFieldColumn == 5) {
                this.JobCustomFieldMap.CustomField_05 = fieldType.Id;
            } else if (jobCustomFieldColumn == 6) {
                this.JobCustomFieldMap.CustomField_06 = fieldType.Id;
            } else if (jobCustomFieldColumn == 7) {
                this.JobCustomFieldMap.CustomField_07 = fieldType.Id;
            } else if (jobCustomFieldColumn == 8) {
                this.JobCustomFieldMap.CustomField_08 = fieldType.Id;
            } else if (jobCustomFieldColumn == 9) {
                this.JobCustomFieldMap.CustomField_09 = fieldType.Id;
            } else if (jobCustomFieldColumn == 10) {
                this.JobCustomFieldMap.CustomField_10 = fieldType.Id;
            } else if (jobCustomFieldColumn == 11) {
                this.JobCustomFieldMap.CustomField_11 = fieldType.Id;
            } else if (jobCustomFieldColumn == 12) {
                this.JobCustomFieldMap.CustomField_12 = fieldType.Id;
            } else if (jobCustomFieldColumn == 13) {
                this.JobCustomFieldMap.CustomField_13 = fieldType.Id;
            } else if (jobCustomFieldColumn == 14) {
                this.JobCustomFieldMap.CustomField_14 = fieldType.Id;
            } else if (jobCustomFieldColumn == 15) {
                this.JobCustomFieldMap.CustomField_15 = fieldType.Id;
            } else if (jobCustomFieldColumn == 16) {
                this.JobCustomFieldMap.CustomField_16 = fieldType.Id;
            } else if (jobCustomFieldColumn == 17) {
                this.JobCustomFieldMap.CustomField_17 = fieldType.Id;
            } else if (jobCustomFieldColumn == 18) {
                this.JobCustomFieldMap.CustomField_18 = fieldType.Id;
            } else if (jobCustomFieldColumn == 19) {
                this.JobCustomFieldMap.CustomField_19 = fieldType.Id;
            } else if (jobCustomFieldColumn == JobCustomFieldData.MaxCustomFields) {
                this.JobCustomFieldMap.CustomField_20 = fieldType.Id;
            }
        }

        /// <summary>
        /// Stores fieldType.Id in CD_ map slot jobCustomFieldColumn, for columns 1 to 40. Numbers
        /// outside that range, such as the 0 from a full GetNextColorDriveCustomFieldCol, are
        /// ignored.
        /// </summary>
        public void SetColorDriveCustomFieldMap(FieldType fieldType, int jobCustomFieldColumn) {
            // As in SetCustomFieldMap, an occupied slot is overwritten, and the previous id loses
            // its mapping.
            if (jobCustomFieldColumn == 1) {
                this.JobCustomFieldMap.CD_CustomField_01 = fieldType.Id;
            } else if (jobCustomFieldColumn == 2) {
                this.JobCustomFieldMap.CD_CustomField_02 = fieldType.Id;
            } else if (jobCustomFieldColumn == 3) {
                this.JobCustomFieldMap.CD_CustomField_03 = fieldType.Id;
            } else if (jobCustomFieldColumn == 4) {
                this.JobCustomFieldMap.CD_CustomField_04 = fieldType.Id;
            } else if (jobCustomFieldColumn == 5) {
                this.JobCustomFieldMap.CD_CustomField_05 = fieldType.Id;
            } else if (jobCustomFieldColumn == 6) {
                this.JobCustomFieldMap.CD_CustomField_06 = fieldType.Id;
            } else if (jobCustomFieldColumn == 7) {
                this.JobCustomFieldMap.CD_CustomField_07 = fieldType.Id;
            } else if (jobCustomFieldColumn == 8) {
                this.JobCustomFieldMap.CD_CustomField_08 = fieldType.Id;
            } else if (jobCustomFieldColumn == 9) {
                this.JobCustomFieldMap.CD_CustomField_09 = fieldType.Id;
            } else if (jobCustomFieldColumn == 10) {
                this.JobCustomFieldMap.CD_CustomField_10 = fieldType.Id;
            } else if (jobCustomFieldColumn == 11) {
                this.JobCustomFieldMap.CD_CustomField_11 = fieldType.Id;
            } else if (jobCustomFieldColumn == 12) {
                this.JobCustomFieldMap.CD_CustomField_12 = fieldType.Id;
            } else if (jobCustomFieldColumn == 13) {
                this.JobCustomFieldMap.CD_CustomField_13 = fieldType.Id;
            } else if (jobCustomFieldColumn == 14) {
                this.JobCustomFieldMap.CD_CustomField_14 = fieldType.Id;
            } else if (jobCustomFieldColumn == 15) {
                this.JobCustomFieldMap.CD_CustomField_15 = fieldType.Id;
            } else if (jobCustomFieldColumn == 16) {
                this.JobCustomFieldMap.CD_CustomField_16 = fieldType.Id;
            } else if (jobCustomFieldColumn == 17) {
                this.JobCustomFieldMap.CD_CustomField_17 = fieldType.Id;
            } else if (jobCustomFieldColumn == 18) {
                this.JobCustomFieldMap.CD_CustomField_18 = fieldType.Id;
            } else if (jobCustomFieldColumn == 19) {
                this.JobCustomFieldMap.CD_CustomField_19 = fieldType.Id;
            } else if (jobCustomFieldColumn == JobCustomFieldData.MaxCustomFields) {
                this.JobCustomFieldMap.CD_CustomField_20 = fieldType.Id;
            } else if (jobCustomFieldColumn == 21) {
                this.JobCustomFieldMap.CD_CustomField_21 = fieldType.Id;
            } else if (jobCustomFieldColumn == 22) {
                this.JobCustomFieldMap.CD_CustomField_22 = fieldType.Id;
            } else if (jobCustomFieldColumn == 23) {
                this.JobCustomFieldMap.CD_CustomField_23 = fieldType.Id;
            } else if (jobCustomFieldColumn == 24) {
                this.JobCustomFieldMap.CD_CustomField_24 = fieldType.Id;
            } else if (jobCustomFieldColumn == 25) {
                this.JobCustomFieldMap.CD_CustomField_25 = fieldType.Id;
            } else if (jobCustomFieldColumn == 26) {
                this.JobCustomFieldMap.CD_CustomField_26 = fieldType.Id;
            } else if (jobCustomFieldColumn == 27) {
                this.JobCustomFieldMap.CD_CustomField_27 = fieldType.Id;
            } else if (jobCustomFieldColumn == 28) {
                this.JobCustomFieldMap.CD_CustomField_28 = fieldType.Id;
            } else if (jobCustomFieldColumn == 29) {
                this.JobCustomFieldMap.CD_CustomField_29 = fieldType.Id;
            } else if (jobCustomFieldColumn == 30) {
                this.JobCustomFieldMap.CD_CustomField_30 = fieldType.Id;
            } else if (jobCustomFieldColumn == 31) {
                this.JobCustomFieldMap.CD_CustomField_31 = fieldType.Id;
            } else if (jobCustomFieldColumn == 32) {
                this.JobCustomFieldMap.CD_CustomField_32 = fieldType.Id;
            } else if (jobCustomFieldColumn == 33) {
                this.JobCustomFieldMap.CD_CustomField_33 = fieldType.Id;
            } else if (jobCustomFieldColumn == 34) {
                this.JobCustomFieldMap.CD_CustomField_34 = fieldType.Id;
            } else if (jobCustomFieldColumn == 35) {
                this.JobCustomFieldMap.CD_CustomField_35 = fieldType.Id;
            } else if (jobCustomFieldColumn == 36) {
                this.JobCustomFieldMap.CD_CustomField_36 = fieldType.Id;
            } else if (jobCustomFieldColumn == 37) {
                this.JobCustomFieldMap.CD_CustomField_37 = fieldType.Id;
            } else if (jobCustomFieldColumn == 38) {
                this.JobCustomFieldMap.CD_CustomField_38 = fieldType.Id;
            } else if (jobCustomFieldColumn == 39) {
                this.JobCustomFieldMap.CD_CustomField_39 = fieldType.Id;
            } else if (jobCustomFieldColumn == JobCustomFieldData.MaxColorDriveCustomFields) {
                this.JobCustomFieldMap.CD_CustomField_40 = fieldType.Id;
            }
        }

        /// <summary>
        /// Produces the display text for a stored value. If the resource set has an entry keyed by
        /// the original value, that entry is returned. Otherwise the value is returned after the
        /// run-time fill-in phrase is converted to or from the current UI language.
        /// </summary>
        private string localizedPressFillFieldValue(string fieldValue) {
            // The lookup uses the value as stored, before any conversion below.
            // ResourceManager.GetString returns null when the key is missing, which the
            // empty-check further down handles.
            string localizedFieldValue = FilledInAtRunTimeString.ResourceManager.GetString(fieldValue);
            // Application.CurrentCulture is the culture of the calling thread, so results depend
            // on which thread asks. Only the two-letter language code is compared, so de-DE and
            // de-AT both count as DE.
            bool DeTranslationNeeded = Application.CurrentCulture.TwoLetterISOLanguageName.ToUpper() == "DE";
            bool ITTranslationNeeded = Application.CurrentCulture.TwoLetterISOLanguageName.ToUpper() == "IT";
            bool ESTranslationNeeded = Application.CurrentCulture.TwoLetterISOLanguageName.ToUpper() == "ES";
            bool ZHTranslationNeeded = Application.CurrentCulture.TwoLetterISOLanguageName.ToUpper() == "ZH";

            // Only the first matching branch runs. For example, with a de culture, "To be filled
            // in at run time" becomes the German phrase. With an it culture, the German phrase
            // meets the second branch first and becomes English, so it is not turned into Italian.
            if (DeTranslationNeeded && (fieldValue == "To be filled in at run time")) {
                fieldValue = "Einzugeben während der Laufzeit";
            } else if (!DeTranslationNeeded && (fieldValue == "Einzugeben während der Laufzeit")) {
                fieldValue = "To be filled in at run time";
            } else if (ITTranslationNeeded && (fieldValue == "To be filled in at run time")) {
                fieldValue = "Da compilare in fase di esecuzione";
            } else if (!ITTranslationNeeded && (fieldValue == "Da compilare in fase di esecuzione")) {
                fieldValue = "To be filled in at run time";
            } else if (ESTranslationNeeded && (fieldValue == "To be filled in at run time")) {
                fieldValue = "Para llenar durante la corrida(impresión)";
            } else if (!ESTranslationNeeded && (fieldValue == "Para llenar durante la corrida(impresión)")) {
                fieldValue = "To be filled in at run time";
            } else if (ZHTranslationNeeded && (fieldValue == "To be filled in at run time")) {
                fieldValue = "Chinese words here lee dont forget omg";
            } else if (!ZHTranslationNeeded && (fieldValue == "Chinese words here lee dont forget omg")) {
                fieldValue = "To be filled in at run time";
            }

            // The resource result wins whenever it is non-empty. The converted fieldValue is used
            // only as a fallback, so a resource entry for the English phrase would override the
            // culture swap above.
            if (string.IsNullOrEmpty(localizedFieldValue)) {
                localizedFieldValue = fieldValue;
            }

            // Text that matches neither a resource key nor a known phrase is returned unchanged.
            return localizedFieldValue;
        }
        /// <summary>
        /// Collects a Field for each field type that is mapped to a slot and has a non-blank value,
        /// in FieldTypes order. Each value goes through localizedPressFillFieldValue. Unmapped or
        /// blank entries are left out, so the result can be shorter than FieldTypes.
        /// </summary>
        public Field[] GetAllFields() {
            List<Field> fields = new List<Field>();

            // A null FieldTypes, which deserialization can produce, yields an empty array instead
            // of an exception.
            if (this.FieldTypes != null) {
                for (int i = 0; i < this.FieldTypes.Length; i++) {
                    // GetCustomFieldCol returns the stored id, which is above 0 for any mapped
                    // type with a positive Id, so this test is a "mapped anywhere" check across
                    // both slot sets.
                    if (this.GetCustomFieldCol(this.FieldTypes[i]) > 0) {
                        // this record has been assigned to a custom field; attempt to pull its value
                        string val = this.GetCustomFieldValue(this.FieldTypes[i]);
                        // Null, empty and whitespace-only values are skipped before localization,
                        // so "   " never produces a Field.
                        if (!string.IsNullOrWhiteSpace(val)) {
                            var field = new Field();
                            field.FieldType = this.FieldTypes[i];
                            // Field.Id is not assigned here, unlike GetField, which sets it to 0
                            // explicitly. The value is the localized text, not the stored text.
                            field.Value = localizedPressFillFieldValue(val);
                            // The localized text is checked again because a resource entry could
                            // be blank. In that case localizedPressFillFieldValue falls back to
                            // the converted input, so the field is normally kept.
                            if (!string.IsNullOrWhiteSpace(field.Value)) {
                                fields.Add(field);
                            }
                        }
                    }
                }
            }

            // The list is copied to a new array, so callers may change it without affecting this
            // object.
            return fields.ToArray();
        }

        /// <summary>
        /// Repairs the map so that it matches FieldTypes. It first clears entries whose ids no
        /// longer exist, then gives each unmapped field type a free slot: CUSTOM types go to
        /// standard slots, and all other types except COLORSTANDARD_FIELD go to CD_ slots. A null
        /// map ends the call unchanged.
        /// </summary>
        public void FixCustomFieldMaps() {
            // FixMissingFtId also reads FieldTypes, which must not be null. A deserialized object
            // without field types would fail past this check.
            if (this.JobCustomFieldMap == null) {
                return;
            }

            // go through the FieldTypes array. if a field type has a job column of standard, skip it
            // if a field type has a job column, make sure the mapping exists. otherwise add it.

            this.FixMissingFtId();

            // FixMissingFtId has already run at this point, so slots freed from stale ids can be
            // reused. For example, if CustomField_01 held 99, which is not in FieldTypes, it is
            // reset to 0, and a CUSTOM type with id 7 then lands in slot 1.
            for (int i = 0; i < this.FieldTypes.Length; i++) {
                // COLORSTANDARD_FIELD types are never given a slot here, though an existing
                // mapping for them survives if their id is still in FieldTypes.
                if (this.FieldTypes[i].JobFieldType == JobFieldType.COLORSTANDARD_FIELD) {
                    continue;
                }

                // Field types are placed in array order, so earlier entries get lower slot numbers
                // when several are unmapped.
                if (this.FieldTypes[i].JobFieldType == JobFieldType.CUSTOM) {
                    //use column map
                    if (this.GetCustomFieldCol(this.FieldTypes[i]) < 1) {
                        // GetCustomFieldCol searches both slot sets, so a CUSTOM type already in a
                        // CD_ slot is left there. When all 20 standard slots are taken,
                        // GetNextCustomFieldCol returns 0 and the type stays unmapped.
                        this.SetCustomFieldMap(this.FieldTypes[i], this.GetNextCustomFieldCol());
                    }
                } else {
                    //use color drive column map
                    if (this.GetCustomFieldCol(this.FieldTypes[i]) < 1) {
                        // This branch covers every type other than CUSTOM and COLORSTANDARD_FIELD,
                        // NONE included. A full CD_ set gives 0, and the type remains unmapped.
                        this.SetColorDriveCustomFieldMap(this.FieldTypes[i], this.GetNextColorDriveCustomFieldCol());
                    }
                }
            }
        }

        /// <summary>
        /// Resets each of the 60 map entries to 0 when no FieldType has that Id. This frees slots
        /// whose field type was removed. Values and press-fill flags in those slots are left as
        /// they were.
        /// </summary>
        private void FixMissingFtId() {
            // An entry already at 0 stays 0 unless some FieldType has Id 0, in which case it is
            // kept. Each test rescans FieldTypes, so the cost grows with 60 times the number of
            // field types.
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_01) == null) { this.JobCustomFieldMap.CustomField_01 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_02) == null) { this.JobCustomFieldMap.CustomField_02 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_03) == null) { this.JobCustomFieldMap.CustomField_03 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_04) == null) { this.JobCustomFieldMap.CustomField_04 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_05) == null) { this.JobCustomFieldMap.CustomField_05 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_06) == null) { this.JobCustomFieldMap.CustomField_06 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_07) == null) { this.JobCustomFieldMap.CustomField_07 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_08) == null) { this.JobCustomFieldMap.CustomField_08 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_09) == null) { this.JobCustomFieldMap.CustomField_09 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_10) == null) { this.JobCustomFieldMap.CustomField_10 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_11) == null) { this.JobCustomFieldMap.CustomField_11 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_12) == null) { this.JobCustomFieldMap.CustomField_12 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_13) == null) { this.JobCustomFieldMap.CustomField_13 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_14) == null) { this.JobCustomFieldMap.CustomField_14 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_15) == null) { this.JobCustomFieldMap.CustomField_15 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_16) == null) { this.JobCustomFieldMap.CustomField_16 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_17) == null) { this.JobCustomFieldMap.CustomField_17 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_18) == null) { this.JobCustomFieldMap.CustomField_18 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_19) == null) { this.JobCustomFieldMap.CustomField_19 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CustomField_20) == null) { this.JobCustomFieldMap.CustomField_20 = 0; }
            // The CD_ entries get the same test, with the result depending only on FieldTypes and
            // not on JobFieldType. A CUSTOM id sitting in a CD_ slot is kept.
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_01) == null) { this.JobCustomFieldMap.CD_CustomField_01 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_02) == null) { this.JobCustomFieldMap.CD_CustomField_02 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_03) == null) { this.JobCustomFieldMap.CD_CustomField_03 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_04) == null) { this.JobCustomFieldMap.CD_CustomField_04 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_05) == null) { this.JobCustomFieldMap.CD_CustomField_05 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_06) == null) { this.JobCustomFieldMap.CD_CustomField_06 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_07) == null) { this.JobCustomFieldMap.CD_CustomField_07 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_08) == null) { this.JobCustomFieldMap.CD_CustomField_08 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_09) == null) { this.JobCustomFieldMap.CD_CustomField_09 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_10) == null) { this.JobCustomFieldMap.CD_CustomField_10 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_11) == null) { this.JobCustomFieldMap.CD_CustomField_11 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_12) == null) { this.JobCustomFieldMap.CD_CustomField_12 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_13) == null) { this.JobCustomFieldMap.CD_CustomField_13 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_14) == null) { this.JobCustomFieldMap.CD_CustomField_14 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_15) == null) { this.JobCustomFieldMap.CD_CustomField_15 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_16) == null) { this.JobCustomFieldMap.CD_CustomField_16 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_17) == null) { this.JobCustomFieldMap.CD_CustomField_17 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_18) == null) { this.JobCustomFieldMap.CD_CustomField_18 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_19) == null) { this.JobCustomFieldMap.CD_CustomField_19 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_20) == null) { this.JobCustomFieldMap.CD_CustomField_20 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_21) == null) { this.JobCustomFieldMap.CD_CustomField_21 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_22) == null) { this.JobCustomFieldMap.CD_CustomField_22 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_23) == null) { this.JobCustomFieldMap.CD_CustomField_23 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_24) == null) { this.JobCustomFieldMap.CD_CustomField_24 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_25) == null) { this.JobCustomFieldMap.CD_CustomField_25 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_26) == null) { this.JobCustomFieldMap.CD_CustomField_26 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_27) == null) { this.JobCustomFieldMap.CD_CustomField_27 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_28) == null) { this.JobCustomFieldMap.CD_CustomField_28 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_29) == null) { this.JobCustomFieldMap.CD_CustomField_29 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_30) == null) { this.JobCustomFieldMap.CD_CustomField_30 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_31) == null) { this.JobCustomFieldMap.CD_CustomField_31 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_32) == null) { this.JobCustomFieldMap.CD_CustomField_32 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_33) == null) { this.JobCustomFieldMap.CD_CustomField_33 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_34) == null) { this.JobCustomFieldMap.CD_CustomField_34 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_35) == null) { this.JobCustomFieldMap.CD_CustomField_35 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_36) == null) { this.JobCustomFieldMap.CD_CustomField_36 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_37) == null) { this.JobCustomFieldMap.CD_CustomField_37 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_38) == null) { this.JobCustomFieldMap.CD_CustomField_38 = 0; }
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_39) == null) { this.JobCustomFieldMap.CD_CustomField_39 = 0; }
            // After the last line, each map entry either names an existing FieldType or is 0.
            // GetNextCustomFieldCol and GetNextColorDriveCustomFieldCol rely on that when
            // FixCustomFieldMaps calls them.
            if (this.FieldTypes.FirstOrDefault(f => f.Id == this.JobCustomFieldMap.CD_CustomField_40) == null) { this.JobCustomFieldMap.CD_CustomField_40 = 0; }

        }
    }
}
