/*
 * Captures the live desktop's fences, colours and shortcuts as an OEMLayout, stores layouts as XML
 * files in Constants.Dirs.OEMLayouts, and applies a layout back onto the desktop.
 * LoadFromCurrentDesktop reads Settings, DeskGroupSettings and IconElementSettings. It caches each
 * shortcut's icon as a 48x48 .ico through IconHelp and returns a layout that SaveLayout serializes
 * under GetLayoutPath. Apply works in the other direction: it rebuilds the groups, matches desktop
 * icons to the layout's shortcuts, places leftovers, optionally creates placeholder links, renames
 * fences from a localization file, then saves both lists and reloads the desktop. The static
 * MergeApply flag is shared state that switches Apply between replacing all fences and merging
 * into the existing ones, and ClearPlaceholderShortcuts removes the placeholder links Apply
 * creates.
 */
using DesktopDockUI.Helpers.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using DesktopDockUI.Simulation;
using System.Windows.Forms;
using System.Drawing;
using DesktopDockUI.Helpers;
using System.Diagnostics;

namespace DesktopDockUI.OEMLayouts
{
    /// <summary>
    /// The OEM Layout controller allows us to save and load layouts
    /// </summary>
    public class OEMLayoutController
    {
        /// <summary>
        /// List all of the saved OEM layouts
        /// </summary>
        /// <returns></returns>
        public static List<OEMLayout> LoadAllLayouts()
        {
            // Each .xml file that deserializes becomes one entry. A missing directory gives an
            // empty list rather than an error. A file that fails to parse is logged through
            // Error.Log and skipped, so one bad file does not hide the others.
            List<OEMLayout> Layouts = new List<OEMLayout>();

            if (!Directory.Exists(Constants.Dirs.OEMLayouts))
                return Layouts;

            foreach (FileInfo Layout in new DirectoryInfo(Constants.Dirs.OEMLayouts).GetFiles())
            {
                // The extension test ignores case, so a file ending in '.XML' is loaded too; files
                // with any other extension are passed over.
                if (!Layout.Name.ToLower().EndsWith(".xml"))
                    continue;

                try
                {
                    Layouts.Add((OEMLayout)ObjectSerializer.Deserialize(typeof(OEMLayout), Layout.FullName));
                }
                catch (Exception ex)
                {
                    Error.Log("Failed to load layout XML file: " + Layout.Name, ex);
                }
            }
            return Layouts;
        }

        /// <summary>
        /// Save an OEM layout to file under the given name
        /// </summary>
        /// <param name="LayoutName"></param>
        /// <param name="Layout"></param>
        /// <returns></returns>
        public static bool SaveLayout(string LayoutName, OEMLayout Layout)
        {
            // Returns true only when serialization finished without an exception. Any failure,
            // including a directory that could not be created, gives false instead of throwing.
            bool Success = false;
            // The name is written into the caller's layout before the path is built, so the stored
            // Name and the file name come from the same string.
            Layout.Name = LayoutName;
            try
            {
                // A failure here is swallowed; if the directory is still missing, the Serialize
                // call below throws and the method reports false.
                if (!Directory.Exists(Constants.Dirs.OEMLayouts))
                    Directory.CreateDirectory(Constants.Dirs.OEMLayouts);
            }
            catch { }
            //
            //  Save the output to file
            //
            string LayoutPath = GetLayoutPath(Layout.Name);
            try
            {
                ObjectSerializer.Serialize(Layout, LayoutPath);
                Success = true;
            }
            catch { }
            return Success;
        }

        /// <summary>
        /// Builds the full .xml path of a layout file in Constants.Dirs.OEMLayouts from a layout
        /// name, without touching the disk.
        /// </summary>
        public static string GetLayoutPath(string LayoutName)
        {
            // The file name is the layout name without the characters Windows does not allow in
            // file names (OEMLayout.FileName), for SaveLayout and for loading alike.
            OEMLayout Instance = new OEMLayout();
            // A temporary OEMLayout is built only so that its FileName property does the
            // name-to-file-name conversion.
            Instance.Name = LayoutName;
            return Path.Combine(Constants.Dirs.OEMLayouts, Instance.FileName + ".xml");
        }

        /// <summary>
        /// Wraps the native icon loader and writes 48x48 32-bit icon files; LoadFromCurrentDesktop
        /// uses it to fill the layout icon cache.
        /// </summary>
        internal class IconHelp
        {
            /// <summary>
            /// Releases the GDI bitmap handle that the native loader hands back, once its pixels
            /// have been copied into a managed bitmap.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("gdi32.dll")]
            public static extern bool DeleteObject(IntPtr hObject);
            /// <summary>
            /// Both imports bind the same entry point in two libraries. P/Invoke resolves a library
            /// only on the first call, so only the one chosen at run time needs to be loadable.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DesktopDock.dll", EntryPoint = "ShellGraphics_LoadIconOfFile", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true)]
            private static extern bool ShellGraphics_LoadIconOfFile32(string Path, IntPtr Pidl, ref IntPtr BitmapHandle, ref IntPtr BitsOut, ref int Width, ref int Height);
            [System.Runtime.InteropServices.DllImport("DesktopDock64.dll", EntryPoint = "ShellGraphics_LoadIconOfFile", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true)]
            private static extern bool ShellGraphics_LoadIconOfFile64(string Path, IntPtr Pidl, ref IntPtr BitmapHandle, ref IntPtr BitsOut, ref int Width, ref int Height);


            /// <summary>
            /// Dispatches on Program.Is64BitMode: DesktopDock64.dll when it is true,
            /// DesktopDock.dll otherwise. The native function fills BitmapHandle, the pixel pointer
            /// BitsOut and the width and height through the ref arguments.
            /// </summary>
            private static bool ShellGraphics_LoadIconOfFile(string Path, IntPtr Pidl, ref IntPtr BitmapHandle, ref IntPtr BitsOut, ref int Width, ref int Height)
            {
                bool Success;
                if (Program.Is64BitMode())         //Set by ensure 64 bit mode
                    Success = ShellGraphics_LoadIconOfFile64(Path, Pidl, ref BitmapHandle, ref BitsOut, ref Width, ref Height);
                else
                    Success = ShellGraphics_LoadIconOfFile32(Path, Pidl, ref BitmapHandle, ref BitsOut, ref Width, ref Height);
                return Success;
            }

            /// <summary>
            /// Loads an icon for the given file
            /// </summary>
            /// <param name="Path"></param>
            /// <returns></returns>
            public static Bitmap LoadIconOfFile(string Path)
            {
                // Loads by path alone, passing a zero item ID list pointer.
                return LoadIconOfFile(Path, IntPtr.Zero);
            }

            public static Bitmap LoadIconOfFile(string Path, IntPtr Pidl)
            {
                // With neither a path nor an item ID list there is nothing to load, so null is
                // returned without a native call.
                if (Path == "" && Pidl == IntPtr.Zero)
                    return null;

                Bitmap Bmp = null;
                try
                {
                    int Width = 0;
                    int Height = 0;
                    IntPtr Bits = IntPtr.Zero;
                    IntPtr BitmapHandle = IntPtr.Zero;

                    // Success is judged by Bits rather than by the returned flag. When Bits stays
                    // zero, BitmapFromDIB32 returns null, CopyBitmap passes that null on, and the
                    // method returns null.
                    ShellGraphics_LoadIconOfFile(Path, Pidl, ref BitmapHandle, ref Bits, ref Width, ref Height);

                    // The copy must be made before DeleteObject below, because the wrapper bitmap
                    // reads its pixels straight from the native memory behind BitmapHandle.
                    Bmp = CopyBitmap(BitmapFromDIB32(Width, Height, Bits));

                    // The handle is released whether or not a usable bitmap came out of it.
                    if (BitmapHandle != IntPtr.Zero)
                        DeleteObject(BitmapHandle);
                    BitmapHandle = IntPtr.Zero;
                }
                catch (Exception)
                {
                }
                // Null means no icon could be produced; SaveBitmapAsIcon treats a null image as
                // nothing to save.
                return Bmp;
            }
            /// <summary>
            /// Creates a bitmap from the DIB pixel data
            /// </summary>
            /// <param name="width"></param>
            /// <param name="height"></param>
            /// <param name="Scan0"></param>
            /// <returns></returns>
            private static Bitmap BitmapFromDIB32(int width, int height, IntPtr Scan0)
            {
                // A zero pointer is how a failed native load shows up here. Otherwise the wrapper
                // is built with a negative stride, so GDI+ steps 4 × width bytes backwards from
                // Scan0 for each next row (192 bytes for a width of 48). Scan0 therefore has to
                // address the top row, and the pixels are read as premultiplied 32-bit ARGB.
                if (Scan0 == IntPtr.Zero)
                    return null;

                //Get the image from the DIB and copy it
                //(because Windows will invalidate the HBITAMP when delete is called)
                Bitmap Image = new Bitmap(width, height, -4 * width, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, Scan0);

                // A wrapper with a zero dimension counts as no image and is disposed.
                if (Image != null && (Image.Width == 0 || Image.Height == 0))
                {
                    Image.Dispose();
                    Image = null;
                    return null;
                }

                return Image;
            }

            /// <summary>
            /// Draws an image into a newly created image 
            /// </summary>
            /// <param name="Bitmap"></param>
            /// <returns></returns>
            private static Bitmap CopyBitmap(Bitmap Bitmap)
            {
                // Null and zero-sized input both give null, so a failed load flows through without
                // an exception.
                if (Bitmap == null)
                    return null;
                if (Bitmap.Width == 0 || Bitmap.Height == 0)
                    return null;

                // Drawing into a new Format32bppArgb bitmap gives an image that owns its own pixel
                // memory and holds straight, not premultiplied, alpha. That format is also one
                // that SaveBitmapAsIcon accepts.
                Bitmap OriginalIcon = new Bitmap(Bitmap.Width, Bitmap.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics G = Graphics.FromImage(OriginalIcon);
                G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                // Source and destination rectangles have the same size, so the image is copied
                // pixel for pixel with no scaling.
                G.DrawImage(Bitmap, new Rectangle(0, 0, Bitmap.Width, Bitmap.Height), 0, 0, Bitmap.Width, Bitmap.Height, GraphicsUnit.Pixel);
                return OriginalIcon;
            }

            /// <summary>
            /// Save a 48x48x32bit icon, without using any resources
            /// (CreateIconFromResourceEx seems to, occassionally,not get cleared properly)
            /// </summary>
            /// <param name="Filename"></param>
            /// <param name="Image"></param>
            /// <returns></returns>
            public static unsafe bool SaveBitmapAsIcon(string Filename, Bitmap Image)
            {
                // Only a 48x48 image in 32bpp ARGB or PARGB is written. Any other size or format,
                // or null, returns false without creating the file, so an icon that the native
                // loader returns at another size is never cached.
                if (Image == null)
                    return false;
                bool Success = false;
                if (Image.Width != 48 || Image.Height != 48 || (Image.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb && Image.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
                    return Success;

                try
                {
                    // FileMode.Create overwrites an existing file. The file consists of the
                    // leading resource bytes, then 48 × 48 = 2304 pixels of 4 bytes each (9216
                    // bytes), then the trailing resource bytes.
                    using (FileStream Stream = new FileStream(Filename, FileMode.Create))
                    {
                        //Write the first part of the ICO -- this part is stripped from what the resource compiler wrote
                        // compiling "images.rc" via the direction found on the web
                        byte[] Ico1 = Properties.Resources.Ico48x48x32bit_1;
                        Stream.Write(Ico1, 0, Ico1.Length);

                        //Write out the pixel data
                        Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                        // The Rotate180FlipX above amounts to a vertical flip, so the loop writes
                        // the bottom row first, the bottom-up row order of a DIB. It changes the
                        // caller's bitmap in place, which is why the same flip is applied again
                        // after the pixel loop.
                        byte[] Ico2 = null;
                        try
                        {
                            int PixelSize = 4;
                            // LockBits asks for Format32bppArgb, so a PARGB source is converted
                            // for the read. Each pixel arrives as four bytes in blue, green, red,
                            // alpha order, and they are written unchanged.
                            System.Drawing.Imaging.BitmapData BitmapData = Image.LockBits(new Rectangle(0, 0, Image.Width, Image.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            byte* data = (byte*)BitmapData.Scan0.ToPointer();
                            // The loop walks Width × Height pixels from Scan0 as one run. For a
                            // 48-pixel-wide 32-bit image the stride is 192 bytes, equal to the row
                            // width, so there is no padding to skip.
                            int Length = BitmapData.Height * BitmapData.Width;
                            for (int i = 0; i < Length; i++)
                            {
                                Stream.WriteByte(data[0]);
                                Stream.WriteByte(data[1]);
                                Stream.WriteByte(data[2]);
                                Stream.WriteByte(data[3]);
                                data += PixelSize;
                            }
                            Image.UnlockBits(BitmapData);
                        }
                        catch { }
                        // The second vertical flip restores the caller's bitmap. It runs even if
                        // the pixel loop threw, because that exception is caught just above.
                        Image.RotateFlip(RotateFlipType.Rotate180FlipX);

                        //The final part of the file
                        Ico2 = Properties.Resources.Ico48x48x32bit_2;
                        Stream.Write(Ico2, 0, Ico2.Length);
                        Success = true;
                    }
                }
                catch
                {
                }
                return Success;
            }
        }

        /// <summary>
        /// Create an OEM layout from the current desktop
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="CurrentlyEditingResolution"></param>
        /// <returns></returns>
        public static OEMLayout LoadFromCurrentDesktop(string Name, Size CurrentlyEditingResolution)
        {
            // Builds a layout from the live desktop: one fence per current group, with its
            // geometry stored under CurrentlyEditingResolution only, and one shortcut per icon
            // that sits in a known group. A layout captured this way holds position data for that
            // single resolution.
            OEMLayout Layout = new OEMLayout();
            Layout.Name = Name;
           
            //
            //  Grab the color information
            Layout.Visuals.Color = Settings.Color;
            Layout.Visuals.Transparency = Settings.Visibility;
            Layout.Visuals.TextColor = Settings.TextColor;
            // IconSizeLast is stored as the layout's icon size; Apply later writes it back through
            // Settings.IconSizeForce.
            Layout.Visuals.IconSize = Settings.IconSizeLast;

            //
            //  Grab the variation
            if (Settings.LightDarkSwitchingEnabled)
            {
                // All three light values at zero is read as "never set". The check only warns, and
                // both variations are still captured with whatever values are present.
                if (Settings.ColorOnLight.ToArgb() == 0 && Settings.VisibilityIntOnLight == 0 && Settings.TextColorOnLight.ToArgb() == 0)
                    MessageBox.Show("WARNING: You have specified that the fence color should switch based on the wallpaper's color, but you have not specified both the color on light and color on dark. Please re-visit Fences' settings and save again.", "Fences OEM Layout Builder", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else if (Settings.ColorOnDark.ToArgb() == 0 && Settings.VisibilityIntOnDark == 0 && Settings.TextColorOnDark.ToArgb() == 0)
                    MessageBox.Show("WARNING: You have specified that the fence color should switch based on the wallpaper's color, but you have not specified both the color on light and color on dark. Please re-visit Fences' settings and save again.", "Fences OEM Layout Builder", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                Layout.Visuals.VariationLight = new OEMLayoutVisualVariation();
                Layout.Visuals.VariationLight.Color = Settings.ColorOnLight;
                Layout.Visuals.VariationLight.Transparency = Settings.VisibilityOnLight;
                Layout.Visuals.VariationLight.TextColor = Settings.TextColorOnLight;

                Layout.Visuals.VariationDark = new OEMLayoutVisualVariation();
                Layout.Visuals.VariationDark.Color = Settings.ColorOnDark;
                Layout.Visuals.VariationDark.Transparency = Settings.VisibilityOnDark;
                Layout.Visuals.VariationDark.TextColor = Settings.TextColorOnDark;
            }
            // The default-constructed DeskGroupSettings supplies the current groups.
            // FencesByGroupID maps each group ID to its new fence so that icons can be routed to
            // it below.
            DeskGroupSettings Groups = new DeskGroupSettings();
            Dictionary<int, OEMLayoutFence> FencesByGroupID = new Dictionary<int, OEMLayoutFence>();

            //
            //  Copy the fence data over to the destination layout
            foreach (DeskGroup GroupData in Groups.Groups)
            {
                OEMLayoutFence LayoutFence = new OEMLayoutFence();
                LayoutFence.Label = GroupData.szTitle;
                LayoutFence.FolderPath = GroupData.szFolder;

                //
                //  Put into the currently editing resolution
                LayoutFence.SupportedResolutions[CurrentlyEditingResolution].Location = new Point(GroupData.x, GroupData.y);
                LayoutFence.SupportedResolutions[CurrentlyEditingResolution].Size = new Size(GroupData.cx, GroupData.cy);

                // The fence whose group ID equals Settings.OEMLayoutDefaultFence is flagged to
                // receive leftover icons. Apply later takes the first flagged fence as its
                // default, and a test Apply writes that choice back into this setting.
                LayoutFence.FillWithLeftoverIcons = GroupData.ID == Settings.OEMLayoutDefaultFence;

                //
                //  Add the fence to the layout
                Layout.Fences.Add(LayoutFence);
                // Assigning through the indexer rather than Add means a repeated group ID does not
                // throw; the later group then receives that ID's shortcuts.
                FencesByGroupID[GroupData.ID] = LayoutFence;
            }

            //
            //  Ensure the cache directory is valid
            try
            {
                // A failure here is ignored. Saving an icon into a missing folder then fails
                // inside SaveBitmapAsIcon, which returns false, and the shortcut is still
                // recorded.
                if (!Directory.Exists(Constants.Dirs.OEMLayoutIconCache))
                    Directory.CreateDirectory(Constants.Dirs.OEMLayoutIconCache);
            }
            catch { }

            //
            //  Copy the shortcut data over
            IconElementSettings Icons = new IconElementSettings();
            foreach (IconElement Icon in Icons.Icons)
            {
                // GroupID -1 marks an icon outside every fence. Such icons, and icons whose group
                // has no fence, are not part of the layout.
                if (Icon.GroupID == -1)
                    continue;

                //Make sure its a valid fence
                if (!FencesByGroupID.ContainsKey(Icon.GroupID))
                    continue;

                //Some shortuct information
                OEMShortcut Shortcut = new OEMShortcut();
                Shortcut.OriginalTitle = Icon.ResolvedName;
                // Path and arguments both go through Links.GenericizePath and then
                // OEMShortcut.SimplyRedirectUrl before they are stored. Apply later compares
                // desktop icons against these stored forms through Shortcut.Matches.
                Shortcut.Path = OEMLayouts.OEMShortcut.SimplyRedirectUrl(Links.GenericizePath(Icon.ResolvedPath));
                Shortcut.Arguments = OEMLayouts.OEMShortcut.SimplyRedirectUrl(Links.GenericizePath(Icon.ResolvedArguments));

                // The icon's relative position is kept so that the shortcuts inside each fence can
                // be ordered further down.
                Shortcut.ScreenPosition = new Point(Icon.xRelative, Icon.yRelative);

                //Hack to clean web links stored as wizlink
                if (Shortcut.Path.ToLower().Contains("wizlink.exe") && Shortcut.Arguments.ToLower().StartsWith("http"))
                {
                    // A wizlink.exe entry whose arguments start with "http", checked ignoring
                    // case, is stored as the web address itself, with empty arguments.
                    Shortcut.Path = Shortcut.Arguments;
                    Shortcut.Arguments = "";
                }

                // If the icon already exists, skip this
                string IconFilePath = Path.Combine(Constants.Dirs.OEMLayoutIconCache, Shortcut.SafeFileName + ".ico");
                // The cache is keyed by SafeFileName, so shortcuts sharing a safe name share one
                // .ico, and an existing file is never overwritten. The icon is fetched only when
                // the file named by Icon.Name exists.
                if (!File.Exists(IconFilePath) && File.Exists(Icon.Name))      //Because Icon.Name is the icon file
                {
                    // The using block disposes the loaded bitmap even when it was the wrong size
                    // to save. A null result passes through both calls without effect.
                    using (Bitmap RetrievedIcon = IconHelp.LoadIconOfFile(Icon.Name))     //Because Icon.Name is the icon file
                    {
                        IconHelp.SaveBitmapAsIcon(IconFilePath, RetrievedIcon);
                    }

                }

                //Copy over the shortcut        
                FencesByGroupID[Icon.GroupID].Shortcuts.Add(Shortcut);
            }

            //
            //  Sort the fences on position
            foreach (OEMLayoutFence Fence in Layout.Fences)
            {
                // Orders shortcuts top to bottom, then left to right: (500, 10) sorts before (0,
                // 20) because Y is compared first, and (0, 20) sorts before (40, 20) by X.
                // List.Sort is not stable, so two shortcuts at the same point may come out in
                // either order. Apply matches shortcuts in this order, so earlier ones claim icons
                // first.
                Fence.Shortcuts.Sort(delegate(OEMShortcut Shortcut1, OEMShortcut Shortcut2)
                    {
                        if (Shortcut1.ScreenPosition.Y < Shortcut2.ScreenPosition.Y)
                            return -1;
                        if (Shortcut1.ScreenPosition.Y > Shortcut2.ScreenPosition.Y)
                            return 1;
                        if (Shortcut1.ScreenPosition.X < Shortcut2.ScreenPosition.X)
                            return -1;
                        if (Shortcut1.ScreenPosition.X > Shortcut2.ScreenPosition.X)
                            return 1;
                        return 0;
                    });
            }

            //
            //  Return the layout
            return Layout;
        }

        /// <summary>
        /// Shared switch read by every Apply call. False replaces all groups with the layout's
        /// fences; true keeps the existing groups and icons and adds the layout's fences beside
        /// them. It stays set until a caller changes it.
        /// </summary>
        public static bool MergeApply = false;

        /// <summary>
        /// Load and apply the OEM layout
        /// </summary>
        /// <param name="Layout"></param>
        /// <param name="ResolutionToApply"></param>
        public static void Apply(string LocalizationFile, OEMLayout Layout, Size ResolutionToApply)
        {
            // Performs a real apply with localization and no placeholder links.
            Apply(LocalizationFile, Layout, ResolutionToApply, false, false);
        }

        /// <summary>
        /// Load and apply the OEM layout
        /// </summary>
        /// <param name="Layout"></param>
        /// <param name="ResolutionToApply"></param>
        public static void Apply(OEMLayout Layout, Size ResolutionToApply, bool IsATestApply)
        {
            // Goes through the four-argument overload, which passes an empty localization file, so
            // the renaming step is skipped.
            Apply(Layout, ResolutionToApply, IsATestApply, false);
        }

        /// <summary>
        /// Load and apply the OEM layout
        /// </summary>
        /// <param name="Layout"></param>
        /// <param name="ResolutionToApply"></param>
        public static void Apply(OEMLayout Layout, Size ResolutionToApply, bool IsATestApply, bool CreatePlaceholdersForMissingShortcuts)
        {
            // The empty string here is the value Apply tests to skip fence renaming.
            Apply("", Layout, ResolutionToApply, IsATestApply, CreatePlaceholdersForMissingShortcuts);
        }

        /// <summary>
        /// Load and apply the OEM layout
        /// </summary>
        /// <param name="Layout"></param>
        /// <param name="ResolutionToApply"></param>
        public static void Apply(string LocalizationFile, OEMLayout Layout, Size ResolutionToApply, bool IsATestApply, bool CreatePlaceholdersForMissingShortcuts)
        {
            // Runs in this order: rebuild groups, reset visuals, match icons to shortcuts, place
            // leftovers, optionally create placeholders and re-run, lay out icons, drop empty
            // fences, localize titles, then save and reload. UpdateDesktop_SaveAllIcons is called
            // before the group and icon lists are constructed.
            Settings.UpdateDesktop_SaveAllIcons();

            // The non-merge branch indexes Groups.Groups[i] for every fence, so this list must
            // hold at least Layout.Fences.Count entries. The merge branch discards it and
            // constructs a fresh list instead.
            DeskGroupSettings Groups = new DeskGroupSettings(Layout.Fences.Count);
            IconElementSettings Icons = new IconElementSettings();

            //Force flushing of the icon list
            Icons.SuccessfulLoad = true;

            //
            //Add files on the desktop that are not already in the icon list
            string[] Dirs = new string[] { Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                Path.Combine(Environment.ExpandEnvironmentVariables("%PUBLIC%"), "Desktop")
            };
            // Both the user's desktop and the public desktop are scanned. A file whose full path
            // matches an existing icon's Name, ignoring case, is skipped; any other file is added
            // as an IconElement with only Name set. GetFiles does not list subfolders, and an
            // exception ends the scan of that directory only.
            foreach (string Dir in Dirs)
            {
                try
                {
                    if (!Directory.Exists(Dir))
                        continue;

                    foreach (string FilePath in Directory.GetFiles(Dir, "*"))
                    {
                        bool Found = false;
                        foreach (IconElement Icon in Icons.Icons)
                        {
                            if (Icon.Name.ToLower() != FilePath.ToLower())
                                continue;
                            Found = true;
                        }
                        if (!Found)
                        {
                            IconElement NewIcon = new IconElement();
                            NewIcon.Name = FilePath;
                            Icons.Icons.Add(NewIcon);
                        }

                    }
                }
                catch { }
            }

            //
            //  Get the visuals
            Settings.LightDarkSwitchingEnabled = false;
            // Light/dark switching is turned off and its values zeroed first, so it stays off
            // unless the layout carries both variations. A blank layout still clears it but keeps
            // the current colour, visibility and text colour.
            Settings.VisibilityIntOnLight = 0;
            Settings.VisibilityIntOnDark = 0;
            Settings.ColorOnLight = Color.FromArgb(0);
            Settings.ColorOnDark = Color.FromArgb(0);
            Settings.TextColorOnLight = Color.FromArgb(0);
            Settings.TextColorOnDark = Color.FromArgb(0);
            if (!Layout.IsBlank)
            {
                Settings.Color = Layout.Visuals.Color;
                Settings.Visibility = Layout.Visuals.Transparency;
                Settings.TextColor = Layout.Visuals.TextColor;
                // Both variations must be present; with only one, switching stays off and the
                // plain Visuals values apply. When switching is on, the light variation also
                // becomes the base colour set.
                if (Layout.Visuals.VariationLight != null && Layout.Visuals.VariationDark != null)
                {
                    Settings.LightDarkSwitchingEnabled = true;
                    Settings.Color = Layout.Visuals.VariationLight.Color;
                    Settings.Visibility = Layout.Visuals.VariationLight.Transparency;
                    Settings.TextColor = Layout.Visuals.VariationLight.TextColor;
                    Settings.ColorOnLight = Layout.Visuals.VariationLight.Color;
                    Settings.VisibilityOnLight = Layout.Visuals.VariationLight.Transparency;
                    Settings.TextColorOnLight = Layout.Visuals.VariationLight.TextColor;
                    Settings.ColorOnDark = Layout.Visuals.VariationDark.Color;
                    Settings.VisibilityOnDark = Layout.Visuals.VariationDark.Transparency;
                    Settings.TextColorOnDark = Layout.Visuals.VariationDark.TextColor;

                    // DetectLightDarkChange is not called in OEM edit layout mode.
                    if (!Settings.OEMEditLayoutMode)
                        Dialogs.Panes.EffectsPane.DetectLightDarkChange(false);
                }
            }

            //
            //  Copy over fence attributes
            if (MergeApply)
            {
                // Merging starts from a freshly constructed DeskGroupSettings instead of the sized
                // list above. A fence whose label is found by FindGroupByName adopts that group's
                // ID and adds no new group, so the existing group keeps its position and size.
                Groups = new DeskGroupSettings();
                for (int i = 0; i < Layout.Fences.Count; i++)
                {
                    //Merge with matching group
                    DeskGroup MatchingGroup = Groups.FindGroupByName(Layout.Fences[i].Label);
                    if (MatchingGroup != null)
                    {
                        Layout.Fences[i].ID = MatchingGroup.ID;
                        continue;
                    }

                    //Create new
                    int NewID = i + 1;
                    // A new fence prefers ID i + 1; if that is taken, the lowest free ID from 1
                    // upward is used. Example: groups 1 and 2 exist under other names, so fence 0
                    // wants 1 and the scan finds 3 free; fence 1 wants 2, but 1 to 3 are now
                    // taken, so it gets 4. The scan stops at 1000, which is then used as is.
                    if (Groups.FindGroupByID(NewID) != null)
                    {
                        //Group already uses base ID, add a few defaults to do it
                        int TestID = 1;
                        while (Groups.FindGroupByID(TestID) != null && TestID < 1000)
                            TestID++;
                        NewID = TestID;
                    }
                    Layout.Fences[i].ID = NewID;
                    DeskGroup Group = new DeskGroup();
                    Group.ID = NewID;
                    Group.szTitle = Layout.Fences[i].Label;
                    // Environment variables in the folder path, such as %USERPROFILE%, are
                    // expanded before the group is stored.
                    Group.szFolder = Environment.ExpandEnvironmentVariables(Layout.Fences[i].FolderPath);
                    // The layout's geometry for ResolutionToApply becomes the new group's x, y, cx
                    // and cy.
                    Group.x = Layout.Fences[i].SupportedResolutions[ResolutionToApply].Location.X;
                    Group.y = Layout.Fences[i].SupportedResolutions[ResolutionToApply].Location.Y;
                    Group.cx = Layout.Fences[i].SupportedResolutions[ResolutionToApply].Size.Width;
                    Group.cy = Layout.Fences[i].SupportedResolutions[ResolutionToApply].Size.Height;
                    Groups.Groups.Add(Group);
                }
            }
            else
            {
                for (int i = 0; i < Layout.Fences.Count; i++)
                {
                    Layout.Fences[i].ID = i + 1;  //Because groupid 0 is reserved for the desktop ; 1000 = max fence id in IconDeskSync
                    Groups.Groups[i].ID = i + 1;  //^^
                    // Group i takes fence i's title, expanded folder and geometry for
                    // ResolutionToApply, so groups and fences share order and IDs 1 to n.
                    Groups.Groups[i].szTitle = Layout.Fences[i].Label;
                    Groups.Groups[i].szFolder = Environment.ExpandEnvironmentVariables(Layout.Fences[i].FolderPath);
                    Groups.Groups[i].x = Layout.Fences[i].SupportedResolutions[ResolutionToApply].Location.X;
                    Groups.Groups[i].y = Layout.Fences[i].SupportedResolutions[ResolutionToApply].Location.Y;
                    Groups.Groups[i].cx = Layout.Fences[i].SupportedResolutions[ResolutionToApply].Size.Width;
                    Groups.Groups[i].cy = Layout.Fences[i].SupportedResolutions[ResolutionToApply].Size.Height;
                }
            }

            //
            //  Find the default fence
            int DefaultFenceId = -1;
            bool FindDefaultFence = true;
            // IgnoreDefaultFenceInLayout suppresses the default fence only for real applies; a
            // test apply always looks for one. DefaultFenceId stays -1 when no fence is flagged.
            if (Settings.IgnoreDefaultFenceInLayout && !IsATestApply)
                FindDefaultFence = false;
            if (!FindDefaultFence)
            {
                DefaultFenceId = -1;
            }
            else
            {
                for (int i = 0; i < Layout.Fences.Count; i++)
                {
                    if (!Layout.Fences[i].FillWithLeftoverIcons)
                        continue;
                    // The default fence is the first fence flagged FillWithLeftoverIcons, by the
                    // ID given to it above (when merging, the group list is not in layout order).
                    DefaultFenceId = Layout.Fences[i].ID;
                    break;
                }

                // A test apply records the chosen ID, or -1 when no fence is flagged, in
                // Settings.OEMLayoutDefaultFence. LoadFromCurrentDesktop reads that setting to
                // flag the same fence when the layout is captured again.
                if (IsATestApply)
                    Settings.OEMLayoutDefaultFence = DefaultFenceId;
            }

            //
            //  Clear all icons out of fences
            if (!MergeApply)        //No need to clear if we're merging
            {
                // Without merging, every icon is unassigned first, so each one is a candidate for
                // matching. When merging, icons already in fences keep their group, and only
                // unassigned ones can be matched.
                foreach (IconElement Icon in Icons.Icons)
                    Icon.GroupID = -1;
            }

            //
            //  Build a master list of what shortcuts we need to find
            List<OEMShortcut> UnusedShortcuts = new List<OEMShortcut>();
            // UnusedShortcuts starts with every shortcut in the layout, each listed once, and
            // loses each one that finds an icon. What remains drives the log and the placeholder
            // links.
            foreach (OEMLayoutFence Fence in Layout.Fences)
            {
                foreach (OEMShortcut Shortcut in Fence.Shortcuts)
                {
                    if (!UnusedShortcuts.Contains(Shortcut))
                        UnusedShortcuts.Add(Shortcut);
                }
            }

            Trace.WriteLine(string.Format("OEMLayout, Layout with " + Layout.Fences.Count.ToString() + " Fences"));

            //
            //  Place icons inside of the respective icon group
            Dictionary<int, List<IconElement>> GroupedIcons = new Dictionary<int, List<IconElement>>();
            Dictionary<int, int> MergedCounts = new Dictionary<int, int>();
            // MergedCounts counts, per group, the icons that are already in a fence before
            // matching, for example 2 for a group holding two icons. The positioning step starts
            // new icons after them.
            if (MergeApply)
            {
                foreach (IconElement Icon in Icons.Icons)
                {
                    int GID = Icon.GroupID;
                    if (Icon.GroupID < 0)
                        continue;

                    if (!MergedCounts.ContainsKey(GID))
                        MergedCounts[GID] = 0;
                    MergedCounts[GID]++;

                    Trace.WriteLine("OEMLayout, Merged icon @" + Icon.GroupID + " :" + Icon.Name);

                }
            }
            for (int i = 0; i < Layout.Fences.Count; i++)
            {
                int GroupId = Layout.Fences[i].ID;
                OEMLayoutFence LayoutFence = Layout.Fences[i];
                Trace.WriteLine("----------------");
                Trace.WriteLine(string.Format("OEMLayout, Loading Fence-- NAME:{0}, ID:{1}, Folder:{2}", LayoutFence.Label, GroupId, LayoutFence.FolderPath));

                // Fences and their shortcuts are handled in layout order, and each match claims
                // the first unassigned icon for which Shortcut.Matches is true. The icon's GroupID
                // is set at once, so no icon is matched twice and an earlier shortcut wins over a
                // later one.
                foreach (OEMShortcut Shortcut in LayoutFence.Shortcuts)
                {
                    //Find the icon that matches this layout
                    IconElement MatchingIcon = null;
                    foreach (IconElement Icon in Icons.Icons)
                    {
                        if (Icon.GroupID != -1)
                            continue;

                        if (!Shortcut.Matches(Icon))
                            continue;
                        MatchingIcon = Icon;
                        break;
                    }

                    //Not currently on the desktop
                    if (MatchingIcon == null)
                        continue;

                    MatchingIcon.GroupID = GroupId;
                    Trace.WriteLine(string.Format("OEMLayout, Placing icon into Fence-- NAMEICON:{0}, PATHICON:{1}, ARGSICON:{2}, NAMEXML:{3}, PATHXML:{4}, ARGSXML:{5}", MatchingIcon.ResolvedName, MatchingIcon.ResolvedPath, MatchingIcon.ResolvedArguments, Shortcut.SafeFileName, Shortcut.Path, Shortcut.Arguments));

                    //Remove this from unused shortcuts
                    if (UnusedShortcuts.Contains(Shortcut))
                        UnusedShortcuts.Remove(Shortcut);

                    //Place the icon into it's group
                    if (!GroupedIcons.ContainsKey(GroupId))
                        GroupedIcons[GroupId] = new List<IconElement>();
                    // GroupedIcons keeps the icons of each fence ID in match order, which the
                    // positioning step uses as left-to-right order.
                    GroupedIcons[GroupId].Add(MatchingIcon);
                }
            }
            Trace.WriteLine("----------------");

            //
            //  Log some miscs
            Trace.WriteLine("----------------");
            // Shortcuts with no icon are only logged here; they become placeholder links further
            // down when that is requested.
            if (UnusedShortcuts.Count > 0)
            {
                foreach (OEMShortcut Shortcut in UnusedShortcuts)
                {
                    Trace.WriteLine(string.Format("OEMLayout, No actual icon found for xml entry-- NAME:{0}, PATH:{1}, ARGS:{2}", Shortcut.SafeFileName, Shortcut.Path, Shortcut.Arguments));
                }
            }

            Trace.WriteLine("----------------");
            Trace.WriteLine("----------------");

            //
            //  Read whether leftover icons should be deleted
            bool DeleteLeftoverIcons = false;
            // Deletion of leftovers is considered only for a real apply.
            if (!IsATestApply)
            {
                DeleteLeftoverIcons = Settings.OEMDeleteLeftoverIcons;  //Read the value
                if (DeleteLeftoverIcons)
                    Settings.OEMDeleteLeftoverIcons = false;            //Turn it off because we're going to do it manually
            }

            bool IconsWereMissing = false;
            // This pass only logs what will happen to each unassigned icon; deletion and
            // default-fence placement follow below. With no default fence, only .url and .lnk
            // files are logged as candidates for deletion.
            foreach (IconElement Icon in Icons.Icons)
            {
                if (Icon.GroupID != -1)
                    continue;

                if (DefaultFenceId == -1)
                {
                    Trace.WriteLine(string.Format("OEMLayout, No xml entry found for icon, placing on desktop-- ICON:{3}, NAME:{0}, PATH:{1}, ARGS:{2}", Icon.ResolvedName, Icon.ResolvedPath, Icon.ResolvedArguments, Icon.Name));

                    if (DeleteLeftoverIcons && (Icon.Name.ToLower().EndsWith(".url") || Icon.Name.ToLower().EndsWith(".lnk")))
                        Trace.WriteLine(string.Format("OEMLayout, No xml entry found for icon, deleting-- ICON:{3}, NAME:{0}, PATH:{1}, ARGS:{2}", Icon.ResolvedName, Icon.ResolvedPath, Icon.ResolvedArguments, Icon.Name));
                }
                else
                    Trace.WriteLine(string.Format("OEMLayout, No xml entry found for icon, placing in default fence-- ICON:{3}, NAME:{0}, PATH:{1}, ARGS:{2}", Icon.ResolvedName, Icon.ResolvedPath, Icon.ResolvedArguments, Icon.Name));

                IconsWereMissing = true;
            }

            if (IconsWereMissing)
            {
                Trace.WriteLine("----------------");
                Trace.WriteLine("----------------");
            }

            //
            //  Delete all the missing icons
            if (DeleteLeftoverIcons && DefaultFenceId < 0)
            {
                //Move them to a backup folder
                foreach (IconElement Icon in new List<IconElement>(Icons.Icons))
                {
                    // Deletion happens only when there is no default fence to take leftovers. The
                    // loop walks a copy of the icon list because moved icons are removed from
                    // Icons.Icons. Only existing .url and .lnk files are moved into
                    // Constants.Dirs.OEMRemovedIcons; other unassigned icons stay on the desktop.
                    if (Icon.GroupID != -1)
                        continue;

                    try
                    {
                        if (!Directory.Exists(Constants.Dirs.OEMRemovedIcons))
                            Directory.CreateDirectory(Constants.Dirs.OEMRemovedIcons);
                        if (File.Exists(Icon.Name))
                        {
                            if (Icon.Name.ToLower().EndsWith(".url") || Icon.Name.ToLower().EndsWith(".lnk"))
                            {
                                string Final = Path.Combine(Constants.Dirs.OEMRemovedIcons, new FileInfo(Icon.Name).Name);
                                // File.Move throws when a file of the same name is already in the
                                // backup folder. That failure is logged below and the icon stays
                                // in the list.
                                File.Move(Icon.Name, Final);

                                //Remove it from the list of icons
                                if (Icons.Icons.Contains(Icon))
                                    Icons.Icons.Remove(Icon);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("OEMLayout, Could not delete icon '" + Icon.Name + "', " + ex.Message);
                    }
                }
            }

            if (!IsATestApply)
            {
                // Remaining unassigned icons go to the default fence after the matched ones, so
                // they follow them in the row. In a test apply they stay unassigned and remain on
                // the desktop.
                if (DefaultFenceId >= 0)
                {
                    foreach (IconElement Icon in Icons.Icons)
                    {
                        if (Icon.GroupID != -1)
                            continue;

                        Icon.GroupID = DefaultFenceId;
                        //Place the icon into it's group
                        if (!GroupedIcons.ContainsKey(Icon.GroupID))
                            GroupedIcons[Icon.GroupID] = new List<IconElement>();
                        GroupedIcons[Icon.GroupID].Add(Icon);
                    }
                }
            }

            //
            //  Create placeholder shortcuts on the desktop
            if (CreatePlaceholdersForMissingShortcuts && UnusedShortcuts.Count > 0)
            {
                // Each unused shortcut becomes a desktop link to an XML copy of itself in a temp
                // folder, with the .ico from the layout icon cache as its icon path.
                // ClearPlaceholderShortcuts later recognises these links by that XML target.
                string TempFolder = Path.Combine(Environment.ExpandEnvironmentVariables("%TEMP%"), "FencesLayoutCreateTemp");
                if (!Directory.Exists(TempFolder))
                    Directory.CreateDirectory(TempFolder);

                //Cleanup old temp files
                List<string> OldTempFiles = new List<string>();
                // XML files left from an earlier run are deleted first, and a file that cannot be
                // deleted is skipped. The names are collected before any deletion, so the listing
                // is complete before any file is removed.
                foreach (string OldTempFile in Directory.GetFiles(TempFolder, "*.xml"))
                    OldTempFiles.Add(OldTempFile);
                foreach (string OldTempFile in OldTempFiles)
                {
                    try { System.IO.File.Delete(OldTempFile); }
                    catch { }
                }

                foreach (OEMShortcut Shortcut in UnusedShortcuts)
                {
                    string SafeFileName = Shortcut.SafeFileName;

                    string IconFilePath = Path.Combine(Constants.Dirs.OEMLayoutIconCache, SafeFileName + ".ico");
                    string XmlFilePath = Path.Combine(TempFolder, SafeFileName + ".xml");

                    //Find a file name that is not taken yet
                    int CopyNumber = 1;
                    // A name that is already taken gets a counter starting at 2: "Mail.xml", then
                    // "Mail [2].xml", then "Mail [3].xml". Desktop links below are numbered the
                    // same way, independently of the XML files.
                    while (File.Exists(XmlFilePath))
                    {
                        CopyNumber++;
                        XmlFilePath = Path.Combine(TempFolder, SafeFileName + " [" + CopyNumber.ToString() + "].xml");
                    }

                    //Serialize the OEM Shortcut to .xml
                    try
                    {
                        ObjectSerializer.Serialize(Shortcut, XmlFilePath);
                    }
                    catch { }

                    //Create a shortcut to the serialized file
                    string LinkFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), SafeFileName + ".lnk");

                    CopyNumber = 1;
                    while (File.Exists(LinkFile))
                    {
                        CopyNumber++;
                        LinkFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), SafeFileName + " [" + CopyNumber.ToString() + "].lnk");
                    }

                    Utils.CreateLinkBasic(LinkFile, XmlFilePath, "", "", IconFilePath);
                }

                //Refresh the desktop & restart the process (hideous hack for desktop/transparency)
                Settings.F5Desktop();
                // Both re-runs pass false for placeholders, so this branch cannot recurse again.
                // They redo the whole apply now that the links exist on the desktop, with a pause
                // between them of 250 ms for a test apply and 500 ms otherwise.
                Apply(LocalizationFile, Layout, ResolutionToApply, IsATestApply, false);
                if (IsATestApply)
                    System.Threading.Thread.Sleep(250);
                else
                    System.Threading.Thread.Sleep(500);
                Apply(LocalizationFile, Layout, ResolutionToApply, IsATestApply, false);
                // The rest of this call is skipped, because positioning, empty-fence removal,
                // localization and saving were done by the two nested calls.
                return;
            }

            //
            //  Adjust the position of the icons
            foreach (KeyValuePair<int, List<IconElement>> Group in GroupedIcons)
            {
                // Keys come from fence IDs and the default fence ID, so -1 is only guarded against
                // here.
                if (Group.Key == -1)
                    continue;

                // The icons of a group are laid out in one row, 266 units apart, starting at 0, 0,
                // so a group with three icons gets x = 0, 266 and 532. When merging into a group
                // that already held icons, the row starts at 266 times that count with y 26600;
                // with two existing icons it starts at 532, so new icons follow the old ones.
                int x = 0;
                int y = 0;
                if (MergeApply && MergedCounts.ContainsKey(Group.Key))
                {
                    x += 266 * MergedCounts[Group.Key];
                    if (MergedCounts[Group.Key] > 0)
                        y += 26600;
                }
                foreach (IconElement Icon in Group.Value)
                {
                    Icon.xRelative = x;
                    Icon.yRelative = y;
                    //Force the icon to use relative mode
                    Icon.UseAbsolute = 0;

                    x += 266;
                }
            }



            //
            //  Remove any empty fences (Everything else will be invalid)
            bool ShrinkEmpty = true;
            // Empty fences are removed by default. "/allowempty" on the command line keeps them,
            // and "/removeempty" wins when both appear because it is checked second. Both are
            // case-insensitive substring tests on the full argument string.
            if (Program.FullArgumentString.ToLower().Contains("/allowempty"))
                ShrinkEmpty = false;
            if (Program.FullArgumentString.ToLower().Contains("/removeempty"))
                ShrinkEmpty = true;
            Dictionary<int, DeskGroup> EmptyGroups = new Dictionary<int, DeskGroup>();
            // EmptyGroups starts with every group and drops each group that holds at least one
            // icon. What remains is the set of empty groups.
            foreach (DeskGroup Group in Groups.Groups)
                EmptyGroups[Group.ID] = Group;
            foreach (IconElement Icon in Icons.Icons)
            {
                if (EmptyGroups.ContainsKey(Icon.GroupID))
                    EmptyGroups.Remove(Icon.GroupID);
            }

            //If we're merging load the ids of existing fences & remove
            //any other fences that have matching properties as well (they'll doublly empty)
            if (MergeApply)
            {
                // Every ID present in a freshly constructed DeskGroupSettings is taken out of
                // EmptyGroups. When merging, only groups absent from it, such as those added
                // above, can therefore be removed.
                DeskGroupSettings ExistingGroups = new DeskGroupSettings();
                foreach (DeskGroup Grp in ExistingGroups.Groups)
                {
                    if (EmptyGroups.ContainsKey(Grp.ID))
                        EmptyGroups.Remove(Grp.ID);
                }
            }

            // Removal happens only in a real apply with ShrinkEmpty set. A test apply keeps every
            // fence but still logs the separator when some are empty.
            if (!IsATestApply & ShrinkEmpty)
            {
                foreach (DeskGroup Group in EmptyGroups.Values)
                {
                    Trace.WriteLine(string.Format("OEMLayout, Removing Empty Fence NAME:{0}, ID:{1}", Group.szTitle, Group.ID));
                    Groups.Groups.Remove(Group);
                }
            }
            if (EmptyGroups.Values.Count > 0)
            {
                Trace.WriteLine("----------------");
                Trace.WriteLine("----------------");
            }

            //
            //  Attempt to localize the fences
            if (!IsATestApply && LocalizationFile != "")
            {
                Localization.ConvertFileToUnicode(LocalizationFile);
                // The file is converted through Localization.ConvertFileToUnicode before any
                // lookup. The culture name must split into exactly two parts at "-": "de-DE" does,
                // while "sr-Latn-RS" (three parts) and the invariant culture's empty name (one
                // part) do not, and then no fence is renamed. LangCode is built only for the trace
                // log.
                string LangCode = System.Globalization.CultureInfo.CurrentUICulture.Name;
                string[] CultureNameParts = LangCode.Split("-".ToCharArray());
                if (Settings.CurrentLanguage != "")
                    LangCode += ", " + Settings.CurrentLanguage;
                LangCode += ", " + System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName;
                LangCode += ", " + System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
                LangCode += ", " + System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                Trace.WriteLine("FenceNameLocalization-LangCode: " + LangCode);
                if (CultureNameParts.Length == 2)
                {
                    if (!File.Exists(LocalizationFile))
                        Trace.WriteLine("FenceNameLocalization-Langfile not found: " + LocalizationFile);
                    if (File.Exists(LocalizationFile))
                    {
                        Trace.WriteLine("FenceNameLocalization-Langfile: " + LocalizationFile);

                        // For each group, the title is looked up under keys tried in order until
                        // one gives a non-empty value. For "de-DE" the keys are "de_DE", "de_xx",
                        // "xx_xx", Settings.CurrentLanguage, "DEU", "deu" and "de". With no match
                        // the title stays as it was.
                        foreach (DeskGroup Grp in Groups.Groups)
                        {
                            string NewTitle = "";
                            if (NewTitle == "")
                                NewTitle = Localization.Ini_GetString(LocalizationFile, Grp.szTitle, CultureNameParts[0] + "_" + CultureNameParts[1], "");
                            if (NewTitle == "")
                                NewTitle = Localization.Ini_GetString(LocalizationFile, Grp.szTitle, CultureNameParts[0] + "_xx", "");
                            if (NewTitle == "")
                                NewTitle = Localization.Ini_GetString(LocalizationFile, Grp.szTitle, "xx_xx", "");
                            if (NewTitle == "" && Settings.CurrentLanguage != null && Settings.CurrentLanguage != "")
                                NewTitle = Localization.Ini_GetString(LocalizationFile, Grp.szTitle, Settings.CurrentLanguage, "");
                            if (NewTitle == "")
                                NewTitle = Localization.Ini_GetString(LocalizationFile, Grp.szTitle, System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName, "");
                            if (NewTitle == "")
                                NewTitle = Localization.Ini_GetString(LocalizationFile, Grp.szTitle, System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName, "");
                            if (NewTitle == "")
                                NewTitle = Localization.Ini_GetString(LocalizationFile, Grp.szTitle, System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "");
                            if (NewTitle == "")
                                NewTitle = Grp.szTitle; //Default to original use: Localizable at it's core is extendable settings, not a replacement to it
                            if (Grp.szTitle != NewTitle)
                                Trace.WriteLine("Translating Fence name \"" + Grp.szTitle + "\" to \"" + NewTitle + "\"");
                            else
                                Trace.WriteLine("Fence name unchanged through localization ; \"" + Grp.szTitle + "\"");
                            Grp.szTitle = NewTitle;
                        }
                    }
                }
                Trace.WriteLine("----------------");
            }

            // DesktopGrid and DesktopAutoArrange are remembered so they can be restored after the
            // reload. Auto-arrange is forced on while the new groups and icons take effect, and
            // the layout's icon size is applied through IconSizeForce.
            bool DesktopGrid = Settings.DesktopGrid;
            bool DesktopAutoArrange = Settings.DesktopAutoArrange;
            Settings.DesktopAutoArrange = true;
            Settings.IconSizeForce = Layout.Visuals.IconSize;
            //
            //  Save the settings & restart the process
            Groups.Save();
            // Groups are saved before icons, and then the desktop is fully reloaded. The pause,
            // 250 ms for a test apply and 1500 ms otherwise, comes before the two remembered
            // settings are restored and applied with another UpdateDesktop.
            Icons.Save();
            Settings.UpdateDesktop_FullReload(false);
            Settings.UpdateDesktop();
            if (IsATestApply)
                System.Threading.Thread.Sleep(250);
            else
                System.Threading.Thread.Sleep(1500);
            Settings.DesktopGrid = DesktopGrid;
            Settings.DesktopAutoArrange = DesktopAutoArrange;
            Settings.UpdateDesktop();
        }

        /// <summary>
        /// Deletes placeholder files from the user's desktop folder: .xml files that deserialize as
        /// an OEMShortcut, and .lnk files whose resolved target ends in .xml and deserializes as
        /// one, which is what Apply creates. Any error, whether for one file or for the whole scan,
        /// is swallowed.
        /// </summary>
        public static void ClearPlaceholderShortcuts()
        {
            try
            {
                List<string> Files = new List<string>();
                foreach (string File in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "*.xml"))
                {
                    // A file that is not an OEMShortcut fails to deserialize and is left alone.
                    OEMShortcut Serialized = null;
                    try
                    {
                        Serialized = (OEMShortcut)ObjectSerializer.Deserialize(typeof(OEMShortcut), File);
                    }
                    catch { }
                    if (Serialized != null)
                        Files.Add(File);
                }
                foreach (string Link in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "*.lnk"))
                {
                    string Path = "";
                    string Arguments = "";
                    Links.ResolveLink(Link, out Path, out Arguments);
                    // Only links whose target ends in .xml, ignoring case, are candidates. The
                    // link itself is deleted, not the XML target it points to.
                    if (!Path.ToLower().EndsWith(".xml"))
                        continue;

                    OEMShortcut Serialized = null;
                    try
                    {
                        Serialized = (OEMShortcut)ObjectSerializer.Deserialize(typeof(OEMShortcut), Path);
                    }
                    catch { }
                    if (Serialized != null)
                        Files.Add(Link);
                }

                // Deleting is done after both scans, so every link is resolved before any file is
                // removed.
                foreach (string File in Files)
                {
                    try { System.IO.File.Delete(File); }
                    catch { }
                }
            }
            catch { }
        }

    }
}
