/*
 * Hosts a settings view with a left column of navigation links and a right content area that shows
 * one feature panel at a time, with a sliding purchase banner along the bottom. The constructor
 * binds each link to a loader delegate through LinkPanel. The first time a link is selected, its
 * loader runs, the new panel replaces the loader in the link's Data, and the panel is added hidden
 * to Contents. SelectPanel then shows that panel, hides the others and records the tab. After each
 * switch or feature activation, UpdateAdPanelVisibility chooses between ShowAdPanel and
 * HideAdPanel; both only set a direction and let a timer step AdPanelVisibilityStep, which
 * UpdateAdPanelPos turns into an eased position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Jalmetro.ApplicationServices;

using DesktopDockUI.NewUI.Base;
using DesktopDockUI.NewUI.Controls;
using DesktopDockUI.NewUI.Panels;
using DesktopDockUI.Dialogs.Panes;
using DesktopDockUI.NewUI.Panels.FeaturesPurchase;
using DesktopDockUI.TrialActivation;

namespace DesktopDockUI.NewUI
{
    public partial class NewUIPanel : UserControl
    {
		public const bool PerFeaturePurchasesEnabled = false;

		public NewUIPanel()
		{
			{
				InitializeComponent();
				// Each new instance overwrites this static, so MainPanel refers to the most
				// recently constructed panel.
				MainPanel = this;
				
				// Captured by the customization loader below so that every call of that loader
				// returns the same instance.
				BaseControlPanel CustomizePanel = null;
				
				// Each loader creates and translates a new panel, and nothing is built until its
				// link is first selected; FinishLoadingPanel runs the loader and stores the result
				// back into the link.
				LinkPanel(typeof(DesktopDockUI.NewUI.Panels.FencesHome), delegate() { return (BaseControlPanel)Localization.Translate (new DesktopDockUI.NewUI.Panels.FencesHome()); } , this.LinkIntroduction);
				LinkPanel(typeof(DesktopDockUI.Dialogs.Panes.OrganizePane), delegate() { return (BaseControlPanel)Localization.Translate (new DesktopDockUI.Dialogs.Panes.OrganizePane()); } , this.FeaturesLinkAutoOrganize);
				LinkPanel(typeof(DesktopDockUI.NewUI.Panels.FeaturesDesktopSwipe), delegate() { return (BaseControlPanel)Localization.Translate (new DesktopDockUI.NewUI.Panels.FeaturesDesktopSwipe()); } , this.FeaturesLinkSwipe);	
				LinkPanel(typeof(DesktopDockUI.NewUI.Panels.FeaturesFolderViews), delegate() { return (BaseControlPanel)Localization.Translate (new DesktopDockUI.NewUI.Panels.FeaturesFolderViews()); } , this.FeaturesLinkFolderView);	
				LinkPanel(typeof(DesktopDockUI.NewUI.Panels.CustomizeLabelsAndColor), delegate() 
				{ 
					// Creates the panel on the first call only; FinishLoadingPanel's Contains
					// check then keeps it from being added to Contents twice.
					if (CustomizePanel == null)
						CustomizePanel = (BaseControlPanel)Localization.Translate (new DesktopDockUI.NewUI.Panels.CustomizeLabelsAndColor()); 
					return CustomizePanel; 
				}, this.FeaturesLinkCustomization);
				LinkPanel(typeof(DesktopDockUI.NewUI.Panels.FeaturesQuickHide), delegate() 
				{ 
					return (BaseControlPanel)Localization.Translate (new DesktopDockUI.NewUI.Panels.FeaturesQuickHide()); 
				}, this.FeaturesLinkQuickhide);				
				LinkPanel(typeof(DesktopDockUI.NewUI.Panels.FeaturesKioskMode), delegate() { return (BaseControlPanel)Localization.Translate (new DesktopDockUI.NewUI.Panels.FeaturesKioskMode()); } , this.FeaturesLinkKioskMode);
				LinkPanel(typeof(DesktopDockUI.NewUI.Panels.FeaturesRollUp), delegate() { return (BaseControlPanel)Localization.Translate (new DesktopDockUI.NewUI.Panels.FeaturesRollUp()); } , this.FeaturesLinkRollUp);
				LinkPanel(typeof(DesktopDockUI.NewUI.Panels.FeaturesSnapshots), delegate() { return (BaseControlPanel)Localization.Translate (new DesktopDockUI.NewUI.Panels.FeaturesSnapshots()); } , this.FeaturesLinkSnapshots);
				LinkPanel(typeof(DesktopDockUI.NewUI.Panels.About1UPAndJalmetro), delegate() { return (BaseControlPanel)Localization.Translate (new DesktopDockUI.NewUI.Panels.About1UPAndJalmetro()); } , this.LinkAbout);
								
				// LastSettingsTab holds a full type name, or "" when SelectPanel cleared it; an
				// empty or unmatched value leaves Home selected.
				NavLabel DefaultLink = this.LinkIntroduction;
				if(Settings.LastSettingsTab == typeof(DesktopDockUI.NewUI.Panels.FencesHome).ToString())
					DefaultLink = this.LinkIntroduction;
				else if (Settings.LastSettingsTab == typeof(DesktopDockUI.NewUI.Panels.CustomizeLabelsAndColor).ToString())
					DefaultLink = this.FeaturesLinkCustomization;
				else if (Settings.LastSettingsTab == typeof(DesktopDockUI.Dialogs.Panes.OrganizePane).ToString())
					DefaultLink = this.FeaturesLinkAutoOrganize;
				else if (Settings.LastSettingsTab == typeof(DesktopDockUI.NewUI.Panels.FeaturesDesktopSwipe).ToString())
					DefaultLink = this.FeaturesLinkSwipe;
				else if (Settings.LastSettingsTab == typeof(DesktopDockUI.NewUI.Panels.FeaturesFolderViews).ToString())
					DefaultLink = this.FeaturesLinkFolderView;
				else if (Settings.LastSettingsTab == typeof(DesktopDockUI.NewUI.Panels.FeaturesMoreCustomization).ToString())
					DefaultLink = this.FeaturesLinkCustomization;
				else if (Settings.LastSettingsTab == typeof(DesktopDockUI.NewUI.Panels.FeaturesQuickHide).ToString())
					DefaultLink = this.FeaturesLinkQuickhide;
				else if (Settings.LastSettingsTab == typeof(DesktopDockUI.NewUI.Panels.FeaturesKioskMode).ToString())
					DefaultLink = this.FeaturesLinkKioskMode;
				else if (Settings.LastSettingsTab == typeof(DesktopDockUI.NewUI.Panels.FeaturesRollUp).ToString())
					DefaultLink = this.FeaturesLinkRollUp;
				else if (Settings.LastSettingsTab == typeof(DesktopDockUI.NewUI.Panels.FeaturesSnapshots).ToString())
					DefaultLink = this.FeaturesLinkSnapshots;

				// Overrides any restored tab, because in this mode the customization link is one
				// of the few links left visible.
				if (WL.Clearwater.IsEnabled)
					DefaultLink = this.FeaturesLinkCustomization;
				DefaultLink.Selected = true;
				
				// A one-shot timer: the tick disables it and then moves focus to whichever panel
				// is current 250 ms after the last switch. SelectPanel checks it for null because
				// it is only created here, after the links are wired.
				DelayFocusTimer = new System.Windows.Forms.Timer();
				DelayFocusTimer.Interval = 250;
				DelayFocusTimer.Tick += delegate(object a, EventArgs b)
				{
					DelayFocusTimer.Enabled = false;
					// ActiveControl is assigned even when CurrentPanel is null; Focus is called
					// only when a panel exists.
					this.ActiveControl = CurrentPanel;
					if (CurrentPanel != null)
						CurrentPanel.Focus();
				};
			}
			DelayFocusTimer.Enabled = true;

			// Kiosk link visibility comes from settings first; the branch below can still hide it.
			this.FeaturesLinkKioskMode.Visible = Settings.KioskToggleVisible;
			LinkAbout.Text = Localization.NSLocalizedString("About");
			
			if(WL.Clearwater.IsEnabled)
			{
				// Each "&" is doubled so the Label shows an ampersand instead of treating it as a
				// mnemonic prefix, matching the "&&" used in the designer texts.
				if (WL.ClearwaterSettings.UserCreatedFencesEnabled)
					this.FeaturesLinkCustomization.Text = Localization.NSLocalizedString("Layout & style").Replace("&", "&&");
				if (!WL.ClearwaterSettings.UserCreatedFencesEnabled)
					this.FeaturesLinkCustomization.Text = Localization.NSLocalizedString("Personalize");

				// Every link except customization and About is hidden in this mode, Home included.
				FeaturesLinkKioskMode.Visible = false;
				FeaturesLinkQuickhide.Visible = false;
				FeaturesLinkSwipe.Visible = false;
				FeaturesLinkAutoOrganize.Visible = false;
				FeaturesLinkFolderView.Visible = false;
				FeaturesLinkRollUp.Visible = false;
				FeaturesLinkSnapshots.Visible = false;

				LinkIntroduction.Visible = false;
			}
			Features.FeatureActivated += new Features.FeatureActivatedEventHandler(Features_FeatureActivated);
			
			Localization.Translate(this);	
		}
		
		/// <summary>
		/// Runs for every activated feature, with two separate deferred actions.
		/// </summary>
		void Features_FeatureActivated(FeatureID Feature)
		{
			// The banner check is deferred through Utils.QuickTimer rather than run inside the
			// activation callback.
			Utils.QuickTimer(10, delegate() { UpdateAdPanelVisibility(); });
			
			// Only stores the follow-up action and does not run it. A later activation replaces
			// the stored delegate, so only the most recent feature is kept.
			UseNewlyActivatedFeature = delegate()
			{
				Utils.QuickTimer(100, delegate() 
				{ 
					// Maps the activated feature to its tab. FeatureID values not listed here,
					// such as All, select nothing.
					if (Feature == FeatureID.Quickhide)				SelectFeature(typeof(FeaturesQuickHide));
					else if (Feature == FeatureID.KioskMode)		SelectFeature(typeof(FeaturesKioskMode));
					else if (Feature == FeatureID.RollUpFences)	SelectFeature(typeof(FeaturesRollUp));
					else if (Feature == FeatureID.FolderViews)		SelectFeature(typeof(FeaturesFolderViews));
					else if (Feature == FeatureID.Swipe)			SelectFeature(typeof(FeaturesDesktopSwipe));
					else if (Feature == FeatureID.Organization)		SelectFeature(typeof(OrganizePane));
					else if (Feature == FeatureID.Snapshots)		SelectFeature(typeof(FeaturesSnapshots));
					else if (Feature == FeatureID.Customization)	SelectFeature(typeof(CustomizeLabelsAndColor));
				}); 
			};
		}

		/// <summary>
		/// Static, so it is shared by every NewUIPanel instance; null until some feature has been
		/// activated.
		/// </summary>
		public static MethodInvoker UseNewlyActivatedFeature = null;

		public static event EventHandler PurchaseMade;
		/// <summary>
		/// Raises the static PurchaseMade event with this panel as sender; when there are no
		/// subscribers it does nothing.
		/// </summary>
		public void NotifyPanelsOfPurchase()
		{
			if (PurchaseMade != null)
				PurchaseMade(this, new EventArgs());
		}

		public static NewUIPanel MainPanel = null;

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_APPCOMMAND)
			{
				// Masking with 0xFF0000 keeps bits 16–23 of lParam, where the app command sits. A
				// value of 1 is raised as BrowserBack and 2 as BrowserForward; any other command
				// only reaches base.WndProc.
				if (((int)((long)m.LParam) & 0xFF0000) == 0x10000)
				{
					if (BackKeyPressed != null)
						BackKeyPressed(this, new KeyEventArgs(Keys.BrowserBack));		
				}
				else if (((int)((long)m.LParam) & 0xFF0000) == 0x20000)
				{
					if (ForwardKeyPressed != null)
						ForwardKeyPressed(this, new KeyEventArgs(Keys.BrowserForward));					
				}
			}
			base.WndProc(ref m);
		}
		/// <summary>
		/// The standard Win32 WM_APPCOMMAND message id.
		/// </summary>
		public const int WM_APPCOMMAND = 0x319;
		
        private const bool BobAdPanelOnSwitch = false;
		/// <summary>
		/// Loader type stored in a NavLabel's Data until the first selection replaces it with the
		/// panel it returns.
		/// </summary>
		public delegate BaseControlPanel BaseControlPanelDelayLoad();

		/// <summary>
		/// Static events, so subscribers receive back/forward keys from whichever instance receives
		/// the message.
		/// </summary>
		public static event KeyEventHandler BackKeyPressed;
		public static event KeyEventHandler ForwardKeyPressed;

		Timer DelayFocusTimer;

		/// <summary>
		/// Maps each registered panel type to its first link. SelectFeature uses it to find the
		/// link for a panel type.
		/// </summary>
		private Dictionary<Type, NavLabel> PanelList = new Dictionary<Type, NavLabel>();
		/// <summary>
		/// Keeps panel types in registration order without duplicates.
		/// </summary>
		private List<Type> PanelTypesList = new List<Type>();
		

		private ProductsForPurchase CurrentTabAssociatedProduct = ProductsForPurchase.NA;

		/// <summary>
		/// The panel currently shown in Contents; null until the first SelectPanel call.
		/// UpdateAdPanelVisibility and UpdateAdPanelPos both read it.
		/// </summary>
		BaseControlPanel CurrentPanel;

		private const int CPANEL_NAVIGATIONPANE = 1;
		private VisualStyleRenderer NavRenderer = null;
		private static bool VisualStylesLoaded = false;
		/// <summary>
		/// Last height seen by OnSizeChanged, so a width-only change skips the repaint.
		/// </summary>
		private int LastHeight = 0;
	
        /// <summary>
        /// Navigation background sized to NavPanel; UpdateBackgroundCache rebuilds it only when the
        /// size differs.
        /// </summary>
        private Bitmap BackgroundCache = null;

		#region Link management / panel metadata info
		
		void LinkPanel(Type PanelType, BaseControlPanelDelayLoad Panel, NavLabel Link)
		{
			LinkPanel(PanelType, Panel, Link, null, null);
		}
		
		void LinkPanel(Type PanelType, BaseControlPanelDelayLoad Panel, NavLabel Link1, NavLabel Link2)
		{
			LinkPanel(PanelType, Panel, Link1, Link2, null);
		}
		/// <summary>
		/// Registering the same type again overwrites its PanelList entry with the new first link.
		/// Each given link gets the same loader, and both its LinkSelected and Click events call
		/// Link_LinkSelected. Repeated calls for one link do no extra work, because the loader runs
		/// once and SelectPanel returns early for the current panel.
		/// </summary>
		void LinkPanel(Type PanelType, BaseControlPanelDelayLoad Panel, NavLabel Link1, NavLabel Link2, NavLabel Link3)
		{
			PanelList[PanelType] = Link1;
			
			if(!PanelTypesList.Contains(PanelType))
				PanelTypesList.Add(PanelType);
			
			if(Link1 != null)
			{
				Link1.Data = Panel;
				Link1.LinkSelected += new EventHandler(Link_LinkSelected);
				Link1.Click += new EventHandler(this.Link_LinkSelected);				
			}
			if(Link2 != null)
			{
				Link2.Data = Panel;
				Link2.LinkSelected += new EventHandler(this.Link_LinkSelected);
				Link2.Click += new EventHandler(this.Link_LinkSelected);
			}
			if(Link3 != null)
			{
				Link3.Data = Panel;
				Link3.LinkSelected += new EventHandler(this.Link_LinkSelected);
				Link3.Click += new EventHandler(this.Link_LinkSelected);				
			}
		}

		void Link_LinkSelected(object sender, EventArgs e)
		{
			NavLabel Link = sender as NavLabel;
			if (Link == null)
				return;
			
			// Must run first: until it does, Data holds the loader rather than a BaseControlPanel,
			// and the cast below would yield null.
			FinishLoadingPanel(Link);
			
			// This is really hacky. the NavLabel just stores the Data as an object, but we're using it for this tab clicky stuff right.
			// basically if this is our panel, then we're actually switching to a new tab.
			BaseControlPanel p = Link.Data as BaseControlPanel;
			// Counts a tab click only when it switches to a different panel that has a telemetry
			// id; clicking the tab already shown adds nothing.
			if (p != null && !String.IsNullOrEmpty (p.FeatureTelemetryID) && CurrentPanel != p)
			{
				Telemetry.Increment ("history", "timesUITabClicked" + p.FeatureTelemetryID, "everUITabClicked" + p.FeatureTelemetryID);
            }
            
            SelectPanel (p);
		}

		void FinishLoadingPanel(NavLabel Link)
		{
			// After the first load, Data holds the panel, so this cast fails and the loader is
			// never called again for this link.
			BaseControlPanelDelayLoad Loader = Link.Data as BaseControlPanelDelayLoad;
			if (Loader != null)
			{
				BaseControlPanel P = Loader();
				Link.Data = P;
				// Adds the panel hidden so that it appears only when SelectPanel makes it visible
				// and brings it to the front.
				if(!this.Contents.Controls.Contains(P))
				{
					P.BackColor = Color.White;
					P.BorderStyle = BorderStyle.None;
					P.Visible = false;
					Contents.Controls.Add (P);
					P.Dock = DockStyle.Fill;
				}				
			}
		}
		
		public void SelectFeature(Type PanelType)
		{
			SelectFeature (PanelType, false);
		}

		/// <summary>
		/// Unknown panel types are ignored. With NoShowTabChange the handler is called directly and
		/// the link's Selected flag is not touched.
		/// </summary>
		public void SelectFeature(Type PanelType, bool NoShowTabChange)
		{
			if(PanelList.ContainsKey(PanelType))
			{
				if (NoShowTabChange)
					Link_LinkSelected(this.PanelList[PanelType], new EventArgs());
				else
				{
					// A link that is already selected gets the handler called directly. Otherwise
					// only Selected is set, and the switch depends on the link raising
					// LinkSelected, which LinkPanel wired to Link_LinkSelected.
					if(PanelList[PanelType].Selected)
						Link_LinkSelected(this.PanelList[PanelType], new EventArgs());
					else
						PanelList[PanelType].Selected = true;
				}
			}			
		}
		#endregion

		/// <summary>
		/// Price "" means no single-feature offer and "-1" marks a feature that is unavailable. For
		/// example, an unpurchased FeaturesQuickHide gives "0.99" and ShowAdPanel("0.99").
		/// </summary>
		private void UpdateAdPanelVisibility()
		{
			BaseControlPanel TestPanel = CurrentPanel;
			if (TestPanel == null)
				return;
				
			// Get the price to display if a purchase is required.
			string Price = "";
			
			// Types not listed here, such as FencesHome or FeaturesKioskMode, keep "" and fall
			// through to the full-price check at the end.
			if (TestPanel.IsPurchased)
				Price = "";
			else if (TestPanel is FeaturesQuickHide)			Price = "0.99";
			else if (TestPanel is FeaturesFolderViews)			Price = "0.99";
			else if (TestPanel is FeaturesDesktopSwipe)			Price = "0.99";
			else if (TestPanel is OrganizePane)					Price = "0.99";
			else if (TestPanel is FeaturesMoreCustomization)	Price = "0.99";
			else if (TestPanel is FeaturesSnapshots)			Price = "0.99";
			else if (TestPanel is CustomizeLabelsAndColor)		Price = "0.99";
			
			
			ProductsForPurchase ProductOfferForTab = ProductsForPurchase.NA;
			if (TestPanel.IsPurchased) 					ProductOfferForTab = ProductsForPurchase.NA;
			else if (TestPanel is FeaturesQuickHide)			ProductOfferForTab = ProductsForPurchase.FeatureQuickhide;
			else if (TestPanel is FeaturesFolderViews)			ProductOfferForTab = ProductsForPurchase.FeatureFolderView;
			else if (TestPanel is FeaturesDesktopSwipe)			ProductOfferForTab = ProductsForPurchase.FeatureSwipe;
			else if (TestPanel is OrganizePane)					ProductOfferForTab = ProductsForPurchase.FeatureOrganization;
			else if (TestPanel is FeaturesMoreCustomization)	ProductOfferForTab = ProductsForPurchase.FeatureCustomization;
			else if (TestPanel is FeaturesSnapshots)			ProductOfferForTab = ProductsForPurchase.FeatureLayoutTools;
			else if (TestPanel is CustomizeLabelsAndColor)		ProductOfferForTab = ProductsForPurchase.FeatureCustomization;

			CurrentTabAssociatedProduct = ProductOfferForTab;
				
			// Remove the Price if the feature is unavailable
			if (!Utils.IsWin7())
			{
				// Applied after the purchase check, so even a purchased FolderViews tab shows the
				// unavailable banner on systems older than Windows 7.
				if (TestPanel is FeaturesFolderViews)				Price = "-1";
				else if (TestPanel is FeaturesDesktopSwipe)			Price = "-1";
			}
			else if (Utils.DisableFeaturesForWB ())
			{
				// Only the swipe tab is affected when Utils.DisableFeaturesForWB() returns true.
				if (TestPanel is FeaturesDesktopSwipe)				Price = "-1";
			}
			
			// ShowAdPanel only treats "-1" differently; any other amount shows the same buy layout
			// with its own price text. With no per-tab offer, the banner hides only when
			// FeatureID.All is purchased.
			if (Price != "")
				ShowAdPanel (Price);
			else if (Features.IsActivated_Purchased(FeatureID.All))
				HideAdPanel();
			else
				ShowAdPanel ("9.99");
		}
				
		
		void SelectPanel(BaseControlPanel Panel)
		{
			// Reselecting the current panel does nothing, which keeps duplicate link events from
			// repeating this work.
			if (CurrentPanel == Panel)
				return;
				
			AdPanelAllowWidthReadjust = false;
			CurrentPanel = Panel;
			Panel.Visible = true;
			Panel.BringToFront();
			Panel.Focus();

			// Hides every other child of Contents, so exactly one loaded panel stays visible.
			foreach(Control C in Contents.Controls)
			{
				if(C == Panel)
                {

                }
				else
					C.Visible = false;
			}
			
			UpdateAdPanelPos();
			// Only a purchased and available tab is remembered. Otherwise the setting is cleared
			// and the next start falls back to Home.
			if (Panel.IsPurchased && Panel.IsAvailable)
				Settings.LastSettingsTab = Panel.GetType().ToString();
			else
				Settings.LastSettingsTab = "";
			UpdateAdPanelVisibility();
			
			// Turning the timer off and on restarts its 250 ms interval, so focus moves only after
			// the last of several quick switches.
			if (DelayFocusTimer != null)
			{
				DelayFocusTimer.Enabled = false;
				DelayFocusTimer.Enabled = true;
			}
		}
		
		private Bitmap UpdateBackgroundCache()
		{
			// A cached bitmap of the current size is reused. A zero width or height yields a 1×1
			// bitmap, which is replaced on the next call with a real size because its dimensions
			// no longer match.
			if (BackgroundCache != null && BackgroundCache.Width == NavPanel.Width && BackgroundCache.Height == NavPanel.Height)
				return BackgroundCache;
			else if (NavPanel.Width <= 0 || NavPanel.Height <= 0)
			{
				// Due to some edge cases where windows sometimes seem to pass through 0 sizes, lets hedge.
				BackgroundCache = new Bitmap (1, 1, PixelFormat.Format32bppArgb);
				return BackgroundCache;
			}

			BackgroundCache = new Bitmap(NavPanel.Width, NavPanel.Height, PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage (BackgroundCache);
			
			// Windows 8 and later get a white base; earlier systems get a light blue base with the
			// sheen resource stretched to the full width at its own height.
			if (Utils.IsWin8())
			{
				g.Clear(Color.FromArgb(255, 255, 255));
			}
			else
			{
				g.Clear(Color.FromArgb(232, 242, 254));
			}
			
			// Draw the highlight image aross the top.
			if (!Utils.IsWin8())
			{
				Bitmap BackgroundImg = Properties.Resources.ControlPanelSheen;
				g.DrawImage(BackgroundImg, new Rectangle(0, 0, NavPanel.Width, BackgroundImg.Height), 0, 0, BackgroundImg.Width, BackgroundImg.Height, GraphicsUnit.Pixel);				
			}
			// Painted last, so on Windows 10 this grey fill covers whatever was drawn before it.
			if (Utils.IsWin10())
			{
				// Fill win10 with sort of a light background color.
				g.FillRectangle(new SolidBrush(Color.FromArgb(242, 242, 242)),
					new Rectangle(0, 0, NavPanel.Width, NavPanel.Height)
				);
			}

			return BackgroundCache;
		}
		
		private void NavPanel_Paint(object sender, PaintEventArgs e)
		{
			Bitmap CachedBackground = UpdateBackgroundCache();
			// Draws the cached bitmap at its own size from the top-left corner.
			e.Graphics.DrawImage(CachedBackground, new Rectangle(0, 0, CachedBackground.Width, CachedBackground.Height), 0, 0, CachedBackground.Width, CachedBackground.Height, GraphicsUnit.Pixel);
		}
		
		protected override void OnSizeChanged(EventArgs e)
		{
			// NavPanel sits in a fixed 450 px column, so only a height change can alter the cached
			// background; the panel and each link are invalidated so they repaint with it.
			if(LastHeight != Height)
			{
				LastHeight = Height;
				NavPanel.Invalidate();
				foreach(Control C in NavPanel.Controls)
					C.Invalidate();
			}
				
			base.OnSizeChanged(e);
			UpdateAdPanelPos();
		}

		#region AdPanel, buy now panel controls
		/// <summary>
		/// Cosine easing that maps 0 to 0, 0.5 to 0.5 and 1 to 1. For example, 0.25 gives 0.5 −
		/// 0.5·cos(π/4) ≈ 0.146.
		/// </summary>
		double SmoothCurve(double d)
		{
			return 0.5 - 0.5 * Math.Cos (Math.PI * d);
		}
			
		/// <summary>
		/// Ranges from 0 (hidden) to AdPanel.Height − 1 (fully shown) and is changed only by the
		/// show timer.
		/// </summary>
		int AdPanelVisibilityStep = 0; // 0 == not visible.
		
		public void UpdateAdPanelPos()
		{
			// Undocked so Top and Left can be set by hand. With MainTablePanel filling the control
			// at zero margins, this control's client bottom lines up with the bottom of
			// OuterContents.
			AdPanel.Dock = DockStyle.None;
			int AdjustedVisibilityStep = AdPanelVisibilityStep;
			int MaxVisibilityStep = AdPanel.Height-1;
			// Eases the linear step. With a height of 96, step 24 gives 24/95 ≈ 0.253, eased to ≈
			// 0.149, times 95 ≈ 14, so 14 px of the banner show.
			if (AdPanel.Height > 1)
			{
				
				double VisibilityStepLerpAmount = (double)AdPanelVisibilityStep / (double)MaxVisibilityStep;
				VisibilityStepLerpAmount = SmoothCurve(VisibilityStepLerpAmount);
				AdjustedVisibilityStep = (int)Math.Round(VisibilityStepLerpAmount * MaxVisibilityStep);
			}
			int BottomPos = this.ClientRectangle.Bottom - AdjustedVisibilityStep;
			AdPanel.Top = BottomPos;
			
			Control AdjustToMe = Contents;
			int SideMargin = 20;
			if (CurrentPanel != null)
				AdjustToMe = CurrentPanel;
			// A panel that wraps a single child is measured by that child, so the banner width
			// follows the visible content.
			if (AdjustToMe.Controls.Count == 1)
				AdjustToMe = AdjustToMe.Controls[0];
				
			// Leaves a 20 px margin on each side of the measured width.
			AdPanel.Width = AdjustToMe.ClientRectangle.Width - 2 * SideMargin;
			AdPanel.Left = SideMargin;
			
			// Visible only while at least one step is showing; the comparison avoids setting
			// Visible when it has not changed.
			bool VisibilityStepSet = AdPanelVisibilityStep > 0;
			if (AdPanel.Visible != VisibilityStepSet)
				AdPanel.Visible = VisibilityStepSet;
		}

		private string AdPanelBuySingleButtonTextDelay = "";
		private string AdPanelBuySingleButtonTextOriginal = "";
		private bool AdPanelAllowWidthReadjust = false;
		
		public void ShowAdPanel(string DollarAmount)
        {
			if (AdPanelBuySingleButtonTextOriginal == "")
				AdPanelBuySingleButtonTextOriginal = "Buy Now";
				
			AdPanelAllowWidthReadjust = true;
				
			// "-1" switches to the unavailable layout. If neither condition below holds,
			// UnavailableText keeps its previous text.
			if (DollarAmount == "-1")
            {
                if (!Utils.IsWin7())
                    UnavailableText.Text = "This feature requires Windows 7 or better.";
                else if (Win32.GlobalFindAtom("WBDetected_DowngradeFences") != 0)
                    UnavailableText.Text = "This feature is not currently compatible with WindowBlinds.";

                AdPanelFeatureNotAvailable.Visible = true;
                AdPanelFeatureAvailable.Visible = false;
            }
			else
			{
				AdPanelFeatureAvailable.Visible = true;
				AdPanelFeatureNotAvailable.Visible = false;			
			}
			
			// Only sets the direction; the timer below does the movement.
			AdPanelShowing = true;

			if (CurrentPanel != null)
			{
				TrialActivation.TrialActivation.ActivationStatus TrialStatus = TrialActivation.TrialActivation.Status;
				
				// Before any activation attempt, the button offers activation instead of a
				// purchase.
				if(TrialStatus == TrialActivation.TrialActivation.ActivationStatus.NotAttempted)
				{
					AdPanelBuyAllButton.Text = Localization.NSLocalizedString("Activate");
					PurchaseText.Text = Localization.NSLocalizedString("Fences has not been activated.");
				}
				else
				{
					string Price = Localization.NSLocalizedString("$9.99");
					string Buy   = string.Format(Localization.NSLocalizedString("Purchase ({0})"), Price);
					AdPanelBuyAllButton.Text = Buy;
					// Invalid and Expired statuses are treated as zero days left, whatever
					// DaysRemaining reports.
					int DaysLeft = TrialActivation.TrialActivation.DaysRemaining;
					if (TrialStatus == TrialActivation.TrialActivation.ActivationStatus.Invalid || TrialStatus == TrialActivation.TrialActivation.ActivationStatus.Expired)
						DaysLeft = 0;
						
					bool Deactivated = (LicenseState.Deactivated == DesktopDockUI.Features.GetState(FeatureID.All));
					
					if (Deactivated)
					{
						if (DaysLeft == 0)
							PurchaseText.Text = Localization.NSLocalizedString("Your Fences trial has been deactivated.");
						else
							PurchaseText.Text = String.Format(Localization.NSLocalizedString("{0} days remain before deactivation"), DaysLeft);
					}
					else
					{
						if (DaysLeft == 0)
							PurchaseText.Text = Localization.NSLocalizedString("Your Fences trial has expired.");
						else
							PurchaseText.Text = String.Format(Localization.NSLocalizedString("{0} days left in your free trial"), DaysLeft);
					}
				}
			}
			
			// Applied last, so in enterprise mode these texts replace any trial or activation text
			// set above.
			if(Settings.EnterpriseLicenseMode)
			{
				PurchaseText.Text = Localization.NSLocalizedString("License not yet validated");
				AdPanelBuyAllButton.Text = Localization.NSLocalizedString("Activate enterprise license");
			}
			

			// The timer is created once and shared by show and hide. Each 5 ms tick moves the step
			// by 2, so with a height of 96 a full show from 0 clamps to 95 on the 48th tick.
			if (AdPanelShowTimer == null)
			{
				AdPanelShowTimer = new Timer();
				AdPanelShowTimer.Interval = 5;
				AdPanelShowTimer.Tick += delegate(object a, EventArgs b)
				{
					int Step = AdPanelVisibilityStep;
					int MaxStep = AdPanel.Height-1;
					if(AdPanelShowing)
						Step += 2;
					else
						Step -= 2;
					// The timer stops only at the end it is heading for. Clamping keeps the step
					// between 0 and Height − 1.
					if(Step <= 0)
					{
						if(!AdPanelShowing)
							AdPanelShowTimer.Enabled = false;
						Step = 0;
					}
					else if(Step >= MaxStep)
					{
						if(AdPanelShowing)
							AdPanelShowTimer.Enabled = false;
						Step = MaxStep;
					}

					// Repositions only when the step actually changed.
					if(Step != AdPanelVisibilityStep)
					{
						AdPanelVisibilityStep = Step;
						UpdateAdPanelPos();
					}
					
					if(!AdPanelShowTimer.Enabled && !AdPanelShowing && AdPanelBuySingleButtonTextDelay != "")
					{
						string D = AdPanelBuySingleButtonTextDelay;
						AdPanelBuySingleButtonTextDelay = "";
						ShowAdPanel(D);
					}

				};
			}
			// Enabling an already running timer has no effect, and a stopped one resumes from the
			// current step.
			AdPanelShowTimer.Enabled = true;
		}
		
		private Timer AdPanelShowTimer = null;
		private bool AdPanelShowing = false;
		
		/// <summary>
		/// Only reverses the direction. If ShowAdPanel never ran, the timer is null and the banner
		/// was never shown.
		/// </summary>
		public void HideAdPanel()
		{
			AdPanelShowing = false;
			if (AdPanelShowTimer != null) AdPanelShowTimer.Enabled = true;
		}
		#endregion

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Runs after base layout so the undocked banner is placed again each time the layout
			// changes.
			UpdateAdPanelPos();
		}

		private void Link995_Click(object sender, EventArgs e)
		{
		}

		private void LinkAdjustColor_Click(object sender, EventArgs e)
		{
		}

		private void AdPanelBuyAllButton_Click(object sender, EventArgs e)
		{
			if (Settings.EnterpriseLicenseMode)
			{
				// A success message appears only when verification returns true, but the license
				// test below runs either way.
				if (EnterpriseActivation.Verify(true))
					MessageBox.Show(null, Localization.NSLocalizedString("Activation successful."), "Jalmetro Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
				Features.TestForLicense(FeatureID.All);
			}
			else
				SASWelcomeScreen.Show (this.TopLevelControl.Handle);
		}

		private void HeaderAbout_Click(object sender, EventArgs e)
		{
		}
	}
}
