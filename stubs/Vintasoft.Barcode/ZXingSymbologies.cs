// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
using System.Collections.Generic;
using ZXing;
using ZXing.Common;
using ZXing.OneD;

namespace Vintasoft.Barcode
{
    /// <summary>Maps the symbologies onto ZXing's formats and decodes single scan lines with ZXing.</summary>
    internal static class ZXingSymbologies
    {
        private static readonly KeyValuePair<BarcodeType, BarcodeFormat>[] s_map = new[]
        {
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.Code39, BarcodeFormat.CODE_39),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.Code128, BarcodeFormat.CODE_128),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.Codabar, BarcodeFormat.CODABAR),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.EAN8, BarcodeFormat.EAN_8),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.EAN13, BarcodeFormat.EAN_13),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.UPCA, BarcodeFormat.UPC_A),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.UPCE, BarcodeFormat.UPC_E),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.Interleaved2of5, BarcodeFormat.ITF),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.Code93, BarcodeFormat.CODE_93),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.MSI, BarcodeFormat.MSI),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.Plessey, BarcodeFormat.PLESSEY),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.RSS14, BarcodeFormat.RSS_14),
            new KeyValuePair<BarcodeType, BarcodeFormat>(BarcodeType.RSSExpanded, BarcodeFormat.RSS_EXPANDED),
        };

        public static List<BarcodeFormat> ToFormats(BarcodeType types)
        {
            List<BarcodeFormat> formats = new List<BarcodeFormat>();
            foreach (KeyValuePair<BarcodeType, BarcodeFormat> pair in s_map)
            {
                if ((types & pair.Key) != 0)
                {
                    formats.Add(pair.Value);
                }
            }
            return formats;
        }

        public static BarcodeType ToType(BarcodeFormat format)
        {
            foreach (KeyValuePair<BarcodeType, BarcodeFormat> pair in s_map)
            {
                if (pair.Value == format)
                {
                    return pair.Key;
                }
            }
            return BarcodeType.None;
        }

        /// <summary>Symbologies whose elements are either narrow or wide (the others use 1 to 4 modules).</summary>
        public static bool IsTwoWidth(BarcodeFormat format)
        {
            return format == BarcodeFormat.CODE_39 || format == BarcodeFormat.CODABAR || format == BarcodeFormat.ITF
                || format == BarcodeFormat.MSI || format == BarcodeFormat.PLESSEY;
        }

        public static OneDReader CreateRowReader(BarcodeFormat format)
        {
            Dictionary<DecodeHintType, object> hints = new Dictionary<DecodeHintType, object>();
            hints[DecodeHintType.POSSIBLE_FORMATS] = new List<BarcodeFormat> { format };
            return new MultiFormatOneDReader(hints);
        }

        /// <summary>
        /// Decodes one scan line (set bits are dark), read forwards and else backwards.
        /// Returns the text, or null; <paramref name="left"/>/<paramref name="right"/> are the symbol's ends on the line.
        /// </summary>
        public static string DecodeRow(OneDReader reader, int rowNumber, BitArray row, out int left, out int right)
        {
            left = right = -1;
            for (int attempt = 0; attempt < 2; attempt++)
            {
                BitArray line = row;
                if (attempt == 1)
                {
                    line = (BitArray)row.Clone();
                    line.reverse();
                }
                Result result = reader.decodeRow(rowNumber, line, null);
                reader.reset();
                if (result == null || result.ResultPoints == null || result.ResultPoints.Length < 2)
                {
                    continue;
                }
                float a = result.ResultPoints[0].X, b = result.ResultPoints[result.ResultPoints.Length - 1].X;
                if (attempt == 1)
                {
                    a = row.Size - 1 - a;
                    b = row.Size - 1 - b;
                }
                left = (int)System.Math.Min(a, b);
                right = (int)System.Math.Ceiling(System.Math.Max(a, b));
                return result.Text;
            }
            return null;
        }
    }
}
