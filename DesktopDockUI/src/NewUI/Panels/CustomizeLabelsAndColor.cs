/*
 * Settings page that shows label mode, background colour, appearance tweaks and, in the Clearwater
 * layout, fence counts per screen edge, and writes each change straight back to Settings.
 * Initalize loads every control from Settings with the Initalized flag cleared, so change handlers
 * that fire during loading return early instead of writing values back. It is rerun whenever the
 * page becomes visible or the dialog is activated. Most handlers write one setting and then call
 * Settings.UpdateDesktop_Post. The reset links share one visibility check,
 * UpdateResetFenceAppearanceVisible, which reads both global and per-fence settings.
 */
using DesktopDockUI.Dialogs.Panes;
using DesktopDockUI.Helpers;
using DesktopDockUI.NewUI.Base;
using DesktopDockUI.NewUI.Controls;
using DesktopDockUI.Properties;
using DesktopDockUI.Simulation;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace DesktopDockUI.NewUI.Panels
{
	public partial class CustomizeLabelsAndColor : BaseControlPanel
	{
		public CustomizeLabelsAndColor()
		{
			this.InitializeComponent();
			// Hidden before Initalize runs so the page is not shown half-loaded.
			this.Visible = false;
			this.Initalize();
			this.OptionPerFenceCustomize.Items.AddRange(new object[]
			{
				Localization.NSLocalizedString("All Fences", true)
			});
			if (NewUIDialog.IsWideLocalizedUI)
			{
				// In wide localized layouts the fence dropdown is widened by a factor of 1.3 so
				// longer translated names fit.
				Localization.GrowWidth(this.OptionPerFenceCustomize, 1.3);
			}
			if (Program.UIScale >= 1.0)
			{
				// At a UI scale of 1.0 or more, the designer's preview images are replaced with
				// the double-resolution resources, scaled by the factor 2.0.
				this.Label_0Picture.Image = GraphicsUtils.ImageResizing.ScaleDPIImage(Properties.Resources.Label1a_2x, 2.0, true);
				this.Label_1Picture.Image = GraphicsUtils.ImageResizing.ScaleDPIImage(Properties.Resources.Label2a_2x, 2.0, true);
				this.Label_2Picture.Image = GraphicsUtils.ImageResizing.ScaleDPIImage(Properties.Resources.Label3a_2x, 2.0, true);
			}
			// Focus goes to whichever label radio button Initalize checked. If more than one were
			// checked, the last one wins.
			if (this.ShowLabels1.Checked)
			{
				base.ActiveControl = this.ShowLabels1;
			}
			if (this.ShowLabels2.Checked)
			{
				base.ActiveControl = this.ShowLabels2;
			}
			if (this.ShowLabels3.Checked)
			{
				base.ActiveControl = this.ShowLabels3;
			}
			this.UpdateSkinningAvailable();
			base.RegisterFeature("Customization");
			base.FeatureTelemetryID = "Customization";
			FeaturesMoreCustomization.ExtraCustomizionEnabled = base.IsPurchased;
			FeaturesMoreCustomization.ExtraCustomizionEnabledChanged += new MethodInvoker(this.UpdateSkinningAvailable);
			if (base.IsPurchased)
			{
				this.UpdateSkinningAvailable();
			}
			// The event is static, so a reset raised from any instance also refreshes this panel's
			// reset links and colour picker.
			CustomizeLabelsAndColor.AllCustomFenceSettingsReset += delegate(object a, EventArgs b)
			{
				this.UpdateResetFenceAppearanceVisible();
				this.Picker.UpdateFromSettings();
			};
			this.UpdateResetFenceAppearanceVisible();
			List<FenceListing> fenceListings = new List<FenceListing>();
			// The list is rebuilt from scratch. Index 0 is "All Fences", index 1 is the separator
			// string, and from index 2 on come the fences, sorted.
			this.OptionPerFenceCustomize.Items.Clear();
			this.OptionPerFenceCustomize.Items.Add(Localization.NSLocalizedString("All Fences", true));
			this.OptionPerFenceCustomize.Items.Add(this.Separator);
			// Selecting index 0 runs OptionPerFenceCustomize_SelectedIndexChanged. That item is
			// not a FenceListing, so the Picker is set to fence -1, which is the all-fences mode.
			this.OptionPerFenceCustomize.SelectedIndex = 0;
			DeskGroupSettings deskGroupSettings = new DeskGroupSettings();
			foreach (DeskGroup deskGroup in deskGroupSettings.Groups)
			{
				fenceListings.Add(deskGroup.GetObjectForLists());
			}
			fenceListings.Sort();
			foreach (FenceListing item in fenceListings)
			{
				this.OptionPerFenceCustomize.Items.Add(item);
			}

			// The help image's visibility is recomputed whenever any feature is activated, not
			// only on the first load.
			Features.FeatureActivated += (a) => {
                this.HelpAnimation.Visible = !Features.Purchased_AlwaysTrue[FeatureID.Customization];
            };

			if (Utils.IsXP())
			{
				this.ConfigureHideShortcutOverlay.Visible = false;
			}

            this.ClearwaterEnabled.Text = Localization.NSLocalizedString("Enabled", true);
			this.ResetFenceAppearance.Text = Localization.NSLocalizedString("Reset to default", true);
			this.ResetFenceAppearance2.Text = Localization.NSLocalizedString("Reset to default", true);
			this.label5.Text = Localization.NSLocalizedString("Layout", true);
			// With wide localized text, each radio button fills its table cell so longer captions
			// are not clipped.
			if (NewUIDialog.IsWideLocalizedUI)
			{
				this.ShowLabels1.Dock = DockStyle.Fill;
				this.ShowLabels2.Dock = DockStyle.Fill;
				this.ShowLabels3.Dock = DockStyle.Fill;
				this.ShowLabels1.UseCompatibleTextRendering = true;
				this.ShowLabels2.UseCompatibleTextRendering = true;
				this.ShowLabels3.UseCompatibleTextRendering = true;
			} 
		}

		/// <summary>
		/// Raised by OptionResetCustomFences_Click after the stored per-fence skinning data is
		/// deleted, so every open instance can refresh.
		/// </summary>
		public static event EventHandler AllCustomFenceSettingsReset;

		private void ImageAnimator_Animate2(object sender, EventArgs e)
		{
			this.ImageAnimator_Animate(sender, e);
		}

		private void ImageAnimator_Animate(object sender, EventArgs e)
		{
			if (base.IsDisposed)
			{
				return;
			}
		}

		public void UpdateSkinningAvailable()
		{
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
		}

		/// <summary>
		/// True while a global atom with this exact name exists. It is read live on every access,
		/// unlike IsDeskScapesActiveLast.
		/// </summary>
		private bool IsWallpaperEngineActive
		{
			get
			{
				return Win32.GlobalAtomExists("FencesFoundWallpaperEngineActive");
			}
		}

		/// <summary>
		/// Reloads every control from Settings. Initalized stays false until the end, so
		/// CheckedChanged and SelectedIndexChanged handlers fired by these assignments do not write
		/// back or post updates.
		/// </summary>
		protected override void Initalize()
		{
			this.Initalized = false;
            this.Outline.Checked = Settings.Outline;
			// Only scrollbar mode 1 counts as hidden. Any other stored value shows the box
			// unchecked.
			this.HideScrollbars.Checked = (Settings.ScrollbarMode == 1);
			this.OptionFadeIcons.Checked = (base.IsPurchased && Settings.FadeInOpacityOnMouseover);
			this.OptionFadeIcons.Visible = base.IsPurchased;
			this.IsDeskScapesActiveLast = Settings.IsDeskScapesActive;
			// Blur shows as on only when neither DeskScapes nor Wallpaper Engine is active and the
			// radius is positive. It stays unchecked on those backgrounds even if a radius is
			// stored.
			this.BlurBackgroundsOption.Checked = (!this.IsDeskScapesActiveLast && !this.IsWallpaperEngineActive && Settings.BackgroundBlurRadius > 0);
			this.BlurBackgroundsOption.Enabled = true;
			this.AnimateIconsCheckbox.Checked = (Settings.IconAnimationDisabled == 0);
			this.OptionTaskbarControls.Checked = (Settings.UseTitlebarControls != 0);
			this.HelpAnimation.Visible = !Features.Purchased_AlwaysTrue[FeatureID.Customization];
			this.SquareEdgesOption.Checked = !Settings.SquareEdges;
			// The box is checked when Settings.Disabled is false.
			this.ClearwaterEnabled.Checked = !Settings.Disabled;
			this.BlurBackgroundsOption.Text = this.BlurBackgroundsOption.Text.Replace(" (Windows 10 only)", "");
			this.UpdateLabelSelection();
			// In Clearwater mode most sections and two of the Picker's own controls are hidden,
			// and the headings are retitled. The fence-count rows are shown only when user-created
			// fences are enabled.
			if (WL.Clearwater.IsEnabled)
			{
				this.tableLayoutPanel5.Visible = false;
				this.panel5.Visible = false;
				this.AnimateIconsCheckbox.Visible = false;
				this.BlurBackgroundsOption.Visible = false;
				this.ConfigureHideShortcutOverlay.Visible = false;
				this.OptionFadeIcons.Visible = false;
				this.HideScrollbars.Visible = false;
				this.tableLayoutPanel6.Visible = false;
				this.flowLayoutPanel1.Visible = false;
				this.OptionPerFenceCustomizeArea.Visible = false;
				this.Picker.ChangeLabelFont.Visible = false;
				this.Picker.HelpIconOpacity.Visible = false;
				this.HeaderLabel.Text = Localization.NSLocalizedString("Customize", true);
				this.label2.Text = Localization.NSLocalizedString("Background Color", true);
				this.label6.Text = Localization.NSLocalizedString("Panels on left edge", true);
				this.label7.Text = Localization.NSLocalizedString("Panels on right edge", true);
				this.BlurBackgroundsOption.Text = this.BlurBackgroundsOption.Text.Replace(" (Windows 10 only)", "");
				if (WL.ClearwaterSettings.UserCreatedFencesEnabled)
				{
					this.DellFenceCountLeft.Items.Clear();
					this.DellFenceCountRight.Items.Clear();
					this.ClearwaterLayoutHeader.Visible = true;
					this.ClearwaterLayoutPanel.Visible = true;
					this.ClearwaterLayoutPanel2.Visible = true;
					// The left list offers 2 up to MaxFencesLeft. For example, with MaxFencesLeft
					// = 4, i runs 0 to 2 and adds "2", "3", "4", and a target of 3 selects index
					// 1. A target outside the range leaves nothing selected.
					for (int i = 0; i <= WL.ClearwaterSettings.MaxFencesLeft - 2; i++)
					{
						int fenceCount = i + 2;
						this.DellFenceCountLeft.Items.Add(fenceCount.ToString());
						if (fenceCount == WL.ClearwaterSettings.TargetFenceCountLeft)
						{
							this.DellFenceCountLeft.SelectedIndex = i;
						}
					}
					// The right list starts at 1 instead of 2. With MaxFencesRight = 3 it holds
					// "1", "2", "3", so the selected index is the target minus 1.
					for (int j = 0; j <= WL.ClearwaterSettings.MaxFencesRight - 1; j++)
					{
						int fenceCount = j + 1;
						this.DellFenceCountRight.Items.Add(fenceCount.ToString());
						if (fenceCount == WL.ClearwaterSettings.TargetFenceCountRight)
						{
							this.DellFenceCountRight.SelectedIndex = j;
						}
					}
				}
				// The trailing spacer is shrunk to 10 pixels because the shorter Clearwater page
				// needs little room at the bottom.
				this.BottomOfPageScrollbarSpacer.Height = 10;
			}
			// Reset links are re-evaluated here because Settings may have changed while the page
			// was hidden.
			this.UpdateResetFenceAppearanceVisible();
			this.Initalized = true;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Each activation of the dialog reloads the controls, so changes made elsewhere show
			// up here.
			NewUIDialog.FormActivated += this.NewUIDialog_Activated;
			base.OnLoad(e);
		}

		private void NewUIDialog_Activated(object sender, EventArgs e)
		{
			this.Initalize();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// When visibility differs from Animating, focus moves to HomeCheckbox, but only if
			// that box is enabled.
			if (this.Animating != base.Visible)
			{
				if (this.HomeCheckbox.Enabled)
				{
					base.ActiveControl = this.HomeCheckbox;
				}
			}
			// With quick-hide on idle configured, the panel's visibility is passed to
			// ForceQuickhideHideOrShow. This only happens after the first Initalize has finished.
			if (this.Initalized && Settings.QuickHideAutoHideOnIdle > 0)
			{
				bool isVisible = base.Visible;
				Settings.ForceQuickhideHideOrShow(isVisible);
				// The top-level ancestor's HandleDestroyed is hooked only once, guarded by
				// HookedTopForm. If the window closes while the panel was last shown, quick-hide
				// is forced back with false.
				if (!this.HookedTopForm)
				{
					this.HookedTopForm = true;
					Control control = this;
					while (control.Parent != null)
					{
						control = control.Parent;
					}
					control.HandleDestroyed += delegate(object a, EventArgs b)
					{
						if (!this.NeedHideOnExit)
						{
							return;
						}
						this.NeedHideOnExit = false;
						if (Settings.QuickHideAutoHideOnIdle > 0)
						{
							Settings.ForceQuickhideHideOrShow(false);
						}
					};
				}
				// Records whether the last transition was to visible, so the destroy hook knows
				// whether cleanup is still owed.
				this.NeedHideOnExit = isVisible;
			}
			// Calling the base last raises VisibleChanged, so
			// CustomizeLabelsAndColor_VisibleChanged reloads controls after the quick-hide
			// handling above.
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Shared by the picture and by the radio button beneath it. It stores label mode 0, posts
		/// the change and then syncs the radio buttons from Settings.
		/// </summary>
		private void Label_0Picture_Click(object sender, MouseEventArgs e)
		{
			base.ActiveControl = this.ShowLabels1;
			Settings.LabelMode = 0;
			Settings.UpdateDesktop_Post();
			this.UpdateLabelSelection();
		}

		private void Label_1Picture_Click(object sender, MouseEventArgs e)
		{
			base.ActiveControl = this.ShowLabels2;
			Settings.LabelMode = 1;
			Settings.UpdateDesktop_Post();
			this.UpdateLabelSelection();
		}

		private void Label_2Picture_Click(object sender, MouseEventArgs e)
		{
			base.ActiveControl = this.ShowLabels3;
			Settings.LabelMode = 2;
			Settings.UpdateDesktop_Post();
			this.UpdateLabelSelection();
		}

		/// <summary>
		/// The radio buttons have AutoCheck off, so this is the only place their Checked state
		/// changes. Each box is assigned only when it differs, so the CheckedChanged handlers that
		/// call back in here stop once all three match.
		/// </summary>
		private void UpdateLabelSelection()
		{
			int labelMode = Settings.LabelMode;
			if (this.ShowLabels1.Checked != (labelMode == 0))
			{
				this.ShowLabels1.Checked = (labelMode == 0);
			}
			if (this.ShowLabels2.Checked != (labelMode == 1))
			{
				this.ShowLabels2.Checked = (labelMode == 1);
			}
			if (this.ShowLabels3.Checked != (labelMode == 2))
			{
				this.ShowLabels3.Checked = (labelMode == 2);
			}
			// The Folder Portals note is shown only in mode 0. The other modes get a single space.
			this.HeaderLabelDisclaimer.Text = ((labelMode == 0) ? Localization.NSLocalizedString("* Labels will still show on Folder Portals on mouseover", true) : " ");
		}

		private void Outline_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.Initalized)
			{
				return;
			}
			Settings.Outline = this.Outline.Checked;
			Settings.UpdateDesktop_Post();
		}

		private void HideScrollbars_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.Initalized)
			{
				return;
			}
			// The checkbox maps to scrollbar mode 1 when checked and 0 when not. Nothing is posted
			// when the stored mode already matches.
			int scrollbarMode = 0;
			if (this.HideScrollbars.Checked)
			{
				scrollbarMode = 1;
			}
			if (Settings.ScrollbarMode == scrollbarMode)
			{
				return;
			}
			Settings.ScrollbarMode = scrollbarMode;
			Settings.UpdateDesktop_Post();
		}

		/// <summary>
		/// Clicks on these radio buttons never toggle them directly. This handler only follows the
		/// state that UpdateLabelSelection sets, keeps focus on the button and rechecks
		/// consistency.
		/// </summary>
		private void ShowLabels1_CheckedChanged(object sender, EventArgs e)
		{
            this.ActiveControl = ShowLabels1;
            this.UpdateLabelSelection();
        }

        private void ShowLabels2_CheckedChanged(object sender, EventArgs e)
        {
            this.ActiveControl = ShowLabels2;
            this.UpdateLabelSelection();
        }

        private void ShowLabels3_CheckedChanged(object sender, EventArgs e)
        {
            this.ActiveControl = ShowLabels3;
            this.UpdateLabelSelection();
        }

		/// <summary>
		/// Because AutoCheck is off, Space would not select the button. It is routed to the same
		/// handler as a mouse click; the synthetic mouse arguments are not read by that handler.
		/// </summary>
		private void ShowLabels1_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{
				Label_0Picture_Click(this.ShowLabels1, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			}
		}

		private void ShowLabels2_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{
				Label_1Picture_Click(this.ShowLabels2, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			}
		}

		private void ShowLabels3_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{
				Label_2Picture_Click(this.ShowLabels3, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			}
		}

		/// <summary>
		/// Walks up the parent chain to the nearest NewUIPanel and asks it to show the
		/// FeaturesMoreCustomization feature. It does nothing when no such ancestor exists.
		/// </summary>
		private void SelectMoreCustTab()
		{
			Control control = this;
			while (!(control is NewUIPanel) && control.Parent != null)
			{
				control = control.Parent;
			}
			if (control is NewUIPanel)
			{
				((NewUIPanel)control).SelectFeature(typeof(FeaturesMoreCustomization));
			}
		}

		private void HelpApplySkin_Click(object sender, EventArgs e)
		{
			this.SelectMoreCustTab();
		}

		private void HelpPerFenceColors_Click(object sender, EventArgs e)
		{
			this.SelectMoreCustTab();
		}

		private void HelpOpacity_Click(object sender, EventArgs e)
		{
			this.SelectMoreCustTab();
		}

		private void OptionPerFenceCustomize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Picking the separator row jumps back to "All Fences". That assignment re-enters this
			// handler with index 0.
			if (this.OptionPerFenceCustomize.SelectedItem != null && this.OptionPerFenceCustomize.SelectedItem.ToString() == this.Separator)
			{
				this.OptionPerFenceCustomize.SelectedIndex = 0;
				return;
			}
			// Anything that is not a FenceListing, meaning "All Fences", sets the Picker to fence
			// -1. A fence entry hands its ID to the Picker.
			FenceListing fenceListing = this.OptionPerFenceCustomize.SelectedItem as FenceListing;
			if (fenceListing == null)
			{
				this.Picker.FenceID = -1;
			}
			else
			{
				this.Picker.FenceID = fenceListing.ID;
			}
			this.UpdateResetFenceAppearanceVisible();
		}

		/// <summary>
		/// Decides whether the reset links appear. For "All Fences" they appear when any fence has
		/// per-fence values or any global value differs from the defaults written by
		/// ResetFenceAppearance_Click. For a single fence they appear when that fence has any
		/// values set.
		/// </summary>
		private void UpdateResetFenceAppearanceVisible()
		{
			FenceListing fenceListing = this.OptionPerFenceCustomize.SelectedItem as FenceListing;
			if (fenceListing == null)
			{
				bool anySettingCustomized = false;
				DeskGroupSettings deskGroupSettings = new DeskGroupSettings();
				foreach (DeskGroup deskGroup in deskGroupSettings.Groups)
				{
					if (!Settings.PerFenceSettings[deskGroup.ID].AnySet)
					{
						continue;
					}
					anySettingCustomized = true;
					break;
				}
				if (!anySettingCustomized)
				{
					if (Settings.TextColor.ToArgb() != Color.White.ToArgb())
					{
						anySettingCustomized = true;
					}
					if (Settings.Color.ToArgb() != Color.Black.ToArgb())
					{
						anySettingCustomized = true;
					}
					if (Settings.Visibility != Settings.VisibilityDefault)
					{
						anySettingCustomized = true;
					}
					// These comparisons use the same defaults that the reset writes: Segoe UI at
					// size 18.0, white text on black.
					if (Settings.FontName != "Segoe UI")
					{
						anySettingCustomized = true;
					}
					if (Settings.FontSize != 18.0)
					{
						anySettingCustomized = true;
					}
				}
				this.ResetFenceAppearance.Visible = anySettingCustomized;
				// The second link is shown only when the dropdown area holding the first link is
				// hidden, so at most one of the two links appears.
				this.ResetFenceAppearance2.Visible = (anySettingCustomized && !this.OptionPerFenceCustomizeArea.Visible);
				return;
			}
			this.ResetFenceAppearance.Visible = Settings.PerFenceSettings[fenceListing.ID].AnySet;
			this.ResetFenceAppearance2.Visible = (Settings.PerFenceSettings[fenceListing.ID].AnySet && !this.OptionPerFenceCustomizeArea.Visible);
		}

		private void Picker_SettingChanged(object sender, EventArgs e)
		{
            this.UpdateResetFenceAppearanceVisible();
        }

		private void ResetFenceAppearance_Click(object sender, EventArgs e)
		{
			// For "All Fences", confirmation is asked only when some fence has its own overrides.
			// With only global changes, the reset goes ahead without asking.
			FenceListing fenceListing = this.OptionPerFenceCustomize.SelectedItem as FenceListing;
			if (fenceListing == null)
			{
				bool anyPerFenceSettings = false;
				DeskGroupSettings deskGroupSettings = new DeskGroupSettings();
				foreach (DeskGroup deskGroup in deskGroupSettings.Groups)
				{
					if (!Settings.PerFenceSettings[deskGroup.ID].AnySet)
					{
						continue;
					}
					anyPerFenceSettings = true;
					break;
				}
				if (!anyPerFenceSettings || MessageBox.Show(Localization.NSLocalizedString("Are you sure you want to reset the appearance of all fences?", true), "Fences", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Clears every fence's overrides and then restores the global defaults. The
					// Picker is reloaded and repainted so its preview matches.
					foreach (DeskGroup deskGroup in deskGroupSettings.Groups)
					{
						Settings.PerFenceSettings[deskGroup.ID].Reset();
					}
					Settings.TextColor = Color.White;
					Settings.Color = Color.Black;
					Settings.Visibility = Settings.VisibilityDefault;
					Settings.FontName = "Segoe UI";
					Settings.FontSize = 18.0;
					Settings.FontWeight = 400;
					Settings.FontItalics = 0;
					Settings.UpdateDesktop_Post();
					this.Picker.UpdateFromSettings();
					this.Picker.Invalidate();
					this.Picker.InvalidatePreview();
				}
			}
			else
			{
				// In single-fence mode only that fence's overrides are cleared. Global colours and
				// fonts are left as they are.
				Settings.PerFenceSettings[fenceListing.ID].Reset();
				Settings.UpdateDesktop_Post();
				this.Picker.UpdateFromSettings();
				this.Picker.Invalidate();
				this.Picker.InvalidatePreview();
			}
			this.UpdateResetFenceAppearanceVisible();
		}

		private void OptionFadeIcons_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.Initalized)
			{
				return;
			}
			// Writes are ignored unless the feature is purchased. Initalize also hides and
			// unchecks the box in that case.
			if (!base.IsPurchased)
			{
				return;
			}
			Settings.FadeInOpacityOnMouseover = this.OptionFadeIcons.Checked;
			Settings.UpdateDesktop_Post();
		}

		private void OptionResetCustomFences_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, Localization.NSLocalizedString("Are you sure you'd like to reset your per-Fence customized settings?", true), "Fences", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			// Deletes the "Skinning" subkey under the main key in the current user's registry
			// hive. It then raises the static event so open instances refresh before the desktop
			// update is posted.
			Utils.SettingsHelp.DeleteKeyCU(Constants.Registry.FencesMainKey, "Skinning");
			if (CustomizeLabelsAndColor.AllCustomFenceSettingsReset != null)
			{
				CustomizeLabelsAndColor.AllCustomFenceSettingsReset(this, new EventArgs());
			}
			Settings.UpdateDesktop_Post();
			MessageBox.Show(this, Localization.NSLocalizedString("Your settings have been reset.", true), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void HelpIndividualFenceSkinning_Click(object sender, EventArgs e)
		{
			MessageBox.Show(null, Localization.NSLocalizedString("To adjust the appearance of a particular fence, choose a Fence from the dropdown labeled \"All Fences\" above, and edit its color settings using the usual controls.", true), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void Picker_Load(object sender, EventArgs e)
		{
		}

		private void ConfigureHideShortcutOverlay_Click(object sender, EventArgs e)
		{
			if (Utils.IsXP())
			{
				MessageBox.Show(this, Localization.NSLocalizedString("This feature is unavailable on Windows XP.", true), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Builds a popup menu with one toggle per shortcut type. Each item is checked when its
			// bit is already set in HideShortcutOverlays.
			ToolStripDropDownMenu toolStripDropDownMenu = new ToolStripDropDownMenu();
			toolStripDropDownMenu.Items.Add(new ToolStripMenuItem(Localization.NSLocalizedString("Hide for web links", true), null, delegate(object a, EventArgs b)
			{
				// A stored value of exactly 1 is first cleared to 0. The fixed flag 268435456 is
				// then ORed in and the item's own bit is flipped with XOR. For example, from 0,
				// "web links" gives (0 | 268435456) ^ 2 = 268435458, and choosing it again gives
				// 268435456.
				if (Settings.HideShortcutOverlays == 1U)
				{
					Settings.HideShortcutOverlays = 0U;
				}
				Settings.HideShortcutOverlays = ((Settings.HideShortcutOverlays | 268435456U) ^ 2U);
				Settings.UpdateDesktop_Post();
			}));
			if ((Settings.HideShortcutOverlays & 2U) != 0U)
			{
				((ToolStripMenuItem)toolStripDropDownMenu.Items[toolStripDropDownMenu.Items.Count - 1]).Checked = true;
			}
			toolStripDropDownMenu.Items.Add(new ToolStripMenuItem(Localization.NSLocalizedString("Hide for program links", true), null, delegate(object a, EventArgs b)
			{
				if (Settings.HideShortcutOverlays == 1U)
				{
					Settings.HideShortcutOverlays = 0U;
				}
				Settings.HideShortcutOverlays = ((Settings.HideShortcutOverlays | 268435456U) ^ 4U);
				Settings.UpdateDesktop_Post();
			}));
			if ((Settings.HideShortcutOverlays & 4U) != 0U)
			{
				((ToolStripMenuItem)toolStripDropDownMenu.Items[toolStripDropDownMenu.Items.Count - 1]).Checked = true;
			}
			toolStripDropDownMenu.Items.Add(new ToolStripMenuItem(Localization.NSLocalizedString("Hide for folder links", true), null, delegate(object a, EventArgs b)
			{
				if (Settings.HideShortcutOverlays == 1U)
				{
					Settings.HideShortcutOverlays = 0U;
				}
				Settings.HideShortcutOverlays = ((Settings.HideShortcutOverlays | 268435456U) ^ 8U);
				Settings.UpdateDesktop_Post();
			}));
			if ((Settings.HideShortcutOverlays & 8U) != 0U)
			{
				((ToolStripMenuItem)toolStripDropDownMenu.Items[toolStripDropDownMenu.Items.Count - 1]).Checked = true;
			}
			toolStripDropDownMenu.Items.Add(new ToolStripMenuItem(Localization.NSLocalizedString("Hide for document links", true), null, delegate(object a, EventArgs b)
			{
				if (Settings.HideShortcutOverlays == 1U)
				{
					Settings.HideShortcutOverlays = 0U;
				}
				Settings.HideShortcutOverlays = ((Settings.HideShortcutOverlays | 268435456U) ^ 4096U);
				Settings.UpdateDesktop_Post();
			}));
			if ((Settings.HideShortcutOverlays & 4096U) != 0U)
			{
				((ToolStripMenuItem)toolStripDropDownMenu.Items[toolStripDropDownMenu.Items.Count - 1]).Checked = true;
			}
			// The two trailing note items are disabled so they act as plain text and cannot be
			// clicked.
			toolStripDropDownMenu.Items.Add(new ToolStripSeparator());
			toolStripDropDownMenu.Items.Add(new ToolStripMenuItem(Localization.NSLocalizedString("Please note:", true)));
			((ToolStripMenuItem)toolStripDropDownMenu.Items[toolStripDropDownMenu.Items.Count - 1]).Enabled = false;
			toolStripDropDownMenu.Items.Add(new ToolStripMenuItem(Localization.NSLocalizedString("Does not apply to Folder Portals", true)));
			((ToolStripMenuItem)toolStripDropDownMenu.Items[toolStripDropDownMenu.Items.Count - 1]).Enabled = false;
			// Opens the menu just below the clicked link.
			toolStripDropDownMenu.Show((Control)sender, new Point(0, ((Control)sender).Height));
		}

		private void OptionTaskbarControls_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.Initalized)
			{
				return;
			}
			if (!base.IsPurchased)
			{
				return;
			}
			Settings.UseTitlebarControls = (this.OptionTaskbarControls.Checked ? 1 : 0);
			Settings.UpdateDesktop_Post();
		}

		private void SquareEdgesOption_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.Initalized)
			{
				return;
			}
			// The option reads "rounded corners", so checking it stores SquareEdges as false.
			Settings.SquareEdges = !this.SquareEdgesOption.Checked;
			Settings.UpdateDesktop_Post();
		}

		private void BlurBackgroundsOption_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.Initalized)
			{
				return;
			}
			// Uses the DeskScapes state captured at the last Initalize, but reads Wallpaper Engine
			// live. On either background, checking the box shows a message and unchecks it, and
			// the setting is not written. That uncheck re-enters this handler with Checked false
			// and does nothing.
			if (this.IsDeskScapesActiveLast || this.IsWallpaperEngineActive)
			{
				if (this.BlurBackgroundsOption.Checked)
				{
					string text = Localization.NSLocalizedString("Sorry, but background blur is not compatible with dynamic desktop content. To use translucent fence backgrounds, disable DeskScapes by choosing a plain wallpaper.", true);
					if (this.IsWallpaperEngineActive)
					{
						text = text.Replace("DeskScapes", "Wallpaper Engine");
					}
					MessageBox.Show(text, "Fences", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.BlurBackgroundsOption.Checked = false;
				}
			}
			else
			{
				// Turning blur on restores the default radius. Turning it off stores 0, which
				// Initalize treats as off.
				Settings.BackgroundBlurRadius = (this.BlurBackgroundsOption.Checked ? Settings.BackgroundBlurRadiusDefault : 0);
				Settings.UpdateDesktop_Post();
			}
		}

		private void DellFenceCountLeft_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.Initalized)
			{
				return;
			}
			if (!WL.Clearwater.IsEnabled)
			{
				return;
			}
			if (!WL.ClearwaterSettings.UserCreatedFencesEnabled)
			{
				return;
			}
			// Items are the strings added in Initalize. The selection is parsed back to a count
			// and written only when it differs from the stored target.
			if (this.DellFenceCountLeft.SelectedItem == null || string.IsNullOrEmpty(this.DellFenceCountLeft.SelectedItem as string))
			{
				return;
			}
			int result = int.Parse(this.DellFenceCountLeft.SelectedItem as string);
			if (result != WL.ClearwaterSettings.TargetFenceCountLeft)
			{
				WL.ClearwaterSettings.TargetFenceCountLeft = result;
				Settings.UpdateDesktop_Post();
			}
		}

		private void DellFenceCountRight_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.Initalized)
			{
				return;
			}
			if (!WL.Clearwater.IsEnabled)
			{
				return;
			}
			if (!WL.ClearwaterSettings.UserCreatedFencesEnabled)
			{
				return;
			}
			if (this.DellFenceCountRight.SelectedItem == null || string.IsNullOrEmpty(this.DellFenceCountRight.SelectedItem as string))
			{
				return;
			}
			int result = int.Parse(this.DellFenceCountRight.SelectedItem as string);
			if (result != WL.ClearwaterSettings.TargetFenceCountRight)
			{
				WL.ClearwaterSettings.TargetFenceCountRight = result;
				Settings.UpdateDesktop_Post();
			}
		}

		/// <summary>
		/// Both reset links share one behaviour: the second is the copy shown when the dropdown
		/// area is hidden.
		/// </summary>
		private void ResetFenceAppearance2_Click(object sender, EventArgs e)
		{
			this.ResetFenceAppearance_Click(sender, e);
		}

		private void ClearwaterEnabled_CheckedChanged(object sender, EventArgs e)
		{
            if (!this.Initalized)
            {
                return;
            }
            // Forwards the event, with its sender, to a static handler on FencesHome, so enabling
            // and disabling take the same path from either page.
            FencesHome.EnableDisableOption_CheckedChangedStatic(sender, e);
		}

		private void CustomizeLabelsAndColor_VisibleChanged(object sender, EventArgs e)
		{
            // On becoming visible, the controls are reloaded and the Picker is refreshed and
            // repainted with current Settings. Nothing runs when the page is hidden.
            if (this.Visible)
            {
                this.Initalize();
                this.Picker.UpdateFromSettings();
                this.Picker.Invalidate();
                this.Picker.InvalidatePreview();
            }
		}

		private void AnimateIconsCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.Initalized)
			{
				return;
			}
			// Stored inverted: a checked box means IconAnimationDisabled is 0.
			Settings.IconAnimationDisabled = (this.AnimateIconsCheckbox.Checked ? 0 : 1);
			Settings.UpdateDesktop_Post();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		public const bool AnimationEnabled = false;

		private Bitmap AnimatedImage = null;

		private bool Animating = false;

		/// <summary>
		/// Inserted into the dropdown as a plain string. It is recognised on selection by comparing
		/// the selected item's ToString with this value.
		/// </summary>
		private readonly string Separator = "---------";

		/// <summary>
		/// Snapshot of Settings.IsDeskScapesActive taken in Initalize. The blur handler reads this
		/// snapshot instead of the live setting.
		/// </summary>
		private bool IsDeskScapesActiveLast = false;

		private int ClearwaterSettingsChecksumLast = 0;

		/// <summary>
		/// Ensures the top-level HandleDestroyed hook is added only once per instance.
		/// </summary>
		private bool HookedTopForm = false;

		/// <summary>
		/// True while quick-hide was last forced to visible. The destroy hook uses it and clears
		/// it, so the cleanup runs at most once.
		/// </summary>
		private bool NeedHideOnExit = false;

		private IContainer components = null;
	}
}
