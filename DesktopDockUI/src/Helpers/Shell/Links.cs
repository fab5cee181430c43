/*
 * Resolves Windows shortcut files (.lnk and .url) to their targets and display names through a
 * native helper library, creates .lnk and .url shortcuts through shell COM objects, and rewrites
 * paths in terms of environment variables. Each native export is declared twice, once per DLL, and
 * a private wrapper picks one by Program.Is64BitMode, so the rest of the code never names a DLL.
 * ResolveLink calls these wrappers; for a .lnk it may receive a native PIDL buffer, which it wraps
 * in Pidl and then releases with Pidl_Free. The nested ShellLinks class declares the COM
 * interfaces and coclasses, sets shortcut properties and persists them through IPersistFile, and
 * judges success by whether the file exists afterwards. GenericizePath works alone and reads only
 * the process environment and the file system.
 */
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System;
using System.Text;

namespace DesktopDockUI.Helpers.Shell
{
    public partial class Links
    {
        /// <summary>
        /// 32-bit import of the native shortcut reader; the callee fills the three StringBuilders
        /// up to their capacity (4000 in ResolveLink) and returns a PIDL pointer and its size by
        /// ref, and any non-zero pointer must later go to Pidl_Free.
        /// </summary>
        [DllImport("DesktopDock.dll", EntryPoint = "Shell_GetLnkPath", ExactSpelling = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool Shell_GetLnkPath32(
            string Path,
            StringBuilder PathOut,
            StringBuilder ArgumentsOut,
            StringBuilder WorkingPathOut,
            ref IntPtr PidlOut,
            ref Int32 PidlSizeOut);

        /// <summary>
        /// 64-bit twin of the import above; its signature must match the 32-bit one exactly,
        /// because the wrapper forwards the same arguments to whichever is chosen.
        /// </summary>
        [DllImport("DesktopDock64.dll", EntryPoint = "Shell_GetLnkPath", ExactSpelling = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool Shell_GetLnkPath64(
            string Path,
            StringBuilder PathOut,
            StringBuilder ArgumentsOut,
            StringBuilder WorkingPathOut,
            ref IntPtr PidlOut,
            ref Int32 PidlSizeOut);


        /// <summary>
        /// Releases a PIDL buffer returned by Shell_GetLnkPath; it has to be the export from the
        /// same library that allocated the buffer.
        /// </summary>
        [DllImport("DesktopDock.dll", EntryPoint = "Pidl_Free", ExactSpelling = true)]
        private static extern void Pidl_Free32(IntPtr Pidl);

        [DllImport("DesktopDock64.dll", EntryPoint = "Pidl_Free", ExactSpelling = true)]
        private static extern void Pidl_Free64(IntPtr Pidl);




        /// <summary>
        /// Writes the target URL of the .url file named by Path into PathOut.
        /// </summary>
        [DllImport("DesktopDock.dll", EntryPoint = "Shell_GetUrlPath", ExactSpelling = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool Shell_GetUrlPath32(
            string Path,
            StringBuilder PathOut);

        [DllImport("DesktopDock64.dll", EntryPoint = "Shell_GetUrlPath", ExactSpelling = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool Shell_GetUrlPath64(
            string Path,
            StringBuilder PathOut);




        /// <summary>
        /// Writes a display name for Path into PathOut.
        /// </summary>
        [DllImport("DesktopDock.dll", EntryPoint = "Shell_GetName", ExactSpelling = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool Shell_GetName32(
            string Path,
            StringBuilder PathOut);

        [DllImport("DesktopDock64.dll", EntryPoint = "Shell_GetName", ExactSpelling = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool Shell_GetName64(
            string Path,
            StringBuilder PathOut);





        /// <summary>
        /// Dispatches to the 32-bit or 64-bit export; the ref arguments are passed through so
        /// values written by native code reach the caller.
        /// </summary>
        private static bool Shell_GetLnkPath(
            string Path,
            StringBuilder PathOut,
            StringBuilder ArgumentsOut,
            StringBuilder WorkingPathOut,
            ref IntPtr PidlOut,
            ref Int32 PidlSizeOut)
        {
            if (Program.Is64BitMode())
                return Shell_GetLnkPath64(Path, PathOut, ArgumentsOut, WorkingPathOut, ref PidlOut, ref PidlSizeOut);
            else
                return Shell_GetLnkPath32(Path, PathOut, ArgumentsOut, WorkingPathOut, ref PidlOut, ref PidlSizeOut);
        }

        /// <summary>
        /// Uses the same mode test as Shell_GetLnkPath, so a buffer is always freed by the library
        /// that produced it.
        /// </summary>
        private static void Pidl_Free(IntPtr Pidl)
        {
            if (Program.Is64BitMode())
                Pidl_Free64(Pidl);
            else
                Pidl_Free32(Pidl);
        }


        private static bool Shell_GetUrlPath(
            string Path,
            StringBuilder PathOut)
        {
            if (Program.Is64BitMode())
                return Shell_GetUrlPath64(Path, PathOut);
            else
                return Shell_GetUrlPath32(Path, PathOut);
        }


        private static bool Shell_GetName(
            string Path,
            StringBuilder PathOut)
        {
            if (Program.Is64BitMode())
                return Shell_GetName64(Path, PathOut);
            else
                return Shell_GetName32(Path, PathOut);
        }



        public static partial class ShellLinks
        {

            #region Internet Shortcuts

            #region Interfaces

            /// <summary>
            /// Method order here defines the COM vtable slots and must not change; shortcut objects
            /// are written to disk through Save. Without PreserveSig a failing HRESULT is thrown as
            /// a COMException.
            /// </summary>
            [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0000010B-0000-0000-C000-000000000046")]
            private interface IPersistFile
            {
                void GetClassID(out Guid pClassID);
                [PreserveSig()]
                int IsDirty();
                void Load([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, int dwMode);
                void Save([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, [MarshalAs(UnmanagedType.Bool), In()] bool fRemember);
                void SaveCompleted([MarshalAs(UnmanagedType.LPWStr), In()] string pszFileName);
                void GetCurFile(out IntPtr ppszFileName);
            }

            /// <summary>
            /// Vtable order matters here too: reordering or removing a method would make calls land
            /// on the wrong native slot. DumpLink and CreateLinkBasic use only the setters.
            /// </summary>
            [ComImportAttribute()]
            [GuidAttribute("000214F9-0000-0000-C000-000000000046")]
            [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
            private interface IShellLinkW
            {
                void GetPath([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cchMaxPath, out WIN32_FIND_DATAW pfd, SLGP_FLAGS fFlags);

                void GetIDList([MarshalAs(UnmanagedType.LPArray)] out byte[] ppidl);

                void SetIDList([MarshalAs(UnmanagedType.LPArray)] byte[] pidl);

                void GetDescription([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszName, int cchMaxName);

                void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);

                void GetWorkingDirectory([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, int cchMaxPath);

                void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);

                void GetArguments([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cchMaxPath);

                void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);

                void GetHotkey(out short pwHotkey);

                void SetHotkey(short wHotkey);

                void GetShowCmd(out int piShowCmd);

                void SetShowCmd(int iShowCmd);

                void GetIconLocation([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszIconPath, int cchIconPath, out int piIcon);

                void SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, int iIcon);

                void SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, int dwReserved);

                void Resolve(IntPtr hwnd, SLR_FLAGS fFlags);

                void SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);

            }

            /// <summary>
            /// PreserveSig makes these methods return their HRESULT as an int instead of throwing,
            /// which is why DumpLinkURL can compare the SetURL result with 0.
            /// </summary>
            [ComImportAttribute()]
            [GuidAttribute("CABB0DA0-DA57-11CF-9974-0020AFD79762")]
            [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
            public interface IUniformResourceLocator
            {
                [PreserveSig()]
                int SetURL([MarshalAs(UnmanagedType.LPWStr)] string pcszURL, uint dwInFlags);
                [PreserveSig()]
                int GetURL(out System.IntPtr ppszURL);
                [PreserveSig()]
                int InvokeCommand(ref URLINVOKECOMMANDINFO pURLCommandInfo);
            }



            /// <summary>
            /// Open returns its HRESULT and hands back the opened storage through the ref
            /// parameter.
            /// </summary>
            [ComImport]
            [ComVisible(true)]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            [Guid("0000013A-0000-0000-C000-000000000046")]
            public interface IPropertySetStorage
            {
                [PreserveSig()]
                uint Create(ref Guid rfmtid, IntPtr pclsid, int grfFlags, int grfMode, ref IPropertyStorage propertyStorage);
                [PreserveSig()]
                int Open(ref Guid rfmtid, int grfMode, ref IPropertyStorage propertyStorage);
            }

            [ComImport]
            [ComVisible(true)]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            [Guid("00000138-0000-0000-C000-000000000046")]
            public interface IPropertyStorage
            {
                [PreserveSig()]
                int ReadMultiple(uint numProperties, [MarshalAs(UnmanagedType.LPArray)] PropSpec[] propertySpecifications, [MarshalAs(UnmanagedType.LPArray)] PropVariant[] propertyValues);
                [PreserveSig()]
                int WriteMultiple(uint numProperties, [MarshalAs(UnmanagedType.Struct)] ref PropSpec propertySpecification, ref PropVariant propertyValues, int propIDNameFirst);
                [PreserveSig()]
                uint Commit(int commitFlags);
            }

            #endregion

            #region Structures and Enumerations


            [StructLayout(LayoutKind.Sequential)]
            public class URLINVOKECOMMANDINFO
            {
                public uint dwcbSize;
                public uint dwFlags;
                public IntPtr hwndParent;
                public string pcszVerb;
            }

            /// <summary>
            /// Flags for IUniformResourceLocator.SetURL; DumpLinkURL passes the default-protocol
            /// flag so the shell can apply a scheme when the URL has none.
            /// </summary>
            public enum URL_SETURL : uint
            {
                IURL_SETURL_FL_GUESS_PROTOCOL = 0x0001,
                IURL_SETURL_FL_USE_DEFAULT_PROTOCOL = 0x0002,
            }

            /// <summary>
            /// Property IDs within the internet-shortcut property set, which is opened by the
            /// format ID in FMTID_Intshcut_Guid.
            /// </summary>
            public enum FMTID_Intshcut : int
            {
                PID_IS_URL = 0x0002,
                PID_IS_NAME = 0x0004,
                PID_IS_WORKINGDIR = 0x0005,
                PID_IS_HOTKEY = 0x0006,
                PID_IS_SHOWCMD = 0x0007,
                PID_IS_ICONINDEX = 0x0008,
                PID_IS_ICONFILE = 0x0009,
                PID_IS_WHATSNEW = 0x000a,
                PID_IS_AUTHOR = 0x000b,
                PID_IS_DESCRIPTION = 0x000c,
                PID_IS_COMMENT = 0x000d,
            }

            public enum FMTID_InternetSite : int
            {
                PID_INTSITE_WHATSNEW = 0x00000002,
                PID_INTSITE_AUTHOR = 0x00000003,
                PID_INTSITE_LASTVISIT = 0x00000004,
                PID_INTSITE_LASTMOD = 0x00000005,
                PID_INTSITE_VISITCOUNT = 0x00000006,
                PID_INTSITE_DESCRIPTION = 0x00000007,
                PID_INTSITE_COMMENT = 0x00000008,
                PID_INTSITE_FLAGS = 0x00000009,
                PID_INTSITE_CONTENTLEN = 0x0000000A,
                PID_INTSITE_CONTENTCODE = 0x0000000B,
                PID_INTSITE_RECURSE = 0x0000000C,
                PID_INTSITE_WATCH = 0x0000000D,
                PID_INTSITE_SUBSCRIPTION = 0x0000000E,
                PID_INTSITE_URL = 0x0000000F,
                PID_INTSITE_TITLE = 0x00000010,
                PID_INTSITE_CODEPAGE = 0x00000012,
                PID_INTSITE_TRACKING = 0x00000013,
            }


            #endregion

            /// <summary>
            /// Format ID passed to IPropertySetStorage.Open; it is a static field rather than a
            /// constant because Open takes it by ref.
            /// </summary>
            private static Guid FMTID_Intshcut_Guid = new Guid("{0x000214A0, 0x0000, 0x0000,{0xC0,0x00,0x00,0x00,0x00,0x00,0x00,0x46}}");

            #region STGM (used with IPropertyStorage)

            /// <summary>
            /// Storage mode flags; READ, FAILIFTHERE and DIRECT are all 0, so OR-ing them in
            /// changes nothing. DumpLinkURL combines READWRITE (0x2) and SHARE_EXCLUSIVE (0x10)
            /// into 0x12.
            /// </summary>
            public enum STGM : int
            {
                READ = 0x00000000,
                WRITE = 0x00000001,
                READWRITE = 0x00000002,
                SHARE_DENY_NONE = 0x00000040,
                SHARE_DENY_READ = 0x00000030,
                SHARE_DENY_WRITE = 0x00000020,
                SHARE_EXCLUSIVE = 0x00000010,
                PRIORITY = 0x00040000,
                CREATE = 0x00001000,
                CONVERT = 0x00020000,
                FAILIFTHERE = 0x00000000,
                DIRECT = 0x00000000,
                TRANSACTED = 0x00010000,
                NOSCRATCH = 0x00100000,
                NOSNAPSHOT = 0x00200000,
                SIMPLE = 0x08000000,
                DIRECT_SWMR = 0x00400000,
                DELETEONRELEASE = 0x04000000,
            }
            #endregion

            /// <summary>
            /// Unicode layout filled by IShellLinkW.GetPath; cFileName is marshalled as a fixed
            /// buffer of MAX_PATH (260) characters and cAlternateFileName as 14.
            /// </summary>
            [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            private struct WIN32_FIND_DATAW
            {
                public int dwFileAttributes;

                public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
                public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
                public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
                public int nFileSizeHigh;
                public int nFileSizeLow;

                public int dwReserved0;
                public int dwReserved1;

                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
                public string cFileName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
                public string cAlternateFileName;

                private const int MAX_PATH = 260;
            }

            /// <summary>
            /// Flags for IShellLinkW.Resolve, combinable because of the Flags attribute.
            /// </summary>
            [Flags()]
            private enum SLR_FLAGS
            {
                SLR_NO_UI = 0x1,
                SLR_ANY_MATCH = 0x2,
                SLR_UPDATE = 0x4,
                SLR_NOUPDATE = 0x8,
                SLR_NOSEARCH = 0x10,
                SLR_NOTRACK = 0x20,
                SLR_NOLINKINFO = 0x40,
                SLR_INVOKE_MSI = 0x80,
            }

            /// <summary>
            /// Flags selecting the form of path IShellLinkW.GetPath returns.
            /// </summary>
            [Flags()]
            private enum SLGP_FLAGS
            {
                SLGP_SHORTPATH = 0x1,
                SLGP_UNCPRIORITY = 0x2,
                SLGP_RAWPATH = 0x4,
            }

            #region PropSpec, PropVariant Structures
            /// <summary>
            /// Explicit layout: the kind field sits at offset 0 and the name-or-ID value at offset
            /// 4, within a declared size of 8 bytes.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 8, CharSet = CharSet.Unicode)]
            public struct PropSpec
            {
                [FieldOffset(0)]
                public int ulKind;
                [FieldOffset(4)]
                public System.IntPtr Name_Or_ID;
            }

            /// <summary>
            /// The type tag is at offset 0 and every value field starts at offset 8, so
            /// pointerValue, byteValue and longValue overlap and only the one matching variantType
            /// has meaning.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            public struct PropVariant
            {
                [FieldOffset(0)]
                public short variantType;
                [FieldOffset(8)]
                public IntPtr pointerValue;
                [FieldOffset(8)]
                public byte byteValue;
                [FieldOffset(8)]
                public long longValue;

                /// <summary>
                /// Handles only strings: it sets the type tag to 31 and stores a pointer to an
                /// unmanaged copy made by StringToHGlobalUni, which stays allocated until the owner
                /// frees it with Marshal.FreeHGlobal. Any other type leaves the struct unchanged,
                /// and null throws from GetType.
                /// </summary>
                public void FromObject(object obj)
                {
                    if (obj.GetType() == typeof(string))
                    {
                        this.variantType = 31;
                        this.pointerValue = Marshal.StringToHGlobalUni((string)obj);
                    }
                }
            }
            #endregion

            #endregion

            #region Lnk Shortcuts

            /// <summary>
            /// Creating this class instantiates the shell link COM object from its CLSID; casting
            /// the instance to IShellLinkW or IPersistFile queries for that interface.
            /// </summary>
            [ComImport]
            [Guid("00021401-0000-0000-C000-000000000046")]
            [ClassInterface(ClassInterfaceType.None)]
            private class ShellLink
            { }

            /// <summary>
            /// Internet shortcut coclass; DumpLinkURL reaches its IPersistFile,
            /// IUniformResourceLocator and IPropertySetStorage interfaces by casting.
            /// </summary>
            [ComImport]
            [Guid("FBF23B40-E3F0-101B-8488-00AA003E56F8")]
            [ClassInterface(ClassInterfaceType.None)]
            private class InternetShortcut
            { }

            #endregion

            #region Creation

            /// <summary>
            /// Passed to SetShowCmd so the shortcut opens its target in a normal window.
            /// </summary>
            private const int SW_SHOWNORMAL = 1;

            /// <summary>
            /// Appended to the desktop folder by every method that builds a desktop path; because
            /// it returns an empty string, those paths are the desktop directory itself.
            /// </summary>
            internal static string CleanDesktopPostfix()
            {
                return "";
            }


            /// <summary>
            /// Dumps a lnk, or link, to disk
            /// </summary>
            /// <param name="LinkFilePath">Path to the resulting lnk</param>
            /// <param name="LinkPath">Path the resulting lnk points to</param>
            /// <param name="LinkArguments">Command line passed to the shortcut</param>
            /// <param name="IconPath">Path to the icon for the resulting lnk</param>
            /// <param name="Tooltip">The tooltip displayed over the shortcut</param>
            public static bool DumpLink(string LinkFilePath, string LinkPath, string LinkArguments, string IconPath, string Tooltip)
            {


                // An empty target returns success without creating or deleting anything; a null
                // LinkPath throws here.
                if (LinkPath.Length == 0)
                    return true;

                string DesktopLinkName = LinkFilePath;

                //Delete the link if it already exists
                if (File.Exists(DesktopLinkName))
                {
                    // Removes the old file first; a failed delete is ignored, and the later Save
                    // either replaces the file or throws.
                    try
                    {
                        File.Delete(DesktopLinkName);
                    }
                    catch { }
                }


                // The desktop folder is created whether or not LinkFilePath lies inside it; a
                // failed create is ignored.
                string DesktopDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + Links.ShellLinks.CleanDesktopPostfix();
                //Create the desktop directory if neccessary
                if (!Directory.Exists(DesktopDir))
                {
                    try
                    {
                        Directory.CreateDirectory(DesktopDir);
                    }
                    catch { }
                }



                //Check the Working Directory
                string WorkingDirectory = "";

                //Set up the working directory
                try
                {
                    // A working directory is derived only for a non-URL target that exists after
                    // expanding variables and contains a backslash, e.g. C:\Tools\app.exe gives
                    // C:\Tools. The substring comes from the unexpanded LinkPath, so
                    // %ProgramFiles%\App\a.exe gives %ProgramFiles%\App. Any exception leaves it
                    // empty.
                    if (LinkPath.ToLower().Contains("://") == false && File.Exists(Environment.ExpandEnvironmentVariables(LinkPath)) && LinkPath.Contains("\\"))
                        WorkingDirectory = LinkPath.Substring(0, LinkPath.LastIndexOf('\\'));
                }
                catch { }

                // Creates the COM object; every following setter only changes it in memory until
                // Save.
                IShellLinkW ShellLink = (IShellLinkW)new ShellLink();
                ShellLink.SetShowCmd(SW_SHOWNORMAL);//VERY IMPORTANT

                ShellLink.SetPath(LinkPath);

                ShellLink.SetArguments(LinkArguments);
                // Index 0 selects the first icon stored in IconPath.
                ShellLink.SetIconLocation(IconPath, 0);
                ShellLink.SetDescription(Tooltip);


                // An empty string is passed when no directory was derived above.
                ShellLink.SetWorkingDirectory(WorkingDirectory);

                ((IPersistFile)ShellLink).Save(LinkFilePath, true);


                // Success means the file exists after Save; a failing Save throws a COMException
                // before this line is reached.
                return File.Exists(LinkFilePath);

            }




            /// <summary>
            /// Builds a desktop .lnk path from a title: forbidden characters are stripped, the
            /// result is cut to 80 characters, and an empty result returns "". Example: "Report:
            /// Q1/Q2?" loses "/", ":" and "?" and becomes Desktop\Report Q1Q2.lnk.
            /// </summary>
            public static string GetDesktopLinkPath(string Title)
            {

                // Removes characters Windows forbids in file names.
                Title = Title.Replace("\\", "");
                Title = Title.Replace("/", "");
                Title = Title.Replace(":", "");
                Title = Title.Replace("*", "");
                Title = Title.Replace("?", "");
                Title = Title.Replace("\"", "");
                Title = Title.Replace("<", "");
                Title = Title.Replace(">", "");
                Title = Title.Replace("|", "");

                // Truncation happens after stripping, so the 80 characters exclude removed symbols
                // and the ".lnk" suffix.
                if (Title.Length > 80)
                    Title = Title.Substring(0, 80);

                // A title made only of forbidden characters ends up here and yields "" instead of
                // a bare ".lnk" path.
                if (Title.Length == 0)
                    return "";

                // Joins desktop folder, separator, title and extension.
                return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + Links.ShellLinks.CleanDesktopPostfix() + Path.DirectorySeparatorChar + Title + ".lnk";
            }

            /// <summary>
            /// Dumps a .url (internet shortcut) to the desktop
            /// </summary>
            /// <param name="Title">Title of the shortcut, without the ".url" extension</param>
            /// <param name="Url">Url to dump out</param>
            /// <param name="IconPath">Icon to attach the internet shortcut</param>
            public static bool DumpLinkURL(string Title, string Url, string IconPath)
            {

                //Build the internet shortcut filename
                string DesktopURLName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + Links.ShellLinks.CleanDesktopPostfix() + Path.DirectorySeparatorChar + Title + ".url";

                //Nothing to do if the shortcut already exists
                if (File.Exists(DesktopURLName))
                    return true;


                // Same desktop-folder creation as in DumpLink, with failures ignored.
                string DesktopDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + Links.ShellLinks.CleanDesktopPostfix();
                //Create the desktop directory if neccessary
                if (!Directory.Exists(DesktopDir))
                {
                    try
                    {
                        Directory.CreateDirectory(DesktopDir);
                    }
                    catch { }
                }



                //Create an Internet Shortcut
                ShellLinks.InternetShortcut ishcWrapper = new ShellLinks.InternetShortcut();
                // The as-casts query the COM object for each interface; either would be null if
                // the object did not support it.
                IPersistFile ppf = (object)ishcWrapper as IPersistFile;
                IUniformResourceLocator url = (object)ishcWrapper as IUniformResourceLocator;

                int hsSetURL = 0;
                string strURL = Url;


                // Keeps the HRESULT so the file is saved only when the URL was accepted (0).
                hsSetURL = url.SetURL(strURL, (uint)URL_SETURL.IURL_SETURL_FL_USE_DEFAULT_PROTOCOL);

                //Try to set the icon
                if (IconPath != "" && (File.Exists(IconPath) || File.Exists(Environment.ExpandEnvironmentVariables(IconPath))))
                {
                    // Obtains the property-set interface from the same COM object through the URL
                    // interface.
                    IPropertySetStorage propertySetStorage = (object)url as IPropertySetStorage;
                    IPropertyStorage propStorage = null;

                    // Opens the internet-shortcut property set read/write with exclusive sharing;
                    // the HRESULT is not checked, and propStorage stays null unless Open assigns
                    // it.
                    propertySetStorage.Open(ref FMTID_Intshcut_Guid, (int)(STGM.READWRITE | STGM.SHARE_EXCLUSIVE), ref propStorage);

                    if (propStorage != null)
                    {
                    }
                }




                // When SetURL fails nothing is saved; since the file did not exist earlier, the
                // method then returns false.
                if (hsSetURL == 0)
                {
                    // Save writes the .url file with fRemember true, and SaveCompleted then tells
                    // the object that saving has finished.
                    ppf.Save(DesktopURLName, true);
                    ppf.SaveCompleted(DesktopURLName);
                }

                // As in DumpLink, the result is whether the file exists on disk.
                return File.Exists(DesktopURLName);

            }

            /// <summary>
            /// Creates a link with basic characteristics. No text if possible
            /// </summary>
            /// <param name="Path">Path of lnk</param>
            /// <param name="TargetPath">Path lnk points to</param>
            /// <param name="TargetWorkingPath">Working directory</param>
            /// <param name="TargetArguments">Arguments</param>
            public static bool CreateLinkBasic(string Path, string TargetPath, string TargetWorkingPath, string TargetArguments)
            {
                // The icon defaults to the target itself, so the link shows the first icon in the
                // target file.
                return CreateLinkBasic(Path, TargetPath, TargetWorkingPath, TargetArguments, TargetPath);
            }

            /// <summary>
            /// As above, with the icon taken from IconPath at index 0.
            /// </summary>
            public static bool CreateLinkBasic(string Path, string TargetPath, string TargetWorkingPath, string TargetArguments, string IconPath)
            {
                // Unlike DumpLink, no existing file is deleted, no folder is created, and the
                // working directory is used as given; no description is set.
                IShellLinkW ShellLink = (IShellLinkW)new ShellLink();
                ShellLink.SetShowCmd(SW_SHOWNORMAL);//VERY IMPORTANT

                ShellLink.SetPath(TargetPath);
                ShellLink.SetWorkingDirectory(TargetWorkingPath);

                ShellLink.SetArguments(TargetArguments);
                ShellLink.SetIconLocation(IconPath, 0);
                ((IPersistFile)ShellLink).Save(Path, true);



                // A failing Save throws before this check, so false only comes from a file missing
                // after a completed save.
                return File.Exists(Path);
            }

            #endregion

        }

        /// <summary>
        /// Asks the native library for a display name into a 4000-character buffer; the boolean
        /// result is ignored, so a call that writes nothing returns "". Only an exception, such as
        /// a missing DLL, returns the input unchanged.
        /// </summary>
        public static string ResolveName(string InputtedPath)
        {
            try
            {
                StringBuilder OutputtedName = new StringBuilder(4000);

                Shell_GetName(InputtedPath, OutputtedName);


                return OutputtedName.ToString();
            }
            catch
            {
                return InputtedPath;
            }
        }

        /// <summary>
        /// Converts the inputted path to a resolved path
        /// Example: D:\Online\Downloads.lnk => D:\Online\Downloads\
        /// Example: D:\Online\Downloads.url => the URL the shortcut points to
        /// </summary>
        /// <param name="InputtedPath"></param>
        /// <param name="LinkPath"></param>
        /// <param name="LinkArguments"></param>
        /// <returns></returns>
        public static bool ResolveLink(string InputtedPath, out string LinkPath, out string LinkArguments)
        {
            // Both outs start empty so that every branch, including unknown extensions, leaves
            // them assigned.
            LinkPath = "";
            LinkArguments = "";


            //Resolve internet shortcuts
            if (InputtedPath.ToLower().EndsWith(".url"))
            {
                StringBuilder OutputtedPath = new StringBuilder(4000);

                // The native result is ignored; if nothing is written, LinkPath stays "" and the
                // fallback below takes over.
                Shell_GetUrlPath(InputtedPath, OutputtedPath);


                LinkPath = OutputtedPath.ToString();

                LinkArguments = "";


            }
            else if (InputtedPath.ToLower().EndsWith(".lnk"))
            {

                // Starts at zero so that only a pointer written by native code triggers the PIDL
                // handling.
                IntPtr OutputtedPidl = IntPtr.Zero;
                int OutputtedPidlSize = 0;

                StringBuilder OutputtedPath = new StringBuilder(4000);
                StringBuilder OutputtedArguments = new StringBuilder(4000);
                StringBuilder OutputtedWorkingDirectory = new StringBuilder(4000);

                Shell_GetLnkPath(InputtedPath, OutputtedPath, OutputtedArguments, OutputtedWorkingDirectory, ref OutputtedPidl, ref OutputtedPidlSize);


                LinkPath = OutputtedPath.ToString();

                LinkArguments = OutputtedArguments.ToString();

                //Deal with a PIDL
                if (OutputtedPidl != IntPtr.Zero)
                {
                    // Wraps the native pointer and size; its serialized form becomes LinkPath only
                    // when no file path came back. Pidl_Free runs inside the using block, before
                    // the wrapper is disposed.
                    using (Pidl SourcePidl = new Pidl(OutputtedPidl, OutputtedPidlSize))
                    {
                        if (LinkPath == "")
                            LinkPath = SourcePidl.PidlDataSerialized;

                        //Release it
                        Pidl_Free(OutputtedPidl);
                    }

                }
            }



            // Fallback for unresolved or unknown input: returns the last path segment. Example:
            // C:\Users\Public\Foo.lnk gives "Foo.lnk", and "D:\Games\" trims to D:\Games and gives
            // "Games"; input starting with "::" is kept whole.
            if (LinkPath == "")
            {
                LinkPath = InputtedPath;
                LinkArguments = "";

                if (!InputtedPath.StartsWith("::") && InputtedPath.Trim(" \\".ToCharArray()).Contains("\\"))
                    LinkPath = InputtedPath.Trim(" \\".ToCharArray()).Substring(InputtedPath.Trim(" \\".ToCharArray()).LastIndexOf('\\') + 1);
            }
            // The result is always true; callers must inspect LinkPath to tell a resolved target
            // from the fallback.
            return true;
        }









        /// <summary>
        /// Genericizes a path using environment variables
        /// </summary>
        /// <param name="Path">Path to genericize</param>
        /// <returns>The genericized path</returns>
        public static string GenericizePath(string Path)
        {

            // Empty input returns at once; null is not caught here and throws in
            // ExpandEnvironmentVariables.
            if (Path == "")
                return "";


            //Expand the Path if necessary (Espescially for desklinks)
            Path = System.Environment.ExpandEnvironmentVariables(Path);

            //Get all of the environment variables
            List<string> Variables = new List<string>();
            List<string> Values = new List<string>();

            // Collects the variables whose values can be substituted into a path, sorted by value
            // length.
            foreach (System.Collections.DictionaryEntry de in System.Environment.GetEnvironmentVariables())
            {

                string Variable = (string)de.Key;
                string VariableValue = (string)de.Value;

                // Keeps only single drive-letter paths that exist: values with ';', shorter than 3
                // characters, or without ':' as the second character are skipped, and any
                // exception (for example a null value) also skips the entry.
                try
                {
                    //Only get the paths, don't parse paths of multiple path like %PATH%
                    if (VariableValue.Contains(";") || VariableValue.Length < 3 || (VariableValue[1]) != ':')
                        continue;

                    if (!File.Exists(VariableValue) && !Directory.Exists(VariableValue))
                        continue;
                }
                catch
                {
                    continue;
                }

                // Variables whose names contain PROGRAMW6432 never take part in substitution.
                if (Variable.ToUpper().Contains("PROGRAMW6432"))
                    continue;

                //Keep the longest values first so the most specific variable is used
                int Index = 0;
                // Insertion sort, longest value first; an equal-length value is placed before the
                // existing one. Example: values of lengths 10 and then 20 give the order 20, 10.
                foreach (string s in Values)
                {
                    if (VariableValue.Length >= s.Length)
                        break;

                    Index++;
                }

                Variables.Insert(Index, Variable);
                Values.Insert(Index, VariableValue);

            }


            //Replace the path with the found environment variables
            for (int i = 0; i < Variables.Count; i++)
            {

                string Variable = Variables[i];
                string VariableValue = Values[i];

                string VariableValueLower = VariableValue.ToLower();
                string PathLower = Path.ToLower();

                // Case-insensitive replacement; longer values go first, so a nested folder maps to
                // its own variable before a shorter parent can claim it. Example: with
                // ProgramFiles = C:\Program Files, "c:\program files\App\a.exe" becomes
                // "%PROGRAMFILES%\App\a.exe".
                while (PathLower.Contains(VariableValueLower))
                {
                    int Position = PathLower.IndexOf(VariableValueLower);

                    string NewPath = "";
                    // At position 0 the value starts the path, so there is no prefix to keep.
                    if (Position > 0)
                        NewPath += Path.Substring(0, Position);

                    NewPath += "%";
                    // The variable name is written in upper case whatever its original case.
                    NewPath += Variable.ToUpper();
                    NewPath += "%";

                    // Keeps whatever follows the matched value; a match at the very end adds
                    // nothing.
                    if (Position + VariableValue.Length < Path.Length)
                        NewPath += Path.Substring(Position + VariableValue.Length);

                    Path = NewPath;
                    PathLower = Path.ToLower();

                    //Stop when the variable name itself contains the value
                    if (Variable.ToLower().Contains(VariableValue.ToLower()))
                        break;
                }

            }

            // Returns the path with every found value replaced by its variable; a path matching no
            // value comes back only expanded.
            return Path;

        }


    }
}
