using System.Runtime.Serialization;

namespace Zalterix.Object.SmartInk
{
    /// <summary>
    /// Request of the colorant validation call of the ink correction service.
    /// </summary>
    [DataContract]
    public class SmartInkColorantValidationRequest : Base
    {
    }

    /// <summary>
    /// Answer of the colorant validation call of the ink correction service.
    /// </summary>
    [DataContract]
    public class SmartInkColorantValidationResponse : Base
    {
    }
}
