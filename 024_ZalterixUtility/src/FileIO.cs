using System.IO;

namespace Zalterix.Utility
{
    public static class FileIO
    {
        /// <summary>
        /// Writes the whole text to the file, creating it or replacing what it held.
        /// </summary>
        public static void WriteFullFile(string filePath, string contents)
        {
            File.WriteAllText(filePath, contents);
        }
    }
}
