namespace Zalterix.Object
{
    /// <summary>
    /// The type of job. For example, Basic or SpectroEdge
    /// </summary>
    public enum JobType
    {
        /// <summary>
        /// Unknown job type
        /// </summary>
        None,
        /// <summary>
        /// A basic job consists of simple colors with L,a,b and Density values. Task Example, Colorimeter Jobs
        /// </summary>
        Basic,
        /// <summary>
        /// A spectro edge job consists of complexed color objects with spectrum values and CMYK targets. Task Example, Colorbar Capture
        /// </summary>
        SpectroEdge, 
        /// <summary> 
        /// A .cgats file that uses standard from SVF format
        /// </summary>
        SVFImport,  
        /// <summary>
        /// A spectroedge2 color data, contains TVI & Trap
        /// </summary>
        SpectroEdge2,
        /// <summary>
        /// A spektro jx data.
        /// </summary>
        DradeVio,

        /// <summary>
        /// A spektrum data customized for P-Series.
        /// </summary>
        DatacolorPSeries
    }



}
