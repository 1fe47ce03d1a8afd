/*
 * Reads DependsOn attributes by reflection and inverts them into lookup tables keyed by the name
 * of the property that changes. Each entry lists the properties to re-announce or the methods to
 * call. The type's own members and those declared on its interfaces are both scanned, so one
 * member can appear twice, and the lists are de-duplicated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DaldaVex.WinformsReactivity.Attributes;
using DaldaVex.WinformsReactivity.Extensions;

namespace DaldaVex.WinformsReactivity.Helpers
{
    internal static class DependencyTreeBuilder
    {
        /// <summary>
        /// For example, [DependsOn("A", "B")] on property C and [DependsOn("A")] on property D
        /// yield A → [C, D] and B → [C].
        /// </summary>
        internal static Dictionary<string, string[]> BuildPropertyDependencyTree(Type instanceType)
        {
            return instanceType.GetInterfaces()
                .Append(instanceType)
                .SelectMany(type => type.GetProperties(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy))
                .Where(propertyInfo =>
                    propertyInfo.GetCustomAttribute<DependsOnAttribute>(true) != null)
                .SelectMany(propertyInfo => 
                    propertyInfo.GetCustomAttribute<DependsOnAttribute>(true)!.Dependencies.Select(n => new { Dependency = n, Dependent = propertyInfo.Name }))
                .Where(pair => pair != null)
                .GroupBy(pair => pair.Dependency)
                .Where(group => group.Any())
                .ToDictionary(group => group.Key, group => group.Select(item => item.Dependent).Distinct().ToArray());
        }
        
        
        internal static Dictionary<string, string[]> BuildMethodDependencyTree(Type instanceType)
        {
            // Same inversion as the property tree, except that the values are method names.
            var result = instanceType.GetInterfaces()
                .Append(instanceType)
                .SelectMany(type => type.GetMethods(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy))
                .Where(methodInfo =>
                    methodInfo.GetCustomAttribute<DependsOnAttribute>(true) != null)
                .SelectMany(methodInfo 
                    => methodInfo.GetCustomAttribute<DependsOnAttribute>(true)?.Dependencies
                        .Select(n => new { Dependency = n, Dependent = methodInfo.Name }))
                .Where(pair => pair != null)
                .GroupBy(pair => pair.Dependency)
                .Where(group => group.Any())
                .ToDictionary(group => group.Key, 
                    group => group.Select(item => item.Dependent).Distinct().ToArray());


            // Each dependent method must resolve by name on the concrete type and take no
            // arguments, because the handler later calls it with an empty argument array;
            // otherwise construction fails with an ArgumentException naming the method.
            foreach (var method in result.Values.SelectMany(v => v).Distinct().ToArray())
            {
                var methodInfo = instanceType.GetMethod(method);
                if (methodInfo is null)
                {
                    throw new ArgumentException("Method must not be null", method);
                }
                
                if (methodInfo.GetParameters().Any())
                {
                    throw new ArgumentException("Method must have no parameters", method);
                }
            }
            
            return result;
        }
    }
}
