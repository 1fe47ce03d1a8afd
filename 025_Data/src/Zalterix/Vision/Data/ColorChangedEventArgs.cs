/*
 * Event data for a colour measurement update: which patch it is, its Ref31 values, whether a new
 * scan has started or finished, and the scan result.
 */
using System;

namespace Zalterix.Vision.Data
{
    public class ColorChangedEventArgs : EventArgs
    {
        public Boolean IsNewScan { get; set; }
        public int PatchIndex   { get; set; }
        public double[] Ref31   { get; set; }
        public Boolean IsDone   { get; set; }
        public ScanResult ScanResult { get; set; }

        public ColorChangedEventArgs(Boolean isNewScan, int patchIndex, double[] ref31Values, Boolean isDone, ScanResult scanResult)
        {
            IsNewScan = isNewScan;
            PatchIndex = patchIndex;
            // Stores the caller's array reference as it is, so later changes to that array show
            // through Ref31.
            Ref31 = ref31Values;
            IsDone = isDone;
            ScanResult = scanResult;
        }
    }
}
