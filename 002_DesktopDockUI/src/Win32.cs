namespace DesktopDockUI
{
    public static class Win32
    {
        public struct Point { public int x, y; }
        public struct Size { public int cx, cy; }
    }
}
