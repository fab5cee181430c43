using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DesktopDockUI.Helpers
{
    /// <summary>
    /// Layered form
    /// </summary>
    public class LayeredForm : IDisposable
    {
        /******************************************************************************
         Wraps a regular Form with member properties of whether to use alpha on the
         form and bitmap to paint on form with.
         *******************************************************************************/

        /// <summary>
        /// Constant value for UpdateLayeredWindow() Win32 API call
        /// use color key as Alpha.
        /// </summary>
        const int ULW_COLORKEY = 0x00000001;

        /// <summary>
        /// Constant value for UpdateLayeredWindow() Win32 API call
        /// use Alpha for the entire source image.
        /// </summary>
        const int ULW_ALPHA = 0x00000002;

        /// <summary>
        /// Constant value for UpdateLayeredWindow() Win32 API call
        /// ignore Alpha.
        /// </summary>
        const int ULW_OPAQUE = 0x00000004;

        const byte AC_SRC_OVER = 0x00;
        const byte AC_SRC_ALPHA = 0x01;

        /// <summary>
        /// Parent form
        /// </summary>
        public Form BaseForm;



        /// <summary>
        /// Get/set back ground image
        /// </summary>
        public Bitmap32 BackgroundImage;

        /// <summary>
        /// Win32 API UpdateLayeredWindow() function.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow", ExactSpelling = true, SetLastError = true)]
        private static extern int Win32UpdateLayeredWindow(
            IntPtr hwnd, // handle to layered window
            IntPtr hdcDst, // handle to screen DC
            ref Win32.Point pptDst, // new screen position
            ref Win32.Size psize, // new size of the layered window
            IntPtr hdcSrc, // handle to surface DC
            ref Win32.Point pprSrc, // layer position
            Int32 crKey, // color key
            ref BLENDFUNCTION pblend, // blend function
            Int32 dwFlags      // options
            );

        /// <summary>
        /// Same native entry point, declared with pointer parameters so null can be passed. With a
        /// null size, source and blend, the window only moves and keeps its current content.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow", ExactSpelling = true, SetLastError = true)]
        private static extern int Win32UpdateLayeredWindow_ForMove(
            IntPtr hwnd, // handle to layered window
            IntPtr hdcDst, // handle to screen DC
            ref Win32.Point pptDst, // new screen position
            IntPtr psize, // new size of the layered window
            IntPtr hdcSrc, // handle to surface DC
            IntPtr pprSrc, // layer position
            Int32 crKey, // color key
            IntPtr pblend, // blend function
            Int32 dwFlags      // options
            );

        /// <summary>
        /// Menber struct for BLENDFUNCTION
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /* Need to keep these here for redrawing in UpdateLayeredWindow */
        private Win32.Point Location = new Win32.Point(0, 0);

        private Win32.Size Size = new Win32.Size(0, 0);

        double Opacity = 1d;

        /// <summary>
        /// Launch layered form
        /// </summary>
        public LayeredForm()
        {
            // AlphaForm adds the layered style at handle creation, which UpdateLayeredWindow
            // needs.
            BaseForm = new AlphaForm();


            // Generic properties
            BaseForm.ShowInTaskbar = false;

        }

        public void SetVisible(bool Visible)
        {
            BaseForm.Visible = Visible;
        }

        /// <summary>
        /// The bitmap is freed after the form closes, so no more redraws can reach the window.
        /// </summary>
        public void Close()
        {
            BaseForm.Close();
            Dispose();
        }


        /// <summary>
        /// Moves the window at once without repainting. Location is also stored so the next Redraw
        /// does not move it back.
        /// </summary>
        public void MoveNow(int x, int y)
        {
            
            Location.x = x;
            Location.y = y;

            Win32UpdateLayeredWindow_ForMove(
                BaseForm.Handle, // handle to layered window
                IntPtr.Zero, // handle to screen DC
                ref Location, // new screen position
                IntPtr.Zero, // new size of the layered window
                IntPtr.Zero, // handle to surface DC
                IntPtr.Zero, // layer position
                0, // color key
                IntPtr.Zero, // blend function
                0      // options
                );
        }

        public void MoveOnNextRedraw(int x, int y)
        {
            Location.x = x;
            Location.y = y;
            
        }

        /// <summary>
        /// The Form size is updated as well, while UpdateLayeredWindow uses Size on the next
        /// Redraw.
        /// </summary>
        public void ResizeOnNextRedraw(int cx, int cy)
        {
            Size.cx = cx;
            Size.cy = cy;

            BaseForm.Width = cx;
            BaseForm.Height = cy;
        }

        private object DrawLock = new object();
        private bool IsDrawing = false;


        /// <summary>
        /// An unchanged value returns early. A change redraws with the existing bitmap content, so
        /// Paint is raised only if the size has changed.
        /// </summary>
        public void SetOpacity(double OpacityNew)
        {
            if (Opacity == OpacityNew)
                return;

            Opacity = OpacityNew;

            Redraw(true);

        
        }


        /// <summary>
        /// Redraw event
        /// </summary>
        public event PaintEventHandler Paint;

        public void Redraw()
        {
            Redraw(false);
        }


        private bool IsDisposed = false;

        private void Redraw(bool SkipRedrawIfExistingImage)
        {
            // The lock is re-entrant on the same thread, so this flag is what stops a Redraw
            // called from inside a Paint handler from drawing again.
            if (IsDrawing)
                return;


            lock (DrawLock)
            {
                if (IsDisposed)
                    return;

                if (BaseForm.IsDisposed)
                {
                    return;
                }

                IsDrawing = true;

                
                // Build a new image if necessary
                if ((BackgroundImage == null) ||
                    (BackgroundImage.Size.Width != Size.cx) ||
                    (BackgroundImage.Size.Height != Size.cy))
                {
                    // A change of size needs a new bitmap, and a new bitmap is blank, so Paint
                    // must run even when asked to skip it.
                    if (BackgroundImage != null)
                        BackgroundImage.Dispose();

                    BackgroundImage = new Bitmap32(Size.cx, Size.cy);

                    SkipRedrawIfExistingImage = false;
                }

                // if at this point we still don't have an image, leave
                if (BackgroundImage == null || BackgroundImage.Bitmap == null)
                {
                    // Clears the flag on this exit as well, or every later Redraw would return at
                    // once.
                    IsDrawing = false;
                    return;
                }


                // draw the image
                if (!SkipRedrawIfExistingImage)
                {
                    using (Graphics pbGraphics = Graphics.FromImage(BackgroundImage.Bitmap))
                    {
                        
                        // let whoever is handling us draw the free image
                        if (Paint != null)
                            Paint(this, new PaintEventArgs(pbGraphics, new Rectangle(0, 0, Size.cx, Size.cy)));
                    
                    }
                }






                // The Paint handler may have closed the form or disposed this object.
                if (IsDisposed || BaseForm.IsDisposed)
                    return;

                //create DC
                IntPtr screenDc = Win32.GetDC(BaseForm.Handle);
                // The source origin is the top-left corner of the bitmap.
                Win32.Point zero = new Win32.Point(0, 0);

                // setup blend function
                BLENDFUNCTION blend = new BLENDFUNCTION();
                blend.BlendOp = AC_SRC_OVER;
                blend.BlendFlags = 0;
                // Opacity is expected to be within 0..1. The cast truncates, so 0.5 gives 127.
                blend.SourceConstantAlpha = (byte)(255D * Opacity);
                // Per-pixel alpha is used as well, so the bitmap should hold premultiplied
                // colours.
                blend.AlphaFormat = AC_SRC_ALPHA;


                // GetHdc is not paired with ReleaseHdc, so the memory DC stays cached in Bitmap32
                // for the next frame until the image is disposed.
                Win32UpdateLayeredWindow(
                    BaseForm.Handle, // handle to layered window
                    screenDc, // handle to screen DC
                    ref Location, // new screen position
                    ref Size, // new size of the layered window
                    BackgroundImage.GetHdc(), // handle to surface DC
                    ref zero, // layer position
                    0, // color key
                    ref blend, // blend function
                    ULW_ALPHA      // options
                    );


                Win32.ReleaseDC(BaseForm.Handle, screenDc);

                IsDrawing = false;
            }
        }

        /// <summary>
        /// Dispose the form
        /// </summary>
        public void Dispose()
        {
            // The flag is set before taking the lock, so a Redraw already waiting on the lock
            // returns instead of drawing.
            IsDisposed = true;

            lock (DrawLock)
            {
                // clear resources
                if (BackgroundImage != null)
                    BackgroundImage.Dispose();
                BackgroundImage = null;
            }
        }

        /// <summary>
        /// derived form
        /// </summary>
        private class AlphaForm : Form
        {
            /*********************************************************************
            Provides method for adding WS_EX_LAYERED extended style to a standard
            Form, without it having to mess around with the createParams in an
            inherited Form. Don't want to inherit the Form, because this is stuff
            only regarding to the Background image.
            * This class inherits Form, and has only style'ing code. The Form is assumed
            * to be decorated/handled by whatever class ultimately uses this class,
            * but isn't limited to that.
            *********************************************************************/
            public AlphaForm()
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.AutoScaleMode = AutoScaleMode.None;
            }

            protected override CreateParams CreateParams
            {
                get
                {
                    // The layered style has to be present when the handle is created for
                    // UpdateLayeredWindow to work on this window.
                    CreateParams cp = base.CreateParams;

                    cp.ExStyle |= 0x00080000;	// make it layered
                    cp.ExStyle |= 0x0080;	// tool window; no task switch list
                    cp.ExStyle |= 0x20;		// transparent; not top.

                    return cp;

                }
            }
        }
    }
}
