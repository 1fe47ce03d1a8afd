/*
 * Groups six enums: tree node kinds, sort keys, panel kinds, view kinds, paper measurement
 * frequency and patch alert metrics. Only PanelType starts below zero, with Undefined as -1.
 */
using System.Windows.Forms;

namespace telraLor
{
    public enum NodeType
    {
        Root = 0,
        Library,
        ColorBook,
        ColorItem,
        ColorBookLocked,
        ColorantSet,
        ColorantSetIncomplete
    }
    internal enum SortType
    {
        Name = 0,
        DeltaE,
        Path
    }
    public enum PanelType
    {
        Undefined = -1,
        Home = 0,
        Login,
        Message,
        ProductType,
        License
    }
    public enum ViewType
    {
        Normal = 0,
        Dashboard,
        Report
    }

   public enum PaperMeasurementFreqType
    {
        None = 0,
        Once,
        EverySample
    }

    public enum PatchAlertMetricType
    {
        /// <summary>
        /// Any is 0, and the others take the values 1 to 6 in the order they are declared.
        /// </summary>
        Any = 0, DeltaE, Density, Trap
        ,TVI, G7DD, G7DLCH
    }

}
