/*
 * Packages the kind of a spectro event, and optionally the message that came with it, for passing
 * to event handlers. Both values are fixed when the object is built, because the property setters
 * are private and nothing else in the class writes the fields.
 */
using System;

namespace Zalterix.ES5000
{
    public class SpectroEventArgs : EventArgs
    {
        private SpectroEventType m_type;
        private SpectroMessage m_message;

        //
        // Summary:
        //     Initializes a new instance of the SpectroEventArgs class.
        //
        // Parameters:
        //   type:
        //     Event type.
        public SpectroEventArgs(SpectroEventType type)
        {
            m_type = type;
            // With the type-only constructor the message is null, so handlers must check message
            // before they use it.
            m_message = null;
        }

        //
        // Summary:
        //     Initializes a new instance of the SpectroEventArgs class.
        //
        // Parameters:
        //   type:
        //     Type of event.
        //
        //   msg:
        //     Message to send
        public SpectroEventArgs(SpectroEventType type, SpectroMessage msg)
        {
            m_type = type;
            m_message = msg;
        }

        //
        // Summary:
        //     Gets/sets a message type
        public SpectroEventType type
        {
            get
            {
                return m_type;
            }

            private set
            {
                m_type = type;
            }
        }

        //
        // Summary:
        //     Gets/sets a message
        public SpectroMessage message
        {
            get
            {
                return m_message;
            }

            private set
            {
                m_message = message;
            }
        }
    }
}
