namespace telraLor
{
    /// <summary>
    /// Columns of the view lists on the left of the press window tabs: the icon, then the caption.
    /// </summary>
    public enum DashboardColumnType
    {
        Image = 0,
        Table = 1
    }

    /// <summary>
    /// Query modes a role may use, in the numbers of the role's access values: view-only access
    /// gives the basic mode, full access the advanced one.
    /// </summary>
    public enum AdvBasicMode
    {
        basic = 1,
        advanced = 2
    }

    /// <summary>
    /// Product editions, in the numbers the user settings store (ChromaProductType).
    /// </summary>
    public enum EProductType
    {
        Suite = 0,
        ChromaMatch = 1,
        ChromaInk = 2,
        Job = 3,
        Inspex = 4
    }

    /// <summary>
    /// One setting of a user configuration file: its name and values.
    /// </summary>
    public class UserConfigXmlData
    {
        public string name;
        public System.Collections.Generic.List<string> values;
    }
}
