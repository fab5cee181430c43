using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace DesktopDockUI.Helpers
{
    //
    //	Summary description for Bitmap32.
    //
    public class Bitmap32 : IDisposable
    {
        #region "------> Constructors <--------"
        /// <summary>
        /// Sizes below 1 are raised to 1 so CreateDIBSection never gets an empty bitmap. If the
        /// section cannot be created, Hbm stays zero and Bitmap stays null, and Width, Height and
        /// Size then report 0.
        /// </summary>
        public Bitmap32(int Width, int Height)
        {
            // keep the size at least 1x1
            if (Width < 1)
                Width = 1;
            if (Height < 1)
                Height = 1;

            // create DIB section
            _Hbm = CreateDIB32(Width, Height, out _Bits);
            if (_Hbm != IntPtr.Zero)
                _Bitmap = CreateBitmapFromBits(Width, Height, _Bits);
        }

        /// <summary>
        /// The format argument is ignored; the pixels are always 32-bit ARGB held in a DIB section.
        /// </summary>
        public Bitmap32(int Width, int Height, PixelFormat PixelFormatToIgnore)
            : this(Width, Height)
        {
        }
        #endregion

        #region "------> Properties R/W <--------"

        // fBitmap
        private Bitmap _Bitmap = null;
        public Bitmap Bitmap
        {
            get { return _Bitmap; }
            private set { _Bitmap = value; }
        }

        // hBitmap
        private IntPtr _Hbm = IntPtr.Zero;
        public IntPtr Hbm
        {
            get { return _Hbm; }
            private set { _Hbm = value; }
        }

        // Bits of the hsection
        private IntPtr _Bits = IntPtr.Zero;
        public IntPtr Bits
        {
            get { return _Bits; }
            private set { _Bits = value; }
        }

        #endregion

        #region "------> Win32 <--------"
        [StructLayout(LayoutKind.Sequential)]
        public class BITMAPINFO
        {
            public uint biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public uint biClrUsed;
            public uint biClrImportant;
            public int colors;
        }

        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern IntPtr CreateDIBSection(
            IntPtr hdc, BITMAPINFO pbmi, uint iUsage, out IntPtr ppvBits,
                IntPtr hSection, uint dwOffset);
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
        [DllImport("gdi32.dll", EntryPoint = "GdiAlphaBlend")]
        public static extern bool AlphaBlend(
            IntPtr hdcDest,		// handle to destination DC
            int nXOriginDest,	// x-coord of upper-left corner
            int nYOriginDest,	// y-coord of upper-left corner
            int nWidthDest,		// destination width
            int nHeightDest,	// destination height
            IntPtr hdcSrc,		// handle to source DC
            int nXOriginSrc,	// x-coord of upper-left corner
            int nYOriginSrc,	// y-coord of upper-left corner
            int nWidthSrc,		// source width
            int nHeightSrc,		// source height
            BLENDFUNCTION blendFunction // alpha-blending function
            );

        private const int AC_SRC_OVER = 0x00;
        private const int AC_SRC_ALPHA = 0x01;

        public struct BLENDFUNCTION
        {
            private byte BlendOp;
            private byte BlendFlags;
            private byte SourceConstantAlpha;
            private byte AlphaFormat;

            public BLENDFUNCTION(byte op, byte flags, byte alpha, byte format)
            {
                this.BlendOp = op;
                this.BlendFlags = flags;
                this.SourceConstantAlpha = alpha;
                this.AlphaFormat = format;
            }
        }

        #endregion

        #region "------> Public methods of the class / Windows API <--------"
        public static IntPtr CreateDIB32(int Width, int Height)
        {
            // create DIB section
            IntPtr Bits = IntPtr.Zero;
            return CreateDIB32(Width, Height, out Bits);
        }

        public static IntPtr CreateDIB32(int Width, int Height, out IntPtr Bits)
        {
            IntPtr ScreenDC = GetWindowDC(IntPtr.Zero);
            // A negative biHeight makes a top-down DIB, so the first row in memory is the top
            // row of the image. With 32 bits per pixel and no compression, every row is exactly
            // Width * 4 bytes with no padding.
            BITMAPINFO bi = new BITMAPINFO { biSize = 40, biWidth = Width, biHeight = -Height, biPlanes = 1, biBitCount = 32, biXPelsPerMeter = 0x2710, biYPelsPerMeter = 0x2710, biCompression = 0, biClrUsed = 0, biClrImportant = 0 };
            // Usage 0 is DIB_RGB_COLORS. Bits receives the pixel memory, which belongs to the
            // section and lives only until the HBITMAP is deleted.
            IntPtr hBitmap = CreateDIBSection(ScreenDC, bi, 0, out Bits, IntPtr.Zero, 0);
            int Error = Marshal.GetLastWin32Error();
            ReleaseDC(IntPtr.Zero, ScreenDC);
            return hBitmap;
        }

        public static Bitmap CreateBitmapFromBits(int Width, int Height, IntPtr Bits)
        {
            // Because the DIB is top-down, the Bitmap starts at the first row in memory with a
            // positive stride (a negative stride can't be drawn on under Mono's GDI+). The Bitmap
            // does not own this memory and must be disposed before the section is deleted.
            Bitmap bmp = new Bitmap(Width, Height, 4 * Width, PixelFormat.Format32bppArgb, Bits);
            return bmp;
        }

        // we need an HDC for the alpah dib section
        IntPtr MemDCLast = IntPtr.Zero;
        IntPtr MemDCOldBitmap = IntPtr.Zero;

        // this keeps track of how many times GetHdc has been called.
        int HDCUseCount = 0;

        /// <summary>
        /// Returns zero when there is no section. Otherwise it returns one memory DC with the
        /// section selected into it; the DC is created on first use and handed out again until
        /// ReleaseHdc.
        /// </summary>
        public IntPtr GetHdc()
        {
            if (_Hbm == IntPtr.Zero)
                return IntPtr.Zero;
            HDCUseCount++;

            // we already have an HDC...
            if (MemDCLast != IntPtr.Zero)
                return MemDCLast;

            IntPtr ScreenDC = GetDC(IntPtr.Zero);
            MemDCLast = CreateCompatibleDC(ScreenDC);
            // The previous bitmap is kept so it can be selected back before DeleteDC. GDI cannot
            // delete a bitmap while it is still selected into a DC.
            MemDCOldBitmap = SelectObject(MemDCLast, _Hbm);
            // The screen DC is only a template for CreateCompatibleDC, so it can be released at
            // once.
            ReleaseDC(IntPtr.Zero, ScreenDC);
            return MemDCLast;
        }

        public void ReleaseHdc()
        {
            HDCUseCount--;
            if (HDCUseCount < 0)
                HDCUseCount = 0;

            // release the DC we created
            if (MemDCLast != IntPtr.Zero)
            {
                SelectObject(MemDCLast, MemDCOldBitmap);
                DeleteDC(MemDCLast);

                // reset the pointers to NULL
                MemDCLast = IntPtr.Zero;
                MemDCOldBitmap = IntPtr.Zero;
            }
        }

        // multiple uses to GetScreenHDC also caused multiple kernel object allocations, so provide only one.
        System.IntPtr ScreenDCLast = IntPtr.Zero;
        int ScreenHDCUseCount = 0;
        /// <summary>
        /// Shares a single screen DC between callers instead of getting a new one on each call.
        /// </summary>
        public IntPtr GetScreenHdc()
        {
            // increment the usage count.
            ScreenHDCUseCount++;

            if (ScreenDCLast != IntPtr.Zero)
                return ScreenDCLast;

            ScreenDCLast = GetDC(IntPtr.Zero);
            return ScreenDCLast;
        }

        public void ReleaseScreenHdc()
        {
            ScreenHDCUseCount--;

            // keep the use count from being less than zero
            if (ScreenHDCUseCount < 0)
                ScreenHDCUseCount = 0;

            if (ScreenDCLast != IntPtr.Zero)
            {
                ReleaseDC(IntPtr.Zero, ScreenDCLast);
                ScreenDCLast = IntPtr.Zero;
            }
        }

        // Bitmap proporties
        public int Width
        {
            get
            {
                if (Bitmap == null)
                    return 0;
                return Bitmap.Width;
            }
        }

        public int Height
        {
            get
            {
                if (Bitmap == null)
                    return 0;
                return Bitmap.Height;
            }
        }

        public Size Size
        {
            get
            {
                if (Bitmap == null)
                    return default(Size);
                return Bitmap.Size;
            }
        }

        /// <summary>
        /// Returns the wrapped Bitmap itself, not a copy. It stays owned by this object and becomes
        /// unusable after Dispose.
        /// </summary>
        public static explicit operator Bitmap(Bitmap32 x)
        {
            return x._Bitmap;
        }

        public void BlendTo(IntPtr hdc, int x, int y, double alpha)
        {
            // Alpha from 0..1 is scaled to a byte and clamped. For example, 0.5 gives 127.5, which
            // Math.Round turns into 128.
            int Alpha = (int)Math.Round(255D * alpha);
            // AC_SRC_ALPHA makes AlphaBlend use each pixel's own alpha as well, so the bitmap is
            // expected to hold premultiplied colours. The DC from GetHdc is left open and reused
            // on the next call.
            AlphaBlend(hdc, x, y, Width, Height, GetHdc(), 0, 0, Width, Height, new BLENDFUNCTION(AC_SRC_OVER, 0, (byte)Math.Max(0, Math.Min(Alpha, 255)), AC_SRC_ALPHA));
        }

        // Blends the displayed bitmap to the device context provided (hdc)
        public void BlendTo(IntPtr hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, int Alpha)
        {
            AlphaBlend(hdc, x, y, cx, cy, GetHdc(), xSrc, ySrc, cxSrc, cySrc, new BLENDFUNCTION(AC_SRC_OVER, 0, (byte)Math.Max(0, Math.Min(Alpha, 255)), AC_SRC_ALPHA));
        }

        public void BlendTo(IntPtr hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, double alpha)
        {
            int Alpha = (int)Math.Round(255D * alpha);
            AlphaBlend(hdc, x, y, cx, cy, GetHdc(), xSrc, ySrc, cxSrc, cySrc, new BLENDFUNCTION(AC_SRC_OVER, 0, (byte)Math.Max(0, Math.Min(Alpha, 255)), AC_SRC_ALPHA));
        }

        // required because we are streched from IDisposable
        public void Dispose()
        {
            // force a true release of HDC
            HDCUseCount = 0;
            ReleaseHdc();
            ScreenHDCUseCount = 0;
            ReleaseScreenHdc();
            // The Bitmap wraps the section's memory, so it is disposed before DeleteObject frees
            // that memory. ReleaseHdc above has already selected the section out of the memory DC.
            if (_Bitmap != null)
                _Bitmap.Dispose();
            _Bitmap = null;

            // destroy the DIB section
            if (_Hbm != IntPtr.Zero)
                DeleteObject(_Hbm);
            // The handles are zeroed so that a second Dispose, for example from the finalizer,
            // does nothing.
            _Hbm = IntPtr.Zero;
            _Bits = IntPtr.Zero;
        }

        /// <summary>
        /// There is no SuppressFinalize, so this also runs after an explicit Dispose; the zeroed
        /// fields make that run a no-op.
        /// </summary>
        ~Bitmap32()
        {
            this.Dispose();
        }
        #endregion
    }
}
