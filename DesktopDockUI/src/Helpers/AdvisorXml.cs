/*
 * Defines XML-serializable icon definitions whose display depends on a list of conditions, and
 * checks those conditions against the local registry and file system. LoadOEMIconDefinition reads
 * a definition. ConditionsSatisfied or ConditionList.Satisfied then asks each Condition in turn,
 * and each Condition reads its named params to choose a check by its Logic param. File checks pass
 * paths through Fix64, which on 64-bit systems tries both the %ProgramFiles% and
 * %ProgramFiles(x86)% spellings. The Program Files helpers rewrite those spellings, and the log
 * messages use them as well. Registry read errors become false results, and a failed load returns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace DesktopDockUI.Helpers
{
	[Serializable]
	public class AdvisorXml
	{
		#region OEMIconDefinition

		[XmlRoot("IconDefinition")]
		public class OEMIconDefinition
		{
			private string _Name = "";
			private string _Image = "";
			private string _GUID = "";
			private string _ToolTip = "";
			private string _ActionType = "";
			private string _ActionParams = "";
			private List<Condition> _Conditions = new List<Condition>();

			[XmlElement("Title")]
			public string Name { get { return _Name; } set { _Name = value; } }
			[XmlElement("Image")]
			public string Image { get { return _Image; } set { _Image = value; } }
			[XmlElement("GUID")]
			public string GUID
			{
				get { return _GUID; }
				set { _GUID = value; }
			}
			[XmlElement("ToolTip")]
			public string ToolTip { get { return _ToolTip; } set { _ToolTip = value; } }
			[XmlElement("ActionType")]
			public string ActionType { get { return _ActionType; } set { _ActionType = value; } }
			[XmlElement("ActionParams")]
			public string ActionParams { get { return _ActionParams; } set { _ActionParams = value; } }

			[XmlArray("Conditions")]
			[XmlArrayItem("Condition", typeof(Condition))]
			public List<Condition> Conditions { get { return _Conditions; } set { _Conditions = value; } }

			/// <summary>
			/// True when every condition passes, and also when the list is empty. The loop stops at
			/// the first failing condition, so only that one is evaluated and logged; later
			/// conditions are never checked.
			/// </summary>
			[XmlIgnore]
			public bool ConditionsSatisfied
			{
				get
				{
					bool Satisfied = true;
					foreach (Condition cond in _Conditions)
					{
						if (!cond.Satisified)
						{
							Satisfied = false;
							break;
						}
					}
					return Satisfied;
				}
			}
		}

		[XmlRoot("ConditionList")]
		public class ConditionList
		{
			private List<Condition> _Conditions = new List<Condition>();

			[XmlElement("Condition")]
			public List<Condition> Conditions { get { return _Conditions; } set { _Conditions = value; } }

			/// <summary>
			/// Follows the same rule as ConditionsSatisfied: an empty list is true, and evaluation
			/// stops at the first failure.
			/// </summary>
			[XmlIgnore]
			public bool Satisfied
			{
				get
				{
					bool Satisfied = true;
					foreach (Condition cond in _Conditions)
					{
						if (!cond.Satisified)
						{
							Satisfied = false;
							break;
						}
					}
					return Satisfied;
				}
			}
		}
		/// <summary>
		/// A single check read from XML. The check that runs is chosen by the Logic param among its
		/// param children, not by the Type field.
		/// </summary>
		public class Condition
		{
			[XmlAttribute("type")]
			public string Type = "";

			private List<ConditionParam> _Params = new List<ConditionParam>();

			[XmlElement("param")]
			public List<ConditionParam> Params { get { return _Params; } set { _Params = value; } }

			[XmlIgnore]
			public string this[string ParamName]
			{
				get
				{
					return GetParamValue(ParamName);
				}
			}

			/// <summary>
			/// Matches names case-insensitively and returns the value of the first match, or an
			/// empty string when nothing matches. So a missing param reads as "" in every check
			/// below.
			/// </summary>
			public string GetParamValue(string ParamName)
			{
				string ParamValue = "";
				foreach (ConditionParam param in Params)
				{
					if (param.Name.ToLower() != ParamName.ToLower())
						continue;

					ParamValue = param.Value;
					break;
				}
				return ParamValue;
			}

			/// <summary>
			/// Runs the check named by the Logic param, compared case-sensitively. A missing or
			/// unrecognized Logic leaves Satisfied true, so that condition passes. Each read of
			/// this property repeats the registry and file work and the log output.
			/// </summary>
			[XmlIgnore]
			public bool Satisified
			{
				get
				{
					bool HasJalmetroReg = DoesKeyExist("HKEY_LOCAL_MACHINE\\Software\\Jalmetro");
					bool HasStarduxReg = DoesKeyExist("HKEY_LOCAL_MACHINE\\Software\\Zalsaria");
					bool Satisfied = true;
					string ActualValue = "";

					// For file checks, surrounding spaces and double quotes are trimmed first.
					// Fix64 then picks the Program Files spelling that exists, and environment
					// variables are expanded only after that choice.
					if (this["Logic"] == "CheckValue")
						Satisfied = CheckRegValue(this["Key"], this["ValueName"], this["ValueType"], this["ValueData"], out ActualValue);
					else if (this["Logic"] == "FileExist")
						Satisfied = (File.Exists(Environment.ExpandEnvironmentVariables(Fix64(this["Key"].Trim(" \"".ToCharArray())))));
					else if (this["Logic"] == "FileNotExist")
						Satisfied = (!File.Exists(Environment.ExpandEnvironmentVariables(Fix64(this["Key"].Trim(" \"".ToCharArray())))));
					else if (this["Logic"] == "KeyExist")
						Satisfied = DoesKeyExist(this["Key"]);
					else if (this["Logic"] == "KeyNotExist")
						Satisfied = (!DoesKeyExist(this["Key"]));

					if (!Satisfied)
					{
						// Logging is wrapped so that an exception while building a message cannot
						// change the result already computed.
						try
						{
							if (this["Logic"] == "CheckValue")
								Trace.WriteLine(string.Format("Condition not met: Registry value \"{0}\" should be \"{1}\", but is actually \"{2}\" (@ \"{3}\")", this["ValueName"], this["ValueData"].Trim(), ActualValue.Trim(), this["Key"]));
							else if (this["Logic"] == "FileExist")
							{
								// The message shows the path normalized to %ProgramFiles%, and in
								// 64-bit mode also its %ProgramFiles(x86)% form: the locations
								// Fix64 could have tried.
								string PathWithProgramFiles86 = AdvisorXml.RemoveProgramFiles86(this["Key"].Trim(" \"".ToCharArray()));
								string PathWithProgramFiles = PathWithProgramFiles86;
								if (Program.Is64BitMode())
									PathWithProgramFiles = ReplaceCaseInsensitive(PathWithProgramFiles86, "%ProgramFiles%", "%ProgramFiles(x86)%");
								if (PathWithProgramFiles86 != PathWithProgramFiles)
									Trace.WriteLine(string.Format("Condition not met: File should exist, but it does NOT on this system (@ \"{0}\", nor \"{1}\"", PathWithProgramFiles86, PathWithProgramFiles));
								else
									Trace.WriteLine(string.Format("Condition not met: File should exist, but it does NOT on this system (@ \"{0}\")", PathWithProgramFiles86));
							}
							else if (this["Logic"] == "FileNotExist")
							{
								Trace.WriteLine(string.Format("Condition not met: File should NOT exist, but it does on this system (@ \"{0}\")", Fix64(this["Key"])));
							}
							else if (this["Logic"] == "KeyExist")
								Trace.WriteLine(string.Format("Condition not met: Registry key should exist, but it does NOT on this system (\"{0}\")", this["Key"]));
							else if (this["Logic"] == "KeyNotExist")
								Trace.WriteLine(string.Format("Condition not met: Registry key should NOT exist, but it does on this system (\"{0}\")", this["Key"]));
						}
						catch (Exception ex)
						{
							Trace.WriteLine("PROBLEM OUTPUTTING XML CONDITION INFORMATION: " + ex.Message + ex.StackTrace);
						}
					}

					return Satisfied;
				}
			}

			/// <summary>
			/// Opens the key, reads the value as text and compares it to Value ignoring case and
			/// surrounding whitespace; for example, a stored "yes" matches an expected " Yes ". A
			/// missing key, a missing value or a read error returns false with FoundValue left
			/// empty. Environment variables are expanded only when TypeName equals the exact string
			/// tested below.
			/// </summary>
			public bool CheckRegValue(string KeyName, string ValueName, string TypeName, string Value, out string FoundValue)
			{
				FoundValue = "";
				Microsoft.Win32.RegistryKey TheKey = OpenRegKey(KeyName);
				if (TheKey == null)
					return false;

				// Disposes the opened key on every return path, including the early false returns.
				using (TheKey)
				{
					string CurrentValue = "";
					try
					{
						object valueObj = null;
						valueObj = TheKey.GetValue(ValueName);
						if (valueObj == null)
							return false;
						CurrentValue = valueObj.ToString();
					}
					catch
					{
						return false;
					}

					if (TypeName == "REG_EXPANABLE_STRING")
						CurrentValue = Environment.ExpandEnvironmentVariables(CurrentValue);

					FoundValue = CurrentValue;
					return (CurrentValue.ToLower().Trim() == Value.ToLower().Trim());
				}

			}

			/// <summary>
			/// Picks the hive from the key's leading name, matched case-sensitively, and returns
			/// null for any other prefix. The hive prefix and its backslash are then stripped, and
			/// the rest is opened read-only; open errors also give null. A non-null result must be
			/// closed by the caller, as CheckRegValue and DoesKeyExist do.
			/// </summary>
			public Microsoft.Win32.RegistryKey OpenRegKey(string KeyName)
			{
				Microsoft.Win32.RegistryKey MainRegKey = null;
				if (KeyName.StartsWith("HKEY_LOCAL_MACHINE"))
					MainRegKey = Microsoft.Win32.Registry.LocalMachine;
				else if (KeyName.StartsWith("HKEY_CURRENT_USER"))
					MainRegKey = Microsoft.Win32.Registry.CurrentUser;
				else if (KeyName.StartsWith("HKEY_CLASSES_ROOT"))
					MainRegKey = Microsoft.Win32.Registry.ClassesRoot;
				else if (KeyName.StartsWith("HKEY_CURRENT_CONFIG"))
					MainRegKey = Microsoft.Win32.Registry.CurrentConfig;
				else if (KeyName.StartsWith("HKEY_USERS"))
					MainRegKey = Microsoft.Win32.Registry.Users;
				if (MainRegKey == null)
					return MainRegKey;

				KeyName = KeyName.Replace("HKEY_LOCAL_MACHINE\\", "");
				KeyName = KeyName.Replace("HKEY_CURRENT_USER\\", "");
				KeyName = KeyName.Replace("HKEY_CLASSES_ROOT\\", "");
				KeyName = KeyName.Replace("HKEY_CURRENT_CONFIG\\", "");
				KeyName = KeyName.Replace("HKEY_USERS\\", "");

				Microsoft.Win32.RegistryKey KeyRef = null;
				try
				{
					KeyRef = MainRegKey.OpenSubKey(KeyName);
				}
				catch { }
				return KeyRef;
			}

			/// <summary>
			/// True only when the key can be opened. The key is closed at once, since only its
			/// presence matters.
			/// </summary>
			private bool DoesKeyExist(string KeyName)
			{
				Microsoft.Win32.RegistryKey TheKey = OpenRegKey(KeyName);
				if (TheKey == null)
					return false;
				TheKey.Close();
				return true;
			}
		}
		/// <summary>
		/// Maps a param element: its name attribute becomes Name and its element text becomes
		/// Value.
		/// </summary>
		public class ConditionParam
		{
			private string _Name = "";
			private string _Value = "";

			[XmlAttribute("name")]
			public string Name { get { return _Name; } set { _Name = value; } }
			[XmlText]
			public string Value { get { return _Value; } set { _Value = value; } }
		}

		/// <summary>
		/// Traces the error and returns null when reading or deserializing the file throws, so
		/// callers must check for null.
		/// </summary>
		public static OEMIconDefinition LoadOEMIconDefinition(string DSTBFile)
		{
			OEMIconDefinition Data = null;
			try
			{
				Data = (OEMIconDefinition)ObjectSerializer.Deserialize(typeof(OEMIconDefinition), DSTBFile);
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error while reading IconDefinition file: " + ex.Message);
			}
			return Data;
		}

		#endregion

		#region Path fixup helpers
		/// <summary>
		/// Overload for paths without arguments; the rewrite of the arguments is discarded.
		/// </summary>
		public static string Fix64(string PotentialPath)
		{
			string Arguments = "";
			return Fix64(PotentialPath, ref Arguments);
		}

		/// <summary>
		/// On 64-bit systems, returns the first form that exists after expansion: the path as
		/// given, then with %ProgramFiles(x86)% changed to %ProgramFiles%, then with %ProgramFiles%
		/// changed to %ProgramFiles(x86)%. Arguments gets the same rewrites. If no form exists or
		/// anything throws, both path and Arguments are restored. On other systems, the x86 form is
		/// rewritten to %ProgramFiles% without any existence check. An empty path returns at once,
		/// with Arguments untouched.
		/// </summary>
		public static string Fix64(string PotentialPath, ref string Arguments)
		{
			if (PotentialPath == "")
				return PotentialPath;

			string OldPotentialPath = PotentialPath;
			string OldArguments = Arguments;
			try
			{
				if (Utils.Is64BitMode())
				{
					if (File.Exists(Environment.ExpandEnvironmentVariables(PotentialPath)))
						return PotentialPath;

					Arguments = AdvisorXml.ReplaceCaseInsensitive(Arguments, "%ProgramFiles(x86)%", "%ProgramFiles%");
					PotentialPath = AdvisorXml.ReplaceCaseInsensitive(PotentialPath, "%ProgramFiles(x86)%", "%ProgramFiles%");

					if (File.Exists(Environment.ExpandEnvironmentVariables(PotentialPath)))
						return PotentialPath;

					// Example: for "%ProgramFiles%\A\a.exe" that exists only under x86, the
					// previous step leaves it unchanged and this step yields
					// "%ProgramFiles(x86)%\A\a.exe".
					Arguments = AdvisorXml.ReplaceCaseInsensitive(Arguments, "%ProgramFiles%", "%ProgramFiles(x86)%");
					PotentialPath = AdvisorXml.ReplaceCaseInsensitive(PotentialPath, "%ProgramFiles%", "%ProgramFiles(x86)%");

					if (File.Exists(Environment.ExpandEnvironmentVariables(PotentialPath)))
						return PotentialPath;
				}
				else
				{
					Arguments = AdvisorXml.ReplaceCaseInsensitive(Arguments, "%ProgramFiles(x86)%", "%ProgramFiles%");
					PotentialPath = AdvisorXml.ReplaceCaseInsensitive(PotentialPath, "%ProgramFiles(x86)%", "%ProgramFiles%");
					return PotentialPath;
				}
			}
			catch { }
			Arguments = OldArguments;
			return OldPotentialPath;
		}

		/// <summary>
		/// Normalizes the unexpanded variable first, then its expanded folder path, to the plain
		/// Program Files form.
		/// </summary>
		public static string RemoveProgramFiles86(string Path)
		{
			Path = ReplaceCaseInsensitive(Path, "%ProgramFiles(x86)%", "%ProgramFiles%");
			Path = ReplaceCaseInsensitive(Path, Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%"), Environment.ExpandEnvironmentVariables("%ProgramFiles%"));
			return Path;
		}

		/// <summary>
		/// Finds ReplaceOut ignoring case and replaces only its first occurrence, keeping the
		/// casing of the rest of Original. For example, ("a%PROGRAMFILES%b", "%programfiles%", "X")
		/// gives "aXb". With no match, Original comes back unchanged.
		/// </summary>
		public static string ReplaceCaseInsensitive(string Original, string ReplaceOut, string ReplaceWith)
		{
			string Lower = Original.ToLower();
			ReplaceOut = ReplaceOut.ToLower();
			if (Lower.Contains(ReplaceOut))
				Original = Original.Substring(0, Lower.IndexOf(ReplaceOut)) + ReplaceWith + Original.Substring(Lower.IndexOf(ReplaceOut.ToLower()) + ReplaceOut.Length);
			return Original;
		}
		#endregion
	}
}
