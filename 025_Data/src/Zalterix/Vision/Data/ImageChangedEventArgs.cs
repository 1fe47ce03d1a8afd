/*
 * Event data that carries a display result for an image change, exposed as a public field.
 */
using System;

namespace Zalterix.Vision.Data
{
    public class ImageChangedEventArgs : EventArgs
    {
        public TkDisplayResult DisplayResult;
        public ImageChangedEventArgs(TkDisplayResult dr)
        {
            DisplayResult = dr;
        }
    }
}
