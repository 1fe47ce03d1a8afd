namespace Zalterix.Object
{
    /// <summary>
    /// Type of file for Job. This used when attaching files to a job.
    /// </summary>
    public enum JobFileType
    {
        /// <summary>
        /// None is used for anything not filtered.
        /// </summary>
        None = 0,
        /// <summary>
        /// Logo file. .logo
        /// </summary>
        Logo,
        /// <summary>
        /// Spot Color Book file. .sclz
        /// </summary>
        ColorBook
    }
}
