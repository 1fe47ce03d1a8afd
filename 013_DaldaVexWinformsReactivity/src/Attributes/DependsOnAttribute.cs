/*
 * Marks a property or method to be refreshed or rerun whenever any of the named properties
 * changes.
 */
namespace DaldaVex.WinformsReactivity.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Property)]
    public class DependsOnAttribute : System.Attribute
    {
        internal string[] Dependencies { get;  }
        
        public DependsOnAttribute(params string[] dependencies)
        {
            Dependencies = dependencies;
        }
    }
}
