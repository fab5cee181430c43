/*
 * Checks and removes an enterprise license held in a file in the enterprise license data folder,
 * using CryptoLicense against a license server named in an INI settings file. Verify first tries
 * the saved license, and only when none loads does it try the numbered serial codes from the
 * settings file, saving the first one that validates. Deactivate releases the license on the
 * server and locally, deletes the file, and adds a global atom that makes later Verify calls in
 * the same session refuse fresh activation. Other global atoms limit the post-activation desktop
 * update and the save-failure message to one occurrence while those atoms remain.
 */
using LogicNP.CryptoLicensing;
using System;
using System.IO;
using System.Windows.Forms;

namespace DesktopDockUI
{
    /// <summary>
    /// All members are static. Each call builds its own CryptoLicense, so the only state kept
    /// between calls is the license file and the global atoms.
    /// </summary>
    public class EnterpriseActivation
    {
        /// <summary>
        /// Reports the mode flag kept in Settings and does not run any license check itself.
        /// </summary>
        public static bool Active
        {
            get { return Settings.EnterpriseLicenseMode; }
        }

        /// <summary>
        /// Silent form of the check: failures are logged, but no message boxes are shown.
        /// </summary>
        public static bool Verify()
        {
            return Verify(false);
        }

        public static void Deactivate()
        {
            // Verify builds both paths the same way, so the two methods always work on the same
            // settings file and license file.
            string settingsFile = Path.Combine(Constants.Dirs.EnterpriseLicenseData, Constants.Files.EnterpriseLicenseSettingsFile);
            string licenseDataFile = Path.Combine(Constants.Dirs.EnterpriseLicenseData, Constants.Files.EnterpriseLicenseActivatedLicenseCodeFile);

            CryptoLicense license = new CryptoLicense(LicenseStorageMode.File, licenseDataFile, ProductValidationKey);
            // The server URL comes from the Name key of the [Server] section of the INI settings
            // file. It is empty when the key is not found, because an empty string is passed as
            // the default.
            license.LicenseServiceURL = Win32.GetPrivateProfileString("Server", "Name", "", settingsFile);
            if (String.IsNullOrEmpty(license.LicenseServiceURL))
            {
                Error.Log("ENTERPRISE LICENSING: Server name not specified (deactivation)");
            }
            else
            {
                // The atom is added before the license is loaded, so even when nothing loads,
                // Verify refuses to activate from serial codes for the rest of the session. A
                // global atom stays in the table after this process exits.
                Win32.GlobalAddAtom("Fences::EntDeact");

                // If no saved license exists there is nothing to deactivate, so the method returns
                // without logging.
                if (!license.Load())
                {
                    return;
                }
                
                // no need to check for failure status, because the deactivation proceeds regardless.  just call the method and move on.
                try
                {
                    license.Deactivate();
                }
                catch (Exception e)
                {
                    Error.Log("ENTERPRISE LICENSING: Deactivate failed", e);
                }
                try
                {
                    // This runs even if the server call above threw, so the local record is still
                    // cleared.
                    license.DeactivateLocally();
                }
                catch (Exception e)
                {
                    Error.Log("ENTERPRISE LICENSING: DeactivateLocally failed", e);
                }

                try
                {
                    // Once the file is deleted, the next Verify finds nothing to load and falls
                    // through to the atom check.
                    if (File.Exists(licenseDataFile))
                        File.Delete(licenseDataFile);
                }
                catch (Exception e)
                {
                    Error.Log("ENTERPRISE LICENSING: Deactivate/Save failed", e);
                }
                
                Error.Log("ENTERPRISE LICENSING: Deactivated.");
            }
        }

        /// <summary>
        /// Returns true only when a saved license loads with status OK, or when a serial code from
        /// the settings file validates. When verbose is set, each failure is also shown in a
        /// message box.
        /// </summary>
        public static bool Verify(bool verbose)
        {
            string settingsFile = Path.Combine(Constants.Dirs.EnterpriseLicenseData, Constants.Files.EnterpriseLicenseSettingsFile);
            string licenseDataFile = Path.Combine(Constants.Dirs.EnterpriseLicenseData, Constants.Files.EnterpriseLicenseActivatedLicenseCodeFile);

            CryptoLicense license = new CryptoLicense(LicenseStorageMode.File, licenseDataFile, ProductValidationKey);
            var ServerName = Win32.GetPrivateProfileString("Server", "Name", "", settingsFile);
            license.LicenseServiceURL = ServerName;
            if (String.IsNullOrEmpty(license.LicenseServiceURL))
            {
                Error.Log("ENTERPRISE LICENSING: Server name not specified");
                if (verbose)
                    MessageBox.Show(null, string.Format("Server not specified.\n\nPlease check your license settings at {0}",
                        settingsFile), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            try
            {
                // Clears any deactivation record before the load. A failure here is logged and the
                // check continues.
                license.DeleteDeactivationRecord();
            }
            catch (Exception e)
            {
                Error.Log("ENTERPRISE LICENSING: DeleteDeactivationRecord failed", e);
            }

            // A license that loads but is not OK returns false right away; the serial codes are
            // not tried as a fallback.
            if (license.Load() == true)
            {
                bool bstatus = (license.Status == LicenseStatus.OK);
                if (bstatus == false)
                {
                    // The code may be null, so it is replaced by an empty string before masking
                    // and formatting. The log gets the masked form, while the message box shows
                    // the full code.
                    var CurrentLicenseCode = license.LicenseCode; if (CurrentLicenseCode == null) CurrentLicenseCode = "";
                    Error.Log("ENTERPRISE LICENSING: License loaded is invalid - " + GetLicenseErrorString(license) + " (Key: " + MaskLicenseCode(CurrentLicenseCode) + ", Server: " + ServerName + ")");
                    if (verbose)
                        MessageBox.Show(null, string.Format("License saved at {0} could not be verified.\nPlease check your license settings at {1}\n\nError information: {2}\n\nServer: {3}\nLicense code: {4}",
                            licenseDataFile, settingsFile, GetLicenseErrorString(license), ServerName, CurrentLicenseCode), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return bstatus;
            }
            else
            {
                // Deactivate sets this atom, and it blocks re-activation from serial codes for as
                // long as the atom exists.
                if (Win32.GlobalFindAtom("Fences::EntDeact") != 0)
                {
                    Error.Log("ENTERPRISE LICENSING: Deactivated this session, activation attempt denied");
                    return false;
                }

                bool licenseValid = false;
                bool bAtLeastOneEntry = false;

                // Numbering may start at 0 or 1: an empty entry 0 is skipped, but any later empty
                // entry ends the scan. With entries 1, 2 and 4, codes 1 and 2 are tried and 4 is
                // never read.
                for (int i = 0; i < 100; i++) // Supports up to 100 keys now
                {
                    var Code = Win32.GetPrivateProfileString("Serial", i.ToString(), "", settingsFile);
                    if (string.IsNullOrEmpty(Code))
                    {
                        if (i == 0) continue;
                        break;
                    }
                    bAtLeastOneEntry = true;

                    // The Status read below comes after this assignment, so each attempt is judged
                    // with this code set.
                    license.LicenseCode = Code;

                    // Check status
                    if (license.Status == LicenseStatus.OK)
                    {
                        licenseValid = true;
                        // The first valid code is saved to the license file, and the break below
                        // stops the loop from trying later entries.
                        license.Save();

                        // The desktop update runs only when neither atom exists and the save
                        // actually produced the file. Both atoms are then set, so it happens at
                        // most once while they remain.
                        if (Win32.GlobalFindAtom("DesktopDock::UpdateLic") == 0)
                        {
                            if (Win32.GlobalFindAtom("DesktopDock::UpdateLic-ThisSession") == 0)
                            {
                                if (File.Exists(licenseDataFile))
                                {
                                    Win32.GlobalAddAtom("DesktopDock::UpdateLic");
                                    Win32.GlobalAddAtom("DesktopDock::UpdateLic-ThisSession");
                                    Settings.UpdateDesktop_Post();
                                }
                                else
                                {
                                    if (verbose)
                                    {
                                        // This atom limits the save-failure box to one showing,
                                        // while the log line below is written on every failure.
                                        if (Win32.GlobalFindAtom("DesktopDock::NotifiedLicenseFailed") == 0)
                                        {
                                            Win32.GlobalAddAtom("DesktopDock::NotifiedLicenseFailed");
                                            MessageBox.Show(null, string.Format("Fences activation failed.\n\nUnable to write license data file.\n\n{0}", licenseDataFile), "Fences", MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                                        }
                                    }
                                    Error.Log(string.Format("ENTERPRISE LICENSING: FAILURE Data file did not save to {0}.", licenseDataFile));
                                }
                            }
                        }
                        var currentLicenseCode = license.LicenseCode; if (currentLicenseCode == null) currentLicenseCode = "";
                        Error.Log("ENTERPRISE LICENSING: Success! " + MaskLicenseCode(currentLicenseCode) + "(Generic: " + MaskLicenseCode(Code) + ")");
                        break;
                    }
                    else
                    {
                        // A revoked code is released on the server and locally, and the license
                        // file is deleted. Each step is guarded separately, and the loop then
                        // moves on to the next code.
                        if (license.Status == LicenseStatus.Revoked)
                        {
                            try
                            {
                                license.Deactivate();
                            }
                            catch (Exception e)
                            {
                                Error.Log("ENTERPRISE LICENSING: Deactivate failed", e);
                            }
                            try
                            {
                                license.DeactivateLocally();
                            }
                            catch (Exception e)
                            {
                                Error.Log("ENTERPRISE LICENSING: DeactivateLocally failed", e);
                            }

                            try
                            {
                                if (File.Exists(licenseDataFile))
                                    File.Delete(licenseDataFile);
                            }
                            catch (Exception e)
                            {
                                Error.Log("ENTERPRISE LICENSING: Deactivate/Save failed", e);
                            }
                        }

                        Error.Log("ENTERPRISE LICENSING: Failure validating license - " + GetLicenseErrorString(license) + " (Index: " + i.ToString() + ", Key: " + MaskLicenseCode(Code) + ", Server: " + ServerName + ")");

                        // In verbose mode, each failing code gets its own message box.
                        if (verbose)
                            MessageBox.Show(null, string.Format("License {0} entered at {1} could not be validated.\n\nError information: {2}\n\nServer: {3}\nLicense code: {4}",
                                i.ToString(), settingsFile, GetLicenseErrorString(license), ServerName, Code), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                // Separates an empty serial list from a list where every code failed. Only the
                // empty-list case shows a box; the other case relies on the per-code messages
                // already given.
                if (licenseValid == false && bAtLeastOneEntry == false)
                {
                    Error.Log(string.Format("No license codes found in license settings file {0}", settingsFile));

                    if (verbose)
                        MessageBox.Show(null, string.Format("No license codes found in license settings file {0}", settingsFile), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (licenseValid == false)
                {
                    Error.Log("ENTERPRISE LICENSING: Failed. (See previous messages for details.)");
                }

                return licenseValid;
            }
        }

        /// <summary>
        /// Returns an empty string for OK. Otherwise it returns the status name, followed by " ; "
        /// and the exception message when GetStatusException returns one.
        /// </summary>
        static string GetLicenseErrorString(CryptoLicense license)
        {
            if (license.Status == LicenseStatus.OK)
                return "";

            string statusValue = license.Status.ToString();
            Exception exception = license.GetStatusException(license.Status);
            if (exception != null)
                statusValue += " ; " + exception.Message;

            return statusValue;
        }

        /// <summary>
        /// Keeps only the last four characters, so "ABCD-1234" becomes "****1234". Codes that are
        /// null, empty or four characters or shorter become just "****".
        /// </summary>
        static string MaskLicenseCode(string code)
        {
            if (string.IsNullOrEmpty(code) || code.Length <= 4)
                return "****";
            return "****" + code.Substring(code.Length - 4);
        }

        /// <summary>
        /// Validation key passed to every CryptoLicense built in this class.
        /// </summary>
        private static string ProductValidationKey = "PRODUCT_VALIDATION_KEY_PLACEHOLDER";
    }
}
