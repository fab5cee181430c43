/*
 * Builds a top-down panel with a title label first and an add-more link last, and keeps rule rows
 * between them. A click on the link raises AddMoreClicked with the group as sender. The handler
 * must build the row and pass it to AddRule, which slots it just above the link.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// A header on the sorting page, the OrganizePaneRule rows under it and a link that adds
    /// another rule of its kind.
    /// </summary>
    public class OrganizePaneRuleGroup : FlowLayoutPanel
    {
        private Label TitleLabel;
        private LinkLabel AddMoreLink;

        public event EventHandler AddMoreClicked;

        public OrganizePaneRuleGroup()
        {
            TitleLabel = new Label();
            TitleLabel.AutoSize = true;
            TitleLabel.Font = new Font("Segoe UI", 9.75F);
            TitleLabel.Margin = new Padding(0, 0, 0, 4);
            AddMoreLink = new LinkLabel();
            AddMoreLink.AutoSize = true;
            AddMoreLink.LinkBehavior = LinkBehavior.HoverUnderline;
            AddMoreLink.LinkColor = Color.FromArgb(0, 102, 204);
            AddMoreLink.Margin = new Padding(21, 2, 0, 0);
            // The null check means a click with no subscriber does nothing.
            AddMoreLink.LinkClicked += (a, b) => { if (AddMoreClicked != null) AddMoreClicked(this, new EventArgs()); };

            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Margin = new Padding(0, 0, 0, 14);
            // The title is added before the link, so the link starts as the last child. AddRule
            // relies on this.
            Controls.Add(TitleLabel);
            Controls.Add(AddMoreLink);
        }

        public string GroupTitle
        {
            get { return TitleLabel.Text; }
            set { TitleLabel.Text = value; }
        }

        public string AddMoreLinkText
        {
            get { return AddMoreLink.Text; }
            set { AddMoreLink.Text = value; }
        }

        /// <summary>
        /// Adds the row above the add-more link.
        /// </summary>
        public void AddRule(OrganizePaneRule Row)
        {
            Controls.Add(Row);
            // Add puts the row last, and index Count - 2 moves it just above the link. Example:
            // title, link; after Add, Count is 3 and the row moves to index 1, giving title, row,
            // link. A second row gets index 2, giving title, row, row2, link.
            Controls.SetChildIndex(Row, Controls.Count - 2);
        }
    }
}
