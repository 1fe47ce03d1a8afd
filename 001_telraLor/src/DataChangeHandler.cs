/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace telraLor
{
    public delegate void DataChangeHandler();
}
