/*
 * Sends a bitmap over a network stream and rebuilds one from it. Write puts out the width, the
 * height and then each pixel's ARGB value as a 4-byte int, row by row from the top, and Read
 * expects exactly that sequence before it replaces Bitmap. Both report progress once per row
 * through RegisterProgress when it is set. The ints use BitConverter's byte order, so both ends
 * need the same endianness.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Sockets;

namespace ConnectionLibrary
{
    public class MarshalBitmap
    {
        public System.Drawing.Bitmap Bitmap { get; protected set; }
        /// <summary>
        /// Optional callback that receives a label and the zero-based index of the row just
        /// finished; when it is null, no progress is reported.
        /// </summary>
        public Action<string, int> RegisterProgress;

        /// <summary>
        /// The shorter constructors pass null for whatever they omit, so Bitmap must come from a
        /// constructor or from Read before Write is called.
        /// </summary>
        public MarshalBitmap()
            : this(null, null)
        {
        }
        public MarshalBitmap(System.Drawing.Bitmap bitmap)
            : this(bitmap, null)
        {
        }
        public MarshalBitmap(Action<string, int> registerProgress)
            : this(null, registerProgress)
        {
        }
        public MarshalBitmap(System.Drawing.Bitmap bitmap, Action<string, int> registerProgress)
        {
            Bitmap = bitmap;
            RegisterProgress = registerProgress;
        }

        /// <summary>
        /// A 2x1 bitmap goes out as 2, 1 and then two pixel values, which makes 16 bytes in all.
        /// </summary>
        public void Write(NetworkStream output)
        {
            WriteInt(output, Bitmap.Width);
            WriteInt(output, Bitmap.Height);

            for (int y = 0; y < Bitmap.Height; y++)
            {
                for (int x = 0; x < Bitmap.Width; x++)
                {
                    int c = Bitmap.GetPixel(x, y).ToArgb();
                    WriteInt(output, c);
                }

                if (RegisterProgress != null)
                {
                    RegisterProgress("Writing row ", y);
                }
            }
        }
        public void WriteInt(NetworkStream output, int dw)
        {
            byte[] bytes = BitConverter.GetBytes(dw);
            output.Write(bytes, 0, bytes.Length);
        }

        public void Read(NetworkStream input)
        {
            int width = ReadInt(input);
            int height = ReadInt(input);
            // Rejects empty sizes and sizes whose pixel count times four bytes would pass
            // int.MaxValue. For example, 30000x30000 is 900,000,000 pixels, above 536,870,911, so
            // it is refused before any pixel is read.
            if (width <= 0 || height <= 0 || (long)width * height > int.MaxValue / 4)
            {
                throw new ArgumentException(string.Format("Invalid bitmap size {0}x{1}", width, height));
            }

            // Every pixel is read before the bitmap is built, so Bitmap keeps its old value if the
            // stream ends partway through.
            List<int> pixels = new List<int>();
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    pixels.Add(ReadInt(input));
                }

                if (RegisterProgress != null)
                {
                    RegisterProgress("Reading row ", y);
                }
            }

            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height);
            int i = 0;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    System.Drawing.Color color = System.Drawing.Color.FromArgb(pixels[i++]);
                    bitmap.SetPixel(x, y, color);
                }
            }
            Bitmap = bitmap;
        }
        public int ReadInt(NetworkStream input)
        {
            byte[] bytes = new byte[4];

            ReadBytes(input, bytes);
            return BitConverter.ToInt32(bytes, 0);
        }
        /// <summary>
        /// Fills the whole array and calls Read again as often as needed, because one Read may
        /// return fewer bytes than were asked for.
        /// </summary>
        void ReadBytes(NetworkStream input, byte[] bytes)
        {
            // If the peer closes the stream, Read returns 0 and the bitmap cannot be completed.
            for (int n = 0, read; n < bytes.Length; n += read)
            {
                if ((read = input.Read(bytes, n, bytes.Length - n)) == 0)
                    throw new System.IO.EndOfStreamException("Connection closed while reading a bitmap");
            }
        }
    }
}
