/*
 * Keeps an ordered list of color standards together with notes, a client timestamp and a
 * make-ready flag. The list is exposed and serialized through StandardSet as a fresh array. The
 * edit methods rebuild the list: replacing one standard while keeping its draw-downs, deleting or
 * adding on edit, and UpdateStandards, which rebuilds from a new job's standards. UpdateStandards
 * pulls each old draw-down by name or by kept position and carries over a trailing substrate.
 * Equals compares the flags, notes, timestamp and each standard with its draw-downs.
 */
using System;
using System.Collections.Generic;
using Zalterix.ProductRegistration.Data;
using Zalterix.ColorLibrary.Spectral;
using Zalterix.ColorLibrary;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class SampleSet : Base
    {
        /// <summary>
        /// The getter returns a new array on each call. It holds the same ColorObject references,
        /// so every StandardSet[i] in a loop builds a whole array copy. The setter empties the list
        /// and refills it from the given array, which must not be null.
        /// </summary>
        [DataMember]
        public ColorObject[] StandardSet {
            get {
                if (m_standards == null) return new ColorObject[0];
                ColorObject[] temps = new ColorObject[m_standards.Count];
                m_standards.CopyTo(temps);
                return temps;
            }
            set {
                // m_standards can be null when the object is created without its field
                // initializers running, as with data-contract deserialization. In that case the
                // list is created here.
                if (m_standards == null) m_standards = new List<ColorObject>();
                else m_standards.Clear();
                for(Int32 i = 0; i < value.Length; i++) {
                    m_standards.Add(value[i]);
                }
            }
        }
        [DataMember]
        public Nullable<DateTime> ClientLastModified { get; set; }
        [DataMember]
        public String Notes { get; set; }
        [DataMember]
        public String GuidId { get; set; }
        [DataMember]
        public Boolean IsDirty { get; set; }
        [DataMember]
        public Boolean IsMakeReady { get; set; }
        /// <summary>
        /// Derived from IsMakeReady and not serialized; a set is always exactly one of the two.
        /// </summary>
        public Boolean IsProduction { get { return !IsMakeReady; } }


        private void init() {
            Id = -1;
            StandardSet = new ColorObject[0];
            // Stores local time with the kind marked Unspecified.
            ClientLastModified = (DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified));
            Notes = "";
        }
        public SampleSet() {
            init();
        }

        /// <summary>
        /// A deep copy: each standard is rebuilt through the ColorObject copy constructor, so later
        /// edits to either set do not reach the other's standards.
        /// </summary>
        public SampleSet(SampleSet inCopy) {
            init();
            this.copy(inCopy);

            ColorObject[] copiedStandards = new ColorObject[inCopy.StandardSet.Length];
            for (int i = 0; i < copiedStandards.Length; i++) {
                copiedStandards[i] = new ColorObject(inCopy.StandardSet[i]);
            }
            StandardSet = copiedStandards;
            this.Notes = inCopy.Notes;
            this.ClientLastModified = inCopy.ClientLastModified;
            this.IsMakeReady = inCopy.IsMakeReady;
        }

        /// <summary>
        /// List order matters: replaceStandard and RemoveStd work by index, findMatchingDrawDowns
        /// falls back to a position, and UpdateStandards looks at the last entry for a substrate.
        /// </summary>
        private List<ColorObject> m_standards = new List<ColorObject>();

        public void removeAllSets() {
            m_standards.Clear();
        }

        /// <summary>
        /// Builds a new list of copies. At replaceIndex it puts a copy of std that takes over the
        /// old standard's draw-down entries, so replacing keeps the measurements. Those entries are
        /// the same objects, placed in a new array. An index outside the list replaces nothing, but
        /// the standards are still swapped for copies.
        /// </summary>
        public void replaceStandard(ColorObject std, Int32 replaceIndex) {
            List<ColorObject> newList = new List<ColorObject>();
            ColorObject newStd = new ColorObject(std);

            for (Int32 i = 0; i < m_standards.Count; i++) {
                if (i == replaceIndex) {
                    ColorDrawDown[] drawDowns = new ColorDrawDown[m_standards[i].DrawDownValues.Length];
                    int j = 0;
                    foreach(ColorDrawDown dd in m_standards[i].DrawDownValues) {
                        drawDowns[j] = dd;
                        j++;
                    }
                    newStd.DrawDownValues = drawDowns;
                    newList.Add(newStd);
                }
                else {
                    newList.Add(new ColorObject(m_standards[i]));
                }
            }

            // The same list instance is cleared and refilled rather than replaced.
            m_standards.Clear();

            for (Int32 j = 0; j < newList.Count; j++) {
                m_standards.Add(newList[j]);
            }
        }

        /// <summary>
        /// Each entry in stdsToDelete removes at most the first standard List.Remove finds equal to
        /// it. Entries that are not found are ignored.
        /// </summary>
        public void DeleteStandardsOnEdit(List<ColorObject> stdsToDelete) {
            List<ColorObject> newList = new List<ColorObject>();

            for (Int32 i = 0; i < m_standards.Count; i++) {
                 newList.Add(m_standards[i]);
            }

            for (Int32 i = 0; i < stdsToDelete.Count; i++) {
                newList.Remove(stdsToDelete[i]);
            }

            m_standards.Clear();

            for (Int32 j = 0; j < newList.Count; j++) {
                m_standards.Add(newList[j]);
            }
        }

        /// <summary>
        /// Finds the first standard whose name matches and returns new ColorDrawDown copies of its
        /// draw-downs. If no name matches and index is in keepMeasurementIndexes, it takes the
        /// standard at position index - 1. Example: index 3 kept takes StandardSet[2]. If neither
        /// applies, it returns an empty array.
        /// </summary>
        public ColorDrawDown[] findMatchingDrawDowns(String name, Int32 index, List<Int32> keepMeasurementIndexes) {
            for (int i = 0; i < StandardSet.Length; i++) {
                if (name == StandardSet[i].Name) {

                    var origDrawDowns = new ColorDrawDown[StandardSet[i].DrawDownValues.Length];
                    var drawDowns = StandardSet[i].DrawDownValues;
                    var newdrawDowns = new ColorDrawDown[StandardSet[i].DrawDownValues.Length];
                    int j = 0;
                    foreach (ColorDrawDown dd in drawDowns) {
                        newdrawDowns[j] = new ColorDrawDown(dd);
                        j++;
                    }
                    return newdrawDowns;
                }
            }

            if (keepMeasurementIndexes.Contains(index)) {
                var origDrawDowns = new ColorDrawDown[StandardSet[index - 1].DrawDownValues.Length];
                var drawDowns = StandardSet[index - 1].DrawDownValues;
                var newdrawDowns = new ColorDrawDown[StandardSet[index - 1].DrawDownValues.Length];
                int j = 0;
                foreach (ColorDrawDown dd in drawDowns) {
                    newdrawDowns[j] = new ColorDrawDown(dd);
                    j++;
                }

                return newdrawDowns;
            }
            else return new ColorDrawDown[0];
        }

        /// <summary>
        /// Rebuilds the list from newJobStds and skips any entry named "DeviceStandard". The index
        /// passed on is i in newJobStds, counting the skipped entries. Example: with old standards
        /// [A, X] and new [A, B] and keep list {2}, A gets copies of old A's draw-downs. B has no
        /// name match and 1 is not kept, so it gets none.
        /// </summary>
        public void UpdateStandards(ColorObject[] newJobStds, List<Int32> keepMeasurementIndexes) {
            List<ColorObject> newList = new List<ColorObject>();

            for (int i = 0; i < newJobStds.Length; i++) {
                if (newJobStds[i].Name == "DeviceStandard")
                   continue;
                ColorObject newstd = new ColorObject(newJobStds[i]);
                newstd.DrawDownValues = findMatchingDrawDowns(newJobStds[i].Name, i, keepMeasurementIndexes);
                newList.Add(newstd);
            }

            // A substrate last in the old list is carried over to the end of the new one. An
            // empty set carries nothing over.
            if (m_standards.Count > 0 && m_standards[m_standards.Count - 1].ObjectType == ColorObjectType.Substrate) newList.Add(new ColorObject(m_standards[m_standards.Count - 1]));

            // The old list is cleared only after the new one is complete, because
            // findMatchingDrawDowns reads the old standards through StandardSet while the new list
            // is built.
            m_standards.Clear();

            for (Int32 j = 0; j < newList.Count; j++) {
                m_standards.Add(newList[j]);
            }
        }

        /// <summary>
        /// Unlike AddStandard, the given objects are added by reference and not copied. Their
        /// DrawDownValues are set to an empty array on the caller's own objects.
        /// </summary>
        public void AddStandardsOnEdit(List<ColorObject> newStds) {
            List<ColorObject> newList = new List<ColorObject>();

            for (Int32 i = 0; i < m_standards.Count; i++) {
                newList.Add(m_standards[i]);
            }

            for (Int32 i = 0; i < newStds.Count; i++) {
                newStds[i].DrawDownValues = new ColorDrawDown[0];
                newList.Add(newStds[i]);
            }

            m_standards.Clear();

            for (Int32 j = 0; j < newList.Count; j++) {
                m_standards.Add(newList[j]);
            }
        }

        /// <summary>
        /// Stores a copy, so later changes to newStd do not reach the set. The return value is
        /// newStd.Id, not a list index.
        /// </summary>
        public Int32 AddStandard(ColorObject newStd) {
            m_standards.Add(new ColorObject(newStd));
            return newStd.Id;
        }

        public Int32 StdCount {
            // Returns 0 when the list is null instead of throwing.
            get {
                if (m_standards == null) return 0;
                return m_standards.Count;
            }
            set {
                value = m_standards.Count;
            }
        }

        public void RemoveStd(Int32 stdIndex) {
            // An index out of range is ignored silently.
            if (stdIndex < 0 || stdIndex >= m_standards.Count) return;
            m_standards.RemoveAt(stdIndex);
        }

        /// <summary>
        /// Returns the first Substrate standard that has at least one color value. A substrate with
        /// no values is skipped, and null is returned if none qualifies.
        /// </summary>
        public ColorObject FindPaperColor() {
            foreach (ColorObject cObj in StandardSet) {
                if (cObj.ObjectType == ColorObjectType.Substrate) {
                    if (cObj.ColorValues.Length != 0) return cObj;
                }
            }
            return null;
        }

        /// <summary>
        /// This overload does not override object.Equals. Id, GuidId and IsDirty are not compared.
        /// Standards are compared in order, so the same standards in a different order count as
        /// unequal.
        /// </summary>
        public Boolean Equals(SampleSet inSampleSet) {
            if (inSampleSet == null) return false;
            if (!this.IsMakeReady.Equals(inSampleSet.IsMakeReady)) return false;
            if (!this.Notes.Equals(inSampleSet.Notes)) return false;
            if (!this.ClientLastModified.Equals(inSampleSet.ClientLastModified)) return false;
            if (this.StandardSet.Length != inSampleSet.StandardSet.Length) return false;

            for (int i = 0; i < StandardSet.Length; i++)
            {
                if (!this.StandardSet[i].ColorObjectCompare(inSampleSet.StandardSet[i], null)) return false;

                // Exactly one side having null draw-downs means unequal. Both null counts as
                // equal, and the length and element checks are skipped.
                if(this.StandardSet[i].DrawDownValues != null && inSampleSet.StandardSet[i].DrawDownValues == null
                    || this.StandardSet[i].DrawDownValues == null && inSampleSet.StandardSet[i].DrawDownValues != null)
                    return false;

                if(this.StandardSet[i].DrawDownValues != null && inSampleSet.StandardSet[i].DrawDownValues != null)
                {
                    if (this.StandardSet[i].DrawDownValues.Length != inSampleSet.StandardSet[i].DrawDownValues.Length)
                        return false;
                    
                    for (int j = 0; j < this.StandardSet[i].DrawDownValues.Length; j++)
                    {
                        if (!this.StandardSet[i].DrawDownValues[j].Equals(inSampleSet.StandardSet[i].DrawDownValues[j])) return false;
                    }
                }
            }
            return true;
        }
        
    }
}
