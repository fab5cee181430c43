/*
 * Builds rescaled copies of a bitmap. Every method ends in ResizeImage, which draws the source
 * with high-quality interpolation into a new 32-bit ARGB bitmap, so the caller receives a new
 * image and the source is left as it was.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DesktopDockUI.Helpers
{
    public class ImageResizing
    {

        public static Bitmap DuplicateImage(Bitmap Image)
        {
            return ResizeImage(Image, 1d);
        }

        public static Bitmap ResizeImage(Bitmap Image, double Factor) 
        {
            // Sizes are truncated, so 100x50 at factor 0.25 gives 25x12.
            int WidthNew = (int)(Image.Width * Factor);
            int HeightNew = (int)(Image.Height * Factor);

            Bitmap NewBitmap = new Bitmap(WidthNew, HeightNew, PixelFormat.Format32bppArgb);

            Graphics newGraphics = Graphics.FromImage(NewBitmap);
            newGraphics.InterpolationMode = InterpolationMode.High;
            newGraphics.DrawImage(Image,
                new Rectangle(0, 0, WidthNew, HeightNew),
                new Rectangle(0, 0, Image.Width, Image.Height),
                GraphicsUnit.Pixel);

            return NewBitmap;
        }



        /// <summary>
        /// Resizes an image to a specific longest side
        /// </summary>
        /// <param name="Image">Image to Resize</param>
        /// <param name="LongestSide">Size of Longest Side</param>
        /// <returns>Resized Image</returns>
        public static Bitmap ResizeImage_LongestEdge(Bitmap Image, int LongestSide)
        {
            Bitmap NewBitmap = Image;

           

            // Width is used only when it is strictly larger, so squares scale by height; 200x100
            // with LongestSide 50 gives factor 0.25 and a 50x25 result.
            if (Image.Width > Image.Height)
                NewBitmap = ResizeImage(NewBitmap, (double)LongestSide / (double)Image.Width);
            else
                NewBitmap = ResizeImage(NewBitmap, (double)LongestSide / (double)Image.Height);

            return NewBitmap;
        }

        public static Bitmap ResizeImage_Height(Bitmap Image, int HeightNew)
        {
            Bitmap NewBitmap = Image;

            // Width follows the same factor, so resizing 300x120 to height 60 gives 150x60.
            NewBitmap = ResizeImage(NewBitmap, (double)HeightNew / (double)Image.Height);

            return NewBitmap;
        }
    }
}
