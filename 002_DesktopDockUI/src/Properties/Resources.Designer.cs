namespace DesktopDockUI.Properties
{
    internal class Resources
    {
    }
}
