namespace PelvaNix
{
    /// <summary>
    /// Numeric values are saved in XML, so existing numbers must not change.
    /// </summary>
    public enum ToleranceType
    {
        NONE = -1,

        // Traps
        CM = 0,
        CY = 1,
        MY = 2,

        // Gray Balance
        BAL = 3,

        // Paper Tolerance
        PAP = 4,

        // The Rest
        C = 5,
        M = 6,
        Y = 7,
        K = 8,
        P5 = 9,
        P6 = 10,
        P7 = 11,
        P8 = 12,
        S1 = 13, // Trap Background 1 Tolerance
        S2 = 14, // Trap Background 2 Tolerance
        S3 = 15, // Trap Background 3 Tolerance
        S4 = 16, // Trap Background 4 Tolerance
        S5 = 17, // Trap Background 5 Tolerance
        S6 = 18, // Trap Background 6 Tolerance
        S7 = 19, // Trap Background 7 Tolerance
        S8 = 20, // Trap Background 8 Tolerance
        HC_CMY=21, 
        HC_K=22, 
        HR_CMY = 23,    
        HR_K=24, 
        SC_CMY = 25,  
        SC_K=26, 
        G7_CMY = 27,
        G7_K = 28,

        /// <summary>
        /// Alias for S8, the last trap background value.
        /// </summary>
        MAX_SPOT = ToleranceType.S8
    }
}
