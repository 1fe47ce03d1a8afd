/*
 * Identifies the kind of content a dashboard cell shows, such as tables, charts and trends for
 * solids, tints, overprints, gray balance, G7 and substrate.
 */
namespace Zalterix.Object
{
    public enum DashboardCellType
    {
        /// <summary>
        /// None is -1, outside the contiguous 0 to 29 range, so it never collides with a real cell
        /// kind.
        /// </summary>
        None = -1,
        SolidsTable = 0,
        SolidsDeltaE = 1,
        SolidsDeltaD = 2,
        SolidsSpider = 3,
        SolidsChromaHue = 4,
        SolidsCurves = 5,
        TintsTable = 6,
        TintsTVI = 7,
        OverprintsTable = 8,
        GrayBalTable = 9,
        GrayBalDeltaLab = 10,
        G7Table = 11,
        G7HC = 12,
        G7HR = 13,
        G7SC = 14,
        G7CMY100 = 15,
        SubstrateTable = 16,
        SubstrateDeltaLab = 17,
        ScoreCard = 18,
        ColorDriveSummary = 19,
        VisionLive = 20,
        /// <summary>
        /// Numbers follow declaration order, not category, so trend kinds sit at 21 to 27, away
        /// from their tables.
        /// </summary>
        SolidsDeltaETrend = 21,
        SolidsDeltaDTrend = 22,
        TintsTVITrend = 23,
        SubstrateDeltaETrend = 24,
        OverprintsChromaHue = 25,
        OverprintsDeltaETrend = 26,
        GrayBalanceDeltaETrend = 27,
        BarCodes = 28,
        SolidsInkCheck = 29
    };
}
