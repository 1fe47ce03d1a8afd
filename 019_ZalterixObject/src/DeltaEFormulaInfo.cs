/*
 * Holds colour-difference settings as a serializable data contract: the formula stored as an enum
 * member name, two CMC ratio values and three CIEDE2000 k-factors, each with a lock flag. New
 * instances default to CIE2000, a 2:1 ratio and k-factors 1, 1, 1.
 */
using System;
using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    [DataContract]
    public class DeltaEFormulaInfo
    {
        #region Properties
        [DataMember]
        public string Formula { get; set; }
        [DataMember]
        public double[] CMCRatio { get; set; }
        [DataMember]
        public double[] DE2000KFactors { get; set; }

        [DataMember]
        public bool FormulaLocked { get; set; }
        [DataMember]
        public bool CMCRatioLocked { get; set; }
        [DataMember]
        public bool DE2000KFactorsLocked { get; set; }
        #endregion

        #region Constructs/Destructs
        public DeltaEFormulaInfo()
        {
            this.Formula = DeltaEFormulaType.CIE2000.ToString();
            this.CMCRatio = new double[] { 2, 1 };
            this.DE2000KFactors = new double[] { 1, 1, 1 };
            this.FormulaLocked = false;
            this.CMCRatioLocked = false;
            this.DE2000KFactorsLocked = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only Formula is serialized. This getter parses it with case-sensitive Enum.Parse, so a
        /// null or unknown name throws instead of falling back to a default.
        /// </summary>
        public DeltaEFormulaType FormulaType
        {
            get
            {
                return (DeltaEFormulaType)Enum.Parse(typeof(DeltaEFormulaType), this.Formula);
            }

            set
            {
                this.Formula = value.ToString();
            }
        }
        #endregion
    }
}
