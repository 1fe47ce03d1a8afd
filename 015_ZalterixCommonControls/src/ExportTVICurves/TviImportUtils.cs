/*
 * Builds curve sets from files. A single file is routed by its lowercased extension to the
 * matching reader, and a group of single-curve files becomes one set with one curve per file.
 */
using System;
using System.IO;

namespace Zalterix.CommonControls.ExportTVICurves
{
    class TviImportUtils
    {
        public static TviCurveSet GetCurveSetFromFile(string filePath)
        {
            var curveSet = new TviCurveSet();
            curveSet.Name = Path.GetFileNameWithoutExtension(filePath);

            string extension = Path.GetExtension(filePath).ToLower();
            switch (extension)
            {
                case @".xml":
                    {
                        // An .xml file with "<CurveSet" goes to AgfaCurvesFile; any other .xml
                        // file goes to the ISO reader.
                        if (ISOCurvesFile.IsAgfaCurvesFile(filePath))
                        {
                            var agfaCurves = new AgfaCurvesFile(filePath);
                            curveSet.Curves = agfaCurves.Curves;
                        }
                        else
                        {
                            var isoCurves = new ISOCurvesFile(filePath);
                            curveSet.Curves = isoCurves.Curves;
                        }
                    }
                    break;
                case @".ted":
                    {
                        // .ted files are read with the same XML reader as ISO files.
                        var tedCurves = new ISOCurvesFile(filePath);
                        curveSet.Curves = tedCurves.Curves;
                    }
                    break;
                case @".hmy":
                    {
                        var harmonyCurves = new HarmonyCurvesFile(filePath);
                        curveSet.Curves = harmonyCurves.Curves;
                    }
                    break;
                default:
                    // Any extension not listed, including none, throws instead of returning an
                    // empty set.
                    throw new Exception("Unrecognized file extension");
            }

            return curveSet;
        }

        /// <summary>
        /// The curve array matches the path array one for one and keeps its order. The set takes
        /// its name from the first path that yields a non-empty name.
        /// </summary>
        public static TviCurveSet ImportCurveSetFromLUTFiles(string[] filePaths)
        {
            var curveSet = new TviCurveSet();
            curveSet.Curves = new Zalterix.Object.ColorTVI[filePaths.Length];

            for (int i = 0; i < filePaths.Length; i++)
            {
                if (string.IsNullOrEmpty(curveSet.Name))
                    curveSet.Name = ParseLUTCurveSetNameFromFilePath(filePaths[i]);

                var curve = new HPCurveFile(filePaths[i]);
                curveSet.Curves[i] = curve.Curve;
            }
            return curveSet;
        }

        /// <summary>
        /// Tries "-C", "-M", "-Y", "-K", "-B" one by one, ignoring case, and cuts at the first
        /// found, e.g. "press-C.txt" gives "press" and "my-Cool-K.txt" gives "my". A name without
        /// any of these is returned whole.
        /// </summary>
        public static string ParseLUTCurveSetNameFromFilePath(string filePath)
        {
            var result = Path.GetFileNameWithoutExtension(filePath);

            var markerIndex = result.ToUpper().IndexOf("-C");
            if (markerIndex == -1)
                markerIndex = result.ToUpper().IndexOf("-M");
            if (markerIndex == -1)
                markerIndex = result.ToUpper().IndexOf("-Y");
            if (markerIndex == -1)
                markerIndex = result.ToUpper().IndexOf("-K");
            if (markerIndex == -1)
                markerIndex = result.ToUpper().IndexOf("-B");

            if (markerIndex != -1)
                result = result.Remove(markerIndex);

            return result;
        }
    }
}
