/*
 * Reacts to one PropertyChanged notification by first calling every method registered for that
 * property, then raising PropertyChanged again for each dependent property. Those raised events
 * re-enter this handler through the same subscription, so chains such as A → B → C propagate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DaldaVex.WinformsReactivity.Helpers
{
    internal static class PropertyChangedHandler
    {
        public static void HandlePropertyChanged<T>(Dictionary<string, string[]> methodDependencyTree, Dictionary<string, string[]> propertyDependencyTree, object sender, PropertyChangedEventArgs e) 
        {
            if (e.PropertyName == null)
                return;

            if (methodDependencyTree.TryGetValue(e.PropertyName, out var methods))
            {
                foreach (var method in methods)
                {
                    var methodInfo = (sender?.GetType() ?? typeof(T)).GetMethod(method);
                    methodInfo?.Invoke(sender, Array.Empty<object>());
                }
            }

            if (!propertyDependencyTree.TryGetValue(e.PropertyName, out var properties))
                return;

            // Null when the backing field is not found or holds no subscribers; both cases end in
            // the exception below.
            var propertyChangedEvent = PropertyFetcher.GetPropertyChangedDelegate<T>(sender);

            if (propertyChangedEvent == null)
                throw new Exception("Invalid instance target has no event PropertyChanged");

            foreach (var property in properties)
                propertyChangedEvent.DynamicInvoke(sender, new PropertyChangedEventArgs(property));
        }
    }
}
