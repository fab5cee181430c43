using System;
using System.Drawing;
using System.IO;
using Microsoft.Win32;

namespace DesktopDockUI.Dialogs.Panes
{
    public static class EffectsPane
    {
        /// <summary>
        /// With light/dark switching on, makes the light or the dark colour set the current one,
        /// chosen by the wallpaper's brightness. UpdateDesktop tells the desktop host when the
        /// colours changed.
        /// </summary>
        public static void DetectLightDarkChange(bool UpdateDesktop)
        {
            if (!Settings.LightDarkSwitchingEnabled)
                return;

            bool Light = WallpaperBrightness() >= 0.5f;
            Color NewColor = Light ? Settings.ColorOnLight : Settings.ColorOnDark;
            Color NewTextColor = Light ? Settings.TextColorOnLight : Settings.TextColorOnDark;
            double NewVisibility = Light ? Settings.VisibilityOnLight : Settings.VisibilityOnDark;

            if (Settings.Color.ToArgb() == NewColor.ToArgb() && Settings.TextColor.ToArgb() == NewTextColor.ToArgb() && Settings.Visibility == NewVisibility)
                return;

            Settings.Color = NewColor;
            Settings.TextColor = NewTextColor;
            Settings.Visibility = NewVisibility;
            if (UpdateDesktop)
                Settings.UpdateDesktop_Post();
        }

        /// <summary>
        /// Average brightness (0 to 1) of the wallpaper picture, shrunk to 16x16; the desktop colour
        /// when there is no picture or it can't be read.
        /// </summary>
        static float WallpaperBrightness()
        {
            string Wallpaper = Registry.GetValue(@"HKEY_CURRENT_USER\Control Panel\Desktop", "Wallpaper", null) as string;
            if (!String.IsNullOrEmpty(Wallpaper) && File.Exists(Wallpaper))
            {
                try
                {
                    using (Image Picture = Image.FromFile(Wallpaper))
                    using (Bitmap Small = new Bitmap(Picture, 16, 16))
                    {
                        float Sum = 0;
                        for (int x = 0; x < 16; x++)
                            for (int y = 0; y < 16; y++)
                                Sum += Small.GetPixel(x, y).GetBrightness();
                        return Sum / 256;
                    }
                }
                catch { }
            }
            return SystemColors.Desktop.GetBrightness();
        }
    }
}
