/*
 * Holds a hue, saturation and brightness colour with all three components on a 0..255 scale, and
 * converts it to and from System.Drawing.Color. FromColor takes brightness as the largest RGB
 * channel, saturation as (max - min) / max scaled to 255, and hue in degrees rescaled to 0..255.
 * FromHSB reverses this by rebuilding the channels from brightness, chroma and one of six
 * 60-degree hue sectors. The Color property and the Color constructor both go through these two
 * static methods.
 */
using System;
using System.Drawing;

namespace DesktopDockUI.Helpers
{
    public struct HSBColor
    {
        /// <summary>
        /// Hue, saturation and brightness, each kept in 0..255; a stored hue of 255 stands for 360
        /// degrees.
        /// </summary>
        float h;
        float s;
        float b;

        /// <summary>
        /// Initialize Struct
        /// </summary>
        /// <param name="h">Hue, 0-255</param>
        /// <param name="s">Saturation, 0-255</param>
        /// <param name="b">Brightness,0-255</param>
        public HSBColor(float h, float s, float b)
        {
            // Out-of-range input is clamped rather than rejected, so -10 becomes 0 and 300 becomes
            // 255.
            this.h = Math.Min(Math.Max(h, 0), 255);
            this.s = Math.Min(Math.Max(s, 0), 255);
            this.b = Math.Min(Math.Max(b, 0), 255);
        }

        public HSBColor(Color color)
        {
            // Fields are copied one by one because a struct constructor has to assign every field
            // before it returns.
            HSBColor temp = FromColor(color);
            h = temp.h;
            s = temp.s;
            b = temp.b;
        }

        public float H
        {
            get { return h; }
        }

        public float S
        {
            get { return s; }
        }

        public float B
        {
            get { return b; }
        }

        public Color Color
        {
            get
            {
                return FromHSB(this);
            }
        }

        /// <summary>
        /// Converts to a Color
        /// </summary>
        /// <param name="hsbColor"></param>
        /// <returns></returns>
        public static Color FromHSB(HSBColor hsbColor)
        {
            float r = hsbColor.b;
            float g = hsbColor.b;
            float bb = hsbColor.b;
            // With zero saturation all three channels equal the brightness, which gives a grey.
            if (hsbColor.s != 0f)
            {
                float max = hsbColor.b;
                // chroma is max - min and min is the smallest channel. For example, b 200 and s
                // 255 give chroma 200 and min 0.
                float chroma = hsbColor.b * hsbColor.s / 255f;
                float min = hsbColor.b - chroma;
                // Rescales hue to degrees; for example, a stored 85 becomes 120, which lands in
                // the green sector below.
                float hue = hsbColor.h * 360f / 255f;
                if ((double)hue < 60.0)
                {
                    r = max;
                    g = hue * chroma / 60f + min;
                    bb = min;
                }
                else if ((double)hue < 120.0)
                {
                    r = -(hue - 120f) * chroma / 60f + min;
                    g = max;
                    bb = min;
                }
                else if ((double)hue < 180.0)
                {
                    r = min;
                    g = max;
                    bb = (hue - 120f) * chroma / 60f + min;
                }
                else if ((double)hue < 240.0)
                {
                    r = min;
                    g = -(hue - 240f) * chroma / 60f + min;
                    bb = max;
                }
                else if ((double)hue < 300.0)
                {
                    r = (hue - 240f) * chroma / 60f + min;
                    g = min;
                    bb = max;
                }
                else if ((double)hue <= 360.0)
                {
                    r = max;
                    g = min;
                    bb = -(hue - 360f) * chroma / 60f + min;
                }
                else
                {
                    r = 0f;
                    g = 0f;
                    bb = 0f;
                }
            }
            // Each channel is clamped to 0..255 and rounded before an opaque Color is built.
            return Color.FromArgb(
                (int)Math.Round(Math.Min(Math.Max(r, 0.0f), 255.0f)),
                (int)Math.Round(Math.Min(Math.Max(g, 0.0f), 255.0f)),
                (int)Math.Round(Math.Min(Math.Max(bb, 0.0f), 255.0f)));
        }

        /// <summary>
        /// Converts from a Color to an HSBColor
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static HSBColor FromColor(Color color)
        {
            // Only the zero starting value passes through the clamping constructor; the fields
            // below are assigned directly.
            HSBColor result = new HSBColor(0f, 0f, 0f);

            float r = (float) color.R;
            float g = (float)color.G;
            float b = (float)color.B;

            float max = Math.Max(r, Math.Max(g, b));

            // Black returns hue, saturation and brightness all zero, and this check also keeps a
            // zero max out of the saturation divisor.
            if (max <= 0)
            {
                return result;
            }

            float min = Math.Min(r, Math.Min(g, b));
            float dif = max - min;

            // Pure red (255,0,0) reaches the last branch and gets hue 0, while pure blue gets 240
            // from the b == max branch.
            if (max > min)
            {
                if (g == max)
                {
                    result.h = (b - r) / dif * 60f + 120f;
                }
                else if (b == max)
                {
                    result.h = (r - g) / dif * 60f + 240f;
                }
                else if (b > g)
                {
                    result.h = (g - b) / dif * 60f + 360f;
                }
                else
                {
                    result.h = (g - b) / dif * 60f;
                }
                if (result.h < 0)
                {
                    result.h = result.h + 360f;
                }
            }
            else
            {
                result.h = 0;
            }

            // Converts degrees to the 0..255 scale, so 240 becomes 170.
            result.h *= 1 / 360f * 255;
            // For greys dif is 0, so saturation is 0 and FromHSB returns all channels equal to the
            // brightness.
            result.s = (dif / max) * 255f;
            result.b = max;

            return result;
        }

        static public int HMin = 0;
        static public int HMax = 255;
        static public int SMin = 2;
        static public int SMax = 254;
        static public int BMin = 1;
        static public int BMax = 254;
    }
}
