using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DesktopDockUI.Helpers
{
    /// <summary>
    /// H can be 0-360
    /// S can be 0-255
    /// L can be 0-255
    /// </summary>
    public struct HslColor
    {
        /// <summary>
        /// Values are stored as given, without clamping.
        /// </summary>
        public HslColor(double H, double S, double L)
        {
            this.H = H;
            this.S = S;
            this.L = L;
        }

        public double H;
        public double S;
        public double L;

        /// <summary>
        /// These bounds are for callers; the conversions in this file neither read nor enforce
        /// them.
        /// </summary>
        public static int HMin = 0;
        public static int HMax = 360;
        public static int SMin = 0;
        public static int SMax = 255;
        public static int LMin = 0;
        public static int LMax = 240;


    }

    /// <summary>
    /// Every image method changes the Bitmap in place and returns the same instance.
    /// </summary>
    public static class HslFilter
    {
        /// <summary>
        /// Converts a Bitmap to all the same color with various levels of transparency
        /// </summary>
        /// <param name="Image">Image to Colorize</param>
        /// <param name="ColorizeColor">Color to use to Colorize</param>
        /// <returns>Colorized Image</returns>
        public static Bitmap Colorize(Bitmap Image, Color ColorizeColor)
        {
            // Zero-sized images are returned unchanged before LockBits is called.
            if ((Image.Width == 0) ||
                (Image.Height == 0))
                return Image;

            // With Format32bppArgb the bytes of each pixel lie in memory as B, G, R, A.
            BitmapData srcData = Image.LockBits(new Rectangle(0, 0, Image.Width, Image.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            if (srcData.Scan0 == IntPtr.Zero)
                return Image;

            // The loop walks all pixels as one continuous run, so rows must be packed with no gap
            // between them.
            if (srcData.Stride != Image.Width * 4)
                return Image;

            // Rotating by 0 with DoubleLum keeps the hue and maps lightness L to 127.5 + L / 2.
            // For example, pure red (255,0,0) has L 127.5 and becomes (255,127,127). That colour
            // then sits at the middle of the black-to-white gradient.
            ColorizeColor = RotateColor(ColorizeColor, 0, true);

            int pixelSize = 4;

            unsafe
            {
                byte* srcRow = (byte*)srcData.Scan0;

                int TotalPixels = ( Image.Height * Image.Width);

                for (int i = 0; i < TotalPixels; i++)
                {
                    // Code from Paint.NET
                    Color PixelColor = Color.FromArgb(255, srcRow[2], srcRow[1], srcRow[0]);
                    PixelColor = ColorizePixel(PixelColor, ColorizeColor);
                    srcRow[2] = PixelColor.R; srcRow[1] = PixelColor.G; srcRow[0] = PixelColor.B;


                    srcRow += pixelSize;
                }
            }

            Image.UnlockBits(srcData);

            return Image;
        }

        /// <summary>
        /// Converts a Bitmap to all the same color with various levels of transparency
        /// </summary>
        /// <param name="Image">Image to Colorize</param>
        /// <param name="ColorizeColor">Color to use to Colorize</param>
        /// <param name="PercentToColorize">Percent of the image to Colorize</param>
        /// <returns>Colorized Image</returns>
        public static Bitmap Colorize(Bitmap Image, Color ColorizeColor, double PercentToColorize)
        {
            if ((Image.Width == 0) ||
                (Image.Height == 0))
                return Image;

            BitmapData srcData = Image.LockBits(new Rectangle(0, 0, Image.Width, Image.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            if (srcData.Scan0 == IntPtr.Zero)
                return Image;

            if (srcData.Stride != Image.Width * 4)
                return Image;

            ColorizeColor = RotateColor(ColorizeColor, 0, true);

            // PercentToColorize is a fraction from 0 to 1. For example, 0.25 gives 63 and 191: a
            // channel of 200 with a tint of 100 becomes (100*63 + 200*191) / 255 = 174.
            int ColorizeAmount = (int)(255d * PercentToColorize);
            int NormalAmount = (int)(255d * (1d - PercentToColorize));

            int pixelSize = 4;

            unsafe
            {
                byte* srcRow = (byte*)srcData.Scan0;

                int TotalPixels = (Image.Height * Image.Width);

                for (int i = 0; i < TotalPixels; i++)
                {
                    // Code from Paint.NET
                    Color PixelColor = Color.FromArgb(255, srcRow[2], srcRow[1], srcRow[0]);
                    PixelColor = ColorizePixel(PixelColor, ColorizeColor);

                    // The two amounts add up to at most 255 because each is truncated, so the
                    // result always fits in a byte.
                    srcRow[2] = (byte) (((PixelColor.R * ColorizeAmount) +(srcRow[2] * NormalAmount)) / 255);
                    srcRow[1] = (byte)(((PixelColor.G * ColorizeAmount) + (srcRow[1] * NormalAmount)) / 255);
                    srcRow[0] = (byte)(((PixelColor.B * ColorizeAmount) + (srcRow[0] * NormalAmount)) / 255);


                    srcRow += pixelSize;
                }
            }

            Image.UnlockBits(srcData);

            return Image;
        }

        /// <summary>
        /// Prepares the tint the same way Colorize does, then maps a single colour.
        /// </summary>
        public static Color ColorizeSinglePixel(Color PixelColor, Color ColorizeColor)
        {
            ColorizeColor = RotateColor(ColorizeColor, 0, true);

            return ColorizePixel(PixelColor, ColorizeColor);
        }

        private static Color ColorizePixel(Color PixelColor, Color Colorize)
        {
            // Code from Paint.NET
            int AmountOfWhite = ColorToGray(PixelColor);
            Color NewPixelColor;
            NewPixelColor = GetColorFromGradient(AmountOfWhite, Colorize);
            // The original alpha is kept; only R, G and B come from the gradient.
            Color ReturnValue = Color.FromArgb(PixelColor.A, NewPixelColor.R, NewPixelColor.G, NewPixelColor.B);
            return ReturnValue;
        }

        /// <summary>
        /// Root mean square of the channels, in the range 0..255. For example, (255,0,0) gives
        /// sqrt(65025 / 3) = 147. A fully transparent pixel counts as black.
        /// </summary>
        private static int ColorToGray(Color color)
        {
            // Code from Paint.NET
            if (color.A == 0)
                return 0;
            else
            {
                int red = color.R;
                int green = color.G;
                int blue = color.B;

                // At most 3 * 65025 = 195075, which fits easily.
                long lumensity = red * red + green * green + blue * blue;
                int whiteness = (int)Math.Sqrt((double)((double)lumensity / 3));

                return whiteness;
            }
        }

        // Takes a value and gets a color from a gradient
        // same as Paint.NET
        private static Color GetColorFromGradient(int AmountOfWhite, Color ColorizeColor)
        {
            // Code from Paint.NET
            // This is a gradient with 3 steps, black -> Color -> White
            if (AmountOfWhite < 128)
            {
                // Below 128 the result scales from black up to the tint: input 0 gives black and
                // 64 gives half the tint.
                return Color.FromArgb(
                    ColorizeColor.R * AmountOfWhite / 128,
                    ColorizeColor.G * AmountOfWhite / 128,
                    ColorizeColor.B * AmountOfWhite / 128);
            }
            else
            {
                // From 128 upward the value is mirrored so the result moves from the tint toward
                // white. At 128 it is exactly the tint; at 255 it is (c + 255*127) / 128, almost
                // white. The inputs are at most 255, so every channel stays within 0..255.
                AmountOfWhite = 256 - AmountOfWhite;
                return Color.FromArgb(
                    (ColorizeColor.R * AmountOfWhite + 255 * (128 - AmountOfWhite)) / 128,
                    (ColorizeColor.G * AmountOfWhite + 255 * (128 - AmountOfWhite)) / 128,
                    (ColorizeColor.B * AmountOfWhite + 255 * (128 - AmountOfWhite)) / 128);

            }
        }

        /// <summary>
        /// Hue Shifts the colors of a Bitmap
        /// </summary>
        /// <param name="Image">Bitmap to Hue Shift</param>
        /// <param name="RotateAmount">Amount of Hue Shift (0-360)</param>
        /// <returns>Hue Shifted Image</returns>
        public static Bitmap HueShift(Bitmap Image, int RotateAmount)
        {
            // RotateAmount is added to the hue and wrapped by a single 360, so it should lie
            // between -360 and 360.
            if ((Image.Width == 0) ||
                (Image.Height == 0))
                return Image;

            BitmapData srcData = Image.LockBits(new Rectangle(0, 0, Image.Width, Image.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            if (srcData.Scan0 == IntPtr.Zero)
                return Image;

            if (srcData.Stride != Image.Width * 4)
                return Image;

            int pixelSize = 4;

            unsafe
            {
                byte* srcRow = (byte*)srcData.Scan0;

                int TotalPixels = (Image.Height * Image.Width);

                for (int i = 0; i < TotalPixels; i++)
                {
                    // Code from Paint.NET
                    Color PixelColor = Color.FromArgb(255, srcRow[2], srcRow[1], srcRow[0]);
                    PixelColor = RotateColor(PixelColor, RotateAmount);
                    srcRow[2] = PixelColor.R; srcRow[1] = PixelColor.G; srcRow[0] = PixelColor.B;


                    srcRow += pixelSize;
                }
            }

            Image.UnlockBits(srcData);

            return Image;
        }



        private static Color RotateColor(Color c, int Rotate)
        {
            return RotateColor(c, Rotate, false);
        }

        /// <summary>
        /// Converts to HSL, with S and L on a 0..255 scale and H in degrees, applies the change and
        /// converts back. The saturation and luminosity offsets are always zero here, so only the
        /// hue and DoubleLum have any effect.
        /// </summary>
        private static Color RotateColor(Color c, int Rotate, bool DoubleLum)
        {
            // Code from Paint.NET

            double hueAngle = (Rotate);
            double saturation = 0;
            double luminosity = 0;
            double saturationOffset = ((double)127 * (double)saturation) / (double)100;
            double luminosityOffset = ((double)127 * (double)luminosity) / (double)100;

            double red = (double)c.R;

            double green = (double)c.G;
            double blue = (double)c.B;

            double h;
            double s;
            double l;
            double t;

            double r_out;
            double g_out;
            double b_out;
            double p;


            // rgb2hsl conversion
            {
                // The basic idea here is to take three RGB values and move into into an
                // HSL color space. This involves first comparing the R, G and B values
                // and finding which one is greatest and which is smallest. These two
                // values (min, max) are then used to compute Lum in the range [0..255]
                // as (max + min) / 2.
                //
                // The Hue value is then computed as a Degrees on a color circle.  In this
                // color space, Red falls at 0 deg, Green at 120 deg and Blue at 240
                // degrees.
                //The value is interpolated between these three points based on
                //intensity.
                double min = red;
                // min ends up as the smallest channel.
                if (green < min)
                    min = green;
                if (blue < min)
                    min = blue;

                double max = (double)red;
                double range;

                double delta = 0.0;


                double baseHue;
                double maxPlusMin;

                baseHue = 0.0;
                delta = (double)(green - blue);

                // The comparisons are strict, so on a tie red wins over green and green wins over
                // blue.
                if (green > max)
                {
                    max = (double)green;
                    baseHue = 120.0;
                    delta = (double)(blue - red);
                }
                if (blue > max)
                {
                    max = (double)blue;
                    baseHue = 240.0;
                    delta = (double)(red - green);
                }
                // range is max - min and maxPlusMin is max + min. For pure red both are 255, so l =
                // 127.5, s = 255*255 / (510 - 255) = 255, and h = 0.
                range = (double)(max - min);
                maxPlusMin = (double)(max + min);

                l = (double)maxPlusMin * 0.5;
                if (range == 0.0)
                {
                    h = (double)0.0;
                    s = (double)0.0;
                }
                else
                {
                    if (l < 127.5)
                    {
                        // The divisor max + min is above 0 here, because range > 0 means max > 0.
                        s = (double)(((double)255.0 * range) / (maxPlusMin));
                    }
                    else
                    {
                        // 510 - (max + min) is above 0 here, because range > 0 means min < 255.
                        s = (double)(((double)255.0 * range) / ((double)510.0 - (maxPlusMin)));
                    }
                    // delta / range lies within -1..1, so h ends up within baseHue ± 60; negative
                    // values only come from red being the largest channel and are wrapped below.
                    h = baseHue + ((double)60.0 * delta) / (double)range;
                    if (h < 0)
                        h += 360;
                    if (h >= 360)
                        h -= 360;
                }
            }

            // hsl change
            {
                h += hueAngle;
                if (h >= 360)
                    h -= 360;
                if (h < 0)
                    h += 360;
                s += saturationOffset;
                if (s < 0)
                    s = 0;
                if (s > 255)
                    s = 255;
                l += luminosityOffset;

                if (DoubleLum)
                    l = 127.5d + (l / 255d) * 127.5d;               

                if (l < 0)
                    l = 0;
                if (l > 255)
                    l = 255;
            }

            // hsl2rgb conversion
            {
                if (s == 0)
                {
                    red = l;
                    green = l;
                    blue = l;
                }
                else
                {
                    if (l < 127.5)
                    {
                        // t and p are the top and bottom channel levels for this lightness and
                        // saturation. Red at l 191.25 gives t = 255 and p = 127.5.
                        t = 1.0 / 255.0 * (l) * ((double)255.0 + (s));
                    }
                    else
                    {
                        t = (l) + (s) - (1.0 / 255.0) * (s) * (l);
                    }
                    p = (double)2.0 * (l) - t;
                    double deltaT = (double)t - (double)p;
                    // The three channels read the same curve 120 degrees apart: red at h + 120,
                    // green at h and blue at h - 120. The curve rises from p to t over 0..60,
                    // stays at t up to 180, falls back over 180..240 and stays at p beyond that.
                    r_out = h + (double)120;
                    if (r_out >= 360)
                        r_out -= 360;
                    if (r_out < 60)
                        red = (double)(p + deltaT * r_out / 60.0);
                    else if (r_out < 180)
                        red = (double)(t);
                    else if (r_out < 240)
                        red = (double)(p + deltaT * ((double)4 - r_out / 60.0));
                    else
                        red = (double)(p);
                    g_out = h;
                    if (g_out < 60)
                        green = (double)(p + deltaT * g_out / 60.0);
                    else if (g_out < 180)
                        green = (double)(t);
                    else if (g_out < 240)
                        green = (double)(p + deltaT * ((double)4 - g_out / 60.0));
                    else
                        green = (double)(p);
                    b_out = h - 120;
                    if (b_out < 0)
                        b_out += 360;
                    if (b_out < 60)
                        blue = (double)(p + deltaT * b_out / 60.0);
                    else if (b_out < 180)
                        blue = (double)(t);
                    else if (b_out < 240)
                        blue = (double)(p + deltaT * ((double)4 - b_out / 60.0));
                    else
                        blue = (double)(p);
                }
            }

            // Channels are truncated, not rounded, so 127.5 becomes 127.
            return Color.FromArgb(c.A, (int)red, (int)green, (int)blue);
        }

        /// <summary>
        /// This is the same forward conversion as in RotateColor. H lies in [0, 360), and S and L
        /// are on a 0..255 scale. A grey colour gives H 0 and S 0.
        /// </summary>
        public static HslColor RGBtoHSL(Color c)
        {
            // Code from Paint.NET
            double saturation = 0;
            double luminosity = 0;
            double saturationOffset = ((double)127 * (double)saturation) / (double)100;
            double luminosityOffset = ((double)127 * (double)luminosity) / (double)100;

            double red = (double)c.R;
            double green = (double)c.G;
            double blue = (double)c.B;

            double hue;
            double s;
            double l;

            // rgb2hsl conversion
            {
                // The basic idea here is to take three RGB values and move into into an
                // HSL color space. This involves first comparing the R, G and B values
                // and finding which one is greatest and which is smallest. These two
                // values (min, max) are then used to compute Lum in the range [0..255]
                // as (max + min) / 2.
                //
                // The Hue value is then computed as a Degrees on a color circle.  In this
                // color space, Red falls at 0 deg, Green at 120 deg and Blue at 240
                // degrees.
                //The value is interpolated between these three points based on
                //intensity.
                double min;

                // Find the minimal value
                min = red;
                if (green < min)
                    min = green;
                if (blue < min)
                    min = blue;

                double Max = (double)red;
                double range;
                double DELTA = 0.0;
                double baseHue;
                double maxPlusMin;

                baseHue = 0.0;
                DELTA = (double)(green - blue);

                if (green > Max)
                {
                    Max = (double)green;
                    baseHue = 120.0;
                    DELTA = (double)(blue - red);
                }
                if (blue > Max)
                {
                    Max = (double)blue;
                    baseHue = 240.0;
                    DELTA = (double)(red - green);
                }
                range = (double)(Max - min);
                maxPlusMin = (double)(Max + min);

                l = (double)maxPlusMin * 0.5;
                if (range == 0.0)
                {
                    hue = (double)0.0;
                    s = (double)0.0;
                }
                else
                {
                    if (l < 127.5)
                    {
                        s = (double)(((double)255.0 * range) / (maxPlusMin));
                    }
                    else
                    {
                        s = (double)(((double)255.0 * range) / ((double)510.0 - (maxPlusMin)));
                    }
                    hue = baseHue + ((double)60.0 * DELTA) / (double)range;
                    if (hue < 0)
                        hue += 360;
                    if (hue >= 360)
                        hue -= 360;
                }
            }

            return new HslColor(hue, s,  l);
        }

        /// <summary>
        /// Convert Hue/Saturation/Lum to a Color
        /// </summary>
        /// <param name="H">Hue 0-360</param>
        /// <param name="S">Saturation 0-255</param>
        /// <param name="L">Lum 0-255</param>
        /// <returns>Color</returns>
        public static Color HSLtoRGB(double H, double S, double L)
        {

            // hsl change
            {
                double t;
                double red;
                double green;
                double blue;
                double p;


                // hsl2rgb conversion
                {
                    if (S == 0)
                    {
                        red = L;
                        green = L;
                        blue = L;
                    }
                    else
                    {
                        if (L < 127.5)
                        {
                            t = 1.0 / 255.0 * (L) * ((double)255.0 + (S));
                        }
                        else
                        {
                            t = (L) + (S) - (1.0 / 255.0) * (S) * (L);
                        }
                        p = (double)2.0 * (L) - t;
                        double deltaT = (double)t - (double)p;
                        // H is wrapped by a single 360, so it must lie in [0, 360).
                        double r_out = H + (double)120;
                        if (r_out >= 360)
                            r_out -= 360;
                        if (r_out < 60)
                            red = (double)(p + deltaT * r_out / 60.0);
                        else if (r_out < 180)
                            red = (double)(t);
                        else if (r_out < 240)
                            red = (double)(p + deltaT * ((double)4 - r_out / 60.0));
                        else
                            red = (double)(p);
                        double g_out = H;
                        if (g_out < 60)
                            green = (double)(p + deltaT * g_out / 60.0);
                        else if (g_out < 180)
                            green = (double)(t);
                        else if (g_out < 240)
                            green = (double)(p + deltaT * ((double)4 - g_out / 60.0));
                        else
                            green = (double)(p);
                        double b_out = H - 120;
                        if (b_out < 0)
                            b_out += 360;
                        if (b_out < 60)
                            blue = (double)(p + deltaT * b_out / 60.0);
                        else if (b_out < 180)
                            blue = (double)(t);
                        else if (b_out < 240)
                            blue = (double)(p + deltaT * ((double)4 - b_out / 60.0));
                        else
                            blue = (double)(p);
                    }
                }

                // Alpha is always 255. If S or L fall outside 0..255, a channel can fall outside
                // 0..255 as well, and Color.FromArgb then throws.
                return Color.FromArgb(255, (int)red, (int)green, (int)blue);
            }

        }




    }
}
