/*
 * Bitmap helpers for GDI+ drawing: proportional resampling, DPI scaling and an alpha-only colour
 * matrix. Every resize path ends in ResizeImage, which draws the source into a new 32-bit ARGB
 * bitmap with high-quality interpolation. ScaleDPIImage, ResizeImage_LongestEdge and
 * ResizeImage_Height only work out the factor, and ScaleDPIImage can return its input unchanged.
 * GetAlphaMatrix builds an ImageAttributes for the Graphics.DrawImage overloads that accept one,
 * fading an image by a uniform amount.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace DesktopDockUI
{
    public class GraphicsUtils
    {
        #region Image Resizing / Resampling

        public class ImageResizing
        {
            /// <summary>
            /// Return an OK duplicate of the image.
            /// </summary>
            /// <param name="Image"></param>
            /// <returns></returns>
            public static Bitmap DuplicateImage(Bitmap Image)
            {
                // A factor of 1.0 gives a new bitmap of the same size, so the copy is 32bpp ARGB
                // whatever the source format.
                return ResizeImage(Image, 1.0F);
            }

            /// <summary>
            /// Return some resized version of a bitmap with the given factor as a distortion.
            /// </summary>
            /// <param name="Image"></param>
            /// <param name="Factor"></param>
            /// <returns></returns>
            public static Bitmap ResizeImage(Bitmap Image, double Factor)
            {
                if (Image == null)
                    return null;

                // get new size...
                int newWidth = (int)((Image.Width) * Factor);
                int newHeight = (int)((Image.Height) * Factor);

                Bitmap bmp = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(bmp);
                g.InterpolationMode = InterpolationMode.High;
                // The whole source rectangle is mapped onto the whole target, so both axes scale
                // by the same factor.
                g.DrawImage(Image, new Rectangle(0, 0, newWidth, newHeight),
                  new Rectangle(0, 0, Image.Width, Image.Height), GraphicsUnit.Pixel);
                return bmp;
            }

            /// <summary>
            /// Returns the input unchanged when either scale is below 1.0 or when their ratio is
            /// exactly 1.0; otherwise it returns a new bitmap.
            /// </summary>
            public static Bitmap ScaleDPIImage(Bitmap Image, double ImageDPIScale, bool DoubleRender)
            {
                double UIScale = Program.UIScale;
                if (Image == null || ImageDPIScale < 1.0 || UIScale < 1.0f)
                    return Image;

                // Example: a UI scale of 1.5 and an image authored for 2.0 give 0.75, so a
                // 64-pixel image becomes 48 pixels.
                double Factor = (UIScale) / ImageDPIScale;

                if (Factor == 1.0)
                    return Image;

                Bitmap TempImage = ResizeImage(Image, Factor);

                Bitmap BackImage = TempImage;

                // DoubleRender draws the resized image four times onto a fresh transparent bitmap.
                // Repeated source-over drawing builds up partly transparent pixels, making soft
                // edges more opaque, while fully opaque pixels stay the same.
                if (DoubleRender)
                {
                    BackImage = new Bitmap(TempImage.Width, TempImage.Height, PixelFormat.Format32bppArgb);
                    Graphics g = Graphics.FromImage(BackImage);
                    g.DrawImage(TempImage, new Rectangle(0, 0, TempImage.Width, TempImage.Height),
                        new Rectangle(0, 0, TempImage.Width, TempImage.Height), GraphicsUnit.Pixel);
                    g.DrawImage(TempImage, new Rectangle(0, 0, TempImage.Width, TempImage.Height),
                        new Rectangle(0, 0, TempImage.Width, TempImage.Height), GraphicsUnit.Pixel);
                    g.DrawImage(TempImage, new Rectangle(0, 0, TempImage.Width, TempImage.Height),
                        new Rectangle(0, 0, TempImage.Width, TempImage.Height), GraphicsUnit.Pixel);
                    g.DrawImage(TempImage, new Rectangle(0, 0, TempImage.Width, TempImage.Height),
                        new Rectangle(0, 0, TempImage.Width, TempImage.Height), GraphicsUnit.Pixel);
                }

                return BackImage;
            }

            public static Bitmap ResizeImage_LongestEdge(Bitmap Image, int LongestSide)
            {
                if (Image == null)
                    return null;

                Bitmap ImageBmp = Image;

                // figure out which side is biggest
                if (Image.Width > Image.Height)
                    ImageBmp = ResizeImage(ImageBmp, ((double)LongestSide / (double)(Image.Width)));
                else
                    ImageBmp = ResizeImage(ImageBmp, ((double)LongestSide / (double)(Image.Height)));

                return ImageBmp;
            }

            public static Bitmap ResizeImage_Height(Bitmap Image, int HeightNew)
            {
                if (Image == null) 
                    return null;

                Bitmap ImageBmp = Image;

                // Width scales by the same factor, keeping the aspect ratio; for example, 300 x
                // 200 resized to height 100 gives 150 x 100.
                ImageBmp = ResizeImage(ImageBmp, ((double)HeightNew / (double)(Image.Height)));

                return ImageBmp;
            }

        } // end class

        #endregion

        /// <summary>
        /// Create an ImageAttributes that has its given alpha (1.0 max, 0 min).
        /// </summary>
        /// <param name="alpha"></param>
        /// <returns></returns>
        public static ImageAttributes GetAlphaMatrix(double alpha)
        {
            // Alpha arrives as 0 to 1 and is converted to 0 to 255 so the snapping below works on
            // byte steps. For example, 0.005 (about 1.3) becomes fully transparent and 0.995
            // (about 253.7) fully opaque.
            alpha = 255.0 * alpha;

            if (alpha <= 2.0)
                alpha = 0.0;

            if (alpha >= 253.0)
                alpha = 255.0;

            ImageAttributes ia = new ImageAttributes();
            // The matrix is the identity except for the alpha-scale cell, so colours are untouched
            // and each pixel's alpha is multiplied by the factor. ColorAdjustType.Bitmap limits
            // the effect to bitmap drawing.
            ColorMatrix cm = new ColorMatrix(
                new float[][]
		                        {
			                        new float[] { 1, 0, 0, 0,  0},
			                        new float[] { 0, 1, 0, 0,  0},
			                        new float[] { 0, 0, 1, 0,  0},
			                        new float[] { 0, 0, 0, (float)alpha/255.0f,  0},
			                        new float[] { 0, 0, 0, 0,  1}
		                        });

            ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            return ia;
        }
    }
}
