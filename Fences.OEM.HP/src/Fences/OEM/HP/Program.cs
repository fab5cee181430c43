/*
 * Starts a small Windows Forms helper whose command-line switches choose which single screen to
 * show: a quick-hide tip, a welcome form or an OPK form. A named mutex per screen, user and
 * session keeps a second copy of the same screen from opening. The class also holds a helper that
 * wraps plain-text http URLs in anchor tags. It also has font-scaling code that reads the display
 * DPI once and shrinks each control's font by 96/DPI, switching off Windows Forms auto-scaling so
 * the two don't stack.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Principal;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;

namespace Fences.OEM.HP
{
    static class Program
    {
        /// <summary>
        /// Raw arguments from Main, kept unchanged for other code to read.
        /// </summary>
        public static string[] Arguments;
        [DllImport("user32.dll")]
        internal static extern Boolean SetProcessDPIAware();

        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr CreateDC(string lpszDriver, string lpszDeviceName, string lpszOutput,
           IntPtr devMode);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll", SetLastError = true)]
        static extern int GetDeviceCaps(IntPtr hdc, int capindex);

        /// <summary>
        /// GDI index for GetDeviceCaps that returns horizontal pixels per logical inch.
        /// </summary>
        private const int LOGPIXELSX = 88;

        /// <summary>
        /// Stays true unless Main runs, so code hosted outside Main still sees true.
        /// </summary>
        public static bool IsInDesigner = true;

        /// <summary>
        /// Every argument with a trailing space, built in Main; switches are found by substring
        /// search on it.
        /// </summary>
        public static string FullArgumentString = "";

        #region DummyTesting Stuff

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                SetProcessDPIAware();
            } catch { }
            // Main sets IsInDesigner to false before any form is created.
            IsInDesigner = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DesktopDockUI.Localization.AutoDetectLanguage();
            Arguments = args;
            #region primitive method
            foreach (string ar in args)
                FullArgumentString += ar + " ";
            // The switches are tested in this order, so /quickhide wins over /welcome and /opk if
            // several are given. Contains also matches a longer word, such as "/welcomeX".
            if ((FullArgumentString.Contains("/quickhidehelp") || FullArgumentString.Contains("/quickhide")))
            {
                // A false result means another process in this session and user already holds this
                // screen's mutex.
                if(!EnsureOnly("QuickHideScreen"))
                {
                    System.Diagnostics.Trace.WriteLine("QuickHide screen already showing. Skipping.");
                    return 0;
                }
                QuickHideTip Panel = new QuickHideTip();
                Application.Run(Panel);
                return 0;
            }
            else if ((FullArgumentString.Contains("/welcome")))
            {
                if (!EnsureOnly("WelcomeScreen"))
                {
                    System.Diagnostics.Trace.WriteLine("Welcome screen already showing. Skipping.");
                    return 0;
                }
                Welcome WelcomeForm = new Welcome();
                Application.Run(WelcomeForm);
                return 0;
            }
            #endregion
            else if(FullArgumentString.Contains("/opk"))
            {
                Trace.WriteLine("OPK Called on Fences.OEM.HP.exe.");
                if (!EnsureOnly("OPKScreen"))
                {
                    System.Diagnostics.Trace.WriteLine("OPK screen already showing. Skipping.");
                    return 0;
                }
                else {
                    OPK opk = new OPK();
                    Application.Run(opk);
                    return 0;
                }
            }
            // Exit code 1 means no known switch was found; every path that finds one returns 0.
            return 1;
        }

        #region UrlIntoLinks

        private static void TestUrlIntoLink()
        {
            string messagesWithEmbeddedUrls = "Some text, and url http://www.sample.example?param=1&test=2 and that's it. And here's another url http://yaddayadda.com?test=test2 and no more. http://ok";

            TurnUrlsIntoLinks(messagesWithEmbeddedUrls);
        }

        static string TurnUrlsIntoLinks(string MessageWithEmbeddedUrls)
        {
            string messageWithUrlReplacements = "";


            int previousEndPoint = 0;

            string regExpForUrl = @"http://[\S]+";

            System.Text.RegularExpressions.Regex regexObj = new System.Text.RegularExpressions.Regex(regExpForUrl, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            foreach (System.Text.RegularExpressions.Match matchObj in regexObj.Matches(MessageWithEmbeddedUrls))
            {

                int nextStartingPoint = matchObj.Index;

                messageWithUrlReplacements += MessageWithEmbeddedUrls.Substring(previousEndPoint, nextStartingPoint - previousEndPoint);

                // Double quotes are escaped first, then any spaces or quotes left at either end
                // are trimmed.
                string targetUrl = matchObj.Value.Replace("\"", "\\\"").Trim(" \"".ToCharArray()); // gets rid of the doublequotes around the url

                messageWithUrlReplacements += "<a href=\"" + targetUrl + "\">" + targetUrl + "</a>";


                previousEndPoint = nextStartingPoint + matchObj.Length;

            }


            // Appends the text after the last match, or the whole input if nothing matched.
            if (previousEndPoint < MessageWithEmbeddedUrls.Length) // the rest of the test string
                messageWithUrlReplacements += MessageWithEmbeddedUrls.Substring(previousEndPoint);

            return messageWithUrlReplacements;

        }

        #endregion

        #endregion

        public static string CurrentFolder
        {
            get
            {
                // Always ends in a backslash, so callers can append a file name directly.
                return new FileInfo(Application.ExecutablePath).Directory.FullName + "\\";
            }
        }

        #region OnlyInstance
        static Mutex mutex = null;
        static bool EnsureOnlyResult = false;
        static string EnsureOnlyString = "FencesOEMUI";
        static bool EnsureOnly()
        {
            return EnsureOnly("");
        }
        /// <summary>
        /// The mutex name joins the base string, the modifier, the session id and the user name.
        /// WaitOne(0) tries the lock without waiting. Only the first call creates a mutex; later
        /// calls return the cached result whatever modifier they pass. If an exception is thrown,
        /// the result is true, so the screen still opens.
        /// </summary>
        static bool EnsureOnly(string Modifier)
        {
            try
            {
                lock (EnsureOnlyString)
                {
                    if (mutex != null)
                        return EnsureOnlyResult;
                    string s = EnsureOnlyString + Modifier + System.Diagnostics.Process.GetCurrentProcess().SessionId.ToString() + System.Environment.UserName;
                    mutex = new Mutex(false, s);
                    EnsureOnlyResult = mutex.WaitOne(0, false);
                    return EnsureOnlyResult;
                }
            } catch { }
            return true;
        }
        #endregion
        #region Font Fixing stuff
        /// <summary>
        /// Controls already rescaled, so a control reached twice isn't shrunk twice.
        /// </summary>
        static List<Control> Transformed = new List<Control>();
        /// <summary>
        /// Walks the control tree depth-first, parent before children. It does nothing when the
        /// scale is 1.
        /// </summary>
        public static void TransformAllControl(Control Control)
        {
            if (!FontScaling) return; // no worry then
            TransformControl(Control);
            foreach (Control c in Control.Controls)
            {
                TransformAllControl(c);
            }
        }
        static void TransformControl(Control Control)
        {
            try
            {
                // Turns off the framework's own auto-scaling on containers so it doesn't compound
                // the manual font change.
                if (Control is ContainerControl)
                {
                    (Control as ContainerControl).AutoScaleMode = AutoScaleMode.None;
                }
            } catch { }
            if (FontScaling)
            {
                if (Transformed.Contains(Control)) return; // no more
                Transformed.Add(Control);
                // The control is recorded before this check, so a control skipped here stays
                // skipped on later passes.
                if (Control.Parent != null)
                    if (Control.Font == Control.Parent.Font)
                        return; // already done by a "parent" control whom shared this very font.
            }
            // At 120 DPI a 9 pt font becomes 9 × 0.8 = 7.2 pt.
            System.Drawing.Font f = new System.Drawing.Font(Control.Font.FontFamily, Control.Font.Size * FontScale, Control.Font.Style);
            if (f == null)
                return;
            Control.Font = f;
        }
        /// <summary>
        /// Computed once and cached in _dpi, where -1 means not yet read. It is set to 96 before
        /// the query, so a failed CreateDC, a zero result or an exception all leave 96 cached.
        /// </summary>
        public static int DPI
        {
            get
            {
                if (_dpi != -1)
                    return _dpi;
                _dpi = 96;
                try
                {
                    IntPtr mDC = CreateDC("DISPLAY", null, null, IntPtr.Zero);

                    if (mDC != IntPtr.Zero)
                    {
                        _dpi = GetDeviceCaps(mDC, LOGPIXELSX);
                        if (_dpi == 0)
                        {
                            _dpi = 96;
                        }

                        DeleteDC(mDC);
                    }
                }
                catch (Exception)
                {
                }
                return _dpi;
            }
        }
        static int _dpi = -1;
        public static bool FontScaling
        {
            get
            {
                // Scaling is active only when the scale differs from 1, which is the case for any
                // DPI other than 96.
                return FontScale != 1f;
            }
        }
        static float _Scale = 0;
        /// <returns>returns 1f if wasn't determined yet.</returns>
        public static float FontScale
        {
            get
            {
                // A value of 0 means not yet computed. At 96 DPI the method returns 1 without
                // caching it, but DPI is already cached, so a repeat call is cheap.
                if (_Scale != 0)
                    return _Scale;
                if (DPI == 96)
                    return 1f;
                // The scale is 96 divided by the DPI. At 120 DPI that is 0.8, and at 144 DPI it is
                // about 0.67.
                _Scale = 96f / DPI;
                return _Scale;
            }
        }
        #endregion
    }
}
