/*
 * A dialog for editing OEM layouts: it fills a combo box with the layouts from OEMLayoutController
 * and shows the selected one on a MiniScreen preview. Dragging with the right mouse button draws a
 * selection on the preview, and on release it can be added to the current layout as a new fence,
 * converted into layout coordinates. Clicking a fence in the preview opens a menu to edit, rename
 * or remove it. The mouse handlers share two static points: MouseDown sets them, MouseMove updates
 * them, and Paint and MouseUp read them. Several links only pop up disabled menu items that serve
 * as instruction text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;



using DesktopDockUI.Controls;

using DesktopDockUI.OEMLayouts;

namespace DesktopDockUI.Dialogs
{
    /// <summary>
    /// A fixed-size dialog; CurrentLayout is the object held in the combo box, so fence edits
    /// change that layout object in place.
    /// </summary>
    public class OLD_OEMLayoutBuilder : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer container when it exists and disposing is true, then lets the base
        /// Form dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds and places every control and wires their events through lambdas; the
        /// BeginInit/SuspendLayout calls at the top pair with the EndInit/ResumeLayout calls at the
        /// bottom so layout runs once after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.MiniDesktop = new MiniScreen();
            this.ChooseLayoutLabel = new Label();
            this.LoadSaveLink = new LinkLabel();
            this.panel1 = new Panel();
            this.SyncLabel = new LinkLabel();
            this.OpacitySlider = new TrackBar();
            this.ColorPreviewPanel = new Panel();
            this.OpacityLabel = new Label();
            this.ColorLabel = new Label();
            this.CustomizationLabel = new Label();
            this.FencesLabel = new Label();
            this.ChooseDefaultFenceLink = new LinkLabel();
            this.AddRemoveIconsLink = new LinkLabel();
            this.RemoveFenceLink = new LinkLabel();
            this.ChangeColorLink = new LinkLabel();
            this.AddFenceLink = new LinkLabel();
            this.LayoutList = new BufferedComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.MiniDesktop)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OpacitySlider)).BeginInit();
            this.SuspendLayout();
            // 
            // MiniDesktop
            // 
            this.MiniDesktop.Image = global::DesktopDockUI.Properties.Resources.BlankDesktop;
            this.MiniDesktop.Location = new System.Drawing.Point(21, 63);
            this.MiniDesktop.Name = "MiniDesktop";
            this.MiniDesktop.OEMLayout = null;
            this.MiniDesktop.RenderAreaPadding = new System.Windows.Forms.Padding(2, 2, 3, 65);
            this.MiniDesktop.Size = new System.Drawing.Size(501, 320);
            this.MiniDesktop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.MiniDesktop.TabIndex = 4;
            this.MiniDesktop.TabStop = false;
            this.MiniDesktop.MouseMove += (a, b) => this.MiniDesktop_MouseMove(a, b);
            this.MiniDesktop.MouseClick += (a, b) => this.MiniDesktop_MouseClick(a, b);
            this.MiniDesktop.MouseDown += (a, b) => this.MiniDesktop_MouseDown(a, b);
            this.MiniDesktop.MouseUp += (a, b) => this.MiniDesktop_MouseUp(a, b);
            // 
            // ChooseLayoutLabel
            // 
            this.ChooseLayoutLabel.AutoSize = true;
            this.ChooseLayoutLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChooseLayoutLabel.ForeColor = System.Drawing.Color.Black;
            this.ChooseLayoutLabel.Location = new System.Drawing.Point(53, 21);
            this.ChooseLayoutLabel.Name = "ChooseLayoutLabel";
            this.ChooseLayoutLabel.Size = new System.Drawing.Size(135, 21);
            this.ChooseLayoutLabel.TabIndex = 12;
            this.ChooseLayoutLabel.Tag = "4,1";
            this.ChooseLayoutLabel.Text = "Choose a Layout";
            this.ChooseLayoutLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LoadSaveLink
            // 
            this.LoadSaveLink.AutoSize = true;
            this.LoadSaveLink.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LoadSaveLink.Location = new System.Drawing.Point(399, 23);
            this.LoadSaveLink.Name = "LoadSaveLink";
            this.LoadSaveLink.Size = new System.Drawing.Size(86, 17);
            this.LoadSaveLink.TabIndex = 13;
            this.LoadSaveLink.TabStop = true;
            this.LoadSaveLink.Text = "Load / Save...";
            this.LoadSaveLink.LinkClicked += (a, b) => this.LoadSaveLink_LinkClicked(a, b);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SyncLabel);
            this.panel1.Controls.Add(this.OpacitySlider);
            this.panel1.Controls.Add(this.ColorPreviewPanel);
            this.panel1.Controls.Add(this.OpacityLabel);
            this.panel1.Controls.Add(this.ColorLabel);
            this.panel1.Controls.Add(this.CustomizationLabel);
            this.panel1.Controls.Add(this.FencesLabel);
            this.panel1.Controls.Add(this.ChooseDefaultFenceLink);
            this.panel1.Controls.Add(this.AddRemoveIconsLink);
            this.panel1.Controls.Add(this.RemoveFenceLink);
            this.panel1.Controls.Add(this.ChangeColorLink);
            this.panel1.Controls.Add(this.AddFenceLink);
            this.panel1.Location = new System.Drawing.Point(21, 366);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(501, 119);
            this.panel1.TabIndex = 14;
            // 
            // SyncLabel
            // 
            this.SyncLabel.AutoSize = true;
            this.SyncLabel.Location = new System.Drawing.Point(274, 86);
            this.SyncLabel.Name = "SyncLabel";
            this.SyncLabel.Size = new System.Drawing.Size(172, 15);
            this.SyncLabel.TabIndex = 19;
            this.SyncLabel.TabStop = true;
            this.SyncLabel.Text = "Sync with my current settings...";
            this.SyncLabel.LinkClicked += (a, b) => this.SyncLabel_LinkClicked(a, b);
            // 
            // OpacitySlider
            // 
            this.OpacitySlider.AutoSize = false;
            this.OpacitySlider.Location = new System.Drawing.Point(328, 55);
            this.OpacitySlider.Name = "OpacitySlider";
            this.OpacitySlider.Size = new System.Drawing.Size(176, 24);
            this.OpacitySlider.TabIndex = 18;
            this.OpacitySlider.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // ColorPreviewPanel
            // 
            this.ColorPreviewPanel.BackColor = System.Drawing.Color.Gray;
            this.ColorPreviewPanel.Location = new System.Drawing.Point(333, 25);
            this.ColorPreviewPanel.Name = "ColorPreviewPanel";
            this.ColorPreviewPanel.Size = new System.Drawing.Size(40, 22);
            this.ColorPreviewPanel.TabIndex = 17;
            // 
            // OpacityLabel
            // 
            this.OpacityLabel.AutoSize = true;
            this.OpacityLabel.Location = new System.Drawing.Point(274, 59);
            this.OpacityLabel.Name = "OpacityLabel";
            this.OpacityLabel.Size = new System.Drawing.Size(48, 15);
            this.OpacityLabel.TabIndex = 16;
            this.OpacityLabel.Text = "Opacity";
            // 
            // ColorLabel
            // 
            this.ColorLabel.AutoSize = true;
            this.ColorLabel.Location = new System.Drawing.Point(274, 29);
            this.ColorLabel.Name = "ColorLabel";
            this.ColorLabel.Size = new System.Drawing.Size(36, 15);
            this.ColorLabel.TabIndex = 16;
            this.ColorLabel.Text = "Color";
            // 
            // CustomizationLabel
            // 
            this.CustomizationLabel.AutoSize = true;
            this.CustomizationLabel.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CustomizationLabel.ForeColor = System.Drawing.Color.Navy;
            this.CustomizationLabel.Location = new System.Drawing.Point(272, 0);
            this.CustomizationLabel.Name = "CustomizationLabel";
            this.CustomizationLabel.Size = new System.Drawing.Size(104, 20);
            this.CustomizationLabel.TabIndex = 15;
            this.CustomizationLabel.Text = "Customization";
            // 
            // FencesLabel
            // 
            this.FencesLabel.AutoSize = true;
            this.FencesLabel.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FencesLabel.ForeColor = System.Drawing.Color.Navy;
            this.FencesLabel.Location = new System.Drawing.Point(0, 0);
            this.FencesLabel.Name = "FencesLabel";
            this.FencesLabel.Size = new System.Drawing.Size(53, 20);
            this.FencesLabel.TabIndex = 15;
            this.FencesLabel.Text = "Fences";
            // 
            // ChooseDefaultFenceLink
            // 
            this.ChooseDefaultFenceLink.AutoSize = true;
            this.ChooseDefaultFenceLink.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChooseDefaultFenceLink.Location = new System.Drawing.Point(1, 86);
            this.ChooseDefaultFenceLink.Name = "ChooseDefaultFenceLink";
            this.ChooseDefaultFenceLink.Size = new System.Drawing.Size(231, 15);
            this.ChooseDefaultFenceLink.TabIndex = 13;
            this.ChooseDefaultFenceLink.TabStop = true;
            this.ChooseDefaultFenceLink.Text = "Choose a default Fence for leftover icons...";
            this.ChooseDefaultFenceLink.LinkClicked += (a, b) => this.ChooseDefaultFenceLink_LinkClicked(a, b);
            // 
            // AddRemoveIconsLink
            // 
            this.AddRemoveIconsLink.AutoSize = true;
            this.AddRemoveIconsLink.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddRemoveIconsLink.Location = new System.Drawing.Point(1, 65);
            this.AddRemoveIconsLink.Name = "AddRemoveIconsLink";
            this.AddRemoveIconsLink.Size = new System.Drawing.Size(157, 15);
            this.AddRemoveIconsLink.TabIndex = 13;
            this.AddRemoveIconsLink.TabStop = true;
            this.AddRemoveIconsLink.Text = "Add/remove/reorder icons...";
            this.AddRemoveIconsLink.LinkClicked += (a, b) => this.AddRemoveIconsLink_LinkClicked(a, b);
            // 
            // RemoveFenceLink
            // 
            this.RemoveFenceLink.AutoSize = true;
            this.RemoveFenceLink.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RemoveFenceLink.Location = new System.Drawing.Point(1, 44);
            this.RemoveFenceLink.Name = "RemoveFenceLink";
            this.RemoveFenceLink.Size = new System.Drawing.Size(102, 15);
            this.RemoveFenceLink.TabIndex = 13;
            this.RemoveFenceLink.TabStop = true;
            this.RemoveFenceLink.Text = "Remove a Fence...";
            this.RemoveFenceLink.LinkClicked += (a, b) => this.RemoveFenceLink_LinkClicked(a, b);
            // 
            // ChangeColorLink
            // 
            this.ChangeColorLink.AutoSize = true;
            this.ChangeColorLink.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChangeColorLink.Location = new System.Drawing.Point(379, 29);
            this.ChangeColorLink.Name = "ChangeColorLink";
            this.ChangeColorLink.Size = new System.Drawing.Size(57, 15);
            this.ChangeColorLink.TabIndex = 13;
            this.ChangeColorLink.TabStop = true;
            this.ChangeColorLink.Text = "Change...";
            // 
            // AddFenceLink
            // 
            this.AddFenceLink.AutoSize = true;
            this.AddFenceLink.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddFenceLink.Location = new System.Drawing.Point(1, 23);
            this.AddFenceLink.Name = "AddFenceLink";
            this.AddFenceLink.Size = new System.Drawing.Size(81, 15);
            this.AddFenceLink.TabIndex = 13;
            this.AddFenceLink.TabStop = true;
            this.AddFenceLink.Text = "Add a Fence...";
            this.AddFenceLink.LinkClicked += (a, b) => this.AddFenceLink_LinkClicked(a, b);
            // 
            // LayoutList
            // 
            this.LayoutList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LayoutList.FormattingEnabled = true;
            this.LayoutList.Items.AddRange(new object[] {
            "Right-side (3 Fences)"});
            this.LayoutList.Location = new System.Drawing.Point(192, 21);
            this.LayoutList.Name = "LayoutList";
            this.LayoutList.Size = new System.Drawing.Size(198, 23);
            this.LayoutList.TabIndex = 11;
            this.LayoutList.SelectedIndexChanged += (a, b) => this.LayoutList_SelectedIndexChanged(a, b);
            // 
            // OEMLayoutBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(545, 486);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.LoadSaveLink);
            this.Controls.Add(this.ChooseLayoutLabel);
            this.Controls.Add(this.LayoutList);
            this.Controls.Add(this.MiniDesktop);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::DesktopDockUI.Properties.Resources.Fences;
            this.MaximizeBox = false;
            this.Name = "OEMLayoutBuilder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fences OEM Layout Builder";
            ((System.ComponentModel.ISupportInitialize)(this.MiniDesktop)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OpacitySlider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private MiniScreen MiniDesktop;
        private System.Windows.Forms.Label ChooseLayoutLabel;
        private BufferedComboBox LayoutList;
        private System.Windows.Forms.LinkLabel LoadSaveLink;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel ColorPreviewPanel;
        private System.Windows.Forms.Label OpacityLabel;
        private System.Windows.Forms.Label ColorLabel;
        private System.Windows.Forms.Label CustomizationLabel;
        private System.Windows.Forms.Label FencesLabel;
        private System.Windows.Forms.LinkLabel ChooseDefaultFenceLink;
        private System.Windows.Forms.LinkLabel AddRemoveIconsLink;
        private System.Windows.Forms.LinkLabel RemoveFenceLink;
        private System.Windows.Forms.LinkLabel AddFenceLink;
        private System.Windows.Forms.TrackBar OpacitySlider;
        private System.Windows.Forms.LinkLabel ChangeColorLink;
        private System.Windows.Forms.LinkLabel SyncLabel;
        #endregion
        
        /// <summary>
        /// InitializeComponent must run first, because LoadLayouts selects an item and the
        /// resulting SelectedIndexChanged handler writes to MiniDesktop.
        /// </summary>
        public OLD_OEMLayoutBuilder()
        {
            InitializeComponent();
            // Any failure while creating the layout directories is swallowed, so the dialog still
            // opens.
            try {
                if (!Directory.Exists(Constants.Dirs.OEMLayoutCategories))
                    Directory.CreateDirectory(Constants.Dirs.OEMLayoutCategories);
                if (!Directory.Exists(Constants.Dirs.OEMLayouts))
                    Directory.CreateDirectory(Constants.Dirs.OEMLayouts);
            } catch{}
            // Paint is hooked here rather than in InitializeComponent; it draws the live
            // right-drag selection.
            MiniDesktop.Paint += new PaintEventHandler(MiniDesktop_Paint);
            LoadLayouts();
        }

        /// <summary>
        /// Always leaves at least one item, adding a fresh OEMLayout when none were loaded, so
        /// selecting index 0 is valid and CurrentLayout is not null. Clear resets the index to -1,
        /// so setting it to 0 always raises SelectedIndexChanged and pushes the layout into the
        /// preview.
        /// </summary>
        private void LoadLayouts()
        {
            LayoutList.Items.Clear();
            foreach (var Layout in OEMLayoutController.LoadAllLayouts())
                LayoutList.Items.Add(Layout);
            if (LayoutList.Items.Count == 0)
                LayoutList.Items.Add(new OEMLayout());
            LayoutList.SelectedIndex = 0;
        }

        /// <summary>
        /// Casts the selected combo item; returns null when nothing is selected.
        /// </summary>
        public OEMLayout CurrentLayout
        {
            get
            {
                return (OEMLayout)LayoutList.SelectedItem;
            }
        }

        /// <summary>
        /// Returns the new item so callers can disable it; a null handler gives an item that does
        /// nothing when clicked.
        /// </summary>
        private static ToolStripMenuItem AddMenuItem(ToolStripDropDownMenu Menu, string Title, EventHandler Handler)
        {
            ToolStripMenuItem tMenuItem = new ToolStripMenuItem(Title, null, Handler);
            Menu.Items.Add(tMenuItem);
            return tMenuItem;
        }

        /// <summary>
        /// The "Save changes to" entry is only offered when the layout's Name is non-empty, and its
        /// text uses the layout's string form; the menu opens just below the link.
        /// </summary>
        private void LoadSaveLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolStripDropDownMenu t = new ToolStripDropDownMenu();

            t.Items.Add(new ToolStripMenuItem("New layout", null, (a,b) => Close()));
            t.Items.Add(new ToolStripMenuItem("New layout from an existing layout", null, (a, b) => Close()));

            t.Items.Add(new ToolStripSeparator());

            if (CurrentLayout.Name != "")
                t.Items.Add(new ToolStripMenuItem("Save changes to '" + CurrentLayout + "'", null, (a, b) => Close()));

            t.Items.Add(new ToolStripMenuItem("Save changes as new layout", null, (a, b) => Close()));

            t.Show((Control)sender, new Point(0, ((Control)sender).Height));
        }

        /// <summary>
        /// This and the following help links show disabled menu items below the link purely as
        /// instructions.
        /// </summary>
        private void AddFenceLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolStripDropDownMenu t = new ToolStripDropDownMenu();
            AddMenuItem(t, "To add a Fence to this layout, right click and drag", null).Enabled = false;
            AddMenuItem(t, "on the preview-desktop area above.", null).Enabled = false;
            t.Show((Control)sender, new Point(0, ((Control)sender).Height));
        }

        private void RemoveFenceLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolStripDropDownMenu t = new ToolStripDropDownMenu();
            AddMenuItem(t, "To remove a Fence from this layout, right click the Fence", null).Enabled = false;
            AddMenuItem(t, "in the preview above and choose \"Remove from layout\".", null).Enabled = false;
            t.Show((Control)sender, new Point(0, ((Control)sender).Height));
        }

        private void AddRemoveIconsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolStripDropDownMenu t = new ToolStripDropDownMenu();
            AddMenuItem(t, "To add icons to Fence, drag and drop one or more icons.", null).Enabled = false;
            AddMenuItem(t, "directly to a Fence in the preview above. To further", null).Enabled = false;
            AddMenuItem(t, "edit or remove icons, click the Fence and choose 'Edit Icons'.", null).Enabled = false;
            t.Show((Control)sender, new Point(0, ((Control)sender).Height));
        }

        private void ChooseDefaultFenceLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolStripDropDownMenu t = new ToolStripDropDownMenu();
            AddMenuItem(t, "To choose which Fence leftover icons should go in to, right click", null).Enabled = false;
            AddMenuItem(t, "the desired Fence and check the corresponding menu item.", null).Enabled = false;
            t.Show((Control)sender, new Point(0, ((Control)sender).Height));
        }

        private void SyncLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolStripDropDownMenu t = new ToolStripDropDownMenu();
            AddMenuItem(t, "Copy the above color settings from my current Fences configuration", null);
            t.Items.Add(new ToolStripSeparator());
            AddMenuItem(t, "Apply these settings to my desktop", null);
            t.Show((Control)sender, new Point(0, ((Control)sender).Height));
        }

        /// <summary>
        /// Reassigning OEMLayout is how the preview is told which layout to draw.
        /// </summary>
        private void LayoutList_SelectedIndexChanged(object sender, EventArgs e)
        {
            MiniDesktop.OEMLayout = CurrentLayout;
        }

        /// <summary>
        /// Static, so the points are shared by every instance of this dialog rather than kept per
        /// window.
        /// </summary>
        private static Point MouseDownPoint = new Point(), MouseMovePoint = new Point();

        /// <summary>
        /// Setting MouseMovePoint to the press point means a click without movement gives a
        /// zero-size selection, which MouseUp rejects.
        /// </summary>
        private void MiniDesktop_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownPoint = e.Location;
            MouseMovePoint = MouseDownPoint;
        }

        /// <summary>
        /// Only a right-button release acts. The drag rectangle is normalised, so a press at
        /// (200,150) and release at (150,100) gives X=150, Y=100, 50x50. Anything under 10 preview
        /// pixels wide or high is ignored.
        /// </summary>
        private void MiniDesktop_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Once the button is up, Paint no longer draws the selection, so this repaint
                // erases it.
                MiniDesktop.Invalidate();
                Rectangle Selection = new Rectangle(MouseDownPoint.X, MouseDownPoint.Y, MouseMovePoint.X - MouseDownPoint.X, MouseMovePoint.Y - MouseDownPoint.Y);
                if (Selection.Width < 0) { Selection.X += Selection.Width; Selection.Width *= -1; }
                if (Selection.Height < 0) { Selection.Y += Selection.Height; Selection.Height *= -1; }
                if (Selection.Width < 10) return;
                if (Selection.Height < 10) return;

                // Makes the selection relative to the render area. A start past the middle becomes
                // a negative distance from the far edge: with a width of 496 and X=400, X becomes
                // -96. It is then divided by the preview's scale factors, and the size stays
                // positive.
                Selection.Offset(-MiniDesktop.RenderArea.Left, -MiniDesktop.RenderArea.Top);
                if (Selection.X > MiniDesktop.RenderArea.Width / 2)
                    Selection.X = -(MiniDesktop.RenderArea.Width - Selection.X);
                if (Selection.Y > MiniDesktop.RenderArea.Height / 2)
                    Selection.Y = -(MiniDesktop.RenderArea.Height - Selection.Y);
                Selection.X = (int)(Selection.X / MiniDesktop.ScaleToCurrentScreenX);
                Selection.Width = (int)(Selection.Width / MiniDesktop.ScaleToCurrentScreenX);
                Selection.Y = (int)(Selection.Y / MiniDesktop.ScaleToCurrentScreenY);
                Selection.Height = (int)(Selection.Height / MiniDesktop.ScaleToCurrentScreenY);

                ContextMenu t = new ContextMenu();
                
                    // The lambda captures Selection as computed above; choosing the item appends a
                    // fence with that location and size, then reassigns the layout so the preview
                    // redraws it.
                    t.MenuItems.Add(new MenuItem("Add new Fence to layout here", (a, b) =>
                        {
                            OEMLayoutFence fnc = new OEMLayoutFence();
                            fnc.Location = Selection.Location;
                            fnc.Dimensions = Selection.Size;
                            CurrentLayout.Fences.Add(fnc);
                            MiniDesktop.OEMLayout = CurrentLayout;
                            MiniDesktop.Invalidate();
                        }));
                t.Show((Control)sender, e.Location);
            }
        }

        /// <summary>
        /// The position is always recorded, but the preview only repaints while the right button is
        /// held, so the selection follows the cursor.
        /// </summary>
        private void MiniDesktop_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMovePoint = e.Location;
            if (e.Button == MouseButtons.Right)
            {
                MiniDesktop.Invalidate();
            }
        }

        /// <summary>
        /// Reads the live Control.MouseButtons state, not the event arguments. The selection is
        /// normalised as in MouseUp but stays in preview pixels and is clipped to the render area;
        /// with no overlap it becomes empty.
        /// </summary>
        private void MiniDesktop_Paint(object sender, PaintEventArgs e)
        {
            if (MouseButtons == MouseButtons.Right)
            {
                Rectangle Selection = new Rectangle(MouseDownPoint.X, MouseDownPoint.Y, MouseMovePoint.X - MouseDownPoint.X, MouseMovePoint.Y - MouseDownPoint.Y);
                if (Selection.Width < 0) { Selection.X += Selection.Width; Selection.Width *= -1; }
                if (Selection.Height < 0) { Selection.Y += Selection.Height; Selection.Height *= -1; }

                Selection.Intersect(MiniDesktop.RenderArea);

                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(120, Color.DodgerBlue)), Selection);
                e.Graphics.DrawRectangle(Pens.DeepSkyBlue, Selection);
            }
        }

        /// <summary>
        /// GroupIDOver is treated as one-based: 3 maps to Fences[2], 0 or less means no fence, and
        /// an index past the end also yields null.
        /// </summary>
        public OEMLayoutFence FenceOver
        {
            get
            {
                int i = MiniDesktop.GroupIDOver - 1;
                if (i < 0) return null;
                if (i >= CurrentLayout.Fences.Count) return null;
                return CurrentLayout.Fences[i];
            }
        }

        /// <summary>
        /// Refreshes the preview after the current layout's fences change.
        /// </summary>
        public void LayoutUpdated()
        {
            MiniDesktop.OEMLayout = CurrentLayout;
            MiniDesktop.Invalidate();
        }

        /// <summary>
        /// The fence under the cursor is captured once, so Remove acts on the fence that was
        /// clicked even if the pointer moves before an item is chosen.
        /// </summary>
        private void MiniDesktop_MouseClick(object sender, MouseEventArgs e)
        {
            OEMLayoutFence FenceOverCurrent = FenceOver;
            if(FenceOverCurrent != null)
            {
                ContextMenu t = new ContextMenu();
                t.MenuItems.Add(new MenuItem(Localization.Translate(4u, 17u, "Edit icons"), (a,b) =>
                    {
                        OEMFenceConfigure frmFenceConfigure = new OEMFenceConfigure();
                        frmFenceConfigure.Owner = this.FindForm();
                        frmFenceConfigure.ShowDialog();
                    }));
                t.MenuItems.Add(new MenuItem(Localization.Translate(4u, 17u, "Rename Fence"), (a, b) =>
                {
                    OEMFenceRename rename = new OEMFenceRename();
                    rename.Owner = this.FindForm();
                    rename.ShowDialog();
                }));
                t.MenuItems.Add(new MenuItem(Localization.Translate(4u, 17u, "Move/resize Fence"), (a, b) =>
                {
                    
                }));
                t.MenuItems.Add(new MenuItem(Localization.Translate(4u, 17u, "Place leftover icons in this Fence"), (a, b) =>
                {
                    
                }));
                t.MenuItems.Add(new MenuItem("-"));
                t.MenuItems.Add(new MenuItem(Localization.Translate(4u, 18u, "Remove Fence from layout"), (a, b) =>
                {
                    // Answering No leaves the layout unchanged; Yes removes the captured fence and
                    // redraws the preview.
                    if (MessageBox.Show(this, "Are you sure you want to remove this Fence?", "OEM Layout Builder", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                    CurrentLayout.Fences.Remove(FenceOverCurrent);
                    LayoutUpdated();
                }));
                t.Show(this, e.Location);
            }
        }
    }
}
