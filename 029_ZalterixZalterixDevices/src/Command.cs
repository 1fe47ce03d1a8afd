/*
 * Holds three integers and two flags describing one device command, as a mutable data object whose
 * properties only read and write private backing fields, with no checks on any value.
 */
using System;

namespace Zalterix.ZalterixDevices
{
    public class Command
    {
        private int m_Request;
        public int Request
        {
            get { return m_Request; }
            set { m_Request = value; }
        }
        private int m_Value;
        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
        private int m_Index;
        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }
        private bool m_Setter;
        public bool Setter
        {
            get { return m_Setter; }
            set { m_Setter = value; }
        }
        /// <summary>
        /// The constructor never takes this flag, so it stays false until a caller sets it.
        /// </summary>
        private bool m_WaitForBulkResponse;
        public bool WaitForBulkResponse
        {
            get { return m_WaitForBulkResponse; }
            set { m_WaitForBulkResponse = value; }
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so all four values pass through
        /// the same setters that later writes use.
        /// </summary>
        public Command(int request, int value, int index, bool setter)
        {
            Request = request;
            Value = value;
            Index = index;
            Setter = setter;
        }
    }
}
