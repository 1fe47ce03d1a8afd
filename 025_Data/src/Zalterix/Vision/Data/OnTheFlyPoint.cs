using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;


namespace Zalterix.Vision.Data
{
    /// <summary>
    /// One inspection stop on the web, tied to a patch by PatchIndex and located by transport
    /// position and encoder count.
    /// </summary>
    public class OnTheFlyPoint
    {
        /// <summary>
        /// distance from print start to stop position of where to view (inspect)
        /// </summary>
        public double TransportPos_mm { get; set; }

        /// <summary>
        /// encoder pulse count at the TransportPos_mm above
        /// </summary>
        public int EncoderPos { get; set; }

        /// <summary>
        /// index into patches that locates the patch at the above TransportPos_mm
        /// </summary>
        public int PatchIndex { get; set; }

        /// <summary>
        /// length of encoder pulse when the above patch passes the camera
        /// </summary>
        public double PulseLength_mm { get; set; }

/// <summary>
        /// name of the standard used by a Data06 scripted markup
        /// </summary>
        public string StandardName { get; set; }

        /// <summary>
        /// direction of web transport... 004 for fwd and 000 for rev
        /// </summary>
        public byte EncoderDirection { get; set; }

        public byte[] Thumbnail { get; set; }

        public byte[] MatchImage { get; set; }

        /// <summary>
        /// indicates that the above thumbnail shown in Setup has the correct color
        /// must be set manually by the operator for on-the-fly scripted markups
        /// </summary>
        public bool IsColorValid { get; set; }

        /// <summary>
        /// indicates that the above thumbnail shown in Setup has the correct side
        /// must be set manually by the operator for on-the-fly scripted markups
        /// </summary>
        public bool IsSideValid { get; set; }

        public int EncoderSpeed_mmPerSec { get; set; }

        public OnTheFlyPoint()
        {
            // -1 marks a point not yet tied to any patch.
            PatchIndex = -1;
            // Defaults to 1 so an unset pulse length is not zero.
            PulseLength_mm = 1.0;
            StandardName = String.Empty;
            EncoderDirection = 0;            
        }

        public OnTheFlyPoint(string standardName, double transportPos_mm, int encoderPos, int patchIndex, double pulseLen_mm, byte encoderDirection, int encoderSpeed_mmPerSec)
        {
            this.TransportPos_mm = transportPos_mm;
            this.EncoderPos = encoderPos;
            this.PatchIndex = patchIndex;
            this.PulseLength_mm = pulseLen_mm;
            this.StandardName = standardName;
            this.EncoderDirection = encoderDirection;
            this.EncoderSpeed_mmPerSec = encoderSpeed_mmPerSec;
        }

        /// <summary>
        /// Thumbnail and MatchImage are not copied; the copy starts without images.
        /// </summary>
        public OnTheFlyPoint(OnTheFlyPoint copy)
        {
            TransportPos_mm = copy.TransportPos_mm;
            EncoderPos = copy.EncoderPos;
            PatchIndex = copy.PatchIndex;
            PulseLength_mm = copy.PulseLength_mm;
            StandardName = copy.StandardName;
            EncoderDirection = copy.EncoderDirection;
            IsColorValid = copy.IsColorValid;
            IsSideValid = copy.IsSideValid;
            EncoderSpeed_mmPerSec = copy.EncoderSpeed_mmPerSec;
        }

        public void SetThumbnailFromBitmap(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                Thumbnail = null;
                return;
            }

            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // The copy is saved as JPEG instead of the caller's bitmap, which stays
                    // untouched.
                    Bitmap working = new Bitmap(bitmap);
                    working.Save(stream, ImageFormat.Jpeg);
                    Thumbnail = stream.ToArray();
                    working.Dispose();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // A failed encode leaves no thumbnail instead of a stale one.
                Thumbnail = null;
            }
        }

        public Bitmap GetThumbnailAsBitmap()
        {
            if (Thumbnail == null)
                return null;

            try
            {
                // GDI+ can need the stream alive for the bitmap's lifetime, so a copy that
                // does not depend on the stream is returned.
                using (MemoryStream stream = new MemoryStream(Thumbnail))
                using (Bitmap decoded = new Bitmap(stream))
                {
                    return new Bitmap(decoded);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        public void SetMatchImageFromMat(OpenCvSharp.Mat mat)
        {
            try
            {
                if (mat != null)
                {
                    MatchImage = mat.ToBytes(".png"); //must keep alpha channel for png encoding
                }
                else
                {
                    MatchImage = null;
                }
            }
            catch (Exception e)
            {
                // On failure the earlier MatchImage is kept.
                Console.WriteLine(e.Message);
            }
        }
    }
}
