/*
 * Wraps one TransportInfo, set once in the constructor and exposed read-only through Info.
 */
namespace Zalterix.Transport
{
    public class TransportEventArgs
    {
        private TransportInfo m_info;
        public TransportEventArgs(TransportInfo info)
        {
            m_info = info;
        }

        public TransportInfo Info { get { return m_info; } }
    }
}
