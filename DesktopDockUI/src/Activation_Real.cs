/*
 * Runs an external activator program from the application folder to create, check and remove a
 * license signature file for each product ID. ActivateFeature starts the activator in silent mode
 * with the email and key, or without them in its non-silent mode when either value is unusable. It
 * succeeds only when the activator exits with 1 and the signature file exists. VerifyActivation
 * first tries a consumer check, then an enterprise check. The consumer check asks the activator to
 * write a result file that must start with the machine SID and end with the product ID.
 * DeactivateFeature only deletes the signature file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace DesktopDockUI
{
	public class Activation_Real
	{
		/// <summary>
		/// Exit code of the latest activator run started by ActivateFeature. If starting the
		/// activator throws, it keeps its earlier value, and the final result test in
		/// ActivateFeature reads that earlier value.
		/// </summary>
		public static int Activation_LastReturnCode;

		public static bool ActivateFeature(int ProductID, string Email, string SN)
		{
			int productID = ProductID;
			string email = Email.Trim();
			string sn = (SN ?? "").Trim();
			string email2 = email.Trim();
			// Becomes true when the email or key is empty, holds a space or double quote, or is
			// longer than 1024 characters. The activator is then started without those values.
			bool interactive = false;
			if (email2.Length == 0 || email2.Contains(" ") || email2.Contains("\"") || email2.Length > 1024)
			{
				interactive = true;
			}
			if (sn.Length == 0 || sn.Contains(" ") || sn.Contains("\"") || sn.Length > 1024)
			{
				interactive = true;
			}
			// VerifyActivation_Consumer and DeactivateFeature build this path the same way. For
			// example, product ID 7 gives a file name ending in "7.bin" in the license data
			// folder.
			string sigPath = Path.Combine(Constants.Dirs.FENCES_LICENSEDATA, "Fences2sig" + productID + ".bin");
			string activatorPath = Path.Combine(Program.CurrentFolder, "SDActivate.exe");
			bool result;
			// The activator must exist and pass CheckSign.Verify before it is launched. Otherwise
			// the method returns false without running anything.
			if (!File.Exists(activatorPath))
			{
				Error.LogMessage("ACTIVATION NOT PRESENT - SDActivate not present at " + activatorPath);
				result = false;
			}
			else if (!DesktopDockUI.CheckSign.Verify(activatorPath))
			{
				Error.LogMessage("ACTIVATION NOT PRESENT - SDActivate has bad signature at " + activatorPath);
				result = false;
			}
			else
			{
				try
				{
					ProcessStartInfo startInfo = new ProcessStartInfo();
					startInfo.FileName = activatorPath;
					if (interactive)
					{
						startInfo.Arguments = string.Concat(new object[]
						{
							"-prodname=\"Fences 2\" -prodver=\"2\" -appid=",
							productID,
							" -verbose -sigpath=\"",
							sigPath,
							"\""
						});
					}
					else
					{
						// The email and key go onto the command line unquoted. That is why the
						// checks above send values with spaces or quotes to the non-silent branch.
						startInfo.Arguments = string.Concat(new object[]
						{
							"-silent -appid=",
							productID,
							" -verbose -email=",
							email2,
							" -key=",
							sn,
							" -noverifyformat -sigpath=\"",
							sigPath,
							"\""
						});
					}
					startInfo.WorkingDirectory = Program.CurrentFolder;
					Process process = Process.Start(startInfo);
					// Blocks until the activator exits. Exit code 1 is the only value treated as
					// success.
					process.WaitForExit();
					Activation_Real.Activation_LastReturnCode = process.ExitCode;
					if (Activation_Real.Activation_LastReturnCode == 1)
					{
						Error.LogMessage("ACTIVATION SUCCESS!");
					}
					else
					{
						Error.LogMessage("ACTIVATION FAILED - Error code " + Activation_Real.Activation_LastReturnCode);
					}
				}
				catch (Exception ex)
				{
					Error.LogMessage("ACTIVATION PROBLEM - Problem starting sdactivate.exe");
					Error.Log("ACTIVATION PROBLEM - Problem starting sdactivate.exe", ex);
				}
				// Both conditions must hold, so exit code 1 without a signature file on disk still
				// returns false.
				result = (File.Exists(sigPath) && Activation_Real.Activation_LastReturnCode == 1);
			}
			return result;
		}

		public static bool VerifyActivation(int ProductID)
		{
			// The enterprise check runs only when the consumer check returns false.
			return Activation_Real.VerifyActivation_Consumer(ProductID) || Activation_Real.VerifyActivation_Enterprise(ProductID);
		}

		public static bool VerifyActivation_Enterprise(int ProductID)
		{
			return EnterpriseActivation.Active && EnterpriseActivation.Verify();
		}

		public static bool VerifyActivation_Consumer(int ProductID)
		{
			// Installs that are not the pro version pass without any file or activator check.
			if (!Settings.IsProVersion)
			{
				return true;
			}
			string sigPath = Path.Combine(Constants.Dirs.FENCES_LICENSEDATA, "Fences2sig" + ProductID + ".bin");
			if (!File.Exists(sigPath))
			{
				Error.LogMessage("ACTIVATION NOT PRESENT - Sig bin not present at " + sigPath);
				return false;
			}
			string activatorPath = Path.Combine(Program.CurrentFolder, "SDActivate.exe");
			if (!File.Exists(activatorPath))
			{
				Error.LogMessage("ACTIVATION NOT PRESENT - SDActivate not present at " + activatorPath);
				return false;
			}
			if (!DesktopDockUI.CheckSign.Verify(activatorPath))
			{
				Error.LogMessage("ACTIVATION NOT PRESENT - SDActivate has bad signature at " + activatorPath);
				return false;
			}
			// Path.GetTempFileName creates an empty file, which is deleted here. Only its name is
			// reused as the base of the result path.
			string tempFileName = Path.GetTempFileName();
			try
			{
				if (File.Exists(tempFileName))
				{
					File.Delete(tempFileName);
				}
			}
			catch
			{
			}
			// Adds the process and thread IDs, e.g. "tmp1A.tmp" becomes "tmp1A.tmp.4321.9.dat".
			// This keeps concurrent checks from sharing one result file.
			tempFileName = tempFileName + "." + Process.GetCurrentProcess().Id + "." + Thread.CurrentThread.ManagedThreadId + ".dat";
			try
			{
				// Existence is rechecked after pauses totalling up to 900 ms. If the file is still
				// there, the check fails, so an old file is never read as a new result.
				if (File.Exists(tempFileName))
				{
					File.Delete(tempFileName);
				}
				if (File.Exists(tempFileName))
				{
					Thread.Sleep(100);
				}
				if (File.Exists(tempFileName))
				{
					Thread.Sleep(200);
				}
				if (File.Exists(tempFileName))
				{
					Thread.Sleep(200);
				}
				if (File.Exists(tempFileName))
				{
					Thread.Sleep(200);
				}
				if (File.Exists(tempFileName))
				{
					Thread.Sleep(200);
				}
				if (File.Exists(tempFileName))
				{
					Error.LogMessage("ACTIVATION PROBLEM - Problem erasing temp file [still exists]");
					return false;
				}
			}
			catch (Exception ex)
			{
				Error.Log("ACTIVATION PROBLEM - Problem erasing temp file", ex);
				return false;
			}
			int exitCode = -1;
			// The named mutex lets only one verification run the activator at a time across
			// processes. It is released on both the exception and normal paths before the result
			// is examined.
			Mutex mutex = new Mutex(false, "Fences-CheckAct");
			if (mutex != null)
			{
				mutex.WaitOne();
			}
			try
			{
				ProcessStartInfo startInfo = new ProcessStartInfo();
				startInfo.FileName = activatorPath;
				startInfo.Arguments = string.Concat(new object[]
				{
					"-prodname=\"Fences\" -prodver=\"",
					FencesVersion.VersionBase,
					FencesVersion.BUILD,
					"\" -appid=",
					ProductID,
					" -sigpath=\"",
					sigPath,
					"\""
				});
				// -verifysig names the file the activator writes its verification result into.
				startInfo.Arguments = startInfo.Arguments + " -verifysig=\"" + tempFileName + "\"";
				startInfo.WorkingDirectory = Program.CurrentFolder;
				Process process = Process.Start(startInfo);
				process.WaitForExit();
				exitCode = process.ExitCode;
			}
			catch (Exception ex2)
			{
				Error.LogMessage("ACTIVATION PROBLEM - Problem starting sdactivate.exe");
				Error.Log("ACTIVATION PROBLEM - Problem starting sdactivate.exe", ex2);
				if (mutex != null)
				{
					mutex.ReleaseMutex();
					mutex = null;
				}
				try
				{
					if (File.Exists(tempFileName))
					{
						File.Delete(tempFileName);
					}
				}
				catch
				{
				}
				return false;
			}
			if (mutex != null)
			{
				mutex.ReleaseMutex();
				mutex = null;
			}
			// Any exit code other than 1 fails. Every failure path from here on tries to delete
			// the temp file and ignores errors while doing so.
			if (exitCode != 1)
			{
				Error.LogMessage(string.Concat(new object[]
				{
					"ACTIVATION PROBLEM - Activate returned ",
					exitCode,
					" for ",
					sigPath
				}));
				try
				{
					if (File.Exists(tempFileName))
					{
						File.Delete(tempFileName);
					}
				}
				catch
				{
				}
				return false;
			}
			Thread.Sleep(100);
			string contents = "";
			try
			{
				contents = File.ReadAllText(tempFileName);
			}
			catch (Exception ex3)
			{
				Error.LogMessage(string.Concat(new string[]
				{
					"ACTIVATION PROBLEM - could not read from test file ",
					tempFileName,
					" ",
					ex3.Message
				}));
				try
				{
					if (File.Exists(tempFileName))
					{
						File.Delete(tempFileName);
					}
				}
				catch
				{
				}
				return false;
			}
			// Empty content with the file still present is not rejected here. It fails at the
			// length test below.
			if (contents == "" && !File.Exists(tempFileName))
			{
				Error.LogMessage("ACTIVATION PROBLEM - Verification file does not exist");
				try
				{
					if (File.Exists(tempFileName))
					{
						File.Delete(tempFileName);
					}
				}
				catch
				{
				}
				return false;
			}
			string machineSID = DesktopDockUI.CheckSign.GetMachineSID();
			// A blank machine SID would make the prefix test match almost any content, so
			// verification stops here.
			if (machineSID.Trim() == "")
			{
				Error.LogMessage("ACTIVATION PROBLEM - non matching signature");
				try
				{
					File.Delete(tempFileName);
				}
				catch
				{
				}
				return false;
			}
			// The content must look like "<SID>|...|<product>". For SID "S-1-5-21-1" and product
			// 7, it must start with "S-1-5-21-1|" and end with "|7", compared ordinally.
			if (contents.Length == 0 || !contents.EndsWith("|" + ProductID, StringComparison.Ordinal) || !contents.StartsWith(machineSID + "|", StringComparison.Ordinal))
			{
				Error.LogMessage("ACTIVATION PROBLEM - non matching product");
				try
				{
					File.Delete(tempFileName);
				}
				catch
				{
				}
				return false;
			}
			try
			{
				File.Delete(tempFileName);
			}
			catch
			{
			}
			return true;
		}

		public static void DeactivateFeature(int ProductID)
		{
			// Errors while deleting are ignored. Once the file is gone, VerifyActivation_Consumer
			// fails for pro installs.
			string sigPath = Path.Combine(Constants.Dirs.FENCES_LICENSEDATA, "Fences2sig" + ProductID + ".bin");
			try
			{
				if (File.Exists(sigPath))
				{
					File.Delete(sigPath);
				}
			}
			catch
			{
			}
		}
	}
}
