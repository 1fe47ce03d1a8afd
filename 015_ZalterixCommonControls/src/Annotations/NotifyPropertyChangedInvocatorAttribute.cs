using System;

namespace Zalterix.CommonControls.Annotations
{
    /// <summary>
    /// Marks a method that raises PropertyChanged for the property named by its caller-name
    /// parameter. It carries no behaviour; it documents the method for readers and analysis
    /// tools.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
