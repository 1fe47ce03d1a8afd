/*
 * Carries one event type and, when present, a byte buffer and the count of valid bytes in it.
 * Without a buffer the buffer is null and the size is 0. The buffer array is stored by reference,
 * so later writes to it by the sender show through to handlers.
 */
using System;

namespace Zalterix
{
    public class TCPEventArgs : EventArgs
    {
        private TCPEventType m_type;
        private Byte[] m_buffer;
        private int m_size;

        public TCPEventArgs(TCPEventType type)
        {
            m_type = type;
            m_buffer = null;
            m_size = 0;
        }

        /// <summary>
        /// size is the number of meaningful bytes and may be smaller than buffer.Length.
        /// </summary>
        public TCPEventArgs(TCPEventType type, Byte[] buffer, int size)
        {
            m_type = type;
            m_buffer = buffer;
            m_size = size;
        }

        public TCPEventType type 
        { 
            get { return m_type; } 
            private set { m_type = type; } 
        }

        public Byte[] buffer 
        { 
            get { return m_buffer; } 
            private set { m_buffer = buffer; } 
        }

        public int size { 
            get { return m_size; }
            private set { m_size = size; }
        }         
    }
}
