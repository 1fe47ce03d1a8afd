/*
 * Holds a drawdown name together with the integer parentOrigId it belongs to.
 */
namespace telraLor
{
    internal struct ColorDrawDownInfo
    {
        public int parentOrigId;
        public string drawDownName;
    }
}
