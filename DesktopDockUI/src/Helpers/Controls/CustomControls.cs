/*
 * Provides three Windows Forms controls. CustomRichTextBox only turns on double buffering.
 * CustomLinkLabel is a plain Label that behaves like a link: mouse enter and leave set IsMouseOver
 * and call UpdateStyling, which swaps the colors and sets an underline flag that the Font getter
 * reads on the next paint. A click raises LinkClicked. CustomLabel draws its own background and
 * text and reports a slightly narrower preferred size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DesktopDockUI.Helpers.Controls
{
    public class CustomRichTextBox : RichTextBox
    {

        public CustomRichTextBox()
        {
            DoubleBuffered = true;
            // Together these flags make the control paint through an off-screen buffer and skip a
            // separate background erase, which reduces flicker.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }


       

    }
    
    public class CustomLinkLabel : Label
    {
        public CustomLinkLabel()
        {
            
            UseCompatibleTextRendering = false;
            Cursor = Cursors.Hand;
            // A click anywhere on the label counts as a link click.
            MouseClick += new MouseEventHandler(CustomLinkLabel_MouseClick);
        }

        private void CustomLinkLabel_MouseClick(object sender, MouseEventArgs e)
        {
            // Handlers get a new empty Link, so they cannot tell which part of the text was
            // clicked; nothing is raised while LinkEnabled is false.
            if (LinkEnabled && LinkClicked != null)
                LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);

            return size;
        }

        /// <summary>
        /// These flags record whether hover colors and underline are currently applied, so repeated
        /// UpdateStyling calls do not reapply or re-save anything.
        /// </summary>
        private bool ChangingColor = false;
        private bool ChangingFont = false;
        private bool ShouldBeUnderlined = false;
        private bool IsMouseOver = false;

        private Font PreviousFont;
        private Color PreviousLinkColor;

        private void UpdateStyling()
        {

            // make sure we're hovering (and we're enabled)
            if (IsMouseOver && LinkEnabled)
            {
                // save previous colors and styling
                if (!ChangingColor)
                {
                    // The color is saved only on the first hover transition. Saving it again while
                    // hovered would store ActiveLinkColor and lose the original.
                    PreviousLinkColor = LinkColor;


                    ForeColor = ActiveLinkColor; // and change it.

                    LinkColor = ActiveLinkColor;
                    VisitedLinkColor = ActiveLinkColor;
                }
                ChangingColor = true;
            }
            else
            {
                if (ChangingColor)
                {
                    // ForeColor goes back to the saved link color, not to whatever ForeColor was
                    // before hovering.
                    ForeColor = PreviousLinkColor;
                    LinkColor = PreviousLinkColor;
                    VisitedLinkColor = PreviousLinkColor;
                }
                ChangingColor = false;
            }

            // With the default HoverUnderline, the underline shows only while hovered.
            // AlwaysUnderline shows it whenever the link is enabled, and NeverUnderline never
            // shows it.
            if (LinkEnabled && (IsMouseOver || _LinkBehavior == LinkBehavior.AlwaysUnderline) && _LinkBehavior != LinkBehavior.NeverUnderline)
            {
                if (!ChangingFont)
                {
                    ShouldBeUnderlined = true;
                    // A repaint is requested so that drawing picks up the changed Font getter
                    // result.
                    if (Visible)
                        Invalidate();
                }
                ChangingFont = true;
            }
            else
            {
                if (ChangingFont)
                {
                    ShouldBeUnderlined = false;
                    if (Visible)
                        Invalidate();
                }
                ChangingFont = false;
            }
        }

        public override Font Font
        {
            get
            {
                Font font = base.Font;

                // The underline is added on each read and base.Font is never changed, so clearing
                // the flag restores the plain font.
                if (ShouldBeUnderlined)
                {
                    return new Font(font, font.Style | FontStyle.Underline);
                }
                else return font;
            }
            set
            {
                base.Font = value;
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            


            base.OnPaint(pevent);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            IsMouseOver = true;
            UpdateStyling();

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control clears the hover state, which restores the saved colors and
            // removes a hover-only underline.
            IsMouseOver = false;
            UpdateStyling();

            base.OnMouseLeave(e);
        }

        private Color _LinkColor = Color.Black;

        public Color LinkColor
        {
            get
            {
                return _LinkColor;
            }
            set
            {
                _LinkColor = value;
            }
        }

        public Color VisitedLinkColor
        {
            get
            {
                return _LinkColor;
            }
            set
            {
                
            }
        }
        private Color _ActiveLinkColor = Color.Black;

        public Color ActiveLinkColor
        {
            get
            {
                return _ActiveLinkColor;
            }
            set
            {
                _ActiveLinkColor = value;
            }
        }
        private LinkBehavior _LinkBehavior = LinkBehavior.HoverUnderline;

        public LinkBehavior LinkBehavior
        {
            get
            {
                return _LinkBehavior;
            }
            set
            {
                // Setting the same value returns early, which avoids a needless repaint.
                if (_LinkBehavior == value)
                    return;
                _LinkBehavior = value;
                if (Visible)
                    Invalidate();
            }
        }

        public event LinkLabelLinkClickedEventHandler LinkClicked;

        private bool _LinkEnabled = true;

        public bool LinkEnabled
        {
            get
            {
                return _LinkEnabled;
            }
            set
            {
                _LinkEnabled = value;
                // The cursor shows whether the label is clickable. UpdateStyling then drops hover
                // colors and the underline if the link is disabled while the mouse is over it.
                if (_LinkEnabled)
                    Cursor = Cursors.Hand;
                else
                    Cursor = Cursors.Arrow;

                UpdateStyling();
                
            }
        }
    }
    public class CustomLabel : Label
    {
        public CustomLabel()
        {
            // Text is measured and drawn with GDI+ rather than GDI.
            UseCompatibleTextRendering = true;
        }

        
        
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            // For example, a preferred width of 50 becomes 48; widths of 2 or less are left
            // unchanged.
            if (size.Width > 2)
                size.Width -= 2;

            return size;

        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The whole client area is filled with BackColor, then Text is drawn at the top-left
            // corner with the current Font. TextAlign and Padding are not applied, and
            // base.OnPaint is not called.
            SolidBrush brush = new SolidBrush(BackColor);
            pevent.Graphics.FillRectangle(brush, 0, 0, Width, Height);

            brush = new SolidBrush(ForeColor);
            pevent.Graphics.DrawString(Text, Font, brush, new PointF(0.0f, 0.0f));

        }

    }
}
