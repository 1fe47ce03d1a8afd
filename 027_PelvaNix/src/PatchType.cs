/*
 * Kinds of patch, including paper, grayscale, memory color, marker, spacer and fill patches. Each
 * has an explicit integer from NONE = 0 to FillAreaHorz = 27, and ALL = 17 sits in the middle
 * rather than at the end.
 */
namespace PelvaNix
{
    public enum PatchType
    {
        NONE = 0,
        SD = 1,
        DP = 2,
        CM = 3,
        CY = 4,
        MY = 5,
        BAL = 6,
        PAP = 7, // Paper
        CMYK = 8,
        HC_CMY = 9, 
        HC_K = 10, 
        HR_CMY = 11, 
        HR_K = 12, 
        SC_CMY = 13, 
        SC_K = 14, 
        QR_MARK = 15, 
        SPACER = 16, 
        ALL = 17, 
        BSUMono = 18,
        Grayscale = 19,
        MemoryColor = 20,
        SpectroCompensation = 21,
        DotSizeGraySolid = 22,
        FocusCheck = 23,
        ShowThrough = 24,
        FillBar = 25,
        FillAreaVert = 26,
        FillAreaHorz = 27,
    }
}
