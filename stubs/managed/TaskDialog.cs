// Stands in for the SDK sample Microsoft.SDK.Samples.VistaBridge.Library TaskDialog: a plain form with a button per command link.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    public enum TaskDialogStartupLocation { CenterScreen, CenterOwner }

    public enum TaskDialogStandardIcon { None, Information, Warning, Error }

    public enum TaskDialogStandardButton { None, Ok, Cancel }

    public class TaskDialogCommandLink
    {
        public string Name, Text, Instruction;

        public TaskDialogCommandLink(string name, string text, string instruction)
        {
            Name = name;
            Text = text;
            Instruction = instruction;
        }
    }

    public class TaskDialogResult
    {
        public TaskDialogStandardButton StandardButtonClicked = TaskDialogStandardButton.None;
        public string CustomButtonClicked;
    }

    public class TaskDialog
    {
        public TaskDialogStartupLocation StartupLocation;
        public bool Cancelable;
        public string Caption, Instruction, Content;
        public TaskDialogStandardIcon MainIcon;
        public List<TaskDialogCommandLink> Controls = new List<TaskDialogCommandLink>();

        public TaskDialogResult Show()
        {
            TaskDialogResult Result = new TaskDialogResult();
            Form F = new Form();
            F.Text = Caption;
            // StartupLocation is ignored here: the form always centres on the screen, unlike the
            // SDK dialog, which can centre on its owner.
            F.StartPosition = FormStartPosition.CenterScreen;
            F.ControlBox = Cancelable;
            F.AutoSize = true;
            F.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanel P = new FlowLayoutPanel();
            P.FlowDirection = FlowDirection.TopDown;
            P.AutoSize = true;
            // MainIcon is never shown in this stub.
            P.Controls.Add(new Label() { Text = Instruction + "\n\n" + Content, AutoSize = true, MaximumSize = new System.Drawing.Size(400, 0) });
            foreach (TaskDialogCommandLink Link in Controls)
            {
                Button B = new Button() { Text = Link.Instruction + (Link.Text == "" ? "" : "\n" + Link.Text), AutoSize = true };
                string Name = Link.Name;
                B.Click += delegate { Result.CustomButtonClicked = Name; F.Close(); };
                P.Controls.Add(B);
            }
            F.Controls.Add(P);
            F.ShowDialog();
            if (Result.CustomButtonClicked == null) Result.StandardButtonClicked = TaskDialogStandardButton.Cancel;
            return Result;
        }
    }
}
