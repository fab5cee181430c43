namespace DesktopDockUI
{
    public static class Constants
    {
    }
}
