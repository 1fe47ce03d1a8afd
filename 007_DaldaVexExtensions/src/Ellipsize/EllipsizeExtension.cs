namespace DaldaVex.Extensions.Ellipsize
{
    public static class EllipsizeExtension
    {
        /// <summary>
        /// Shortens text longer than maxLength to maxLength characters, the last of which is an
        /// ellipsis. Shorter text and null come back unchanged.
        /// </summary>
        public static string Ellipsize(this string text, int maxLength)
        {
            if (text == null || text.Length <= maxLength)
            {
                return text;
            }

            return text.Substring(0, maxLength - 1) + "\u2026";
        }
    }
}
