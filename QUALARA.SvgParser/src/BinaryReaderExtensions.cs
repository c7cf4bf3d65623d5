/*
 * Reads length-prefixed UTF-8 strings from a binary stream: each string is an Int32 byte count
 * followed by that many bytes, and a string list is an Int32 item count followed by that many such
 * strings.
 */
namespace QUALARA.SvgParser
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    internal static class BinaryReaderExtensions
    {
        /// <summary>
        /// When the count is zero or negative, output keeps its earlier value.
        /// </summary>
        public static void ReadQualaraString(this BinaryReader reader, ref string output)
        {
            var count = reader.ReadInt32();

            if (count > 0)
            {
                output = Encoding.UTF8.GetString(reader.ReadBytes(count));
            }
        }

        public static string ReadQualaraString(this BinaryReader reader)
        {
            var count = reader.ReadInt32();

            if (count > 0)
            {
                return Encoding.UTF8.GetString(reader.ReadBytes(count));
            }

            return string.Empty;
        }

        public static List<string> ReadQualaraStringArray(this BinaryReader reader)
        {
            var count = reader.ReadInt32();
            var stringList = new List<string>();

            // Zero or negative counts give an empty list.
            for (int i = 0; i < count; i++)
            {
                stringList.Add(reader.ReadQualaraString());
            }

            return stringList;
        }
    }
}
