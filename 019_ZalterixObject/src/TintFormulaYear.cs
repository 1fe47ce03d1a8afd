/*
 * Y2004 and Y2007 both equal 5, so they compare equal; Y2013 is 0.
 */
using System;

namespace Zalterix.Object
{
    public enum TintFormulaYear
    {
        Y2013,
        Y2004 = Y2007,
        Y2007 = 5
    }
}
