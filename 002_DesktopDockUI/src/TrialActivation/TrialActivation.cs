namespace DesktopDockUI.TrialActivation
{
    public static class TrialActivation
    {
    }

    public static class HttpUtils
    {
    }
}
