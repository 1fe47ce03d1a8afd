using System;
using System.Reflection;

namespace DaldaVex.WinformsReactivity.Helpers
{
    internal static class PropertyFetcher 
    {
        /// <summary>
        /// Returns null when no field named PropertyChanged exists on the sender's runtime type (T
        /// for a null sender) or its bases, as with custom add/remove accessors.
        /// </summary>
        public static MulticastDelegate GetPropertyChangedDelegate<T>(object sender)
        {
            Type? currentType = sender?.GetType() ?? typeof(T);
            FieldInfo? field;

            // Walk up the inheritance chain to find the PropertyChanged field
            do
            {
                field = currentType.GetField(
                    "PropertyChanged",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                if (field != null)
                    break;

                currentType = currentType.BaseType;
            } while (currentType != null);

            // Extract the delegate from the event's backing field
            return field?.GetValue(sender) as MulticastDelegate;
        }
    }
}
