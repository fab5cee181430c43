/*
 * Lets the mouse handlers of a label or picture box also run on that control's parent. Each
 * override first raises the event on the control itself; then, when PassThroughMouseMessages is
 * set, PassThrough uses reflection to call the parent's protected handler of the same name. Mouse
 * coordinates are offset by the child's position before the call. The panel, link label and
 * checkbox subclasses add no behavior.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Fences.OEM.HP.Helpers.CustomControls
{
    // ---------------------------------------------------------------------------
    // Pass-through of mouse messages to the parent
    // Mono ignores WM_NCHITTEST/HTTRANSPARENT, so the events are handed on instead: a click on a
    // button's text reaches the button, a mouse-down on a label starts the window drag.
    // ---------------------------------------------------------------------------
    static class PassThrough
    {
        /// <summary>
        /// Handler must name a non-public instance method declared on Control that takes one
        /// EventArgs; otherwise GetMethod returns null and Invoke throws. A control with no parent
        /// forwards nothing.
        /// </summary>
        public static void Forward(Control Control, string Handler, EventArgs e)
        {
            if (Control.Parent == null) return;
            // Leaving the control for its parent is no leave for the parent
            if (Handler == "OnMouseLeave" && Control.Parent.ClientRectangle.Contains(Control.Parent.PointToClient(Control.MousePosition))) return;
            // Mouse positions are moved into the parent's client coordinates
            MouseEventArgs m = e as MouseEventArgs;
            // Example: a press at (5, 3) on a child at Left 15, Top 11 reaches the parent as (20,
            // 14); plain EventArgs pass through unchanged.
            if (m != null) e = new MouseEventArgs(m.Button, m.Clicks, m.X + Control.Left, m.Y + Control.Top, m.Delta);
            // The invoke dispatches virtually, so a parent that is itself a pass-through control
            // forwards the event one more level up on its own.
            typeof(Control).GetMethod(Handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Control.Parent, new object[] { e });
        }
    }

    public class TransparentLabel : Label
    {
        /// <summary>
        /// False by default, so events stay with the control unless the designer or caller sets it.
        /// </summary>
        public bool PassThroughMouseMessages { get; set; }

        /// <summary>
        /// The control's own subscribers see each event before the parent's handler runs.
        /// </summary>
        protected override void OnClick(EventArgs e) { base.OnClick(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnClick", e); }
        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseClick", e); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseDown", e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseUp", e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseMove", e); }
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseEnter", e); }
        /// <summary>
        /// A leave is forwarded only when the pointer is also outside the parent's client area.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseLeave", e); }
    }

    public class TransparentPictureBox : PictureBox
    {
        public bool PassThroughMouseMessages { get; set; }

        /// <summary>
        /// Same forwarding as the label, applied to the picture box.
        /// </summary>
        protected override void OnClick(EventArgs e) { base.OnClick(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnClick", e); }
        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseClick", e); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseDown", e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseUp", e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseMove", e); }
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseEnter", e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); if (PassThroughMouseMessages) PassThrough.Forward(this, "OnMouseLeave", e); }
    }

    /// <summary>
    /// No overrides here, so mouse events on these controls are not forwarded.
    /// </summary>
    public class TransparentPanel : Panel { }

    public class TransparentLinkLabel : LinkLabel { }

    public class TransparentCheckbox : CheckBox { }
}
