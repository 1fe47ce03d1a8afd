/*
 * Names the tint formula choices: 2013 and 2004 variants, plus CUSTOM.
 */
namespace Zalterix.Object
{

    public enum TintFormulaType
    {
        NONE = -1,
        A_2013 = 0,
        B_2013 = 1,
        C_2013 = 2,
        D_2013 = 3,
        E_2013 = 4,
        A_POS_2004 = 5,
        B_POS_2004 = 6,
        C_POS_2004 = 7,
        C_NEG_2004 = 8,
        D_NEG_2004 = 9,
        E_NEG_2004 = 10,
        F_2004 = 11,
        CUSTOM =12, 
        /// <summary>
        /// 13 equals the number of formulas, whose values run from 0 through 12.
        /// </summary>
        MAX = 13
    };

}
