/*
 * Start page whose help links each slide one tip label inside HelpTextPanel. Each tip's vertical
 * position comes from a HelpAnimation, and all of them are stepped together by one
 * HelpAnimationGroup. The group's timer calls UpdateHelpLabelPositions after every step. Derived
 * panes must call FinishInitalization at the end of their constructor. Until then the animations
 * are null, clicks have nothing to move, and positioning is skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// Start page with a row of help links; each link slides its tip into HelpTextPanel and hides
    /// the others. A tip's animation value is its top in HelpTextPanel: 0 shown, the panel
    /// height hidden.
    /// </summary>
    public class FencesPane : UserControl
    {
        protected Panel PageStart;
        protected Panel HelpTextPanel;
        protected LinkLabel CreateFenceLink;
        protected LinkLabel LabelFenceLink;
        protected LinkLabel AdjustFenceLink;
        protected Label HelpLabelCreateFence;
        protected Label HelpLabelLabelFence;
        protected Label HelpLabelAdjustFence;

        /// <summary>
        /// Set by a derived pane before FinishInitalization to get HideIconsHelpAnimation.
        /// </summary>
        protected LinkLabel _HideIconsLink;

        /// <summary>
        /// Left null by the constructor and created in FinishInitalization.
        /// </summary>
        protected HelpAnimation CreateFenceAnimation;
        protected HelpAnimation LabelFenceAnimation;
        protected HelpAnimation AdjustFenceAnimation;
        protected HelpAnimation HideIconsHelpAnimation;
        protected HelpAnimationGroup HelpLabelAnimations;

        public FencesPane()
        {
            PageStart = new Panel();
            HelpTextPanel = new Panel();
            // Link left edges sit 140 apart, each link 130 wide, in a row at y 54.
            CreateFenceLink = NewLink("Create a fence", 60);
            LabelFenceLink = NewLink("Label a fence", 200);
            AdjustFenceLink = NewLink("Adjust a fence", 340);
            HelpLabelCreateFence = NewHelpLabel("To create a fence, right-click and drag on blank space on your desktop, then choose \"Create new Fence here\".");
            HelpLabelLabelFence = NewHelpLabel("To rename a fence, right-click its label and choose \"Rename Fence\".");
            HelpLabelAdjustFence = NewHelpLabel("To move a fence, drag its label. To resize it, drag any edge.");

            // The panel sits just below the link row, and its 54-pixel height matches the tip
            // labels, so a tip at Top 54 lies fully outside it.
            HelpTextPanel.Location = new Point(0, 90);
            HelpTextPanel.Size = new Size(531, 54);
            HelpTextPanel.Controls.Add(HelpLabelCreateFence);
            HelpTextPanel.Controls.Add(HelpLabelLabelFence);
            HelpTextPanel.Controls.Add(HelpLabelAdjustFence);

            PageStart.Dock = DockStyle.Fill;
            PageStart.BackColor = Color.White;
            PageStart.Controls.Add(CreateFenceLink);
            PageStart.Controls.Add(LabelFenceLink);
            PageStart.Controls.Add(AdjustFenceLink);
            PageStart.Controls.Add(HelpTextPanel);

            Controls.Add(PageStart);
            Size = new Size(531, 160);

            CreateFenceLink.LinkClicked += HelpLink_LinkClicked;
            LabelFenceLink.LinkClicked += HelpLink_LinkClicked;
            AdjustFenceLink.LinkClicked += HelpLink_LinkClicked;
        }

        private static LinkLabel NewLink(string Text, int Left)
        {
            LinkLabel Link = new LinkLabel();
            Link.ActiveLinkColor = Color.Maroon;
            Link.LinkColor = Color.Blue;
            Link.Location = new Point(Left, 54);
            Link.Size = new Size(130, 32);
            Link.TabStop = true;
            Link.Text = Text;
            Link.TextAlign = ContentAlignment.TopCenter;
            Link.UseCompatibleTextRendering = true;
            return Link;
        }

        private static Label NewHelpLabel(string Text)
        {
            Label HelpLabel = new Label();
            HelpLabel.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            HelpLabel.ForeColor = Color.Black;
            // Top 0 is only the starting value; UpdateHelpLabelPositions overwrites it from the
            // animation.
            HelpLabel.Location = new Point(30, 0);
            HelpLabel.Margin = new Padding(0);
            HelpLabel.Size = new Size(471, 54);
            HelpLabel.Text = Text;
            return HelpLabel;
        }

        /// <summary>
        /// Creates the tip animations with every tip hidden; a derived pane calls it at the end of
        /// its constructor.
        /// </summary>
        protected void FinishInitalization()
        {
            // Starting at the panel height means every tip begins hidden.
            CreateFenceAnimation = new HelpAnimation(HelpTextPanel.Height);
            LabelFenceAnimation = new HelpAnimation(HelpTextPanel.Height);
            AdjustFenceAnimation = new HelpAnimation(HelpTextPanel.Height);
            if (_HideIconsLink != null)
                HideIconsHelpAnimation = new HelpAnimation(HelpTextPanel.Height);
            // A null HideIconsHelpAnimation is allowed; the group drops null entries.
            HelpLabelAnimations = new HelpAnimationGroup(UpdateHelpLabelPositions, CreateFenceAnimation, LabelFenceAnimation, AdjustFenceAnimation, HideIconsHelpAnimation);
            Localization.Translate(this);
            // Places and hides the labels at once, without waiting for the timer.
            UpdateHelpLabelPositions();
        }

        /// <summary>
        /// Virtual so a derived pane can also place its own tip label when the timer ticks.
        /// </summary>
        protected virtual void UpdateHelpLabelPositions()
        {
            // Returns early until FinishInitalization has created the animations.
            if (HelpTextPanel == null || CreateFenceAnimation == null) return;
            PlaceHelpLabel(HelpLabelCreateFence, CreateFenceAnimation);
            PlaceHelpLabel(HelpLabelLabelFence, LabelFenceAnimation);
            PlaceHelpLabel(HelpLabelAdjustFence, AdjustFenceAnimation);
        }

        private void PlaceHelpLabel(Label HelpLabel, HelpAnimation Animation)
        {
            HelpLabel.Top = Animation.Value;
            // A label is shown while any part of it can still lie inside the panel. At exactly the
            // panel height it is hidden.
            HelpLabel.Visible = (Animation.Value < HelpTextPanel.Height);
        }

        private void HelpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // These arrays run in parallel, so index i pairs a link with its animation. Index 3 is
            // null unless a derived pane set _HideIconsLink.
            LinkLabel[] Links = { CreateFenceLink, LabelFenceLink, AdjustFenceLink, _HideIconsLink };
            HelpAnimation[] Animations = { CreateFenceAnimation, LabelFenceAnimation, AdjustFenceAnimation, HideIconsHelpAnimation };
            ((Control)sender).BringToFront();
            for (int i = 0; i < Links.Length; i++)
            {
                if (Links[i] == null || Animations[i] == null) continue;
                if (Links[i] == sender)
                {
                    // A shown tip (0) slides out and its link goes back to blue; otherwise it
                    // slides in and the link takes the active colour.
                    bool Shown = (Animations[i].Value == 0);
                    Links[i].LinkColor = Shown ? Color.Blue : Links[i].ActiveLinkColor;
                    // Example: a tip at 0 is sent to 54. A tip at 54, or one still sliding in, is
                    // sent to 0.
                    Animations[i].TransitionTo(Shown ? HelpTextPanel.Height : 0);
                }
                else
                {
                    Links[i].LinkColor = Color.Blue;
                    // Only one tip can be on the way in at a time; all the others slide out.
                    Animations[i].TransitionTo(HelpTextPanel.Height);
                }
            }
            // Starts the timer only if some animation now has a target it has not reached.
            HelpLabelAnimations.UpdateRunning();
        }

        /// <summary>
        /// One value moving towards a target; each step covers a third of the distance left, at
        /// least one.
        /// </summary>
        protected class HelpAnimation
        {
            public int Value;
            public int Target;

            public HelpAnimation(int Start)
            {
                Value = Target = Start;
            }

            public void TransitionTo(int Target)
            {
                this.Target = Target;
            }

            public bool Step()
            {
                if (Value == Target) return false;
                int Distance = Target - Value;
                // The step is never larger than the distance left, so the value never overshoots.
                // Example from 54 to 0: 36, 24, 16, 11, 8, 6, 4, 3, 2, 1, 0, which is eleven
                // steps.
                Value += Math.Sign(Distance) * Math.Max(1, Math.Abs(Distance) / 3);
                return true;
            }
        }

        /// <summary>
        /// Steps its animations on a timer and calls Update after each step; the timer runs only
        /// while one of them is moving.
        /// </summary>
        protected class HelpAnimationGroup
        {
            private readonly List<HelpAnimation> Animations = new List<HelpAnimation>();
            private readonly Timer StepTimer = new Timer();

            public HelpAnimationGroup(MethodInvoker Update, params HelpAnimation[] Animations)
            {
                foreach (HelpAnimation a in Animations)
                    if (a != null) this.Animations.Add(a);
                // Interval in milliseconds.
                StepTimer.Interval = 15;
                StepTimer.Tick += (a, b) =>
                {
                    bool Moved = false;
                    foreach (HelpAnimation Animation in this.Animations)
                        Moved |= Animation.Step();
                    Update();
                    // Update runs even on the last tick. The timer stops on the first tick where
                    // nothing moved, which is one tick after the last animation arrives.
                    if (!Moved) StepTimer.Stop();
                };
            }

            public void UpdateRunning()
            {
                // Enabled is set false when nothing is moving, so an idle group leaves its timer
                // off.
                StepTimer.Enabled = Animations.Exists(a => a.Value != a.Target);
            }
        }
    }
}
