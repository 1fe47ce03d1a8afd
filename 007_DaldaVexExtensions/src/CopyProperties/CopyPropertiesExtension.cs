using System;

namespace DaldaVex.Extensions.CopyProperties
{
    public static class CopyPropertiesExtension
    {
        /// <summary>
        /// extensions are always hard to unit test due to how C# implements extensions, because under the hood the funciton is still static
        /// and can't be mocked.  Don't try to unit test an extension
        /// </summary>
        public static TDestination CopyPropertiesTo<TSource, TDestination>(this TSource source, TDestination destination, bool skipNullProperties = false)
            where TSource : class
            where TDestination : class
        {
            if (source == null)
            {
                throw new ArgumentException("Source is null", "source");
            }

            if (destination == null)
            {
                throw new ArgumentException("Destination is null", "destination");
            }

            var destinationType = destination.GetType();

            // Iterate the Properties of the Source instance and  
            // populate their destination counterparts  
            var sourcePropertyInfo = source.GetType()
                .GetProperties();
            foreach (var sourceProperty in sourcePropertyInfo)
            {
                if (sourceProperty.CanRead)
                {
                    // Matching is by name only; GetProperty throws if the destination has several
                    // properties with that name.
                    var propertyInfo = destinationType.GetProperty(sourceProperty.Name);
                    if (propertyInfo != null && propertyInfo.CanWrite)
                    {
                        //  Skip if Setter is not Public
                        if (propertyInfo.GetSetMethod(true) == null
                            || !propertyInfo.GetSetMethod(true).IsPrivate)
                        {
                            // Requires a public instance setter and a type the source value can be
                            // assigned to without conversion.
                            if (propertyInfo.GetSetMethod() != null
                                && (propertyInfo.GetSetMethod().Attributes & System.Reflection.MethodAttributes.Static) == 0
                                && propertyInfo.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                            {


                                // get value and process
                                var value = sourceProperty.GetValue(source, null);
                                // With skipNullProperties, a null source value leaves the
                                // destination's current value in place.
                                if (!skipNullProperties || value != null)
                                {
                                    propertyInfo.SetValue(destination, value, null);
                                }
                            }
                        }
                    }
                }
            }

            // Returns the same destination instance so calls can be chained.
            return destination;
        }
    }
}
