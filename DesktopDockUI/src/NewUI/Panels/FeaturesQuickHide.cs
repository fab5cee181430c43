#region Using directives

using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using DesktopDockUI.NewUI;
using DesktopDockUI.NewUI.Base;

#endregion

namespace DesktopDockUI.NewUI.Panels
	{
	public partial class FeaturesQuickHide
		: BaseControlPanel
		{
		#region Private variables
		//Bitmap resources
		private Bitmap Bk1 = Program.ScaleSolid2xBitmap(Properties.Resources.FeatureQuickhide1_2x); //Icons and fences
		private Bitmap Bk2 = Program.ScaleSolid2xBitmap(Properties.Resources.FeatureQuickhide2_2x); //Desktop icons	

		//The cursor images (don't use ScaleSolid2xBitmap since this doesn't want keying)
		private Bitmap Cursor1 = GraphicsUtils.ImageResizing.ScaleDPIImage(Properties.Resources.FeatureCursor, 1.0, false);
		private Bitmap Cursor2 = GraphicsUtils.ImageResizing.ScaleDPIImage(Properties.Resources.FeatureCursorClicking, 1.0, false);

		//Timers for animation
		private Timer WaitToFadeTimer = new Timer();
		private Timer DoubleClickAnimation = new Timer();
		private Timer FadeAnimation = new Timer();
		/// <summary>
		/// -1 lowers IconsAlpha, which fades the icon overlay in; the sign flips at each end of the
		/// fade.
		/// </summary>
		private int FadeDirection = -1;

		//Current cursor animation state
		private int CursorClickingState = 0;

		//Current desktop-icons alpha (0 to 1)
		private double IconsAlpha = 1.0;
		#endregion

		public FeaturesQuickHide()
			{
			InitializeComponent();
			Visible = false;

			RegisterFeature("Quickhide");
			FeatureTelemetryID = "Quickhide";

			Initalize();
			InitAnimation();
			UpdateBitmap();
			}

		protected override void Initalize()
			{
			OptionEnabled.Checked = Settings.QuickHideEnabled;
			HelpUsing.Enabled = IsPurchased && OptionEnabled.Checked;
			HelpExclusions.Enabled = IsPurchased && OptionEnabled.Checked;
			// Show-at-startup can only be changed while idle auto-hide is off (stored delay 0).
			OptionShowOnBoot.Enabled = IsPurchased && OptionEnabled.Checked && Settings.QuickHideAutoHideOnIdle == 0;
			OptionAutoHideIdle.Enabled = IsPurchased && OptionEnabled.Checked;
			OptionAutoShow.Enabled = IsPurchased && OptionEnabled.Checked;
			
			OptionShowOnBoot.Checked = Settings.QuickHideAutoShowOnBoot;
			OptionAutoHideIdle.Checked = Settings.QuickHideAutoHideOnIdle > 0;
			OptionAutoHideIdleChoices.Visible = OptionAutoHideIdle.Checked || !IsPurchased;
			
			// This reverses the mapping written on change: each stored delay picks the largest
			// option not above it. For example, 45000 ms selects "After 30 seconds" and 1 selects
			// "Immediately". A stored 0 also lands on "Immediately", even though the checkbox is
			// then unchecked.
			if (Settings.QuickHideAutoHideOnIdle == 0)						OptionAutoHideIdle0.Checked = true;
			else if (Settings.QuickHideAutoHideOnIdle < 1000)				OptionAutoHideIdle0.Checked = true;
			else if (Settings.QuickHideAutoHideOnIdle < 30000)				OptionAutoHideIdle1.Checked = true;
			else if (Settings.QuickHideAutoHideOnIdle < 120000)				OptionAutoHideIdle30.Checked = true;
			else if (Settings.QuickHideAutoHideOnIdle < 600000)				OptionAutoHideIdle120.Checked = true;
			else															OptionAutoHideIdle600.Checked = true;
			// Without a purchase the list is shown but always reads "Immediately", whatever delay
			// is stored.
			if (!IsPurchased)												OptionAutoHideIdle0.Checked = true;

			OptionAutoShow.Checked = Settings.QuickHideAutoShowWhenActive > 0;
			// The drag option reads as checked both when auto-show is off (0) and when it is set
			// to the interval mode. Only the full mode leaves it unchecked.
			OptionAutoShowOnDrag.Checked = Settings.QuickHideAutoShowWhenActive == 0 || Settings.QuickHideAutoShowWhenActive == (int)Settings.ShowFences.OnMouseActivity_Interval;
			OptionAutoShowChoices.Visible = OptionAutoShow.Checked;

			ContentsPanel.Scroll +=		(a, b) => { UpdateHideExpandsionCompensation(); };
			ContentsPanel.MouseWheel +=	(a, b) => { UpdateHideExpandsionCompensation(); };
			ContentsPanel.SizeChanged +=(a, b) => { UpdateHideExpandsionCompensation(); };

			base.Initalize();
			}

		protected override void OnVisibleChanged(EventArgs e)
			{
			if (WaitToFadeTimer != null && DoubleClickAnimation != null && FadeAnimation != null && !IsDisposed)
				{
				if (Visible)
					{
					WaitToFadeTimer.Enabled = true;
					}
				else
					{
					//Turn off and reset all the animations (next time they're shown they'll be back in their original position)
					WaitToFadeTimer.Enabled = false;
					DoubleClickAnimation.Enabled = false;
					FadeAnimation.Enabled = false;
					// The fade may have left the wait at 2000 ms. Resetting it together with the
					// state makes the next showing start from the first frame.
					WaitToFadeTimer.Interval = 500;
					FadeDirection = -1;
					CursorClickingState = 0;
					IconsAlpha = 1.0;
					UpdateBitmap();
					}
				}

			label2.Enabled = true;
			tableLayoutPanel1.Enabled = true;
			HelpUsing.Enabled = true;
			HelpExclusions.Enabled = true;
			base.OnVisibleChanged(e);
			}

		//Creates the timers required for doing the picture animation
		public void InitAnimation()
			{
			// If any image is missing, the timers get no handlers, so the preview never changes.
			if (!(Bk1 != null && Bk2 != null && Cursor1 != null && Cursor2 != null))
				return;
			if (IsDisposed)
				return;

			//Wait 500 milliseconds in the idle (normal) state
			WaitToFadeTimer.Interval = 500;
			WaitToFadeTimer.Tick += (a, b) =>
				{
				if (IsDisposed)
					WaitToFadeTimer.Stop();
				else
					{
					WaitToFadeTimer.Stop();
					CursorClickingState = 0;
					DoubleClickAnimation.Enabled = true;
					}
				};

			//When running, animates the cursor to double click and then fades the desktop icons in/out
			DoubleClickAnimation.Interval = 100;
			DoubleClickAnimation.Tick += (a, b) =>
				{
				if (IsDisposed)
					DoubleClickAnimation.Stop();
				else
					{
					CursorClickingState++;
					UpdateBitmap();
					// Four ticks of 100 ms each. Odd states draw the pressed cursor, so states 1
					// and 3 press and states 2 and 4 release, giving one double click before the
					// fade starts.
					if (CursorClickingState >= 4)
						{
						DoubleClickAnimation.Stop();
						FadeAnimation.Start();
						}
					}
			};

			//Animates the disappears/reappears from the desktop
			FadeAnimation.Interval = 10;
			FadeAnimation.Tick += (a, b) =>
				{
				if (IsDisposed)
					FadeAnimation.Stop();
				else
					{
					IconsAlpha += FadeDirection * 0.1;
					// Repeated steps of 0.1 need not land exactly on 0.0 or 1.0 in floating point,
					// so the clamps are what guarantee the end test below is reached. One fade
					// takes about 10 to 11 ticks.
					if (IconsAlpha < 0.0) IconsAlpha = 0.0;
					if (IconsAlpha > 1.0) IconsAlpha = 1.0;
					UpdateBitmap();

					//Full/empty state - stop the animation 
					if (IconsAlpha <= 0.0 || IconsAlpha >= 1.0)
						{
						// The direction flips before the pause is chosen. A negative direction
						// here means alpha just reached 1, where the icon overlay is not drawn;
						// that state waits 2000 ms, the other 500 ms.
						FadeDirection = -FadeDirection;
						FadeAnimation.Stop();

						//Wait a bit when they're hidden
						if (FadeDirection < 0)	WaitToFadeTimer.Interval = 2000;
						else					WaitToFadeTimer.Interval = 500;

						WaitToFadeTimer.Start();
						}
					}
			};
			}
		
		//Regenerates the image with current vars
		public void UpdateBitmap() { UpdateBitmap(CursorClickingState % 2 == 1, IconsAlpha); }
		public void UpdateBitmap(bool CursorClicking, double IconsAlpha)
			{
			if (!(Bk1 != null && Bk2 != null && Cursor1 != null && Cursor2 != null))
				return;
			if (IsDisposed)
				return;

			// Each frame is drawn on a copy of Bk1, so the base image stays unchanged between
			// frames.
			Bitmap Image = new Bitmap(Bk1, Bk1.Size);
			using (Graphics g = Graphics.FromImage(Image))
				{
				//In 'on' state, no icons are visible and the background is visible
				//In 'off' state, all icons are visible and the background is invisible
				//(that is, alpha=1 means hidden)
				if (IconsAlpha < 1.0)
					g.DrawImage(Bk2, new Rectangle(0, 0, Bk2.Width, Bk2.Height), 0, 0, Bk2.Width, Bk2.Height, GraphicsUnit.Pixel, GraphicsUtils.GetAlphaMatrix(1.0 - IconsAlpha));

				if (CursorClicking)
					g.DrawImage(Cursor2, new Rectangle(CursorDrawPosition.X, CursorDrawPosition.Y, Cursor2.Width, Cursor2.Height), 0, 0, Cursor2.Width, Cursor2.Height, GraphicsUnit.Pixel);
				else
					g.DrawImage(Cursor1, new Rectangle(CursorDrawPosition.X, CursorDrawPosition.Y, Cursor1.Width, Cursor1.Height), 0, 0, Cursor1.Width, Cursor1.Height, GraphicsUnit.Pixel);
				}
			var OldImage = pictureBox1.Image;
			pictureBox1.Image = Image;
			if (OldImage != null) OldImage.Dispose();
			}
		/// <summary>
		/// Scaled once by UIScale; at 1.5 the cursor sits at (45, 75). Field initializers run
		/// before the constructor body, so this is set before the first UpdateBitmap.
		/// </summary>
		readonly Point CursorDrawPosition = new Point((int)(30 * Program.UIScale), (int)(50 * Program.UIScale));


		private void OptionEnabled_CheckedChanged(object sender, EventArgs e)
			{
			// Initalize sets these checkboxes from Settings, which raises this handler. The guard
			// stops those loads from being written back and from posting a desktop update.
			if (!Initalized) return;
			if (!IsPurchased) return;

			Settings.QuickHideEnabled = OptionEnabled.Checked;
			HelpUsing.Enabled = OptionEnabled.Checked;
			HelpExclusions.Enabled = IsPurchased && OptionEnabled.Checked;
			OptionShowOnBoot.Enabled = IsPurchased && OptionEnabled.Checked && Settings.QuickHideAutoHideOnIdle == 0;
			OptionAutoHideIdle.Enabled = IsPurchased && OptionEnabled.Checked;
			OptionAutoShow.Enabled = IsPurchased && OptionEnabled.Checked;

			// Turning the feature off also turns hiding off before the desktop update is posted.
			if (!OptionEnabled.Checked)
				Settings.TurnOffHiding(false);
				
			Settings.UpdateDesktop_Post();
			}

		private void OptionShowOnBoot_CheckedChanged(object sender, EventArgs e)
			{
			if (!Initalized) return;

			Settings.QuickHideAutoShowOnBoot = OptionShowOnBoot.Checked;
			Settings.UpdateDesktop_Post();
			}

		private void OptionAutoHideIdle_CheckedChanged(object sender, EventArgs e)
			{
			if (!Initalized) return;
			if (!IsPurchased) return;

			//The way the performance panel works is the Fences window expands a bit so it can do
			//the auto-hide timer thingy.  In order to accomplish this, we add a panel that expands
			//and contracts.  When it expands, we modify its size and the size of its parent so
			//it looks right.  But if the window collapses before the panel can contract, we get an
			//unsightly move of about twenty pixels, which can be seen on Xbars.

			//So this here makes sure it's expanded or contracted as expected before updating the display
			//in case the contraction didn't happen before
			if (OptionAutoHideIdleChoices.Visible != OptionAutoHideIdle.Checked)
				{
				// The spacer takes the height the choices list gives up, so the page keeps its
				// total height. Layout is suspended so both visibility changes settle in one pass.
				QuickhideOptionsExpansionCompensation.Height = OptionAutoHideIdleChoices.Height;
				QuickhideOptionsExpansionCompensation.Parent.SuspendLayout();
				QuickhideOptionsExpansionCompensation.Visible = !OptionAutoHideIdle.Checked;
				OptionAutoHideIdleChoices.Visible = OptionAutoHideIdle.Checked;
				QuickhideOptionsExpansionCompensation.Parent.ResumeLayout();
				QuickhideOptionsExpansionCompensation.Parent.PerformLayout();

				if (OptionAutoHideIdleChoices.Visible)
					{
					// Scrolling into view is allowed only for these explicit calls and is turned
					// off again right after.
					ContentsPanel.ScrollControlIntoViewAllowed = true;
					// When auto-show sits below the list, bringing it (or its drag option, if
					// visible) into view also shows the whole list. Otherwise the last radio
					// button marks the list's bottom.
					if (OptionAutoShow.Bottom > OptionAutoHideIdleChoices.Bottom)
						{
						if (OptionAutoShowOnDrag.Visible)
							ContentsPanel.ScrollControlIntoView(OptionAutoShowOnDrag);
						else
							ContentsPanel.ScrollControlIntoView(OptionAutoShow);
						}
					else
						ContentsPanel.ScrollControlIntoView(OptionAutoHideIdle600);

					ContentsPanel.ScrollControlIntoViewAllowed = false;
					}
				}

			int PrevAutoHideLevel = Settings.QuickHideAutoHideOnIdle;

			// The stored value is the idle delay in milliseconds, with 0 meaning off.
			// "Immediately" is stored as 1 so the nonzero test used at load still reads it as
			// enabled.
			if (!OptionAutoHideIdle.Checked)	Settings.QuickHideAutoHideOnIdle = 0;
			else if (OptionAutoHideIdle0.Checked)	Settings.QuickHideAutoHideOnIdle = 1;
			else if (OptionAutoHideIdle1.Checked)	Settings.QuickHideAutoHideOnIdle = 1000;
			else if (OptionAutoHideIdle30.Checked)	Settings.QuickHideAutoHideOnIdle = 30000;
			else if (OptionAutoHideIdle120.Checked)	Settings.QuickHideAutoHideOnIdle = 120000;
			else if (OptionAutoHideIdle600.Checked)	Settings.QuickHideAutoHideOnIdle = 600000;

			// Same rule as at load: show-at-startup is offered only while no idle delay is stored.
			OptionShowOnBoot.Enabled = OptionEnabled.Checked && Settings.QuickHideAutoHideOnIdle == 0;

			if (Settings.QuickHideEnabled)
				{
				if (OptionAutoHideIdle.Checked)
					Settings.ForceQuickhideHideOrShow(false);
				}

			//Show option only works if you enable the hiding first
			if ((PrevAutoHideLevel == 0) != (Settings.QuickHideAutoHideOnIdle == 0))
				if (OptionAutoShow.Checked != OptionAutoHideIdle.Checked)
					{
					// Auto-show is made to match only when auto-hide crosses between off and on;
					// moving between delays leaves it alone.
					OptionAutoShow.Checked = OptionAutoHideIdle.Checked;
					OptionAutoShow_CheckedChanged(OptionAutoShow, new EventArgs());
					}

			Settings.UpdateDesktop_Post();
			}

		private void OptionAutoShow_CheckedChanged(object sender, EventArgs e)
			{
			if (!Initalized) return;
			if (!IsPurchased) return;

			//The way the performance panel works is the Fences window expands a bit so it can do
			//the auto-hide timer thingy.  In order to accomplish this, we add a panel that expands
			//and contracts.  When it expands, we modify its size and the size of its parent so
			//it looks right.  But if the window collapses before the panel can contract, we get an
			//unsightly move of about twenty pixels, which can be seen on Xbars.

			//So this here makes sure it's expanded or contracted as expected before updating the display
			//in case the contraction didn't happen before
			if (OptionAutoShowChoices.Visible != OptionAutoShow.Checked)
				{
				QuickhideOptionsExpansionCompensation.Height = OptionAutoShowChoices.Height;
				QuickhideOptionsExpansionCompensation.Parent.SuspendLayout();
				QuickhideOptionsExpansionCompensation.Visible = !OptionAutoShow.Checked;
				OptionAutoShowChoices.Visible = OptionAutoShow.Checked;
				QuickhideOptionsExpansionCompensation.Parent.ResumeLayout();
				QuickhideOptionsExpansionCompensation.Parent.PerformLayout();

				if (OptionAutoShowChoices.Visible)
					{
					ContentsPanel.ScrollControlIntoViewAllowed = true;
					ContentsPanel.ScrollControlIntoView(OptionAutoShowOnDrag);
					ContentsPanel.ScrollControlIntoViewAllowed = false;
					}
				}

			// This reverses the load: off stores 0, the drag option stores the interval mode, and
			// otherwise the full mode is stored.
			if (!OptionAutoShow.Checked)			Settings.QuickHideAutoShowWhenActive = 0;
			else if (OptionAutoShowOnDrag.Checked)	Settings.QuickHideAutoShowWhenActive = (int)Settings.ShowFences.OnMouseActivity_Interval;
			else									Settings.QuickHideAutoShowWhenActive = (int)Settings.ShowFences.OnMouseActivity_Full;

			Settings.UpdateDesktop_Post();
			}


		protected override void OnPaint(PaintEventArgs e)
			{
			UpdateHideExpandsionCompensation();
			base.OnPaint(e);
			}
		private void UpdateHideExpandsionCompensation()
			{
			if (IsDisposed)
				return;

			if (!QuickhideOptionsExpansionCompensation.Visible)
				return;

			// The spacer is kept while its top is above AutoScrollPosition.Y plus the panel
			// height. AutoScrollPosition.Y is zero or negative, so scrolling down lowers that
			// bound.
			if (QuickhideOptionsExpansionCompensation.Top < (ContentsPanel.AutoScrollPosition.Y + ContentsPanel.Height))
				return;

			//If it's at the bottom of the window, the scrollbar can't scroll the view and it kind of
			//strands this empty grey panel visible at the bottom
			if (MouseButtons != MouseButtons.None)
				{
				//Mouse is down, so only do this after the mouse goes up
				Timer QuickTimer = new Timer();
				// Polls every 50 ms and hides the spacer once no mouse button is held, then stops.
				QuickTimer.Interval = 50;
				QuickTimer.Tick +=
					(a, b) =>
						{
						if (MouseButtons == MouseButtons.None)
							{
							QuickhideOptionsExpansionCompensation.Visible = false;
							QuickTimer.Stop();
							}
						};
				QuickTimer.Start();
				}
			else
				QuickhideOptionsExpansionCompensation.Visible = false;
			}

		private void HelpUsing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			MessageBox.Show(Localization.NSLocalizedString("To use Fences' quick-hide feature, double click blank space anywhere on your desktop and your icons will disappear. Double click again, and they'll return.").Replace("^", " "), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		private void HelpExclusions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			MessageBox.Show(Localization.NSLocalizedString("To change which fences remain visible during a quick-hide, right click blank space in a fence and choose the option \"Exclude this Fence from quick-hide\" from its \"View\" menu. This can also be done for any individual icon on the desktop.").Replace("^", " "), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		private void OptionExcludeDockedFences_CheckedChanged(object sender, EventArgs e)
			{
			}


		}
	}
