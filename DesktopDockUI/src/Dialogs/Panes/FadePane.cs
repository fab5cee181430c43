using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DesktopDockUI.Dialogs.Panes
{
    public static class FadePane
    {
        /// <summary>
        /// Makes every pixel fully opaque, so a capture whose alpha bytes were left at 0 does not
        /// save as a transparent PNG.
        /// </summary>
        public static void ResetAlphaChannel(Bitmap Image)
        {
            Rectangle Area = new Rectangle(0, 0, Image.Width, Image.Height);
            BitmapData Data = Image.LockBits(Area, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] Bits = new byte[Data.Stride * Data.Height];
            Marshal.Copy(Data.Scan0, Bits, 0, Bits.Length);
            for (int y = 0; y < Data.Height; y++)
                for (int x = 0; x < Data.Width; x++)
                    Bits[y * Data.Stride + x * 4 + 3] = 255;
            Marshal.Copy(Bits, 0, Data.Scan0, Bits.Length);
            Image.UnlockBits(Data);
        }
    }
}
