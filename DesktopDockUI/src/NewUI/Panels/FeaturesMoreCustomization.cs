/*
 * A settings page with a heading, text and a link that jumps to the CustomizeLabelsAndColor page
 * through the main panel. It also holds a static switch, shared by all instances, that Initalize
 * sets from IsPurchased; the switch raises a static event when it changes, which other code can
 * follow.
 */
using System.Windows.Forms;
using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.NewUI.Panels
{
    /// <summary>
    /// More customization: the extra appearance choices (a look of its own for each fence) that
    /// come with the customization purchase. Other pages follow ExtraCustomizionEnabled.
    /// </summary>
    public class FeaturesMoreCustomization : BaseControlPanel
    {
        static bool _ExtraCustomizionEnabled = false;
        public static event MethodInvoker ExtraCustomizionEnabledChanged;

        public static bool ExtraCustomizionEnabled
        {
            get { return _ExtraCustomizionEnabled; }
            set
            {
                // Setting the same value again raises nothing; for example, IsPurchased true on
                // two Initalize runs raises the event once.
                if (_ExtraCustomizionEnabled == value)
                    return;
                _ExtraCustomizionEnabled = value;
                // With no subscribers the event is null, so it is checked before being raised.
                if (ExtraCustomizionEnabledChanged != null)
                    ExtraCustomizionEnabledChanged();
            }
        }

        private Controls.GuardedScrollFlowLayoutPanel ContentsPanel;
        private Label HeaderLabel;
        private Label HeaderText;
        private LinkLabel OpenAppearance;

        public FeaturesMoreCustomization()
        {
            InitializeComponent();

            RegisterFeature("Customization");
            FeatureTelemetryID = "MoreCustomization";

            Initalize();
        }

        /// <summary>
        /// Also runs when a purchase makes the page usable, which opens the extra choices to the
        /// other pages.
        /// </summary>
        protected override void Initalize()
        {
            ExtraCustomizionEnabled = IsPurchased;
            base.Initalize();
        }

        private void OpenAppearance_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Without a main panel the link does nothing.
            if (NewUIPanel.MainPanel != null)
                NewUIPanel.MainPanel.SelectFeature(typeof(CustomizeLabelsAndColor));
        }

        private void InitializeComponent()
        {
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderText = new System.Windows.Forms.Label();
            this.OpenAppearance = new System.Windows.Forms.LinkLabel();
            this.ContentsPanel.SuspendLayout();
            this.SuspendLayout();
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.HeaderText);
            this.ContentsPanel.Controls.Add(this.OpenAppearance);
            this.ContentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ContentsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Padding = new System.Windows.Forms.Padding(16, 14, 0, 0);
            this.ContentsPanel.Size = new System.Drawing.Size(661, 638);
            this.ContentsPanel.WrapContents = false;
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.HeaderLabel.ForeColor = System.Drawing.Color.Black;
            this.HeaderLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Text = "More customization";
            this.HeaderText.AutoSize = true;
            this.HeaderText.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.HeaderText.ForeColor = System.Drawing.Color.Black;
            this.HeaderText.Margin = new System.Windows.Forms.Padding(1, 0, 0, 16);
            this.HeaderText.MaximumSize = new System.Drawing.Size(610, 0);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Text = "Give each fence a color and look of its own.";
            this.OpenAppearance.AutoSize = true;
            this.OpenAppearance.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.OpenAppearance.Margin = new System.Windows.Forms.Padding(17, 3, 3, 3);
            this.OpenAppearance.Name = "OpenAppearance";
            this.OpenAppearance.Text = "Choose the look of each fence";
            this.OpenAppearance.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenAppearance_LinkClicked);
            this.Controls.Add(this.ContentsPanel);
            this.Name = "FeaturesMoreCustomization";
            this.Size = new System.Drawing.Size(661, 638);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
