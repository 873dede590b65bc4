using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace PixelMap
{
    /// <summary>
    /// A tester screen dump in binary portable pixmap form (PPM): the header "P6", width, height and
    /// the largest sample value, then the red, green and blue bytes of each pixel, row by row from the
    /// top. Samples are scaled to 0-255.
    /// </summary>
    public class PixelMap : IDisposable
    {
        private Bitmap m_bitmap;

        public Bitmap BitMap
        {
            get { return m_bitmap; }
        }

        public PixelMap(Stream stream)
        {
            string magic = ReadToken(stream);
            if (magic != "P6")
            {
                throw new InvalidDataException("Not a pixel map: " + magic);
            }
            int width = int.Parse(ReadToken(stream));
            int height = int.Parse(ReadToken(stream));
            int maxVal = int.Parse(ReadToken(stream));

            m_bitmap = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int r = ReadByte(stream) * 255 / maxVal;
                    int g = ReadByte(stream) * 255 / maxVal;
                    int b = ReadByte(stream) * 255 / maxVal;
                    m_bitmap.SetPixel(x, y, Color.FromArgb(r, g, b));
                }
            }
        }

        private static int ReadByte(Stream stream)
        {
            int c = stream.ReadByte();
            if (c < 0)
            {
                throw new EndOfStreamException("Pixel map data ends early");
            }
            return c;
        }

        // A header field: skips white space and '#' comments, and reads up to the single white space
        // character that ends the field (after the last header field the binary samples begin).
        private static string ReadToken(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            int c = ReadByte(stream);
            while (char.IsWhiteSpace((char)c) || c == '#')
            {
                if (c == '#')
                {
                    while (c != '\n' && c != '\r')
                    {
                        c = ReadByte(stream);
                    }
                }
                c = ReadByte(stream);
            }
            while (!char.IsWhiteSpace((char)c))
            {
                sb.Append((char)c);
                c = stream.ReadByte();
                if (c < 0)
                {
                    break;
                }
            }
            return sb.ToString();
        }

        public void Dispose()
        {
            if (m_bitmap != null)
            {
                m_bitmap.Dispose();
                m_bitmap = null;
            }
        }
    }
}
