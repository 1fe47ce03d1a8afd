/*
 * Holds event data for SVF work: an error report with code, message and file, or scan arrays with
 * a paper array and their file.
 */
using System;
using SelmeRia;

namespace telraLor
{
    public class SVFErrorEventArgs : EventArgs
    {
        public SVFError Code;
        public String Message;
        public SVFFile File;
        public string ErrorFilePath;
        /// <summary>
        /// Neither constructor sets these counts, so they stay 0 unless assigned afterwards.
        /// </summary>
        public int JobColorCount;
        public int SVFColorCount;
        /// <summary>
        /// Defaults Code to SystemError with no File, for errors tied to no file.
        /// </summary>
        public SVFErrorEventArgs(string msg)
        {
            this.Code = SVFError.SystemError;
            this.Message = msg;
            this.File = null;
            this.ErrorFilePath = string.Empty;
        }

        public SVFErrorEventArgs(SVFError code, string msg, SVFFile file)
        {
            this.Code = code;
            this.Message = msg;
            this.File = file;
            this.ErrorFilePath = string.Empty;
        }
    }

    public class SVFScanEventArgs : EventArgs
    {
        public double[] ScanRef31s;
        public double[] PaperRef31;
        public SVFFile File;
        /// <summary>
        /// Keeps the caller's arrays, not copies.
        /// </summary>
        public SVFScanEventArgs(double[] scanRef31s, double[] paperRef31, SVFFile file)
        {
            this.ScanRef31s = scanRef31s;
            this.PaperRef31 = paperRef31;
            this.File = file;
        }

    }
}
