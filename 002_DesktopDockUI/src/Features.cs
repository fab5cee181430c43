namespace DesktopDockUI
{
    public static class Features
    {
    }

    public static class SASWelcomeScreen
    {
    }
}
