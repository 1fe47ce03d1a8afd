/*
 * Event data that hands one barcode result to event handlers; the result can be replaced after
 * construction.
 */
using System;
using Zalterix.BarCode;

namespace Zalterix.Vision.Data
{
    public class BarCodeCapturedEventArgs : EventArgs
    {
        public BarCodeResult Result { get; set; }

        public BarCodeCapturedEventArgs(BarCodeResult result)
        {
            Result = result;
        }
    }
}
