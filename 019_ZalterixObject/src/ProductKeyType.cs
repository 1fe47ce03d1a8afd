/*
 * Selects which product keys apply: all, active or non-active ones.
 */
namespace Zalterix.Object
{

    public enum ProductKeyType
    {
        All = 0,
        Active = 1,
        NonActive = 2
    };



}
