namespace DesktopDockUI
{
    public static partial class Settings
    {
    }
}
