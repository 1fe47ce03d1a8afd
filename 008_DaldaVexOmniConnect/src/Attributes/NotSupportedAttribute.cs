/*
 * Declares a marker attribute with no members; it can be placed only on methods and is not
 * inherited by overriding methods.
 */
using System;

namespace DaldaVex.OmniConnect.Attributes
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    public class NotSupportedAttribute : Attribute
    {
    }
}
