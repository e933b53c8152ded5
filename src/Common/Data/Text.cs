/*
 * Static helpers that read numbers and text from byte arrays through BitConverter and the UTF-8
 * and UTF-16 encoders, and turn strings into UTF-8 bytes.
 */
using System;
using System.Text;

namespace Landevik.Common.Data
{
    /// <summary>
    /// Some functions for managing text/bytes
    /// </summary>
    public class Text
    {
        /// <summary>
        /// Despite the UTF8 prefix, the number readers copy raw bytes at start in the machine's
        /// byte order, and start plus the value's width must lie inside the array.
        /// </summary>
        public static long UTF8ByteArrayToInt64(byte[] characters, int start)
        { return BitConverter.ToInt64(characters, start); }

        public static int UTF8ByteArrayToInt32(byte[] characters, int start)
        { return BitConverter.ToInt32(characters, start); }
        /// <summary>
        /// Reads two bytes as a short and widens it to int, so a negative value keeps its sign.
        /// </summary>
        public static int UTF8ByteArrayToInt16(byte[] characters, int start)
        { return BitConverter.ToInt16(characters, start); }
        public static float UTF8ByteArrayToFloat(byte[] characters, int start)
        { return BitConverter.ToSingle(characters, start); }
        /// <summary>
        /// Swaps the four bytes first; on a little-endian machine, bytes 00 00 01 02 become
        /// 0x00000102, which is 258.
        /// </summary>
        public static int UTF8ByteArrayToReverseInt32(byte[] characters, int start)
        { return BitConverter.ToInt32(new byte[] { characters[start+3], characters[start+2], characters[start+1], characters[start] }, 0); }

        public static string UnicodeByteArrayToString(byte[] characters, int start, int count)
        {
            return new UnicodeEncoding().GetString(characters, start, count);
        }

        public static string UTF8ByteArrayToString(byte[] characters)
        {
            return UTF8ByteArrayToString(characters, 0, characters.Length);
        }

        public static string UTF8ByteArrayToString(byte[] characters, int start, int count)
        {

            return new UTF8Encoding().GetString(characters, start, count);
        }



        public static byte[] StringToUTF8ByteArray(string pXmlString)
        {
            return new UTF8Encoding().GetBytes(pXmlString);
        }
    }
}
