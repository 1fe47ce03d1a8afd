/*
 * Builds a converter mapping true and false to two fixed values, for binding transforms.
 */
using System;

namespace DaldaVex.WinformsReactivity
{
    public static class Transformer 
    {
        public static Func<bool, T> Bool<T>(T ifTrue, T ifFalse)
        {
            return condition => (condition) ? ifTrue : ifFalse;
        }
    }
}
