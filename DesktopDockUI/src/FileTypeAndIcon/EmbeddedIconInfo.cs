/*
 * Holds a file name and an integer icon index together as a plain value type.
 */
using System.Security.Permissions;
using Microsoft.Win32;
using FileTypeAndIcon.Thumbnail;


namespace FileTypeAndIcon
{
    public struct EmbeddedIconInfo
    {
        public string FileName;
        public int IconIndex;
    }
}
