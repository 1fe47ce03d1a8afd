/*
 * Declares a third callback type with no arguments and no return value.
 */
namespace telraLor
{
    public delegate void FieldMoveHandler();
}
