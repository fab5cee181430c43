/*
 * Checks a file's Authenticode signature through WinVerifyTrust and reads this machine's SID by
 * resolving the machine name as an account. Verify copies a file-info structure into unmanaged
 * memory, points a trust-data structure at it, and frees that memory in a finally block whichever
 * way the call ends.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace DesktopDockUI
{
    /// <summary>
    /// Checks used before trusting the activator: its Authenticode signature and this machine's
    /// SID. Any failure, including a system without wintrust, counts as not signed / no SID.
    /// </summary>
    public static class CheckSign
    {
        private static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        /// <summary>
        /// Unicode marshalling sends pcwszFilePath as a wide-character string pointer, which is the
        /// form the native structure holds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WINTRUST_FILE_INFO
        {
            public uint cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        /// <summary>
        /// Field order and types must match the native layout exactly, because the structure is
        /// passed by reference as raw memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct WINTRUST_DATA
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice;
            public uint fdwRevocationChecks;
            public uint dwUnionChoice;
            public IntPtr pFile;
            public uint dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
        }

        [DllImport("wintrust.dll", ExactSpelling = true)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, ref WINTRUST_DATA pWVTData);

        /// <summary>
        /// True only when the file carries a valid, trusted Authenticode signature.
        /// </summary>
        public static bool Verify(string FilePath)
        {
            WINTRUST_FILE_INFO FileInfo = new WINTRUST_FILE_INFO();
            // The same size is used for the allocation below, so the buffer always fits the
            // marshalled structure.
            FileInfo.cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
            FileInfo.pcwszFilePath = FilePath;
            IntPtr pFile = Marshal.AllocHGlobal((int)FileInfo.cbStruct);
            // False because the buffer is freshly allocated and holds no earlier structure to
            // clean up.
            Marshal.StructureToPtr(FileInfo, pFile, false);
            try
            {
                WINTRUST_DATA Data = new WINTRUST_DATA();
                Data.cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
                Data.dwUIChoice = 2;    // WTD_UI_NONE
                Data.dwUnionChoice = 1; // WTD_CHOICE_FILE
                Data.pFile = pFile;
                // Only a status of 0 means trusted, so any nonzero status gives false.
                return WinVerifyTrust(IntPtr.Zero, WINTRUST_ACTION_GENERIC_VERIFY_V2, ref Data) == 0;
            }
            catch
            {
                return false;
            }
            finally
            {
                // This frees the unmanaged path string that StructureToPtr allocated; FreeHGlobal
                // alone would release only the structure's own memory.
                Marshal.DestroyStructure(pFile, typeof(WINTRUST_FILE_INFO));
                Marshal.FreeHGlobal(pFile);
            }
        }

        /// <summary>
        /// The SID of this machine ("S-1-5-21-…"), or "" when it can't be read.
        /// </summary>
        public static string GetMachineSID()
        {
            try
            {
                return new NTAccount(Environment.MachineName).Translate(typeof(SecurityIdentifier)).Value;
            }
            catch
            {
                return "";
            }
        }
    }
}
