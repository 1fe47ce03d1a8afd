using System.Runtime.Serialization;

namespace DaldaVex.Auth.WCF.Faults
{
    /// <summary>
    /// Fault detail a service sends when the caller is not signed in (or its session is no longer
    /// valid); the reason travels as the fault's reason text.
    /// </summary>
    [DataContract]
    public class UnauthorizedAccessFault
    {
    }
}
