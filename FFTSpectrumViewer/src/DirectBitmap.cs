using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// A bitmap over a pinned pixel array. SetPixel and GetPixel work on the array, so tasks may
    /// set different pixels at the same time, and Graphics drawing on Bitmap hits the same pixels.
    /// </summary>
    public class DirectBitmap : IDisposable
    {
        private int[] _bits;
        private GCHandle _bits_handle;

        public Bitmap Bitmap { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }

        public DirectBitmap(int width, int height)
        {
            Width = width;
            Height = height;
            _bits = new int[width * height];
            _bits_handle = GCHandle.Alloc(_bits, GCHandleType.Pinned);
            Bitmap = new Bitmap(width, height, width * 4, PixelFormat.Format32bppPArgb, _bits_handle.AddrOfPinnedObject());
        }

        public void SetPixel(int x, int y, Color c)
        {
            _bits[x + y * Width] = c.ToArgb();
        }

        public Color GetPixel(int x, int y)
        {
            return Color.FromArgb(_bits[x + y * Width]);
        }

        public void Dispose()
        {
            Bitmap.Dispose();
            _bits_handle.Free();
        }
    }
}
