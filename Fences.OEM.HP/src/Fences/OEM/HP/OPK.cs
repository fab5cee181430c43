using System;
using System.IO;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using Fences.OEM.HP.Helpers.CustomControls;
using System.Diagnostics;
using DesktopDockUI;

namespace Fences.OEM.HP
{
	public partial class OPK : Template
    {
		//
        // Constructor
        //-------------------------------------------------------------------------------

        readonly Point PtCursorImage = new Point(60, 117);
		private const int InitalFramePauseLenght = 1500;
		private const int DoubleClickPauseLength = 120;
		private const int TransitionFrameSpeed = 10;
		private const int TransitionFrameCount = 10;

		public OPK()
        {
            InitializeComponent();

            // Transparency and Localization
            Program.TransformAllControl(this);

			pictureBox1.Image = LoadImage(Properties.Resources.QuickHideScreenshotA, "QuickHideScreenshotA");

            Localization.Translate(HeaderText);
            // The title is copied before the " Pro" replace below, so the window title keeps the
            // plain name.
            this.Text = HeaderText.Text;


			// Edit the window text to insert extra newlines if necessary
			// Since we just made this existing text inline, we can't actually add new messages!
			// HOWEVER.. we can add newlines!
			string oldValue = "HP has included Fences Pro with this PC to help you manage and personalize your desktop content.\n\nFences creates shaded areas on the desktop which allow you to easily arrange and organize your icons.";
			string newValue = Localization.Translate(13, 10, oldValue);
			string actionText = Localization.Translate(13, 11, "Would you like to enable Fences?");
			// A differing string means a translation exists. Only then is the designer text
			// replaced, with the question appended after a blank line.
			if (oldValue != newValue)
			{
				// The "to enable Fences" word will be removed by this process; append it to the end
				DetailsText.Text = newValue + "\n\n" + actionText;
			}
			DetailsText.Text = DetailsText.Text.Trim(); // Delete excess whitespace
			Localization.ShrinkTextToFit(DetailsText);

            Localization.Translate(DetailsText2);
            Localization.Translate(LearnMoreLink);
            Localization.Translate(RemindMeAgain);

            Localization.Translate(OKBtnText1);
			// Appended after translation so the Translate call cannot overwrite the suffix.
			OKBtnText1.Text += " (" + Localization.Translate(13, 13, "recommended") + ")";
            Localization.Translate(CancelBtnText);

			if (LocateDocumentation() == "")
				LearnMoreLink.Visible = false;

            // Button
            OKBtn.BackgroundImage = LoadImage(Properties.Resources.Button1D, "Button1D");
            CancelBtn.BackgroundImage = LoadImage(Properties.Resources.Button2D, "Button2D");

            // Apply INI Style
			string StyleFilePath = Path.Combine(GetResourcesFolder(),"Style.ini");

			HeaderText.ForeColor = Utils.Ini_GetHexColor(StyleFilePath, "TextColor", "OPKTilebar", HeaderText.ForeColor);
			DetailsText.ForeColor = Utils.Ini_GetHexColor(StyleFilePath, "TextColor", "OPKDetails", DetailsText.ForeColor);
			DetailsText2.ForeColor = Utils.Ini_GetHexColor(StyleFilePath, "TextColor", "OPKDetails", DetailsText2.ForeColor);
			LearnMoreLink.LinkColor = Utils.Ini_GetHexColor(StyleFilePath, "LinkColor", "OPKDetails", LearnMoreLink.LinkColor);
			LearnMoreLink.ForeColor = LearnMoreLink.LinkColor;
			// Active colour falls back to the LinkColor key, then to the designer value.
			LearnMoreLink.ActiveLinkColor = Utils.Ini_GetHexColor(StyleFilePath, "ActiveLinkColor", "OPKDetails", Utils.Ini_GetHexColor(StyleFilePath, "LinkColor", "OPKDetails", LearnMoreLink.ActiveLinkColor));
			LearnMoreLink.VisitedLinkColor = LearnMoreLink.LinkColor;
			OKBtnText1.ForeColor = Utils.Ini_GetHexColor(StyleFilePath, "TextColor", "OK", OKBtnText1.ForeColor);
			CancelBtnText.ForeColor = Utils.Ini_GetHexColor(StyleFilePath, "TextColor", "Cancel", CancelBtnText.ForeColor);
			RemindMeAgain.ForeColor = Utils.Ini_GetHexColor(StyleFilePath, "TextColor", "OPKDetails", RemindMeAgain.ForeColor);
			

			HeaderText.Text = HeaderText.Text.Replace("Fences", "Fences Pro");
			// Checked by default, so a plain decline still reschedules the prompt.
			RemindMeAgain.Checked = true;
		    // This is the default result for any close that bypasses the two buttons. OnClosing
		    // treats it as a request to be reminded.
		    DialogResult = DialogResult.Cancel;
            UpdateCloseBtn();
        }

		//
        // Events
        //-------------------------------------------------------------------------------

        private void OKBtn_MouseEnter(object sender, EventArgs e)
        {
			OKBtn.BackgroundImage = LoadImage(Properties.Resources.Button1M, "Button1M");
        }

        private void OKBtn_MouseLeave(object sender, EventArgs e)
        {
			OKBtn.BackgroundImage = LoadImage(Properties.Resources.Button1D, "Button1D");
        }
        private void CancelBtn_MouseEnter(object sender, EventArgs e)
        {
			CancelBtn.BackgroundImage = LoadImage(Properties.Resources.Button2M, "Button2M");
        }

        private void CancelBtn_MouseLeave(object sender, EventArgs e)
        {
			CancelBtn.BackgroundImage = LoadImage(Properties.Resources.Button2D, "Button2D");
        }

        private void OKBtn_MouseClick(object sender, EventArgs e)
        {
			DialogResult = DialogResult.OK;

			// With these set, OnClosing takes the enabled branch and clears the relaunch delay.
			DesktopDockUI.Settings.Disabled = false;
			DesktopDockUI.Settings.RespondedToOPK = true;

			// Fences is started only when the dialog was opened with /fromshortcut. A failed start
			// is ignored so the window still closes.
			if (Program.FullArgumentString.ToLower().Contains("/fromshortcut"))
			{
				try
				{
					Process.Start(Path.Combine(Program.CurrentFolder, "Fences.exe"));
				}
				catch { }
			}

			// Close this window
			this.Close();
		}

		private void CancelBtn_MouseClick(object sender, EventArgs e)
        {
			DialogResult = DialogResult.No;
			DesktopDockUI.Settings.Disabled = true;
			// Close this window
			this.Close();
		}
		/// <summary>
		/// A close without either button leaves the Cancel result set in the constructor. That
		/// counts as a decline with a reminder, even when the box is unchecked.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Template cancels the first close to fade out and closes again after it; the choice
			// is stored on the first one only.
			if (DidFadeOut) { base.OnClosing(e); return; }

			// Check payload result
			if (DialogResult == DialogResult.OK || DesktopDockUI.Settings.Disabled == false)
			{
				// Fences is enabled. Disable the registry key
				DesktopDockUI.Settings.SetDelayedRelaunchRegkey(0);
			}
			else
			{
				// RespondedToOPK is read here before it is set below. The first dismissal
				// schedules a 5-day delay and any later one schedules 1.
				if (RemindMeAgain.Checked || DialogResult == DialogResult.Cancel)
				{
					// We can allow Fences to relaunch later. Set the registry key and do nothing.
					if (!DesktopDockUI.Settings.RespondedToOPK)
					{
						// 5 day delay
						DesktopDockUI.Settings.SetDelayedRelaunchRegkey(5);
					}
					else
					{
						// Respond to 1 (next logon)
						DesktopDockUI.Settings.SetDelayedRelaunchRegkey(1); // We cannot set the other options...
					}
				}
				else
				{
					// Do not relaunch
					DesktopDockUI.Settings.SetDelayedRelaunchRegkey(0);
				}
			}
			// Must stay after the delay choice, or the first decline would also take the 1-day
			// branch.
			DesktopDockUI.Settings.RespondedToOPK = true;

			base.OnClosing(e);
		}

		private static string _DocumentationPath = "";

		public static string LocateDocumentation()
		{
			// Only a found path is cached. While nothing exists, each call searches the disk
			// again.
			if (_DocumentationPath != "")
				return _DocumentationPath;

			// Tried in order, first match wins. The empty entry matches "Welcome-.pdf".
			var pathCandidates = new[]
			{
				Localization.AutoDetectLanguage(),
			    Localization.TranslateWithMap(CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName), // PT-PT
				Localization.TranslateWithMap(CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName), // PT-
				Localization.TranslateWithMap(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName), //Welcome-PT.pdf, finishing off with the bare letters
				CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName, // PT-PT
				CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName, // PT-
				CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, //Welcome-PT.pdf, finishing off with the bare letters
				CultureInfo.CurrentUICulture.Name, //Full culture string (ISO)
				"Default",
				""
			    };

			foreach (var pathCandidate in pathCandidates)
			{
				// Check the next one that might exist
				var thisOne = Path.Combine(Program.CurrentFolder, @"Docs\Welcome-" + pathCandidate + ".pdf");
				if (File.Exists(thisOne))
				{
					_DocumentationPath = thisOne;
					break;
				}

			}

			// English fallbacks are tried only after every locale candidate fails, in the order
			// ENU, ENG, English.
			if (_DocumentationPath == "")
			{
				// If there is no system-specific reference, use a generic english-based one
				string defaultFile = Path.Combine(Program.CurrentFolder, @"Docs\Welcome-ENU.pdf");
				if (File.Exists(defaultFile))
				{
					_DocumentationPath = defaultFile;
				}
			}

			if (_DocumentationPath == "")
			{
				// If there is no system-specific reference, use a generic english-based one
				string defaultFile = Path.Combine(Program.CurrentFolder, @"Docs\Welcome-ENG.pdf");
				if (File.Exists(defaultFile))
				{
					_DocumentationPath = defaultFile;
				}
			}
			if (_DocumentationPath == "")
			{
				// If there is no system-specific reference, use a generic english-based one
				string defaultFile = Path.Combine(Program.CurrentFolder, @"Docs\Welcome-English.pdf");
				if (File.Exists(defaultFile))
				{
					_DocumentationPath = defaultFile;
				}
			}
			return _DocumentationPath;
		}

		private void LearnMoreLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// An empty result means no PDF was found, which is also why the link is hidden.
			if (LocateDocumentation() == "")
				return;

			try
			{
				// The PDF opens through its shell file association. Any failure is reported rather
				// than thrown.
				System.Diagnostics.Process.Start(LocateDocumentation());
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fences", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
		}
    }
}
