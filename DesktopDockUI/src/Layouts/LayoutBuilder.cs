/*
 * Shows a Layout in a PropertyGrid for editing, and loads it from or saves it to files through
 * ObjectSerializer. The layout comes from the constructor argument or the Load button, or stays a
 * new empty Layout. A load, or any edit in the grid, runs OnLayoutChanged, which clears DidSave
 * and raises LayoutChanged. Every way of closing the form goes through CloseBtn_Click, which asks
 * before dropping unsaved work.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DesktopDockUI.Helpers;
using System.IO;

namespace DesktopDockUI.Layouts
{
    public partial class LayoutBuilder : Form
    {
        public LayoutBuilder(string InitalLoad)
        {
            InitializeComponent();

            // Escape goes through the Close button handler and Enter through the Save button
            // handler, so keyboard use follows the same paths as clicks.
            this.CancelButton = this.CloseBtn;
            this.AcceptButton = this.SaveBtn;

            // An empty string skips loading. Any other value goes to the same deserializer call
            // that LoadBtn_Click makes with a chosen file path.
            if(InitalLoad != "")
            {
                try
                {
                    this.WorkingLayout = (Layout)ObjectSerializer.Deserialize(typeof(Layout), InitalLoad);
                }
                catch (Exception ex)
                {
                    // The constructor returns early here, so WorkingLayout keeps its default new
                    // Layout and no change is raised.
                    MessageBox.Show("Problem loading layout.\n\n" + ex.Message, "Fences Layout Builder");
                    return;
                }
                this.Editor.SelectedObject = WorkingLayout;
                OnLayoutChanged();
            }
        }

        public event System.EventHandler LayoutChanged;

        public Layout WorkingLayout = new Layout();

        private void LayoutBuilder_Load(object sender, EventArgs e)
        {
            // Shows only properties marked browsable, then binds WorkingLayout again so a layout
            // set in the constructor appears.
            this.Editor.BrowsableAttributes = new System.ComponentModel.AttributeCollection(new Attribute[] { System.ComponentModel.BrowsableAttribute.Yes});
            this.Editor.SelectedObject = WorkingLayout;
            this.Editor.CommandsVisibleIfAvailable = true;
            // Grid edits change WorkingLayout in place; this handler only marks the work unsaved
            // and passes the notice on.
            this.Editor.PropertyValueChanged += (a, b) =>
            {
                OnLayoutChanged();
            };
            this.Editor.Refresh();
        }

        private void OnLayoutChanged()
        {
            // A change makes any earlier save out of date, so the next close asks again.
            DidSave = false;
            if (LayoutChanged != null)
                LayoutChanged(this, new EventArgs());
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Save Layout XML";
            dlg.FileName = System.IO.Path.Combine(System.IO.Path.Combine(Program.CurrentFolder,"Layouts"), "*.fencelayout");
            dlg.Filter = "Fences Layout Files (*.fencelayout)|*.fencelayout";
            dlg.DefaultExt = "fencelayout";
            dlg.OverwritePrompt = true;
            if (dlg.ShowDialog() == DialogResult.Cancel)
                return;
            if (dlg.FileName == "")
                return;
            try
            {
                ObjectSerializer.Serialize(WorkingLayout, dlg.FileName);
                MessageBox.Show("Save successful to:\n" + dlg.FileName);
            }
            catch(Exception ex)
            {
                MessageBox.Show("Problem saving.\n\n" + ex.Message, "Fences Layout Builder");
                return;
            }
            // Reached only after a successful write; a failed save leaves DidSave as it was.
            DidSave = true;
        }

        /// <summary>
        /// Starts false, so closing even an unedited builder asks first.
        /// </summary>
        private bool DidSave = false;


        /// <summary>
        /// The title bar, Alt+F4 and Close() calls all arrive here. Unless CloseAllowed is already
        /// set, the prompt in CloseBtn_Click decides, and a No answer cancels the close.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!CloseAllowed)
                CloseBtn_Click(this, new EventArgs());
                    
            if(!CloseAllowed)
                e.Cancel = true;

            base.OnClosing(e);
        }

        private bool CloseAllowed = false;

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            if(!DidSave)
            {
                if (!(System.Windows.Forms.MessageBox.Show(this, "Close without saving?", "Fences Layout Builder", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                    return;
            }
            // Set before Close() so that OnClosing lets this close through without asking a second
            // time.
            CloseAllowed = true;
            Close();
        }

        private void LoadBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Open Layout XML";
            dlg.FileName = System.IO.Path.Combine(System.IO.Path.Combine(Program.CurrentFolder, "Layouts"), "*.fencelayout");
            dlg.Filter = "Fences Layout Files (*.fencelayout)|*.fencelayout";
            dlg.DefaultExt = "fencelayout";
            if (dlg.ShowDialog() == DialogResult.Cancel)
                return;
            if (dlg.FileName == "")
                return;
            try
            {
                // If this fails, the previous WorkingLayout stays bound to the grid.
                this.WorkingLayout = (Layout)ObjectSerializer.Deserialize(typeof(Layout), dlg.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problem loading layout.\n\n" + ex.Message, "Fences Layout Builder");
                return;
            }
            this.Editor.SelectedObject = WorkingLayout;
            OnLayoutChanged();
        }
    }
}
