/*
 * Records one scan: who made it, roll number, description and distance, comment, make-ready and
 * OK-sheet flags, the measured color objects, and an anilox entry per ink name. The copy
 * constructor deep-copies the values and anilox entries. Equals compares a chosen subset of
 * fields. SetAnilox and GetAniloxForInkName keep at most one ScanAnilox per ink name, each mapping
 * to a LUT entry index. ScanArray wraps an array of scans for serialization.
 */
using System;

using Zalterix.ProductRegistration.Data;
using Zalterix.ColorLibrary.Spectral;
using Zalterix.ColorLibrary;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Zalterix.Object
{
    [DataContract]
    public class Scan : Base
    {
        [DataMember]
        public String UserName { get; set; }
        [DataMember]
        public Int32 RollNumber { get; set; }
        [DataMember]
        public String RollDescription { get; set; }
        [DataMember]
        public Int32 RollDistance_mm { get; set; }
        [DataMember]
        public String Comment { get; set; }
        [DataMember]
        public Boolean IsMakeReady { get; set; }
        [DataMember]
        public Boolean IsOkSheet { get; set; }
        [DataMember]
        public ScanAnilox[] AniloxValues { get; set; }
        [DataMember]
        public ColorObject[] Values { get; set; }
        [DataMember]
        public Nullable<DateTime> ClientLastModified { get; set; }
        [DataMember]
        public String ColorDriveData { get; set; }
        /// <summary>
        /// Set by this initializer, not by init, so a new scan starts with an empty string. The
        /// copy constructor overwrites it.
        /// </summary>
        [DataMember]
        public String SubmitDate { get; set; } = "";
        [DataMember]
        public String MediaSynx { get; set; }
        [DataMember]
        public Boolean IsDirty { get; set; }


        /// <summary>
        /// RollDistance_mm starts at -1, while RollNumber starts at 0. IsDirty is not set here and
        /// stays false.
        /// </summary>
        private void init() {
            Id = -1;
            Comment = String.Empty;
            IsMakeReady = false;
            IsOkSheet = false;
            ClientLastModified = (DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified));
            ColorDriveData = string.Empty;
            Values = new ColorObject[0];
            MediaSynx = string.Empty;
            UserName = String.Empty;
            RollNumber = 0;
            RollDescription = String.Empty;
            RollDistance_mm = -1;
            AniloxValues = new ScanAnilox[0];
        }

        public Scan() {
            init();
        }

        /// <summary>
        /// Values and AniloxValues are rebuilt element by element through their copy constructors.
        /// Both of inCopy's arrays must be non-null.
        /// </summary>
        public Scan(Scan inCopy) {
            init();
            this.copy(inCopy);

            this.IsDirty = inCopy.IsDirty;
            this.Comment = inCopy.Comment;
            this.IsMakeReady = inCopy.IsMakeReady;
            this.IsOkSheet = inCopy.IsOkSheet;
            this.ClientLastModified = inCopy.ClientLastModified;
            this.SubmitDate = inCopy.SubmitDate;
            this.UserName = inCopy.UserName;
            this.RollNumber = inCopy.RollNumber;
            this.RollDescription = inCopy.RollDescription;
            this.RollDistance_mm = inCopy.RollDistance_mm;
            this.ColorDriveData = inCopy.ColorDriveData;

            this.Values = new ColorObject[inCopy.Values.Length];
            for (int i = 0; i < Values.Length; i++) {
                Values[i] = new ColorObject(inCopy.Values[i]);
            }

            AniloxValues = new ScanAnilox[inCopy.AniloxValues.Length];
            for (int i = 0; i < AniloxValues.Length; i++) {
                AniloxValues[i] = new ScanAnilox(inCopy.AniloxValues[i]);
            }

            this.MediaSynx = inCopy.MediaSynx;
        }

        /// <summary>
        /// Returns the first Substrate object in Values that has at least one color value, or null
        /// if there is none.
        /// </summary>
        public ColorObject FindPaperColor() {
            foreach (ColorObject cObj in Values) {
                if (cObj.ObjectType == ColorObjectType.Substrate) {
                    if (cObj.ColorValues.Length != 0) return cObj;
                }
            }
            return null;
        }

        /// <summary>
        /// This overload does not override object.Equals. UserName, ClientLastModified, SubmitDate
        /// and ColorDriveData are not compared. Values and anilox entries are compared in order.
        /// </summary>
        public Boolean Equals(Scan inScan) {
            if (inScan == null) return false;
            if (!this.IsDirty.Equals(inScan.IsDirty)) return false;
            if (!this.Comment.Equals(inScan.Comment)) return false;
            if (!this.IsMakeReady.Equals(inScan.IsMakeReady)) return false;
            if (!this.IsOkSheet.Equals(inScan.IsOkSheet)) return false;
            if (!this.MediaSynx.Equals(inScan.MediaSynx)) return false;
            if (!this.RollNumber.Equals(inScan.RollNumber)) return false;
            if (!this.RollDescription.Equals(inScan.RollDescription)) return false;
            if (!this.RollDistance_mm.Equals(inScan.RollDistance_mm)) return false;
            if (this.Values.Length != inScan.Values.Length) return false;
            if (this.AniloxValues.Length != inScan.AniloxValues.Length) return false;

            for (int i = 0; i < Values.Length; i++) {
                if (!this.Values[i].ColorObjectCompare(inScan.Values[i], null)) return false;
            }
            for (int i = 0; i < AniloxValues.Length; i++) {
                if (!this.AniloxValues[i].Equals(inScan.AniloxValues[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// A null or empty ink name does nothing. Names are matched with ordinal ==. A new name
        /// grows the array by one and appends an entry; an existing name gets its LUT index
        /// overwritten in place. Example: with [Cyan to 2], SetAnilox("Magenta", 4) gives [Cyan to
        /// 2, Magenta to 4], and then SetAnilox("Cyan", 7) changes Cyan to 7.
        /// </summary>
        public void SetAnilox(String inkName, Int32 aniloxLutEntryIndex) {
            if (String.IsNullOrEmpty(inkName)) return;
            Int32 aniloxIndex = Array.FindIndex<ScanAnilox>(this.AniloxValues, a => a.InkName == inkName);
            if (aniloxIndex == -1) {
                ScanAnilox[] newArray = new ScanAnilox[this.AniloxValues.Length + 1];
                for (Int32 i = 0; i < this.AniloxValues.Length; i++) {
                    newArray[i] = this.AniloxValues[i];
                }
                newArray[newArray.Length - 1] = new ScanAnilox();
                newArray[newArray.Length - 1].InkName = inkName;
                newArray[newArray.Length - 1].LutEntryIndex = aniloxLutEntryIndex;
                this.AniloxValues = newArray;
            }
            else {
                this.AniloxValues[aniloxIndex].InkName = inkName;
                this.AniloxValues[aniloxIndex].LutEntryIndex = aniloxLutEntryIndex;
            }
        }

        /// <summary>
        /// Returns -1 when no entry has this exact ink name. -1 is also the LutEntryIndex of a
        /// ScanAnilox that was never assigned.
        /// </summary>
        public Int32 GetAniloxForInkName(String inkName) {
            ScanAnilox anilox = Array.Find<ScanAnilox>(this.AniloxValues, a => a.InkName == inkName);
            if (anilox == null) return -1;
            return anilox.LutEntryIndex;
        }

        
    }


    /// <summary>
    /// A serializable wrapper so a batch of scans travels as one data-contract object.
    /// </summary>
    [DataContract]
    public class ScanArray {
        [DataMember]
        public Scan[] Scans { get; set; }
    }

    [DataContract]
    public class ScanAnilox
    {
        [DataMember]
        public String InkName { get; set; }
        [DataMember]
        public Int32 LutEntryIndex { get; set; }

        /// <summary>
        /// An empty name and an index of -1 mark an entry with no assignment yet.
        /// </summary>
        public ScanAnilox()
        {
            this.InkName = String.Empty;
            this.LutEntryIndex = -1;
        }
        public ScanAnilox(ScanAnilox inCopy)
        {
            this.InkName = inCopy.InkName;
            this.LutEntryIndex = inCopy.LutEntryIndex;
        }
        /// <summary>
        /// Equal when both the ink name (ordinal, case-sensitive) and the LUT index match. A null
        /// argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj == null)
                return false;

            ScanAnilox other = obj as ScanAnilox;

            return this.InkName == other.InkName && this.LutEntryIndex == other.LutEntryIndex;
        }
    }
}
