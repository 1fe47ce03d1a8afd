/*
 * Builds export file paths in the user's Personal (Documents) folder, from either the product name
 * and a formatted color count or a color name. The extension is appended unchanged, so callers
 * include the dot.
 */
using System.IO;
using System;
using telraLor.Strings;

namespace telraLor.ChromaStandards
{
    public static class FileExportUtilities
    {
        static readonly string ExportDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        public static string GetPath(int colorCount, string extension)
        {
            return Path.Combine(ExportDirectory, AppInfo.Product + " " + string.Format(MessageBoxStrings.LittleColors, colorCount) + extension);
        }

        public static string GetPath(string colorName, string extension)
        {
            return Path.Combine(ExportDirectory, colorName + extension);
        }
    }
}
