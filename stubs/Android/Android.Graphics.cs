// Stand-in for Android.Graphics and Android.Graphics.Pdf of Mono.Android. PdfRenderer reads the page count
// and the first page size (MediaBox) from the PDF file but cannot draw PDF content: a rendered page stays the
// colour it was erased with. A Bitmap compresses to a real PNG of its size.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.OS;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b, int a = 255)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }

        public static Color White => new Color(255, 255, 255);
    }

    public class Rect : Java.Lang.Object { }

    public class Matrix : Java.Lang.Object { }

    public class Bitmap : Java.Lang.Object
    {
        private Color color;

        public int Width { get; private set; }
        public int Height { get; private set; }

        public sealed class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            private CompressFormat() { }

            public static CompressFormat Png { get; } = new CompressFormat();
        }

        public static Bitmap CreateBitmap(Android.Util.DisplayMetrics display, int width, int height, Config config)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("width and height must be > 0");
            // The display and config are not used: the bitmap holds only its size and one
            // transparent colour, and unlike Android it takes no density from the display.
            return new Bitmap { Width = width, Height = height, color = new Color(0, 0, 0, 0) };
        }

        public void EraseColor(Color c) => color = c;

        /// <summary>Frees the pixels: the stand-in's bitmap is only a size and a colour, so nothing is held.</summary>
        public void Recycle() { }

        /// <summary>Writes the bitmap as an 8-bit RGBA PNG; only PNG is known here.</summary>
        public async Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream)
        {
            if (format != CompressFormat.Png)
                return false;
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BigEndian(header, 0, Width);
            BigEndian(header, 4, Height);
            header[8] = 8; // bit depth
            header[9] = 6; // RGBA
            Chunk(png, "IHDR", header);
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + Width * 4];
                for (var x = 0; x < Width; x++)
                {
                    row[1 + x * 4] = color.R;
                    row[2 + x * 4] = color.G;
                    row[3 + x * 4] = color.B;
                    row[4 + x * 4] = color.A;
                }
                for (var y = 0; y < Height; y++)
                    z.Write(row, 0, row.Length);
            }
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            png.Position = 0;
            await png.CopyToAsync(stream);
            return true;
        }

        private static void BigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            var head = new byte[8];
            BigEndian(head, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            png.Write(head, 0, 8);
            png.Write(data, 0, data.Length);
            var crc = 0xFFFFFFFFu;
            for (var i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (var k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            var tail = new byte[4];
            BigEndian(tail, 0, (int)~crc);
            png.Write(tail, 0, 4);
        }
    }
}

namespace Android.Graphics.Pdf
{
    public enum PdfRenderMode
    {
        ForDisplay = 1,
        ForPrint = 2
    }

    public class PdfRenderer : Java.Lang.Object
    {
        private readonly int width = 595;
        private readonly int height = 842;

        public PdfRenderer(ParcelFileDescriptor input)
        {
            var text = Encoding.Latin1.GetString(File.ReadAllBytes(input.Path));
            if (!text.StartsWith("%PDF", StringComparison.Ordinal))
                throw new Java.IO.IOException("file not in PDF format or corrupted");
            // Pages are counted from /Type /Page markers in the raw bytes, so pages inside
            // compressed object streams are missed, whereas Android's renderer counts every page.
            PageCount = Regex.Matches(text, @"/Type\s*/Page(?![a-zA-Z])").Count;
            var box = Regex.Match(text, @"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]");
            if (box.Success)
            {
                width = (int)Math.Round(Math.Abs(double.Parse(box.Groups[3].Value, CultureInfo.InvariantCulture) - double.Parse(box.Groups[1].Value, CultureInfo.InvariantCulture)));
                height = (int)Math.Round(Math.Abs(double.Parse(box.Groups[4].Value, CultureInfo.InvariantCulture) - double.Parse(box.Groups[2].Value, CultureInfo.InvariantCulture)));
            }
        }

        public int PageCount { get; }

        public Page OpenPage(int index)
        {
            if (index < 0 || index >= PageCount)
                throw new ArgumentException("Invalid page index");
            // Every page gets the first MediaBox's size, and several pages may be open at once;
            // Android gives each page its own size and throws IllegalStateException while another
            // page is still open.
            return new Page(width, height);
        }

        public void Close() { }

        public sealed class Page : Java.Lang.Object
        {
            internal Page(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; }
            public int Height { get; }

            public void Render(Bitmap destination, Rect destClip, Matrix transform, PdfRenderMode renderMode) { }

            public void Close() { }
        }
    }
}

namespace Java.IO
{
    public class IOException : System.IO.IOException
    {
        public IOException(string message) : base(message) { }
    }
}
