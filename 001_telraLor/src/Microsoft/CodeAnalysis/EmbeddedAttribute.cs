/*
 * Declares an empty sealed attribute class whose only constructor takes no parameters.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : System.Attribute
    {
        public EmbeddedAttribute() 
        { 
        }
    }
}
