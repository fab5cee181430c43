/*
 * Keeps a borderless window whose whole look comes from an off-screen 32-bit bitmap pushed to the
 * screen with UpdateLayeredWindow. Callers record position and size with MoveOnNextRedraw and
 * ResizeOnNextRedraw, and subscribe to Paint. Redraw then has the handlers draw into
 * BackgroundImage and sends it to the window with per-pixel alpha plus a constant opacity. MoveNow
 * moves the window at once without sending the image again. DrawLock and IsDisposed keep a redraw
 * from running against a bitmap that Dispose has released.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DesktopDockUI.Helpers
{
    /// <summary>
    /// Form medium. Formularios en transparencia definitiva.
    /// </summary>
    public class LayeredForm : IDisposable
    {
        /// <summary>
        /// Native blend settings for UpdateLayeredWindow, packed byte by byte to match the Win32
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// Full update: sends position, size, source DC and blend together. The result is not
        /// checked by callers here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow", ExactSpelling = true, SetLastError = true)]
        private static extern int Win32UpdateLayeredWindow(
            IntPtr hwnd,
            IntPtr hdcDst,
            ref Win32.Point pptDst,
            ref Win32.Size psize,
            IntPtr hdcSrc,
            ref Win32.Point pprSrc,
            Int32 crKey,
            ref BLENDFUNCTION pblend,
            int dwFlags);

        /// <summary>
        /// Same native entry point with pointer parameters, so size, source and blend can be passed
        /// as null and only the position changes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow", ExactSpelling = true, SetLastError = true)]
        private static extern int Win32UpdateLayeredWindow_ForMove(
            IntPtr hwnd,
            IntPtr hdcDst,
            ref Win32.Point pptDst,
            IntPtr psize,
            IntPtr hdcSrc,
            IntPtr pprSrc,
            Int32 crKey,
            IntPtr pblend,
            int dwFlags);

        /// <summary>
        /// dwFlags values for UpdateLayeredWindow. Redraw uses only ULW_ALPHA.
        /// </summary>
        private const Int32 ULW_COLORKEY = 0x00000001;
        private const Int32 ULW_ALPHA = 0x00000002;
        private const Int32 ULW_OPAQUE = 0x00000004;

        private const byte AC_SRC_OVER = 0x00;
        private const byte AC_SRC_ALPHA = 0x01;

        /// <summary>
        /// Form derivado con propiedades alteradas para parpadeo nulo.
        /// </summary>
        private class AlphaForm : Form
        {
            /// <summary>
            /// Propiedades de información del formulario
            /// </summary>
            protected override CreateParams CreateParams
            {
                get
                {
                    // Adds extended styles to the window before its handle is created. The
                    // 0x00080000 bit makes it a layered window, which UpdateLayeredWindow needs.
                    CreateParams Params = base.CreateParams;
                    Params.ExStyle |= 0x00080000; // useexlayout
                    Params.ExStyle |= 0x00000080;
                    Params.ExStyle |= 0x00000020;
                    return Params;
                }
            }
        }

        /// <summary>
        /// Formulario medium
        /// </summary>
        public Form BaseForm;

        /// <summary>
        /// Eventos de pintura
        /// </summary>
        private PaintEventHandler PaintEvent;

        /// <summary>
        /// Imagen de fondo
        /// </summary>
        public Bitmap32 BackgroundImage;

        /// <summary>
        /// IsDrawing lets a Redraw that starts during another Redraw return at once. IsDisposed
        /// stops drawing after Dispose.
        /// </summary>
        private bool IsDrawing = false;
        private bool IsDisposed = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public LayeredForm()
        {
            // Uses the layered subclass, so BaseForm.Handle can be passed to UpdateLayeredWindow.
            BaseForm = new AlphaForm();
            BaseForm.ShowInTaskbar = false;
        }

        public void SetVisible(bool Visible)
        {
            BaseForm.Visible = Visible;
        }

        public void Close()
        {
            // Closes the window first, then releases the bitmap through Dispose.
            BaseForm.Close();
            Dispose();
        }

        /// <summary>
        /// Screen position and size sent on the next full update. Both start at zero until set.
        /// </summary>
        private Win32.Point Location = default(Win32.Point);

        private Win32.Size Size = default(Win32.Size);

        public void MoveNow(int x, int y)
        {
            this.Location.x = x;
            this.Location.y = y;

            // With size, source and blend passed as null, the window moves and keeps the image it
            // already shows.
            Win32UpdateLayeredWindow_ForMove(
                BaseForm.Handle,
                IntPtr.Zero,
                ref Location,
                IntPtr.Zero,
                IntPtr.Zero,
                IntPtr.Zero,
                0,
                IntPtr.Zero,
                0);
        }

        public void MoveOnNextRedraw(int x, int y)
        {
            // Only records the position. The window moves when Redraw next calls
            // UpdateLayeredWindow.
            this.Location.x = x;
            this.Location.y = y;
        }

        public void ResizeOnNextRedraw(int cx, int cy)
        {
            this.Size.cx = cx;
            this.Size.cy = cy;

            // Also resizes the form. The bitmap is rebuilt at the new size on the next Redraw.
            this.BaseForm.Width = cx;
            this.BaseForm.Height = cy;
        }

        private double Opacity = 1.0;

        public void SetOpacity(double OpacityNew)
        {
            // Returns when the value is unchanged, so setting the same opacity again does no
            // redraw.
            if (this.Opacity == OpacityNew)
                return;

            this.Opacity = OpacityNew;
            // Passes true, so the current image is reused and Paint handlers do not run, unless
            // the size changed and the bitmap must be rebuilt.
            this.Redraw(true);
        }

        public event PaintEventHandler Paint
        {
            add
            {
                // Add and remove lock the instance, so subscriptions from different threads do not
                // overwrite each other.
                lock (this)
                {
                    this.PaintEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.PaintEvent -= value;
                }
            }
        }

        /// <summary>
        /// Refresca el formulario.
        /// </summary>
        public void Redraw()
        {
            // A public redraw always runs the Paint handlers.
            Redraw(false);
        }

        private object DrawLock = new object();

        /// <summary>
        /// Refresca el formulario.
        /// </summary>
        private void Redraw(bool SkipRedrawIfExistingImage)
        {
            if (IsDrawing)
                return;

            lock (DrawLock)
            {
                // Checked inside the lock, so a redraw that was waiting while Dispose ran does not
                // use the released bitmap.
                if (IsDisposed)
                    return;

                if (BaseForm.IsDisposed)
                    return;

                this.IsDrawing = true;
                // Si no existe la imagen de fondo, o no tiene el tamaño correcto, la creamos.
                if (BackgroundImage == null || !(BackgroundImage.Size.Width == Size.cx) || !(BackgroundImage.Size.Height == Size.cy))
                {
                    if (BackgroundImage != null)
                        BackgroundImage.Dispose();

                    // A new bitmap has no content, so the skip flag is cleared and the handlers
                    // must paint it.
                    BackgroundImage = new Bitmap32(Size.cx, Size.cy);
                    SkipRedrawIfExistingImage = false;
                }

                // Si no existe la imagen de fondo, no la pintamos.
                if (BackgroundImage == null || BackgroundImage.Bitmap == null)
                {
                    this.IsDrawing = false;
                    return;
                }

                // Actualizar la imagen
                if (!SkipRedrawIfExistingImage)
                {
                    // Handlers draw into the bitmap with a clip rectangle covering the full size.
                    // With no subscribers, the bitmap is sent as it is.
                    using (Graphics Draw = Graphics.FromImage(BackgroundImage.Bitmap))
                    {
                        if (this.PaintEvent != null)
                            this.PaintEvent(this, new PaintEventArgs(Draw, new Rectangle(0, 0, Size.cx, Size.cy)));
                    }
                }

                // Checked again because a Paint handler may have closed or disposed the form.
                if (IsDisposed || BaseForm.IsDisposed)
                    return;

                IntPtr ScreenDC = Win32.GetDC(BaseForm.Handle);
                Win32.Point Origin = new Win32.Point(0, 0);
                BLENDFUNCTION Blend = new BLENDFUNCTION();
                Blend.BlendOp = AC_SRC_OVER;
                Blend.BlendFlags = 0;
                // Opacity is scaled to a byte. For example, 0.5 gives 127.5, which the cast
                // truncates to 127, and 1.0 gives 255.
                Blend.SourceConstantAlpha = (byte)(255.0 * this.Opacity);
                Blend.AlphaFormat = AC_SRC_ALPHA;

                // Copies the bitmap from its origin to Location at Size, mixing its per-pixel
                // alpha with the constant alpha.
                Win32UpdateLayeredWindow(BaseForm.Handle, ScreenDC, ref Location, ref Size, BackgroundImage.GetHdc(), ref Origin, 0, ref Blend, ULW_ALPHA);

                Win32.ReleaseDC(BaseForm.Handle, ScreenDC);

                IsDrawing = false;

            }
        }


        public void Dispose()
        {
            // Set before taking the lock, so a Redraw that is waiting sees it and returns.
            IsDisposed = true;

            lock (DrawLock)
            {
                if (this.BackgroundImage != null)
                    this.BackgroundImage.Dispose();

                this.BackgroundImage = null;
            }

        }

    }

}
