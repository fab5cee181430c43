/*
 * Extends FencesPane with a "Hide desktop icons" link and a help label that slides inside the
 * shared help panel, its Top following HideIconsHelpAnimation. Clicking the link toggles that
 * label in or out and sends the other three help animations to the panel height.
 */
using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    public partial class FencesPaneOEM : FencesPane
    {
        public FencesPaneOEM()
        {
            InitializeComponent();
            _HideIconsLink = HideIconsLink;
            FinishInitalization();
        }

        protected override void UpdateHelpLabelPositions()
        {
            if (HelpLabelHideIcons != null && HideIconsHelpAnimation != null && HelpTextPanel!=null)
            {
                HelpLabelHideIcons.Top = HideIconsHelpAnimation.Value;
                // The label stays visible only while its Top is above the panel's bottom; at
                // HelpTextPanel.Height it sits fully below and is hidden.
                HelpLabelHideIcons.Visible = (HideIconsHelpAnimation.Value < HelpTextPanel.Height);
            }
            base.UpdateHelpLabelPositions();
        }


        private void HideIconsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.HideIconsLink.BringToFront();
            CreateFenceLink.LinkColor = System.Drawing.Color.Blue;
            LabelFenceLink.LinkColor = System.Drawing.Color.Blue;
            AdjustFenceLink.LinkColor = System.Drawing.Color.Blue;
            HideIconsLink.LinkColor = CreateFenceLink.ActiveLinkColor;

            // Value 0 means the help text is in view, so this click hides it and the link reverts
            // to plain blue instead of the active colour.
            if (HideIconsHelpAnimation.Value == 0)
            {
                HideIconsLink.LinkColor = System.Drawing.Color.Blue;
            }
            
            //Hide help text for other to clarify
            CreateFenceAnimation.TransitionTo(HelpTextPanel.Height);

            if (HideIconsHelpAnimation.Value != 0)
            {
                HideIconsHelpAnimation.TransitionTo(0);
            }
            else
            {
                HideIconsHelpAnimation.TransitionTo(HelpTextPanel.Height);
            } 

            LabelFenceAnimation.TransitionTo(HelpTextPanel.Height);
            AdjustFenceAnimation.TransitionTo(HelpTextPanel.Height);

            HelpLabelAnimations.UpdateRunning();
        }
    }
}
