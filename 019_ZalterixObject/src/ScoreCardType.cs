namespace Zalterix.Object
{
    /// <summary>
    /// The type of score cards.
    /// </summary>
    public enum ScoreCardType
    {
        /// <summary>
        /// A simple default non-functional score card.
        /// </summary>
        None,
        /// <summary>
        /// The current implementation of ISO scoring. This implementation does not perform 100% to SWOP.
        /// </summary>
        Zalterix
    }
}
