namespace DesktopDockUI.Dialogs.Panes
{
    public static class EffectsPane
    {
    }
}
