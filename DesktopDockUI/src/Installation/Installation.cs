namespace DesktopDockUI.Installation {

    /// <summary>
    /// Checks whether the application is running from the user data folder.
    /// </summary>
    public static class Installation {

        public static int SelfInstall() {
            // Case-insensitive path test: returns 1 when not running from the user-data folder,
            // otherwise 0.
            if (!Program.CurrentFolder.ToLower().Contains(Constants.Dirs.FENCES_USER_DATA.ToLower())) return 1;
            if (Settings.IsCurrentlyLoaded) {
            }
            return 0;
        }
    }
}
