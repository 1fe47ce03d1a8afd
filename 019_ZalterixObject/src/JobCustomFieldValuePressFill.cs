/*
 * Holds one set of boolean flags for a job so it can be sent with DataContractSerializer: 20
 * CustomField_ flags and 40 CD_CustomField_ flags, plus the row's Id, its AccountGuid, its JobId
 * and its create and modify times. Every property carries [DataMember], so all of them are written
 * and read. The copy constructor makes a duplicate whose flags, dates and job link match the
 * source but whose Id is -1. A property added later must be listed both as a [DataMember] and in
 * that constructor.
 */
using System;
using System.Runtime.Serialization;

/* NOTE:  USING [DataContract, DataMember] because WE WILL BE SENDING ACROSS THE WIRE using ZalterixWebservices
 * 
 */

namespace Zalterix.Object
{
    /// <summary>
    /// Under [DataContract], serialization is opt-in: a property without [DataMember] is skipped on
    /// the wire and arrives with its default value.
    /// </summary>
    [DataContract]
    public class JobCustomFieldValuePressFill
    {
        /// <summary>
        /// Leaves every flag false, Id and JobId at 0, CreateDate at DateTime.MinValue, and
        /// ModifiedDate and AccountGuid null.
        /// </summary>
        public JobCustomFieldValuePressFill() { }


        /// <summary>
        /// Copies jcfv property by property; jcfv must not be null, or the first read throws
        /// NullReferenceException. Every copied value is a bool, DateTime, nullable DateTime or
        /// string, so the copy shares no mutable state with the source and later edits to one do
        /// not show in the other.
        /// </summary>
        public JobCustomFieldValuePressFill(JobCustomFieldValuePressFill jcfv)
        {
            // Id is the one property not taken from the source: the copy always starts at -1,
            // whereas the parameterless constructor leaves it at 0.
            Id = -1;
            AccountGuid = jcfv.AccountGuid;
            // Timestamps are carried over rather than reset, so a copy still reports the source's
            // CreateDate and ModifiedDate, including a null ModifiedDate.
            CreateDate = jcfv.CreateDate;
            ModifiedDate = jcfv.ModifiedDate;
            // The copy stays tied to the same job; a caller that wants it on another job must set
            // JobId afterwards.
            JobId = jcfv.JobId;
                              
        // Fusion custom fields
          CustomField_01 = jcfv.CustomField_01;
            CustomField_02= jcfv.CustomField_02;
            CustomField_03= jcfv.CustomField_03;
            CustomField_04= jcfv.CustomField_04;
            CustomField_05= jcfv.CustomField_05;
            CustomField_06= jcfv.CustomField_06;
            CustomField_07= jcfv.CustomField_07;
            CustomField_08= jcfv.CustomField_08;
            CustomField_09= jcfv.CustomField_09;
            CustomField_10= jcfv.CustomField_10;
            CustomField_11= jcfv.CustomField_11;
            CustomField_12= jcfv.CustomField_12;
            CustomField_13= jcfv.CustomField_13;
            CustomField_14= jcfv.CustomField_14;
            CustomField_15= jcfv.CustomField_15;
            CustomField_16= jcfv.CustomField_16;
            CustomField_17= jcfv.CustomField_17;
            CustomField_18= jcfv.CustomField_18;
            CustomField_19= jcfv.CustomField_19;
            CustomField_20= jcfv.CustomField_20; 

            // The second group runs to 40 flags against 20 in the first; each flag is copied to
            // the property with the same number, so a missing line here would leave that flag
            // false in the copy.
            CD_CustomField_01= jcfv.CD_CustomField_01;
            CD_CustomField_02= jcfv.CD_CustomField_02;
            CD_CustomField_03= jcfv.CD_CustomField_03;
            CD_CustomField_04= jcfv.CD_CustomField_04;
            CD_CustomField_05= jcfv.CD_CustomField_05;
            CD_CustomField_06= jcfv.CD_CustomField_06;
            CD_CustomField_07= jcfv.CD_CustomField_07;
            CD_CustomField_08= jcfv.CD_CustomField_08;
            CD_CustomField_09= jcfv.CD_CustomField_09;
            CD_CustomField_10= jcfv.CD_CustomField_10;
            CD_CustomField_11= jcfv.CD_CustomField_11;
            CD_CustomField_12= jcfv.CD_CustomField_12;
            CD_CustomField_13= jcfv.CD_CustomField_13;
            CD_CustomField_14= jcfv.CD_CustomField_14;
            CD_CustomField_15= jcfv.CD_CustomField_15;
            CD_CustomField_16= jcfv.CD_CustomField_16;
            CD_CustomField_17= jcfv.CD_CustomField_17;
            CD_CustomField_18= jcfv.CD_CustomField_18;
            CD_CustomField_19= jcfv.CD_CustomField_19;
            CD_CustomField_20= jcfv.CD_CustomField_20; 
            CD_CustomField_21= jcfv.CD_CustomField_21; 
            CD_CustomField_22= jcfv.CD_CustomField_22; 
            CD_CustomField_23= jcfv.CD_CustomField_23; 
            CD_CustomField_24= jcfv.CD_CustomField_24; 
            CD_CustomField_25= jcfv.CD_CustomField_25; 
            CD_CustomField_26= jcfv.CD_CustomField_26; 
            CD_CustomField_27= jcfv.CD_CustomField_27; 
            CD_CustomField_28= jcfv.CD_CustomField_28; 
            CD_CustomField_29= jcfv.CD_CustomField_29; 
            CD_CustomField_30= jcfv.CD_CustomField_30; 
            CD_CustomField_31= jcfv.CD_CustomField_31; 
            CD_CustomField_32= jcfv.CD_CustomField_32; 
            CD_CustomField_33= jcfv.CD_CustomField_33; 
            CD_CustomField_34= jcfv.CD_CustomField_34; 
            CD_CustomField_35= jcfv.CD_CustomField_35; 
            CD_CustomField_36= jcfv.CD_CustomField_36; 
            CD_CustomField_37= jcfv.CD_CustomField_37; 
            CD_CustomField_38= jcfv.CD_CustomField_38; 
            CD_CustomField_39= jcfv.CD_CustomField_39; 
            CD_CustomField_40= jcfv.CD_CustomField_40; 



        }



        /// <summary>
        /// Set to -1 by the copy constructor and left at 0 by the parameterless one; nothing else
        /// in this class assigns it.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string AccountGuid { get; set; }

        [DataMember]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Nullable, so a record with no modify time carries null, while CreateDate cannot be null
        /// and defaults to DateTime.MinValue.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> ModifiedDate { get; set; }

        [DataMember]
        public int JobId { get; set; }




    //Fusion Custom Values
        [DataMember]
        public bool CustomField_01 { get; set; }
        [DataMember]
        public bool CustomField_02 { get; set; }
        [DataMember]
        public bool CustomField_03 { get; set; }
        [DataMember]
        public bool CustomField_04 { get; set; }
        [DataMember]
        public bool CustomField_05 { get; set; }
        [DataMember]
        public bool CustomField_06 { get; set; }
        [DataMember]
        public bool CustomField_07 { get; set; }
        [DataMember]
        public bool CustomField_08 { get; set; }
        [DataMember]
        public bool CustomField_09 { get; set; }
        [DataMember]
        public bool CustomField_10 { get; set; }
        [DataMember]
        public bool CustomField_11 { get; set; }
        [DataMember]
        public bool CustomField_12 { get; set; }
        [DataMember]
        public bool CustomField_13 { get; set; }
        [DataMember]
        public bool CustomField_14 { get; set; }
        [DataMember]
        public bool CustomField_15 { get; set; }
        [DataMember]
        public bool CustomField_16 { get; set; }
        [DataMember]
        public bool CustomField_17 { get; set; }
        [DataMember]
        public bool CustomField_18 { get; set; }
        [DataMember]
        public bool CustomField_19 { get; set; }
        /// <summary>
        /// Last of the first group; the numbers 21 to 40 exist only among the CD_CustomField_ flags
        /// below.
        /// </summary>
        [DataMember]
        public bool CustomField_20 { get; set; }




        /// <summary>
        /// First of the 40 CD_CustomField_ flags, numbered 01 to 40 with two-digit padding like the
        /// group above.
        /// </summary>
        [DataMember]
        public bool CD_CustomField_01 { get; set; }
        [DataMember]
        public bool CD_CustomField_02 { get; set; }
        [DataMember]
        public bool CD_CustomField_03 { get; set; }
        [DataMember]
        public bool CD_CustomField_04 { get; set; }
        [DataMember]
        public bool CD_CustomField_05 { get; set; }
        [DataMember]
        public bool CD_CustomField_06 { get; set; }
        [DataMember]
        public bool CD_CustomField_07 { get; set; }
        [DataMember]
        public bool CD_CustomField_08 { get; set; }
        [DataMember]
        public bool CD_CustomField_09 { get; set; }
        [DataMember]
        public bool CD_CustomField_10 { get; set; }
        [DataMember]
        public bool CD_CustomField_11 { get; set; }
        [DataMember]
        public bool CD_CustomField_12 { get; set; }
        [DataMember]
        public bool CD_CustomField_13 { get; set; }
        [DataMember]
        public bool CD_CustomField_14 { get; set; }
        [DataMember]
        public bool CD_CustomField_15 { get; set; }
        [DataMember]
        public bool CD_CustomField_16 { get; set; }
        [DataMember]
        public bool CD_CustomField_17 { get; set; }
        [DataMember]
        public bool CD_CustomField_18 { get; set; }
        [DataMember]
        public bool CD_CustomField_19 { get; set; }
        [DataMember]
        public bool CD_CustomField_20 { get; set; }
        [DataMember]
        public bool CD_CustomField_21 { get; set; }
        [DataMember]
        public bool CD_CustomField_22 { get; set; }
        [DataMember]
        public bool CD_CustomField_23 { get; set; }
        [DataMember]
        public bool CD_CustomField_24 { get; set; }
        [DataMember]
        public bool CD_CustomField_25 { get; set; }
        [DataMember]
        public bool CD_CustomField_26 { get; set; }
        [DataMember]
        public bool CD_CustomField_27 { get; set; }
        [DataMember]
        public bool CD_CustomField_28 { get; set; }
        [DataMember]
        public bool CD_CustomField_29 { get; set; }
        [DataMember]
        public bool CD_CustomField_30 { get; set; }
        [DataMember]
        public bool CD_CustomField_31 { get; set; }
        [DataMember]
        public bool CD_CustomField_32 { get; set; }
        [DataMember]
        public bool CD_CustomField_33 { get; set; }
        [DataMember]
        public bool CD_CustomField_34 { get; set; }
        [DataMember]
        public bool CD_CustomField_35 { get; set; }
        [DataMember]
        public bool CD_CustomField_36 { get; set; }
        [DataMember]
        public bool CD_CustomField_37 { get; set; }
        [DataMember]
        public bool CD_CustomField_38 { get; set; }
        [DataMember]
        public bool CD_CustomField_39 { get; set; }
        [DataMember]
        public bool CD_CustomField_40 { get; set; }

    }

}
