namespace QUALARA.SvgParser
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    internal static class BinaryWriterExtensions
    {
        /// <summary>
        /// Null and empty are both written as length 0 and read back as empty, so null does not
        /// round-trip.
        /// </summary>
        public static void WriteQualaraString(this BinaryWriter writer, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                writer.Write(0);
                return;
            }

            var bytes = Encoding.UTF8.GetBytes(value);
            // The prefix is the UTF-8 byte count, not the character count; "é" writes 2.
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        /// <summary>
        /// Each item uses the single-string format, so ReadQualaraStringArray reads this back. The
        /// values are enumerated twice, once by Count and once by the loop, so they should give the
        /// same items both times.
        /// </summary>
        public static void WriteQualaraString(this BinaryWriter writer, IEnumerable<string> values)
        {
            writer.Write(values.Count());

            foreach (var value in values)
            {
                writer.WriteQualaraString(value);
            }
        }
    }
}
