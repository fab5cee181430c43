namespace DesktopDockUI
{
    public static class FencesVersion
    {
    }
}
