using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// Contains initial information of a CustomField made for Jobs at database level
    /// </summary>
    [DataContract]
    public class JobCustomFieldMap
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public JobCustomFieldMap() { }

        /// <summary>
        /// Constructor to copy elements of an existing object
        /// </summary>
        /// <param name="jcfm">Object to copy from</param>
        public JobCustomFieldMap(JobCustomFieldMap jcfm)
        {
            // The copy is given Id -1 instead of the source's Id, which marks it as a record not
            // yet stored. A real Id would make the copy look like the stored row it came from.
            // Passing a null source throws a NullReferenceException on the next line, before any
            // field is set. DataContractSerializer does not run constructors, so a deserialized
            // instance keeps whatever Id was serialized, not -1.
            this.Id = -1;
            // AccountGuid is a string, so the copy shares the same immutable instance. Null is
            // copied as null, and nothing here checks the format.
            this.AccountGuid = jcfm.AccountGuid;
            // CreateDate is taken from the source and not reset, so the new unstored record
            // reports the original creation time. A value type, it is copied by value.
            this.CreateDate = jcfm.CreateDate;
            // ModifiedDate is nullable, and a source with no modification keeps null in the copy.
            this.ModifiedDate = jcfm.ModifiedDate;
            // CustomField_01 to CustomField_20 are ints here, while the same names in
            // JobCustomFieldValue are strings. The two classes pair by name only, so a rename or a
            // new slot has to be made in both classes and in both copy constructors.
            this.CustomField_01 = jcfm.CustomField_01;
            this.CustomField_02 = jcfm.CustomField_02;
            this.CustomField_03 = jcfm.CustomField_03;
            this.CustomField_04 = jcfm.CustomField_04;
            this.CustomField_05 = jcfm.CustomField_05;
            this.CustomField_06 = jcfm.CustomField_06;
            this.CustomField_07 = jcfm.CustomField_07;
            this.CustomField_08 = jcfm.CustomField_08;
            this.CustomField_09 = jcfm.CustomField_09;
            this.CustomField_10 = jcfm.CustomField_10;
            this.CustomField_11 = jcfm.CustomField_11;
            this.CustomField_12 = jcfm.CustomField_12;
            this.CustomField_13 = jcfm.CustomField_13;
            this.CustomField_14 = jcfm.CustomField_14;
            this.CustomField_15 = jcfm.CustomField_15;
            this.CustomField_16 = jcfm.CustomField_16;
            this.CustomField_17 = jcfm.CustomField_17;
            this.CustomField_18 = jcfm.CustomField_18;
            this.CustomField_19 = jcfm.CustomField_19;
            this.CustomField_20 = jcfm.CustomField_20;
            // CD_CustomField_01 to CD_CustomField_40 are a separate block of 40 slots, twice the
            // 20 CustomField slots. Each property must be listed here by hand, and one left out is
            // silently given 0 in the copy instead of failing.
            this.CD_CustomField_01 = jcfm.CD_CustomField_01;
            this.CD_CustomField_02 = jcfm.CD_CustomField_02;
            this.CD_CustomField_03 = jcfm.CD_CustomField_03;
            this.CD_CustomField_04 = jcfm.CD_CustomField_04;
            this.CD_CustomField_05 = jcfm.CD_CustomField_05;
            this.CD_CustomField_06 = jcfm.CD_CustomField_06;
            this.CD_CustomField_07 = jcfm.CD_CustomField_07;
            this.CD_CustomField_08 = jcfm.CD_CustomField_08;
            this.CD_CustomField_09 = jcfm.CD_CustomField_09;
            this.CD_CustomField_10 = jcfm.CD_CustomField_10;
            this.CD_CustomField_11 = jcfm.CD_CustomField_11;
            this.CD_CustomField_12 = jcfm.CD_CustomField_12;
            this.CD_CustomField_13 = jcfm.CD_CustomField_13;
            this.CD_CustomField_14 = jcfm.CD_CustomField_14;
            this.CD_CustomField_15 = jcfm.CD_CustomField_15;
            this.CD_CustomField_16 = jcfm.CD_CustomField_16;
            this.CD_CustomField_17 = jcfm.CD_CustomField_17;
            this.CD_CustomField_18 = jcfm.CD_CustomField_18;
            this.CD_CustomField_19 = jcfm.CD_CustomField_19;
            this.CD_CustomField_20 = jcfm.CD_CustomField_20;
            this.CD_CustomField_21 = jcfm.CD_CustomField_21;
            this.CD_CustomField_22 = jcfm.CD_CustomField_22;
            this.CD_CustomField_23 = jcfm.CD_CustomField_23;
            this.CD_CustomField_24 = jcfm.CD_CustomField_24;
            this.CD_CustomField_25 = jcfm.CD_CustomField_25;
            this.CD_CustomField_26 = jcfm.CD_CustomField_26;
            this.CD_CustomField_27 = jcfm.CD_CustomField_27;
            this.CD_CustomField_28 = jcfm.CD_CustomField_28;
            this.CD_CustomField_29 = jcfm.CD_CustomField_29;
            this.CD_CustomField_30 = jcfm.CD_CustomField_30;
            this.CD_CustomField_31 = jcfm.CD_CustomField_31;
            this.CD_CustomField_32 = jcfm.CD_CustomField_32;
            this.CD_CustomField_33 = jcfm.CD_CustomField_33;
            this.CD_CustomField_34 = jcfm.CD_CustomField_34;
            this.CD_CustomField_35 = jcfm.CD_CustomField_35;
            this.CD_CustomField_36 = jcfm.CD_CustomField_36;
            this.CD_CustomField_37 = jcfm.CD_CustomField_37;
            this.CD_CustomField_38 = jcfm.CD_CustomField_38;
            this.CD_CustomField_39 = jcfm.CD_CustomField_39;
            // This is the last slot. Any property added to the class after this one must also be
            // assigned above, or copies will drop it without any error.
            this.CD_CustomField_40 = jcfm.CD_CustomField_40;
        }

        /// <summary>
        /// Id
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// AccountGuid
        /// </summary>
        [DataMember]
        public string AccountGuid { get; set; }

        /// <summary>
        /// Create Date
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Modified Date
        /// </summary>
        [DataMember]
        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// Custom Field 01
        /// </summary>
        [DataMember]
        public int CustomField_01 { get; set; }

        /// <summary>
        /// Custom Field 02
        /// </summary>
        [DataMember]
        public int CustomField_02 { get; set; }

        /// <summary>
        /// Custom Field 03
        /// </summary>
        [DataMember]
        public int CustomField_03 { get; set; }

        /// <summary>
        /// Custom Field 04
        /// </summary>
        [DataMember]
        public int CustomField_04 { get; set; }

        /// <summary>
        /// Custom Field 05
        /// </summary>
        [DataMember]
        public int CustomField_05 { get; set; }

        /// <summary>
        /// Custom Field 06
        /// </summary>
        [DataMember]
        public int CustomField_06 { get; set; }

        /// <summary>
        /// Custom Field 07
        /// </summary>
        [DataMember]
        public int CustomField_07 { get; set; }

        /// <summary>
        /// Custom Field 08
        /// </summary>
        [DataMember]
        public int CustomField_08 { get; set; }

        /// <summary>
        /// Custom Field 09
        /// </summary>
        [DataMember]
        public int CustomField_09 { get; set; }

        /// <summary>
        /// Custom Field 10
        /// </summary>
        [DataMember]
        public int CustomField_10 { get; set; }

        /// <summary>
        /// Custom Field 11
        /// </summary>
        [DataMember]
        public int CustomField_11 { get; set; }

        /// <summary>
        /// Custom Field 12
        /// </summary>
        [DataMember]
        public int CustomField_12 { get; set; }

        /// <summary>
        /// Custom Field 13
        /// </summary>
        [DataMember]
        public int CustomField_13 { get; set; }

        /// <summary>
        /// Custom Field 14
        /// </summary>
        [DataMember]
        public int CustomField_14 { get; set; }

        /// <summary>
        /// Custom Field 15
        /// </summary>
        [DataMember]
        public int CustomField_15 { get; set; }

        /// <summary>
        /// Custom Field 16
        /// </summary>
        [DataMember]
        public int CustomField_16 { get; set; }

        /// <summary>
        /// Custom Field 17
        /// </summary>
        [DataMember]
        public int CustomField_17 { get; set; }

        /// <summary>
        /// Custom Field 18
        /// </summary>
        [DataMember]
        public int CustomField_18 { get; set; }

        /// <summary>
        /// Custom Field 19
        /// </summary>
        [DataMember]
        public int CustomField_19 { get; set; }

        /// <summary>
        /// Custom Field 20
        /// </summary>
        [DataMember]
        public int CustomField_20 { get; set; }

        /// <summary>
        /// CD Custom Field 01
        /// </summary>
        [DataMember]
        public int CD_CustomField_01 { get; set; }

        /// <summary>
        /// CD Custom Field 02
        /// </summary>
        [DataMember]
        public int CD_CustomField_02 { get; set; }

        /// <summary>
        /// CD Custom Field 03
        /// </summary>
        [DataMember]
        public int CD_CustomField_03 { get; set; }

        /// <summary>
        /// CD Custom Field 04
        /// </summary>
        [DataMember]
        public int CD_CustomField_04 { get; set; }

        /// <summary>
        /// CD Custom Field 05
        /// </summary>
        [DataMember]
        public int CD_CustomField_05 { get; set; }

        /// <summary>
        /// CD Custom Field 06
        /// </summary>
        [DataMember]
        public int CD_CustomField_06 { get; set; }

        /// <summary>
        /// CD Custom Field 07
        /// </summary>
        [DataMember]
        public int CD_CustomField_07 { get; set; }

        /// <summary>
        /// CD Custom Field 08
        /// </summary>
        [DataMember]
        public int CD_CustomField_08 { get; set; }

        /// <summary>
        /// CD Custom Field 09
        /// </summary>
        [DataMember]
        public int CD_CustomField_09 { get; set; }

        /// <summary>
        /// CD Custom Field 10
        /// </summary>
        [DataMember]
        public int CD_CustomField_10 { get; set; }

        /// <summary>
        /// CD Custom Field 11
        /// </summary>
        [DataMember]
        public int CD_CustomField_11 { get; set; }

        /// <summary>
        /// CD Custom Field 12
        /// </summary>
        [DataMember]
        public int CD_CustomField_12 { get; set; }

        /// <summary>
        /// CD Custom Field 13
        /// </summary>
        [DataMember]
        public int CD_CustomField_13 { get; set; }

        /// <summary>
        /// CD Custom Field 14
        /// </summary>
        [DataMember]
        public int CD_CustomField_14 { get; set; }

        /// <summary>
        /// CD Custom Field 15
        /// </summary>
        [DataMember]
        public int CD_CustomField_15 { get; set; }

        /// <summary>
        /// CD Custom Field 16
        /// </summary>
        [DataMember]
        public int CD_CustomField_16 { get; set; }

        /// <summary>
        /// CD Custom Field 17
        /// </summary>
        [DataMember]
        public int CD_CustomField_17 { get; set; }

        /// <summary>
        /// CD Custom Field 18
        /// </summary>
        [DataMember]
        public int CD_CustomField_18 { get; set; }

        /// <summary>
        /// CD Custom Field 19
        /// </summary>
        [DataMember]
        public int CD_CustomField_19 { get; set; }

        /// <summary>
        /// CD Custom Field 20
        /// </summary>
        [DataMember]
        public int CD_CustomField_20 { get; set; }

        /// <summary>
        /// CD Custom Field 21
        /// </summary>
        [DataMember]
        public int CD_CustomField_21 { get; set; }

        /// <summary>
        /// CD Custom Field 22
        /// </summary>
        [DataMember]
        public int CD_CustomField_22 { get; set; }

        /// <summary>
        /// CD Custom Field 23
        /// </summary>
        [DataMember]
        public int CD_CustomField_23 { get; set; }

        /// <summary>
        /// CD Custom Field 24
        /// </summary>
        [DataMember]
        public int CD_CustomField_24 { get; set; }

        /// <summary>
        /// CD Custom Field 25
        /// </summary>
        [DataMember]
        public int CD_CustomField_25 { get; set; }

        /// <summary>
        /// CD Custom Field 26
        /// </summary>
        [DataMember]
        public int CD_CustomField_26 { get; set; }

        /// <summary>
        /// CD Custom Field 27
        /// </summary>
        [DataMember]
        public int CD_CustomField_27 { get; set; }

        /// <summary>
        /// CD Custom Field 28
        /// </summary>
        [DataMember]
        public int CD_CustomField_28 { get; set; }

        /// <summary>
        /// CD Custom Field 29
        /// </summary>
        [DataMember]
        public int CD_CustomField_29 { get; set; }

        /// <summary>
        /// CD Custom Field 30
        /// </summary>
        [DataMember]
        public int CD_CustomField_30 { get; set; }

        /// <summary>
        /// CD Custom Field 31
        /// </summary>
        [DataMember]
        public int CD_CustomField_31 { get; set; }

        /// <summary>
        /// CD Custom Field 32
        /// </summary>
        [DataMember]
        public int CD_CustomField_32 { get; set; }

        /// <summary>
        /// CD Custom Field 33
        /// </summary>
        [DataMember]
        public int CD_CustomField_33 { get; set; }

        /// <summary>
        /// CD Custom Field 34
        /// </summary>
        [DataMember]
        public int CD_CustomField_34 { get; set; }

        /// <summary>
        /// CD Custom Field 35
        /// </summary>
        [DataMember]
        public int CD_CustomField_35 { get; set; }

        /// <summary>
        /// CD Custom Field 36
        /// </summary>
        [DataMember]
        public int CD_CustomField_36 { get; set; }

        /// <summary>
        /// CD Custom Field 37
        /// </summary>
        [DataMember]
        public int CD_CustomField_37 { get; set; }

        /// <summary>
        /// CD Custom Field 38
        /// </summary>
        [DataMember]
        public int CD_CustomField_38 { get; set; }

        /// <summary>
        /// CD Custom Field 39
        /// </summary>
        [DataMember]
        public int CD_CustomField_39 { get; set; }

        /// <summary>
        /// CD Custom Field 40
        /// </summary>
        [DataMember]
        public int CD_CustomField_40 { get; set; }
    }
}
