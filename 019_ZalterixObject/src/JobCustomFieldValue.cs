using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// Contains the values of the CustomFields of a Job
    /// </summary>
    [DataContract]
    public class JobCustomFieldValue
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public JobCustomFieldValue() { }

        /// <summary>
        /// Constructor to copy elements of an existing object
        /// </summary>
        /// <param name="jcfv">Object to copy from</param>
        public JobCustomFieldValue(JobCustomFieldValue jcfv)
        {
            // Id -1 marks the copy as not yet stored, so saving it creates a new row and does not
            // overwrite the source. A null source throws a NullReferenceException on the next
            // line. Deserialization bypasses this constructor, so it keeps the serialized Id.
            this.Id = -1;
            // The copy shares the source's immutable string, and null stays null.
            this.AccountGuid = jcfv.AccountGuid;
            // CreateDate is carried over, not set to now, so a copy reports the source's creation
            // time.
            this.CreateDate = jcfv.CreateDate;
            // The nullable ModifiedDate passes through unchanged, including null.
            this.ModifiedDate = jcfv.ModifiedDate;
            // JobId is copied, so the copy still points at the same job. Code that copies values
            // onto another job has to set JobId afterwards.
            this.JobId = jcfv.JobId;
            // CustomField_01 to CustomField_20 hold string values, in the same slots as the int
            // CustomField entries in JobCustomFieldMap. Strings are immutable, so sharing them
            // makes each copy independent of its source. Null and empty values copy as they are.
            this.CustomField_01 = jcfv.CustomField_01;
            this.CustomField_02 = jcfv.CustomField_02;
            this.CustomField_03 = jcfv.CustomField_03;
            this.CustomField_04 = jcfv.CustomField_04;
            this.CustomField_05 = jcfv.CustomField_05;
            this.CustomField_06 = jcfv.CustomField_06;
            this.CustomField_07 = jcfv.CustomField_07;
            this.CustomField_08 = jcfv.CustomField_08;
            this.CustomField_09 = jcfv.CustomField_09;
            this.CustomField_10 = jcfv.CustomField_10;
            this.CustomField_11 = jcfv.CustomField_11;
            this.CustomField_12 = jcfv.CustomField_12;
            this.CustomField_13 = jcfv.CustomField_13;
            this.CustomField_14 = jcfv.CustomField_14;
            this.CustomField_15 = jcfv.CustomField_15;
            this.CustomField_16 = jcfv.CustomField_16;
            this.CustomField_17 = jcfv.CustomField_17;
            this.CustomField_18 = jcfv.CustomField_18;
            this.CustomField_19 = jcfv.CustomField_19;
            this.CustomField_20 = jcfv.CustomField_20;
            // CD_CustomField_01 to CD_CustomField_40 mirror the 40 CD slots in JobCustomFieldMap
            // by name. Any slot left off this list is left null in the copy, with no error.
            this.CD_CustomField_01 = jcfv.CD_CustomField_01;
            this.CD_CustomField_02 = jcfv.CD_CustomField_02;
            this.CD_CustomField_03 = jcfv.CD_CustomField_03;
            this.CD_CustomField_04 = jcfv.CD_CustomField_04;
            this.CD_CustomField_05 = jcfv.CD_CustomField_05;
            this.CD_CustomField_06 = jcfv.CD_CustomField_06;
            this.CD_CustomField_07 = jcfv.CD_CustomField_07;
            this.CD_CustomField_08 = jcfv.CD_CustomField_08;
            this.CD_CustomField_09 = jcfv.CD_CustomField_09;
            this.CD_CustomField_10 = jcfv.CD_CustomField_10;
            this.CD_CustomField_11 = jcfv.CD_CustomField_11;
            this.CD_CustomField_12 = jcfv.CD_CustomField_12;
            this.CD_CustomField_13 = jcfv.CD_CustomField_13;
            this.CD_CustomField_14 = jcfv.CD_CustomField_14;
            this.CD_CustomField_15 = jcfv.CD_CustomField_15;
            this.CD_CustomField_16 = jcfv.CD_CustomField_16;
            this.CD_CustomField_17 = jcfv.CD_CustomField_17;
            this.CD_CustomField_18 = jcfv.CD_CustomField_18;
            this.CD_CustomField_19 = jcfv.CD_CustomField_19;
            this.CD_CustomField_20 = jcfv.CD_CustomField_20;
            this.CD_CustomField_21 = jcfv.CD_CustomField_21;
            this.CD_CustomField_22 = jcfv.CD_CustomField_22;
            this.CD_CustomField_23 = jcfv.CD_CustomField_23;
            this.CD_CustomField_24 = jcfv.CD_CustomField_24;
            this.CD_CustomField_25 = jcfv.CD_CustomField_25;
            this.CD_CustomField_26 = jcfv.CD_CustomField_26;
            this.CD_CustomField_27 = jcfv.CD_CustomField_27;
            this.CD_CustomField_28 = jcfv.CD_CustomField_28;
            this.CD_CustomField_29 = jcfv.CD_CustomField_29;
            this.CD_CustomField_30 = jcfv.CD_CustomField_30;
            this.CD_CustomField_31 = jcfv.CD_CustomField_31;
            this.CD_CustomField_32 = jcfv.CD_CustomField_32;
            this.CD_CustomField_33 = jcfv.CD_CustomField_33;
            this.CD_CustomField_34 = jcfv.CD_CustomField_34;
            this.CD_CustomField_35 = jcfv.CD_CustomField_35;
            this.CD_CustomField_36 = jcfv.CD_CustomField_36;
            this.CD_CustomField_37 = jcfv.CD_CustomField_37;
            this.CD_CustomField_38 = jcfv.CD_CustomField_38;
            this.CD_CustomField_39 = jcfv.CD_CustomField_39;
            // This is the last slot. A property added to the class must also be assigned here, or
            // copies will lose its value without any error.
            this.CD_CustomField_40 = jcfv.CD_CustomField_40;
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
        /// Job Id
        /// </summary>
        [DataMember]
        public int JobId { get; set; }

        /// <summary>
        /// Custom Field 01
        /// </summary>
        [DataMember]
        public string CustomField_01 { get; set; }

        /// <summary>
        /// Custom Field 02
        /// </summary>
        [DataMember]
        public string CustomField_02 { get; set; }

        /// <summary>
        /// Custom Field 03
        /// </summary>
        [DataMember]
        public string CustomField_03 { get; set; }

        /// <summary>
        /// Custom Field 04
        /// </summary>
        [DataMember]
        public string CustomField_04 { get; set; }

        /// <summary>
        /// Custom Field 05
        /// </summary>
        [DataMember]
        public string CustomField_05 { get; set; }

        /// <summary>
        /// Custom Field 06
        /// </summary>
        [DataMember]
        public string CustomField_06 { get; set; }

        /// <summary>
        /// Custom Field 07
        /// </summary>
        [DataMember]
        public string CustomField_07 { get; set; }

        /// <summary>
        /// Custom Field 08
        /// </summary>
        [DataMember]
        public string CustomField_08 { get; set; }

        /// <summary>
        /// Custom Field 09
        /// </summary>
        [DataMember]
        public string CustomField_09 { get; set; }

        /// <summary>
        /// Custom Field 10
        /// </summary>
        [DataMember]
        public string CustomField_10 { get; set; }

        /// <summary>
        /// Custom Field 11
        /// </summary>
        [DataMember]
        public string CustomField_11 { get; set; }

        /// <summary>
        /// Custom Field 12
        /// </summary>
        [DataMember]
        public string CustomField_12 { get; set; }

        /// <summary>
        /// Custom Field 13
        /// </summary>
        [DataMember]
        public string CustomField_13 { get; set; }

        /// <summary>
        /// Custom Field 14
        /// </summary>
        [DataMember]
        public string CustomField_14 { get; set; }

        /// <summary>
        /// Custom Field 15
        /// </summary>
        [DataMember]
        public string CustomField_15 { get; set; }

        /// <summary>
        /// Custom Field 16
        /// </summary>
        [DataMember]
        public string CustomField_16 { get; set; }

        /// <summary>
        /// Custom Field 17
        /// </summary>
        [DataMember]
        public string CustomField_17 { get; set; }

        /// <summary>
        /// Custom Field 18
        /// </summary>
        [DataMember]
        public string CustomField_18 { get; set; }

        /// <summary>
        /// Custom Field 19
        /// </summary>
        [DataMember]
        public string CustomField_19 { get; set; }

        /// <summary>
        /// Custom Field 20
        /// </summary>
        [DataMember]
        public string CustomField_20 { get; set; }

        /// <summary>
        /// CD Custom Field 01
        /// </summary>
        [DataMember]
        public string CD_CustomField_01 { get; set; }

        /// <summary>
        /// CD Custom Field 02
        /// </summary>
        [DataMember]
        public string CD_CustomField_02 { get; set; }

        /// <summary>
        /// CD Custom Field 03
        /// </summary>
        [DataMember]
        public string CD_CustomField_03 { get; set; }

        /// <summary>
        /// CD Custom Field 04
        /// </summary>
        [DataMember]
        public string CD_CustomField_04 { get; set; }

        /// <summary>
        /// CD Custom Field 05
        /// </summary>
        [DataMember]
        public string CD_CustomField_05 { get; set; }

        /// <summary>
        /// CD Custom Field 06
        /// </summary>
        [DataMember]
        public string CD_CustomField_06 { get; set; }

        /// <summary>
        /// CD Custom Field 07
        /// </summary>
        [DataMember]
        public string CD_CustomField_07 { get; set; }

        /// <summary>
        /// CD Custom Field 08
        /// </summary>
        [DataMember]
        public string CD_CustomField_08 { get; set; }

        /// <summary>
        /// CD Custom Field 09
        /// </summary>
        [DataMember]
        public string CD_CustomField_09 { get; set; }

        /// <summary>
        /// CD Custom Field 10
        /// </summary>
        [DataMember]
        public string CD_CustomField_10 { get; set; }

        /// <summary>
        /// CD Custom Field 11
        /// </summary>
        [DataMember]
        public string CD_CustomField_11 { get; set; }

        /// <summary>
        /// CD Custom Field 12
        /// </summary>
        [DataMember]
        public string CD_CustomField_12 { get; set; }

        /// <summary>
        /// CD Custom Field 13
        /// </summary>
        [DataMember]
        public string CD_CustomField_13 { get; set; }

        /// <summary>
        /// CD Custom Field 14
        /// </summary>
        [DataMember]
        public string CD_CustomField_14 { get; set; }

        /// <summary>
        /// CD Custom Field 15
        /// </summary>
        [DataMember]
        public string CD_CustomField_15 { get; set; }

        /// <summary>
        /// CD Custom Field 16
        /// </summary>
        [DataMember]
        public string CD_CustomField_16 { get; set; }

        /// <summary>
        /// CD Custom Field 17
        /// </summary>
        [DataMember]
        public string CD_CustomField_17 { get; set; }

        /// <summary>
        /// CD Custom Field 18
        /// </summary>
        [DataMember]
        public string CD_CustomField_18 { get; set; }

        /// <summary>
        /// CD Custom Field 19
        /// </summary>
        [DataMember]
        public string CD_CustomField_19 { get; set; }

        /// <summary>
        /// CD Custom Field 20
        /// </summary>
        [DataMember]
        public string CD_CustomField_20 { get; set; }

        /// <summary>
        /// CD Custom Field 21
        /// </summary>
        [DataMember]
        public string CD_CustomField_21 { get; set; }

        /// <summary>
        /// CD Custom Field 22
        /// </summary>
        [DataMember]
        public string CD_CustomField_22 { get; set; }

        /// <summary>
        /// CD Custom Field 23
        /// </summary>
        [DataMember]
        public string CD_CustomField_23 { get; set; }

        /// <summary>
        /// CD Custom Field 24
        /// </summary>
        [DataMember]
        public string CD_CustomField_24 { get; set; }

        /// <summary>
        /// CD Custom Field 25
        /// </summary>
        [DataMember]
        public string CD_CustomField_25 { get; set; }

        /// <summary>
        /// CD Custom Field 26
        /// </summary>
        [DataMember]
        public string CD_CustomField_26 { get; set; }

        /// <summary>
        /// CD Custom Field 27
        /// </summary>
        [DataMember]
        public string CD_CustomField_27 { get; set; }

        /// <summary>
        /// CD Custom Field 28
        /// </summary>
        [DataMember]
        public string CD_CustomField_28 { get; set; }

        /// <summary>
        /// CD Custom Field 29
        /// </summary>
        [DataMember]
        public string CD_CustomField_29 { get; set; }

        /// <summary>
        /// CD Custom Field 30
        /// </summary>
        [DataMember]
        public string CD_CustomField_30 { get; set; }

        /// <summary>
        /// CD Custom Field 31
        /// </summary>
        [DataMember]
        public string CD_CustomField_31 { get; set; }

        /// <summary>
        /// CD Custom Field 32
        /// </summary>
        [DataMember]
        public string CD_CustomField_32 { get; set; }

        /// <summary>
        /// CD Custom Field 33
        /// </summary>
        [DataMember]
        public string CD_CustomField_33 { get; set; }

        /// <summary>
        /// CD Custom Field 34
        /// </summary>
        [DataMember]
        public string CD_CustomField_34 { get; set; }

        /// <summary>
        /// CD Custom Field 35
        /// </summary>
        [DataMember]
        public string CD_CustomField_35 { get; set; }

        /// <summary>
        /// CD Custom Field 36
        /// </summary>
        [DataMember]
        public string CD_CustomField_36 { get; set; }

        /// <summary>
        /// CD Custom Field 37
        /// </summary>
        [DataMember]
        public string CD_CustomField_37 { get; set; }

        /// <summary>
        /// CD Custom Field 38
        /// </summary>
        [DataMember]
        public string CD_CustomField_38 { get; set; }

        /// <summary>
        /// CD Custom Field 39
        /// </summary>
        [DataMember]
        public string CD_CustomField_39 { get; set; }

        /// <summary>
        /// CD Custom Field 40
        /// </summary>
        [DataMember]
        public string CD_CustomField_40 { get; set; }
    }
}
