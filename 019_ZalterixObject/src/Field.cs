/*
 * Serializable field pairing a FieldType with a string Value, starting at Id -1, a new FieldType
 * and an empty Value. The copy constructor builds a separate FieldType from the source's, and
 * Equals compares only the type and the value.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class Field : Base
    {
        #region Properties
        [DataMember]
        public FieldType FieldType { get; set; }
        [DataMember]
        public string Value { get; set; }
        #endregion

        #region Construct / Destroct
        void init()
        {
            this.Id = -1;
            this.FieldType = new FieldType();
            this.Value = string.Empty;
        }

        public Field()
        {
            this.init();
        }
        public Field(Field inCopy)
        {
            this.init();
            // A null source keeps the defaults from init instead of throwing.
            if (inCopy == null)
                return;
            this.copy(inCopy);
            FieldType = new FieldType(inCopy.FieldType);
            Value = inCopy.Value;
        }
        #endregion

        #region Methods
        public bool Equals(Field inField)
        {
            if (inField == null)
                return false;
            if (false == FieldType.Equals(inField.FieldType))
                return false;
            // Value comparison is ordinal and case-sensitive, as string.Equals is.
            if (false == Value.Equals(inField.Value))
                return false;
            return true;
        }
        #endregion
    }
}
