using System;
using System.IO;
using Android.Media;
using Android.Util;

namespace MTTrophy
{
    public static class Exif
    {
        private static readonly String TAG = "CameraExif";

        /* Returns the orientation parameter in the Exif header, or 0 if the
     * parameter is not found or the JPEG format is incorrect. */
        public static int GetOrientation(byte[] jpeg)
        {
            // A null array yields 0, the same as an unrotated photo, so callers cannot tell the
            // two apart.
            if (jpeg == null)
            {
                return 0;
            }

            int offset = 0;
            int length = 0;

            // ISO/IEC 10918-1:1993(E)
            while (offset + 3 < jpeg.Length && (jpeg[offset++] & 0xFF) == 0xFF)
            {
                int marker = jpeg[offset] & 0xFF;

                // Check if the marker is a padding.
                if (marker == 0xFF)
                {
                    // offset is not advanced, so this 0xFF is read again as the prefix of the next
                    // marker.
                    continue;
                }
                offset++;

                // Check if the marker is SOI or TEM.
                if (marker == 0xD8 || marker == 0x01)
                {
                    // These markers carry no length field, so there is no segment to skip.
                    continue;
                }
                // Check if the marker is EOI or SOS.
                if (marker == 0xD9 || marker == 0xDA)
                {
                    // Compressed image data follows SOS, so Exif can only appear before it.
                    break;
                }

                // Get the length and check if it is reasonable.
                length = pack(jpeg, offset, 2, false);
                // The length includes its own two bytes, so anything below 2 is malformed.
                if (length < 2 || offset + length > jpeg.Length)
                {
                    Log.Error(TAG, "Invalid length");
                    return 0;
                }

                // Break if the marker is EXIF in APP1.
                if (marker == 0xE1 && length >= 8 &&
                    pack(jpeg, offset + 2, 4, false) == 0x45786966 &&
                    pack(jpeg, offset + 6, 2, false) == 0)
                {
                    // Skips the 2-byte length, 4-byte identifier and 2 zero bytes, leaving offset
                    // at the TIFF header.
                    offset += 8;
                    length -= 8;
                    break;
                }

                // Skip other markers.
                offset += length;
                // Reset so that a scan ending without Exif skips the TIFF parsing below.
                length = 0;
            }

            // JEITA CP-3451 Exif Version 2.2
            if (length > 8)
            {
                // Identify the byte order.
                int tag = pack(jpeg, offset, 4, false);
                if (tag != 0x49492A00 && tag != 0x4D4D002A)
                {
                    Log.Error(TAG, "Invalid byte order");
                    return 0;
                }
                bool littleEndian = (tag == 0x49492A00);

                // Get the offset and check if it is reasonable.
                int count = pack(jpeg, offset + 4, 4, littleEndian) + 2;
                if (count < 10 || count > length)
                {
                    Log.Error(TAG, "Invalid offset");
                    return 0;
                }
                offset += count;
                length -= count;

                // Get the count and go through all the elements.
                count = pack(jpeg, offset - 2, 2, littleEndian);
                // Each IFD entry is 12 bytes; stop when fewer remain in the segment.
                while (count-- > 0 && length >= 12)
                {
                    // Get the tag and check if it is orientation.
                    tag = pack(jpeg, offset, 2, littleEndian);
                    if (tag == 0x0112)
                    {
                        // We do not really care about type and count, do we?
                        int orientation = pack(jpeg, offset + 8, 2, littleEndian);
                        // Maps Exif codes to clockwise degrees; mirrored codes fall through to 0.
                        switch (orientation)
                        {
                            case 1:
                                return 0;
                            case 3:
                                return 180;
                            case 6:
                                return 90;
                            case 8:
                                return 270;
                        }
                        Log.Info(TAG, "Unsupported orientation");
                        return 0;
                    }
                    offset += 12;
                    length -= 12;
                }
            }

            Log.Info(TAG, "Orientation not found");
            return 0;
        }

        /// <summary>
        /// Reads big-endian unless littleEndian is set, e.g. bytes 01 02 give 0x0102 or 0x0201.
        /// Callers must keep offset+length within the array.
        /// </summary>
        private static int pack(byte[] bytes, int offset, int length,
                                       bool littleEndian)
        {
            int step = 1;
            if (littleEndian)
            {
                offset += length - 1;
                step = -1;
            }

            int value = 0;
            while (length-- > 0)
            {
                value = (value << 8) | (bytes[offset] & 0xFF);
                offset += step;
            }
            return value;
        }

        /// <summary>
        /// Unlike GetOrientation, returns the raw Exif code: 1 when the tag is absent, 0 when
        /// reading throws.
        /// </summary>
        public static int GetExifOrientations(byte[] jpeg)
        {
            int orient = 0;
            try
            {
                ExifInterface exif = new ExifInterface(new MemoryStream(jpeg));
                orient = exif.GetAttributeInt(ExifInterface.TagOrientation, 1);
            }
            catch (System.Exception e)
            {
                Log.Debug(TAG, "got orientation " + e.ToString());
            }

            Log.Debug(TAG, "got orientation " + orient);
            return orient;
        }
    }
}
