/*
 * Lists the kinds of cell that a dashboard and its limits table can show, grouped by patch family
 * (solids, tints, overprints, gray balance, G7, substrate) plus summary views. None is -1, so the
 * remaining members count up from 0.
 */
namespace PelvaNix
{
    /// <summary>
    /// Use in both Dashboard and the Dashboard limits table.
    /// </summary>
    public enum DashboardCellType
    {
        None = -1,
        SolidsTable,
        SolidsDeltaE,
        SolidsDeltaD,
        SolidsSpider,
        SolidsChromaHue,
        SolidsCurves,
        TintsTable,
        TintsTVI,
        OverprintsTable,
        GrayBalTable,
        GrayBalDeltaLab,
        G7Table,
        G7HC,
        G7HR,
        G7SC,
        G7CMY100,
        SubstrateTable,
        SubstrateDeltaLab,
        ScoreCard,
        ColorDriveSummary,
        VisionLive,
        SolidsDeltaETrend,
        SolidsDeltaDTrend,
        TintsTVITrend,
        SubstrateDeltaETrend,
        OverprintsChromaHue,
        OverprintsDeltaETrend,
        GrayBalanceDeltaETrend,
        BarCodes,
        SolidsInkCheck,
    }
}
