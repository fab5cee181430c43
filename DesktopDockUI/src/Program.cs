using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace DesktopDockUI
{
    public static partial class Program
    {
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr CreateDC(string lpszDriver, string lpszDeviceName, string lpszOutput,
           IntPtr devMode);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll", SetLastError = true)]
        static extern int GetDeviceCaps(IntPtr hdc, int capindex);


        private const int LOGPIXELSX = 88;

        public static bool IsInDesigner = true;

        public static string FullArgumentString = "";

        public static string CurrentFolder
        {
            get
            {
                // The trailing backslash lets callers append a file name directly.
                return new FileInfo(Application.ExecutablePath).Directory.FullName + "\\";
            }
        }

        public static bool Is64BitMode()
        {
            return Utils.Is64BitMode();
        }

        /// <summary>
        /// Zero when no global atom has that name.
        /// </summary>
        public static ushort GlobalFindAtom(string Name)
        {
            return Win32.GlobalFindAtom(Name);
        }

        #region OnlyInstance
        static Dictionary<string, Mutex> Mutexes = new Dictionary<string, Mutex>();
        static string EnsureOnlyString = "FencesUI";
        public static bool EnsureOnly(string Modifier)
        {
            return EnsureOnly(Modifier, false);
        }
        /// <param name="Global">One copy per machine instead of one per user session.</param>
        public static bool EnsureOnly(string Modifier, bool Global)
        {
            try
            {
                lock (Mutexes)
                {
                    string s = EnsureOnlyString + Modifier;
                    if (Global)
                        s = "Global\\" + s;
                    else
                        s += System.Diagnostics.Process.GetCurrentProcess().SessionId.ToString() + System.Environment.UserName;
                    // Each name has its own mutex, kept for the whole process, so a name this
                    // process already holds answers true again. WaitOne(0) tests without blocking.
                    if (Mutexes.ContainsKey(s))
                        return true;
                    Mutex mutex = new Mutex(false, s);
                    if (!mutex.WaitOne(0, false))
                    {
                        mutex.Close();
                        return false;
                    }
                    Mutexes[s] = mutex;
                    return true;
                }
            } catch { }
            // If creating the mutex fails, the caller goes ahead anyway.
            return true;
        }
        #endregion
        #region Font Fixing stuff
        static List<Control> Transformed = new List<Control>();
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
                // Automatic scaling is turned off so WinForms does not scale again on top of the
                // manual font change.
                if (Control is ContainerControl)
                {
                    (Control as ContainerControl).AutoScaleMode = AutoScaleMode.None;
                }
            } catch { }
            if (FontScaling)
            {
                // The list stops a control from being scaled twice when TransformAllControl runs
                // more than once.
                if (Transformed.Contains(Control)) return; // no more
                Transformed.Add(Control);
                // A child that shares its parent's Font object is skipped, because scaling the
                // parent already changed it.
                if (Control.Parent != null)
                    if (Control.Font == Control.Parent.Font)
                        return; // already done by a "parent" control whom shared this very font.
            }
            System.Drawing.Font f = new System.Drawing.Font(Control.Font.FontFamily, Control.Font.Size * FontScale, Control.Font.Style);
            if (f == null)
                return;
            Control.Font = f;
        }
        public static int DPI
        {
            get
            {
                if (_dpi != -1)
                    return _dpi;
                // The default is 96 DPI, used when the display DC cannot be created or reports 0.
                // The result is cached after the first read.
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
                return FontScale != 1f;
            }
        }
        static float _Scale = 0;
        /// <returns>returns 1f if wasn't determined yet.</returns>
        public static float FontScale
        {
            get
            {
                if (_Scale != 0)
                    return _Scale;
                // A zero _Scale means the value was never computed. At 96 DPI, 1 is returned
                // without caching, so FontScaling stays false and no fonts are touched.
                if (DPI == 96)
                    return 1f;
                // The scale is 96 divided by the DPI. At 120 DPI that is 0.8, and at 144 DPI it is
                // about 0.67.
                _Scale = 96f / DPI;
                return _Scale;
            }
        }
        #endregion
        #region UI Scaling
        /// <summary>
        /// 1.0 at 96 DPI, 1.5 at 144 DPI.
        /// </summary>
        public static double UIScale
        {
            get
            {
                return DPI / 96.0;
            }
        }

        public static int ScaleUI(int Value)
        {
            return (int)Math.Round(Value * UIScale);
        }

        public static int ScaleUI(double Value)
        {
            return (int)Math.Round(Value * UIScale);
        }

        /// <summary>
        /// Up to 100% the 1x art is used as it is; above it the 2x art is scaled to UIScale.
        /// </summary>
        public static Bitmap ScaleBitmap(Bitmap Image1x, Bitmap Image2x, bool DoubleRender)
        {
            if (UIScale <= 1.0 || Image2x == null)
                return Image1x;
            return GraphicsUtils.ImageResizing.ScaleDPIImage(Image2x, 2.0, DoubleRender);
        }

        /// <summary>
        /// 2x art without soft edges, scaled to UIScale. Null comes back as null.
        /// </summary>
        public static Bitmap ScaleSolid2xBitmap(Bitmap Image2x)
        {
            return GraphicsUtils.ImageResizing.ScaleDPIImage(Image2x, 2.0, false);
        }
        #endregion

        #region Desktop lock
        /// <summary>
        /// Kiosk mode: while set, the host lets no fence or icon be moved, renamed or deleted.
        /// </summary>
        public static bool IsDesktopLocked()
        {
            return Settings.DesktopLocked;
        }

        /// <summary>
        /// Locks or unlocks the desktop and tells the host. With Confirm the user is asked first
        /// (ConfirmText, or the standard question when null) and may decline.
        /// </summary>
        public static void DoDesktopLock(IWin32Window Owner, bool Lock, bool Confirm, string ConfirmText)
        {
            if (IsDesktopLocked() == Lock)
                return;
            if (Confirm)
            {
                if (ConfirmText == null)
                    ConfirmText = Lock ? Localization.NSLocalizedString("Lock the desktop? The fences and icons can't be moved, renamed or deleted until it is unlocked again.")
                                       : Localization.NSLocalizedString("Unlock the desktop?");
                if (MessageBox.Show(Owner, ConfirmText, Localization.NSLocalizedString("Kiosk mode"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }
            Settings.DesktopLocked = Lock;
            Settings.UpdateDesktop();
        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            IsInDesigner = false;
            Error.CreateLogFileIfNecessary();
            Application.ThreadException += (sender, e) => LogCrash(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => LogCrash(e.ExceptionObject as Exception);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            foreach (string ar in args)
                FullArgumentString += ar + " ";

            // The command-line jobs; without one, the settings window opens.
            if (FullArgumentString.ToLower().Contains("/changedresolutions"))
            {
                Dialogs.Panes.ToolsPaneB.DoDetectResolutionChange();
                return 0;
            }
            if (args.Length > 0 && (args[0] == "licenseFound" || args[0] == "uninstall" || args[0] == "dump" || args[0] == "clipboard"))
            {
                Telemetry.Beacon(args[0]);
                return 0;
            }
            // "/oemlayout <name>": the layout saved under that name, at the primary screen's size.
            // A name with no readable layout is logged and ends with 1, before any layout message.
            if (args.Length > 1 && args[0].ToLower() == "/oemlayout")
            {
                string LayoutPath = OEMLayouts.OEMLayoutController.GetLayoutPath(args[1]);
                OEMLayouts.OEMLayout Layout;
                try
                {
                    Layout = (OEMLayouts.OEMLayout)Helpers.ObjectSerializer.Deserialize(typeof(OEMLayouts.OEMLayout), LayoutPath);
                    if (Layout == null)
                        throw new FileNotFoundException("No layout named " + args[1], LayoutPath);
                }
                catch (Exception ex)
                {
                    Error.Log("OEM layout", LayoutPath, ex);
                    return 1;
                }
                OEMLayouts.OEMLayoutController.Apply(Layout, Win32.PrimaryScreenSize, false);
                return 0;
            }

            // A window handle among the arguments embeds the settings panel in that window.
            long hwndParent = 0;
            foreach (string ar in args)
                if (long.TryParse(ar, out hwndParent)) break;
            NewUI.NewUIDialog.DoNewUI((IntPtr)hwndParent);
            return 0;
        }

        /// <summary>
        /// An exception that nothing caught, on the UI thread or another: logged, and the
        /// process counts as crashed from then on.
        /// </summary>
        static void LogCrash(Exception ex)
        {
            Error.Log("Unhandled exception", ex);
            Error.IsCrashed = true;
        }

        #region Command-line jobs
        /// <summary>
        /// Reads the remote configuration (switches such as "TrialTelemetry-BuildEnabled-3.*") from
        /// Settings.RemoteConfigEndpoint into Settings.LastRemoteConfig; a failed read keeps the
        /// last text. Wait reads on this thread, otherwise in the background.
        /// </summary>
        public static void UpdateRemoteConfig(bool Wait)
        {
            ThreadStart Read = delegate
            {
                try
                {
                    using (System.Net.WebClient Client = new System.Net.WebClient())
                        Settings.LastRemoteConfig = Client.DownloadString(Settings.RemoteConfigEndpoint);
                }
                catch (Exception ex)
                {
                    Error.Log("Remote config", ex);
                }
            };
            if (Wait)
                Read();
            else
                new Thread(Read) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Lays the fences out with a layout template (*.fencelayout, as the layout builder saves
        /// them) from the Layouts folder beside the program, then reloads the host. Style n takes
        /// the n-th template by file name, style 0 the first whose category range holds the
        /// number of fences. NewFences makes the template's fences afresh (a first run);
        /// otherwise the fences are moved into the template and keep everything else they have.
        /// </summary>
        public static void DoInitalLayout(int Style, bool NewFences)
        {
            List<Layouts.Layout> Templates = new List<Layouts.Layout>();
            string Folder = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "Layouts");
            if (Directory.Exists(Folder))
            {
                string[] Files = Directory.GetFiles(Folder, "*.fencelayout");
                Array.Sort(Files);
                foreach (string File in Files)
                    Templates.Add((Layouts.Layout)Helpers.ObjectSerializer.Deserialize(typeof(Layouts.Layout), File));
            }
            Simulation.DeskGroupSettings Groups = new Simulation.DeskGroupSettings();
            int Count = Groups.Groups.Count;
            Layouts.Layout Template = (Style > 0 && Style <= Templates.Count) ? Templates[Style - 1] : null;
            if (Style == 0)
                Template = Templates.Find(L => Count >= L.MinimumCategories && (L.MaximumCategories < 0 || Count <= L.MaximumCategories));
            if (Template == null)
                return;

            Groups = NewFences ? Template.Generate(Math.Max(Template.MinimumCategories, Template.Areas.Count)) : Template.Apply(Groups);
            Groups.Save();
            if (Style > 0)
                Settings.DidInitalLayoutStyle = Style;
            Settings.UpdateDesktop_FullReload(false);
        }
        #endregion
    }
}
