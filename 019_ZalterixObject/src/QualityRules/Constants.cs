namespace Zalterix.Object.QualityRules
{
    public static class Constants
    {
        /// <summary>
        /// The id of an object that has not been stored in the database yet.
        /// </summary>
        public const int NEW_DATABASE_ID = -1;
    }
}
