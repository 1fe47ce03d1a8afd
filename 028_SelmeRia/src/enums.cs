using System;

namespace SelmeRia
{
    public enum AgentRoleType
    {
        undefined = -1,     // no entry in file
        broker,             // intermediate in business dealings between a merchant and a supplier or business
        preMediaCompany,    // distributor of media
        printQualityServiceProvider,    // outsoource print quality organizations
        supplier,           // supplier of good and or services relevant to print production; Z39.56 Supplier Code ANSI/NISO Z39.56
        other,              // user must supply a string to define role
        NA
    }

    public enum ColorReportTypeType
    {
        undefined = -1,     // no entry in file
        toneCalculation,    // ratio of a color in a hexatone gamut
        direct,
        Scan,
        BlankScan,
    }

    public enum CustomerItemIdType
    {
        undefined = -1,         // no entry in file
        SKU,                    // stock keeping unit
        UPC,                    // UPC code as defined by GS1 Global Office (www.gs1.org)
        artCode,                // art code as used by printers for submitting press jobs
        other                   // user must supply a string to define id
    }


    /// <summary>
    /// The order of values and MAX are significant, because MAX gives the count of real entries and
    /// can be used to size arrays indexed by this enum.
    /// </summary>
    public enum FOGRAColor
    {
        NONE = -1,  // no entry in file
        K,          // black
        C,          // cyan
        M,          // magenta
        Y,          // yellow
        PAP,        // media white
        MY,         // media tint of magenta
        CY,         // media tint of cyan
        CM,         // media tint of cyan + magenta
        CMY,        // media tint of cyan + magenta + yellow
        MAX
    }

    /// <summary>
    /// MAX equals the number of real colors, 15 here, since K starts at 0.
    /// </summary>
    public enum G7Color
    {
        NONE = -1,  // no entry in file
        K,          // 100% black
        C,          // 100% cyan
        M,          // 100% magenta
        Y,          // 100% yellow
        PAP,        // media white
        MY,         // 100% magenta + 100% yellow
        CY,         // 100% cyan + 100% yellow
        CM,         // 100% cyan + 100% magenta
        CMY25,      // 25% CMY
        CMY50,      // 50% CMY
        CMY75,      // 75% CMY
        CMY100,     // 100% CMY
        K25,        // 25% black
        K50,        // 50% black
        K75,        // 75% black
        MAX     // helper enum value for number of enums
    }

    /// <summary>
    /// MAX equals 9, the number of entries from K to CMY.
    /// </summary>
    public enum ISOColor
    {
        NONE = -1,  // no entry in file
        K,          // 100% black
        C,          // 100% cyan
        M,          // 100% magenta
        Y,          // 100% yellow
        PAP,        // media white
        MY,         // 100% magenta + 100% yellow
        CY,         // 100% cyan + 100% yellow
        CM,         // 100% cyan + 100% magenta
        CMY,        // 100% cyan + 100% magenta + 100% yellow
        MAX
    }

    public enum InkChannelNameType
    {
        undefined = -1,     // no entry in file
        cyan,               // CMYK-based adapter
        magenta,            // CMYK-based adapter
        yellow,             // CMYK-based adapter
        black,              // CMYK-based adapter
        orange,             // HiFi-based gamut designer
        violet,             // HiFi-based gamut designer
        red,                // color degignation
        blue,               // color designation
        green,              // color designation
        spot,               // color designation
        coating,            // color designation
        other               // user must supply a string to define color sequence
    }
    public enum InkChannelTypeType
    {
        undefined = -1,     // no entry in file
        process,            // colors that combine in a set to reproduce an image/artwork using subtractive color
        spot,               // colors that cannot be reproduced from a process set, usually more opaque
        coating             // colorless ink or adhesive to provide some finishing characteristic to printed sheets 
    }

    public enum InkTypeType
    {
        undefined = -1,     // no entry in file
        solventBasedDye,    // manufacturing designation
        waterBasedDye,      // manufacturing designation
        solventBasedPigment,// manufacturing designation
        waterBasedPigment,  // manufacturing designation
        UVCured,            // manufacturing designation
        eBeamCured,         // manufacturing designation
        latex,              // manufacturing designation
        dryToner,           // manufacturing designation
        liquidToner,        // manufacturing designation
        other               // user must supply a string to define ink
    }

    public enum MeterageUofMType
    {
        undefined = -1,     // no entry in file
        ft,     // feet
        inch,   // inches
        yd,     // yard (3 feet)
        m,      // meters
        cm,     // centimeters
        mm,     // millimeters
        nm,     // nanomenters
        um,     // microns (micrometers)
        pt,     // printers points (72 points = 1 inch)
        pc,     // printers picas (12 points = pica)
        ln,     // lines of type (6 lines = 1 inch)
    }

    public enum PatchTypeType
    {
        undefined = -1,     // no entry in file
        substrate,          // nominally, unprinted surface to which printing is applied
        solid,  // area of unit measure for colorimetric measurements of ink film thickness or density rather than color
        tint,   // the expression of small area of a process color (screen or percent of full area of color)
        grayBalance,    // the ratio of process ink when overprinted is neutral gray by color measure
        overprint,  // overprint of process color by spot color or other process color
        build,  // overprint of each process and spot colors solid and in tints
        special // design unique to user/provider, not in other patch designations
    }

    public enum PrintMethodType
    {
        undefined = -1,     // no entry in file
        offsetLithography,
        dryOffset,
        flexography,
        gravure,
        inkJet,
        screen,
        electrophotography,
        dyeSublimation,
        letterPress,
        hybrid,
        other
    }

    public enum PrintSideType
    {
        undefined = -1,     // no entry in file
        surface,        // as viewed on the printed surface facing the observer
        reverse,        //              printed surface facing away from the observer
        both
    }

    /// <summary>
    /// TgtLab is expected to hold L, a and b, and MeasRef31 to hold 31 spectral values. Neither
    /// array length is enforced here.
    /// </summary>
    public struct SVFPatch
    {
        public int ColorBarNum;
        public int PatchNum;
        public int Key;
        public string Type;
        public string PrintUnit;
        public string Channel;
        public double[] TgtLab;
        public double[] MeasRef31;
        public double MeasDensity;
    }

    public enum UnitOfTimeType
    {
        undefined = -1,     // no entry in file
        s,              // seconds
        min,            // minutes
        hr,             // hours
        d,              // days
    }
}
