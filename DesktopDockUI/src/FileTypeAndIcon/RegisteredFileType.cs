using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace FileTypeAndIcon
{
    public class RegisteredFileType
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern uint ExtractIconEx(string szFileName, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// The icon registered for an extension such as "pdf": DefaultIcon of its file class in
        /// HKCR, else of the extension's own key. Null when none is registered or it can't be read.
        /// </summary>
        public static Icon ExtractIconFromExtension(string ext, bool large)
        {
            EmbeddedIconInfo Info = GetDefaultIcon(ext.Trim(" .".ToCharArray()));
            if (Info.FileName == null)
                return null;

            IntPtr[] Large = new IntPtr[1];
            IntPtr[] Small = new IntPtr[1];
            if (ExtractIconEx(Info.FileName, Info.IconIndex, Large, Small, 1) == 0)
                return null;

            IntPtr Handle = large ? Large[0] : Small[0];
            // The clone owns its own copy, so both handles can be freed here.
            Icon Result = Handle == IntPtr.Zero ? null : (Icon)Icon.FromHandle(Handle).Clone();
            if (Large[0] != IntPtr.Zero) DestroyIcon(Large[0]);
            if (Small[0] != IntPtr.Zero) DestroyIcon(Small[0]);
            return Result;
        }

        /// <summary>
        /// Splits a DefaultIcon value like "%SystemRoot%\System32\imageres.dll,-102" into file and
        /// index; FileName stays null when nothing usable is registered ("%1" means the file
        /// itself).
        /// </summary>
        private static EmbeddedIconInfo GetDefaultIcon(string ext)
        {
            EmbeddedIconInfo Info = new EmbeddedIconInfo();
            string ClassName = Registry.GetValue(@"HKEY_CLASSES_ROOT\." + ext, "", null) as string;
            string Value = null;
            if (!String.IsNullOrEmpty(ClassName))
                Value = Registry.GetValue(@"HKEY_CLASSES_ROOT\" + ClassName + @"\DefaultIcon", "", null) as string;
            if (String.IsNullOrEmpty(Value))
                Value = Registry.GetValue(@"HKEY_CLASSES_ROOT\." + ext + @"\DefaultIcon", "", null) as string;
            if (String.IsNullOrEmpty(Value) || Value.Contains("%1"))
                return Info;

            int Comma = Value.LastIndexOf(',');
            if (Comma > 0 && Int32.TryParse(Value.Substring(Comma + 1).Trim(), out Info.IconIndex))
                Value = Value.Substring(0, Comma);
            Info.FileName = Environment.ExpandEnvironmentVariables(Value.Trim().Trim('"'));
            return Info;
        }
    }
}

namespace FileTypeAndIcon.Thumbnail
{
}
