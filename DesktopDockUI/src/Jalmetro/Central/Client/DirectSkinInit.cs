/*
 * Loads a skinning ActiveX control into a hidden form and configures it from a Skin folder beside
 * the executable, recording the outcome in the static success flag. The constructor does all of
 * the work in one pass. A failure at any step is swallowed, leaves success false and detaches the
 * control if it was already added.
 */
namespace Jalmetro.Central.Client 
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using System.IO;

    /// <summary>
    /// Used to initialize direct skin for apps that need it.
    /// </summary>
    public class DirectSkinInit : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true only when the constructor gets through every configuration call. Nothing
        /// here resets it, so one successful instance keeps it true.
        /// </summary>
        public static bool success = false;
        public AxWBOCXLib.AxWbocx wb;
        private System.ComponentModel.IContainer components = null;
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryEx")]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

        public DirectSkinInit()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            this.Visible = false;

            try 
            {
                // The skin folder is resolved from the running executable's directory, not the
                // current working directory.
                string appDir = new FileInfo(Application.ExecutablePath).Directory.FullName;
                string skinDir = appDir +@"\Skin";
                string tempDir = Environment.ExpandEnvironmentVariables(@"%TEMP%\FencesSkinCore\");

                // Checking for the DLL first sends a missing skin to the catch block before any
                // control is created.
                if(!File.Exists(skinDir + @"\SDC.dll"))
                {
                    throw new FileNotFoundException("The SDC skin DLL (or directory) does not exist.");
                }

                wb = new AxWBOCXLib.AxWbocx();

                // The AxHost license key field is non-public, so it is set through reflection
                // before the control is initialized below.
                FieldInfo licenseField = typeof(System.Windows.Forms.AxHost).GetField("licenseKey", 
                    BindingFlags.NonPublic | BindingFlags.Instance);

                string key = "YOUR_SKIN_CONTROL_LICENSE_KEY";

                licenseField.SetValue(wb, key);

                wb.BeginInit();

                this.Controls.Add(wb);

                wb.EndInit();


                wb.SetRootPath(1);
                wb.SetRootPathStr(skinDir);
                wb.SetWB4FileDirectory(tempDir);
                wb.SetVersionExpected(102);
                wb.SetVersionExpected(131);
                wb.SetVersionExpected(127);
                wb.SetVersionExpected(137);
                wb.SetVersionExpected(149);

                // Loading the skin DLL here passes its module handle to the control, which must
                // happen before the UIS file is loaded.
                wb.SetDllHandle((int)LoadLibraryEx(skinDir + @"\SDC.dll", IntPtr.Zero, 0));

                wb.LoadUIS("SDC.uis");
                wb.InitWB();
                wb.UxThemeEmulation(true);
                wb.ForceSystemColours(true);
                wb.DoWindow(1);

                success = true;
            }
            catch(System.Exception)
            {
                // Callers learn of a failure only through success, because the exception is not
                // rethrown.
                if(Controls.Contains(wb))
                {
                    Controls.Remove(wb);
                    wb = null;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer-created components are disposed here. The base class disposes the
            // child controls, including wb.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Text = "DirectSkinInit";
        }
        #endregion

    }


}
