/*
 * Reads a JPEG's width and height from its frame header without decoding the image. The byte-array
 * and path overloads wrap their input in a stream and pass it to the stream overload, which needs
 * seeking. That overload accepts only data that starts with SOI followed by a JFIF APP0 segment.
 * It then jumps from marker to marker using each segment's length field until it finds a baseline
 * SOF0 (0xFFC0), and it returns null in any other case.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;

namespace TelsaVik
{
    public class JpegUtils
    {
        public static Dimensions GetJpegDimensions(byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return GetJpegDimensions(ms);
            }
        }

        public static Dimensions GetJpegDimensions(string filePath)
        {
            using (FileStream stream = File.OpenRead(filePath))
            {
                return GetJpegDimensions(stream);
            }
        }

        public static Dimensions GetJpegDimensions(Stream fs)
        {
            if (!fs.CanSeek)
            {
                throw new ArgumentException("Stream must be seekable");
            }

            Int64 pos;

            Byte[] chunk = new Byte[4];
            fs.Read(chunk, 0, 4);

            if (!chunk.SequenceEqual(new Byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }))
            {
                return null;
            }

            // pos sits on the APP0 length field. The length counts itself but not the marker, so
            // pos plus the length lands on the next marker: with a length of 16, 4 + 16 = 20.
            pos = fs.Position;

            //get the size of first segment 
            fs.Read(chunk, 0, 2);
            Int32 segmentsize = (chunk[0] << 8) + chunk[1];

            fs.Read(chunk, 0, 4);
            if (Encoding.ASCII.GetString(chunk, 0, 4) != "JFIF" || fs.ReadByte() != 0)
            {
                return null;
            }

            pos += segmentsize;

            while (pos < fs.Length)
            {
                fs.Position = pos;
                fs.Read(chunk, 0, 4);

                // chunk[0..1] hold the marker and chunk[2..3] hold the segment length.
                segmentsize = (chunk[2] << 8) + chunk[3];

                // A length of 7 covers the length field (2), the precision (1), the height (2) and
                // the width (2).
                if (segmentsize >= 7 && chunk[0] == 0xFF && chunk[1] == 0xC0)
                {
                    // This skips the sample-precision byte. In SOF0 the height comes before the
                    // width.
                    fs.Position += 1;

                    fs.Read(chunk, 0, 4);

                    Int32 height = (chunk[0] << 8) + chunk[1];
                    Int32 width = (chunk[2] << 8) + chunk[3];

                    return new Dimensions(width, height);
                }
                // The 2 adds the marker bytes that the length leaves out: a marker at 20 with
                // length 67 puts the next one at 89.
                pos += segmentsize + 2;
            }

            return null;
        }
    }
}
