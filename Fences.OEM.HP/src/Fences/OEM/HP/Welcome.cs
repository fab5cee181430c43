/*
 * A welcome window built on Template. It runs after the base constructor has set up the close
 * button, the shadow and the fade, then adds its own controls, themed images, translations and
 * colours. The body text depends on the configured fence count and on whether a shortcut with
 * "fences" in its name sits on the user or public desktop. The styled OK panel, the hidden button
 * placed outside the 758x342 client area, and Enter (through AcceptButton) all close the window
 * through the base fade-out.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DesktopDockUI;
using Fences.OEM.HP.Properties;
using System.Diagnostics;

namespace Fences.OEM.HP
{
    public partial class Welcome : Template
    {
        public Welcome()
        {
            InitializeComponent();

            // Update images
            OKBtn.BackgroundImage = LoadImage(Resources.Button1D, "Button1D");
            pictureBox1.Image = LoadImage(Resources.WelcomeScreenshot, "WelcomeScreenshot");
            UpdateCloseBtn();

            // Translate UI
            Program.TransformAllControl(this);
            this.TopMost = true;
            Localization.Translate(HeaderText);
            // The window title follows the translated header, so both show the same text.
            this.Text = HeaderText.Text;

            // The plural wording is the default, and it is kept if reading the fence count throws.
            bool mulitFence = true;
            try
            {
                mulitFence = DesktopDockUI.Settings.NumberOfFences > 1;
            }
            catch { }

            // Body text
            var IntroLine = Localization.Translate(13, 2, "Your new HP comes with a new feature named \"Fences\", designed to help keep your desktop clean and organized.");
            var MoreInfo = "";
            if (mulitFence)
            {
                MoreInfo = Localization.Translate(13, 3, "To help you on your way, we've created a few starter Fences on your desktop. Move, size and customize them to your liking.");
            } else
            {
                MoreInfo = Localization.Translate(13, 20, "To help you on your way, we've created a starter Fence on your desktop. Move, size and customize it to your liking.");
            }

            if (FencesIconExistsOnDesktop())
            {
                // The extra sentence is appended after a single space, and only when a matching
                // desktop shortcut is found.
                MoreInfo = MoreInfo + " " + Localization.TranslateBlankIfMissing(13, 21, "Double-click the icon \"Welcome to Fences\" on your desktop to learn more.");
            }
            DetailsText.Text = (IntroLine + "\n\n" + MoreInfo);
            // Fitting runs after the full text is set, since the result depends on the final
            // wording.
            Localization.ShrinkTextToFit(DetailsText);

            // OK!
            Localization.Translate(OKBtnText);

            // Text colors from .ini file?
            var StyleIni = Path.Combine(Template.GetResourcesFolder(), "Style.ini");
            // Each colour falls back to the control's designer colour when Style.ini does not
            // supply one.
            HeaderText.ForeColor = Utils.Ini_GetHexColor(StyleIni, "TextColor", "Header", HeaderText.ForeColor);
            DetailsText.ForeColor = Utils.Ini_GetHexColor(StyleIni, "TextColor", "Details", DetailsText.ForeColor);
            OKBtnText.ForeColor = Utils.Ini_GetHexColor(StyleIni, "TextColor", "OK", OKBtnText.ForeColor);
        }

        // ---------------------------------------------------------------------------
        // Detect the presence of a Fences icon on the desktop?
        // ---------------------------------------------------------------------------
        private static bool FencesIconExistsOnDesktop()
        {
            // The per-user desktop is checked first, then the public one, looking for .lnk files
            // whose names contain "fences" in any letter case. The search stops at the first
            // match. A failure on one desktop skips only that desktop, and a failure overall
            // returns false.
            bool Found = false;
            try
            {
                var UserDesktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                string PublicDesktop = "";
                // If %public% is not defined, the path stays unexpanded, fails Directory.Exists
                // and is skipped.
                try { PublicDesktop = Environment.ExpandEnvironmentVariables("%public%\\Desktop"); }
                catch { }
                string[] Desktops = new string[] { UserDesktop, PublicDesktop };
                foreach (string Desktop in Desktops)
                {
                    if (Found) break;
                    try
                    {
                        Trace.WriteLine("Enumerating links in: " + Desktop);
                        if (Desktop == "" || !Directory.Exists(Desktop)) continue;
                        foreach (var File in new DirectoryInfo(Desktop).GetFiles("*.lnk"))
                        {
                            if (Found) break;
                            if (File.Name.ToLower().Contains("Fences".ToLower())) { Trace.WriteLine("Match! " + File.Name); Found = true; break; }
                            Trace.WriteLine("No match: " + File.Name);
                        }
                    }
                    catch { }
                }
            }
            catch { }
            return Found;
        }

        // ---------------------------------------------------------------------------
        // OK button
        // ---------------------------------------------------------------------------
        private void OKBtn_MouseEnter(object sender, EventArgs e)
        {
            // Unlike the close button, the hover images are reloaded from the theme folder on
            // every enter and leave.
            OKBtn.BackgroundImage = LoadImage(Resources.Button1M, "Button1M");
        }
        private void OKBtn_MouseLeave(object sender, EventArgs e)
        {
            OKBtn.BackgroundImage = LoadImage(Resources.Button1D, "Button1D");
        }
        private void OKBtn_MouseClick(object sender, MouseEventArgs e)
        {
            this.Close();
        }
        private void OKBtnReal_Click(object sender, EventArgs e)
        {
            this.Close();
        }        
    }
}
