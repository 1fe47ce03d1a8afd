/*
 * Holds one inspection point: its transport position, encoder position, zoom, id and an optional
 * JPEG thumbnail, in a form XmlSerializer can read and write. The thumbnail is kept as encoded
 * bytes so it serializes as an element. SetThumbnailFromBitmap encodes a bitmap into those bytes,
 * and GetThumbnailAsBitmap decodes them back into a separate Bitmap. A failure in either direction
 * leaves a null thumbnail or returns null instead of throwing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace Zalterix.Vision.Data
{
    public class InspectInfo
    {
            [XmlElement]
            public double TransportPos_mm { get; set; }
            [XmlElement]
            public double Zoom { get; set; }
            [XmlElement]
            public int Id { get; set; }
            [XmlElement]
            public int EncoderPos { get; set; }
            [XmlElement]
            public byte[] Thumbnail { get; set; }

            public InspectInfo()
            {
                // Id -1 and zoom 1.0 are the defaults. XmlSerializer also uses this parameterless
                // constructor when reading, and the element values then overwrite these defaults.
                Id = -1;
                Zoom = 1.0;
            }

            public InspectInfo(InspectInfo inCopy)
            {
                this.TransportPos_mm = inCopy.TransportPos_mm;
                this.Zoom = inCopy.Zoom;
                this.Id = inCopy.Id;
                this.EncoderPos = inCopy.EncoderPos;
                // The thumbnail array is shared with the source, not duplicated, so changing its
                // bytes affects both objects; replacing it through the setter affects only one.
                this.Thumbnail = inCopy.Thumbnail;
            }

            public InspectInfo(double tranportPos_mm, int encoderPos)
            {
                Id = -1;
                Zoom = 1.0;
                TransportPos_mm = tranportPos_mm;
                EncoderPos = encoderPos;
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
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        // Encoding works on a copy, so the caller's bitmap is only read and stays
                        // owned by the caller. JPEG is lossy, so a decoded thumbnail is not
                        // pixel-identical to the original.
                        Bitmap clone = new Bitmap(bitmap);
                        clone.Save(memStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                        Thumbnail = memStream.ToArray();
                        clone.Dispose();
                    }

                }
                catch (Exception eX)
                {
                    Console.WriteLine(eX.Message);
                    Thumbnail = null;
                }
            }

            /// <summary>
            /// Returns a new Bitmap that the caller must dispose, or null when there is no
            /// thumbnail or the bytes cannot be decoded.
            /// </summary>
            public Bitmap GetThumbnailAsBitmap()
            {
                if (Thumbnail == null)
                    return null;

                try
                {
                    using (MemoryStream memStream = new MemoryStream(Thumbnail))
                    using (Bitmap decoded = new Bitmap(memStream))
                    {
                        // GDI+ expects the source stream to stay open for the bitmap's lifetime;
                        // the returned copy does not depend on the stream.
                        return new Bitmap(decoded);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
    }
}
