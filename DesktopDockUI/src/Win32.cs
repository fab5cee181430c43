/*
 * Collects user32 and kernel32 P/Invoke declarations, the native point, size and rectangle layouts
 * they fill, the private message codes sent to the desktop host's notifier window, and properties
 * for primary and virtual screen geometry. The W entry points are bound by name with Unicode
 * marshaling, so strings cross as UTF-16. Two members are managed code, not imports: atom
 * existence is a lookup that returns nonzero, and the profile-string read goes to an INI helper
 * instead of the kernel32 function of that name.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DesktopDockUI
{
    public static class Win32
    {
        /// <summary>
        /// Plain int fields in declaration order match the native POINT, SIZE and RECT layouts, so
        /// these can be passed by ref to the imports.
        /// </summary>
        public struct Point { public int x, y; public Point(int x, int y) { this.x = x; this.y = y; } }
        public struct Size { public int cx, cy; public Size(int cx, int cy) { this.cx = cx; this.cy = cy; } }
        public struct Rect { public int left, top, right, bottom; }

        /// <summary>
        /// WM_USER is the first message number a window class may use for its own messages.
        /// </summary>
        private const uint WM_USER = 0x0400;

        /// <summary>
        /// Private messages understood by the desktop host's notifier window.
        /// </summary>
        public enum NotifierMessage : uint
        {
            /// <summary>
            /// Members count up from WM_USER + 1: SNAPSHOT_SAVE is 0x0401, UPDATE_DESKTOP 0x0402,
            /// through SERVER_ENABLE_LOGGING at 0x040B; inserting or reordering members changes the
            /// numbers the notifier receives.
            /// </summary>
            SNAPSHOT_SAVE = WM_USER + 1,
            UPDATE_DESKTOP,
            UPDATE_DESKTOP_FULLRELOAD,
            UPDATE_DESKTOP_RELOADRULES,
            UPDATE_DESKTOP_SAVEALLICONS,
            REDRAW_DESKTOP,
            F5_DESKTOP,
            TURN_OFF_HIDING,
            FORCE_QUICKHIDE_HIDE_OR_SHOW,
            SERVER_DISABLE_LOGGING,
            SERVER_ENABLE_LOGGING
        }

        #region user32

        /// <summary>
        /// Attaches hData to the window under a string name, passed as UTF-16.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetPropW", CharSet = CharSet.Unicode)]
        public static extern bool SetProp(IntPtr hWnd, string lpString, IntPtr hData);

        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// Returned as uint so style masks with the high bit set compare without sign conversion.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLongW")]
        public static extern uint GetWindowLong(IntPtr hWnd, uint nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongW")]
        public static extern uint SetWindowLong(IntPtr hWnd, uint nIndex, uint dwNewLong);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        /// <summary>
        /// FindWindowEx with the window name passed as a pointer, so IntPtr.Zero matches any name.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowExW", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindowEx_NoName(IntPtr hWndParent, IntPtr hWndChildAfter, string lpszClass, IntPtr lpszWindow);

        [DllImport("user32.dll", EntryPoint = "FindWindowW", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetAncestor(IntPtr hWnd, uint gaFlags);

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref Rect lpRect);

        /// <summary>
        /// Each DC from GetDC is to be handed back through ReleaseDC with the same window handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Blocks until the target window has handled the message and returns its result.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Queues the message and returns at once; the bool reports only whether it was queued.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessageW")]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int nIndex);

        #endregion
        #region kernel32

        [DllImport("kernel32.dll", EntryPoint = "GlobalAddAtomW", CharSet = CharSet.Unicode)]
        public static extern ushort GlobalAddAtom(string lpString);

        [DllImport("kernel32.dll", EntryPoint = "GlobalFindAtomW", CharSet = CharSet.Unicode)]
        public static extern ushort GlobalFindAtom(string lpString);

        /// <summary>
        /// GlobalFindAtom returns 0 when no atom has that name, so any nonzero value means the name
        /// is registered.
        /// </summary>
        public static bool GlobalAtomExists(string Name)
        {
            return GlobalFindAtom(Name) != 0;
        }

        /// <summary>
        /// Argument order differs from the helper's: section, key, default, path here, path first
        /// there.
        /// </summary>
        public static string GetPrivateProfileString(string Section, string Key, string Default, string FilePath)
        {
            return Utils.Ini_GetString(FilePath, Section, Key, Default);
        }

        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryExW", CharSet = CharSet.Unicode)]
        public static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

        #endregion
        #region Screens

        public static System.Drawing.Size PrimaryScreenSize
        {
            get { return Screen.PrimaryScreen.Bounds.Size; }
        }

        /// <summary>
        /// Unlike the bounds above, the work area leaves out the taskbar and docked bars.
        /// </summary>
        public static Rectangle PrimaryScreenWorkArea
        {
            get { return Screen.PrimaryScreen.WorkingArea; }
        }

        public static System.Drawing.Size VirtualScreenSize
        {
            get { return SystemInformation.VirtualScreen.Size; }
        }

        /// <summary>
        /// Spans all monitors; its origin is negative when a monitor sits left of or above the
        /// primary one.
        /// </summary>
        public static Rectangle VirtualScreenArea
        {
            get { return SystemInformation.VirtualScreen; }
        }

        #endregion
    }
}
