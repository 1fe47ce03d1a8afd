using System.Runtime.Serialization;

namespace DaldaVex.Auth.WCF.Faults
{
    /// <summary>
    /// Fault detail a service sends when the signed-in caller lacks the right for the operation;
    /// the reason travels as the fault's reason text.
    /// </summary>
    [DataContract]
    public class ForbiddenAccessFault
    {
    }
}
