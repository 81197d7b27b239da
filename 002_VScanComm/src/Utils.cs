/*
 * Static helpers that convert byte arrays to and from spaced hex text and UTF-8 strings.
 */
using System;
using System.Text;
using System.Globalization;

namespace VScanComm
{
    public class Utils
    {
        public static String ByteArrayToHexString(byte[] array)
        {
            if (array == null)
            {
                return null;
            }
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
            String ret = "";
            for (int i = 0; i < array.Length; i++)
            {
                // Each byte gives two uppercase hex digits followed by a space, so {0x0A, 0xFF}
                // becomes "0A FF " with a trailing space. An empty array gives "" and a null array
                // gives null.
                String str = array[i].ToString("X", nfi);
                if (str.Length == 1)
                    ret += "0" + str + " ";
                else
                    ret += str + " ";
            }
            return ret;
        }

        public static String ByteArrayToString(byte[] array)
        {
            // if zero byte is found in array, return only up to there
            int pos = Array.FindIndex(array, IsZeroByte);
            // Only the bytes before the first zero byte are decoded as UTF-8, so {0x41, 0x42,
            // 0x00, 0x43} gives "AB". A null array throws from FindIndex.
            if (pos >= 0)
            {
                return System.Text.Encoding.UTF8.GetString(array, 0, pos);
            }
            else
            {
                return System.Text.Encoding.UTF8.GetString(array);
            }
        }

        private static Boolean IsZeroByte(byte b)
        {
            if (b == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static byte[] ConvertToByteArray(String line)
        {
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
            byte[] array = new byte[line.Length / 2];
            for (int i = 0; i < line.Length; i += 2)
            {
                // Expects two hex digits per byte with no separators, high nibble first: "0AFF"
                // gives {0x0A, 0xFF}. The spaced output of ByteArrayToHexString is not accepted,
                // because a space fails the hex parse, and an odd-length string throws on its last
                // digit.
                array[i / 2] = (byte)((Int32.Parse(line[i].ToString(), NumberStyles.HexNumber, nfi) << 4));
                array[i / 2] |= (byte)Int32.Parse(line[i + 1].ToString(), NumberStyles.HexNumber, nfi);
            }
            return array;
        }

        public static byte[] ConvertStringToASCIIBytes(String line)
        {
            char[] c = line.ToCharArray();
            // Encodes the text as UTF-8, so ASCII characters give one byte each and "é" gives two.
            byte[] array = System.Text.Encoding.UTF8.GetBytes(c);
            return array;
        }
    }
}
