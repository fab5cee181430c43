/*
 * Defines the conditions that rules apply to desktop icons and links. Each condition holds a
 * method tag, a one-character operator, a numeric parameter and a string parameter. Subclasses
 * supply the tag, the localized operator verbs, which parameters are needed and how those
 * parameters are shown and parsed. The base class joins these pieces into a readable sentence
 * through GetAutoDescription. ToString serializes a criterion as colon-separated text, and
 * LoadCriteria rebuilds it by choosing the subclass from the tag, while CreateCriteria builds a
 * default one from the tag alone. An "<or>" prefix on the tag marks a criterion that starts a new
 * OR group.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.Win32;


namespace DesktopDockUI.Simulation
{
	/// <summary>
	/// Base criterion, also used directly for tags that match no subclass. In that case it keeps
	/// the raw tag and parameters but has no operator verbs, no parameter types and an empty
	/// description.
	/// </summary>
	public class Criteria
	{
		/// <summary>
		/// Tag such as "&lt;name&gt;", stored without the "&lt;or&gt;" prefix. An empty value makes
		/// Valid false and ToString return an empty string.
		/// </summary>
		public string Method = "";
		/// <summary>
		/// One-character operator key whose meaning comes from the subclass's CriteriaOperators
		/// list, e.g. '&lt;', 'B' or '!'.
		/// </summary>
		public char Operator = '=';
		private ulong _Param = 0;
		private string _ParamString = "";
		/// <summary>
		/// Set whenever Param is assigned; FullyInitialized reads this flag together with
		/// InitializedParam2.
		/// </summary>
		public bool InitializedParam1 = false;
		public bool InitializedParam2 = false;
		/// <summary>
		/// When true, ToString writes the "&lt;or&gt;" prefix so that LoadCriteria can restore this
		/// flag.
		/// </summary>
		public bool StartOfNewGroup_Or = false;

		/// <summary>
		/// Leaves Method empty and both initialization flags false. Subclasses whose parameterless
		/// constructors chain here stay invalid until Method is assigned, which CreateCriteria
		/// does.
		/// </summary>
		public Criteria()
		{
		}


		/// <summary>
		/// The Param and ParamString property setters already raise both flags, so every criterion
		/// built here counts as initialized even with zero or empty values.
		/// </summary>
		protected Criteria(string Method, char Operator, ulong Param, string ParamString)
		{
			this.Method = Method;
			this.Operator = Operator;
			this.Param = Param;
			this.ParamString = ParamString;
			
			//Because we're using the nondefault constructor, it already have come initialized properly
			this.InitializedParam1 = true;
			this.InitializedParam2 = true;
		}


		/// <summary>
		/// Each entry is a tag and its localized description joined by '|', eight entries in this
		/// order. Criteria_Program is not listed, although CreateCriteria and LoadCriteria can
		/// build it.
		/// </summary>
		public static string[] GetMethodList()
		{
			List<string> Methods = new List<string>();

			Methods.Add(Criteria_Name.CriteriaMethod    + "|" + Criteria_Name.CriteriaDesc);
			Methods.Add(Criteria_Target.CriteriaMethod + "|" + Criteria_Target.CriteriaDesc);
			Methods.Add(Criteria_Size.CriteriaMethod   + "|" + Criteria_Size.CriteriaDesc);
			Methods.Add(Criteria_Type.CriteriaMethod   + "|" + Criteria_Type.CriteriaDesc);
			Methods.Add(Criteria_Modified.CriteriaMethod + "|" + Criteria_Modified.CriteriaDesc);
			Methods.Add(Criteria_TimesOpened.CriteriaMethod + "|" + Criteria_TimesOpened.CriteriaDesc);
			Methods.Add(Criteria_TimeOfDay.CriteriaMethod + "|" + Criteria_TimeOfDay.CriteriaDesc);
			Methods.Add(Criteria_DayOfWeek.CriteriaMethod + "|" + Criteria_DayOfWeek.CriteriaDesc);

			return Methods.ToArray();
		}


		/// <summary>
		/// Builds a criterion with default parameters from a tag that may carry the "&lt;or&gt;"
		/// prefix. An unknown tag yields a plain Criteria holding that tag.
		/// </summary>
		public static Criteria CreateCriteria(string Method)
		{
			// Every occurrence of the prefix is removed, wherever it appears, before the tag is
			// compared.
			bool isOrEnabled = Method.Contains("<or>");
			Method = Method.Replace("<or>","");

			Criteria CrtNew = null;
			if (Method == Criteria_Name.CriteriaMethod)
				CrtNew = new Criteria_Name();
			else if (Method == Criteria_Target.CriteriaMethod)
				CrtNew = new Criteria_Target();
			else if (Method == Criteria_Size.CriteriaMethod)
				CrtNew = new Criteria_Size();
			else if (Method == Criteria_Program.CriteriaMethod)
				CrtNew = new Criteria_Program();
			else if (Method == Criteria_Type.CriteriaMethod)
				CrtNew = new Criteria_Type();
			else if (Method == Criteria_Modified.CriteriaMethod)
				CrtNew = new Criteria_Modified();
			else if (Method == Criteria_TimesOpened.CriteriaMethod)
				CrtNew = new Criteria_TimesOpened();
			else if (Method == Criteria_TimeOfDay.CriteriaMethod)
				CrtNew = new Criteria_TimeOfDay();
			else if (Method == Criteria_DayOfWeek.CriteriaMethod)
				CrtNew = new Criteria_DayOfWeek();
			else
				CrtNew = new Criteria();
			
			CrtNew.StartOfNewGroup_Or = isOrEnabled;

			//Need to set the method here AFTER the initialization on top..
			CrtNew.Method = Method;
			return CrtNew;
		}


		/// <summary>
		/// Parses the form written by ToString, "tag:operator:param:paramString". For example
		/// "&lt;or&gt;&lt;size&gt;:B:1024:2048" gives a Criteria_Size with the OR flag set,
		/// Operator 'B', Param 1024, and ParamString taken from reversing the cleaning of "2048".
		/// Missing parts keep the defaults below, and parts after the fourth are ignored.
		/// </summary>
		public static Criteria LoadCriteria(string CriteriaString)
		{
			string Method = "";
			char Operator = '=';
			// TryParse sets this to 0 when the third part is not an unsigned 64-bit number.
			ulong Param = 0;
			string ParamString = "";

			int i = 0;
			foreach (string Part in CriteriaString.Split(":".ToCharArray()))
			{
				if (i == 0)
					Method = Part;
				else if (i == 1)
				{
					// An empty operator part keeps '=', and only the first character of a longer
					// part is used.
					if (Part.Length >= 1)
						Operator = Part[0];
				}
				else if (i == 2)
					UInt64.TryParse(Part, out Param);
				else if (i == 3)
					ParamString = RuleSettings.ReverseCleanParameterString(Part);

				i++;
			}

			// The prefix is stripped only after splitting, so it is read from the first part
			// alone.
			bool isOrEnabled = Method.Contains("<or>");
			Method = Method.Replace("<or>", "");

			Criteria CrtNew = null;
			// Subclasses pass their own tag to the base constructor; only the fallback Criteria
			// receives the parsed Method string.
			if (Method == Criteria_Name.CriteriaMethod)
				CrtNew = new Criteria_Name(Operator, Param, ParamString);
			else if (Method == Criteria_Target.CriteriaMethod)
				CrtNew = new Criteria_Target(Operator, Param, ParamString);
			else if (Method == Criteria_Size.CriteriaMethod)
				CrtNew = new Criteria_Size(Operator, Param, ParamString);
			else if (Method == Criteria_Program.CriteriaMethod)
				CrtNew = new Criteria_Program(Operator, Param, ParamString);
			else if (Method == Criteria_Type.CriteriaMethod)
				CrtNew = new Criteria_Type(Operator, Param, ParamString);
			else if (Method == Criteria_Modified.CriteriaMethod)
				CrtNew = new Criteria_Modified(Operator, Param, ParamString);
			else if (Method == Criteria_TimesOpened.CriteriaMethod)
				CrtNew = new Criteria_TimesOpened(Operator, Param, ParamString);
			else if (Method == Criteria_TimeOfDay.CriteriaMethod)
				CrtNew = new Criteria_TimeOfDay(Operator, Param, ParamString);
			else if (Method == Criteria_DayOfWeek.CriteriaMethod)
				CrtNew = new Criteria_DayOfWeek(Operator, Param, ParamString);
			else
				CrtNew = new Criteria(Method, Operator, Param, ParamString);
			
			CrtNew.StartOfNewGroup_Or = isOrEnabled;

			return CrtNew;
		}


		/// <summary>
		/// Produces the string that LoadCriteria reads, and an invalid criterion gives an empty
		/// string. A Criteria_Size with the OR flag, Operator '&lt;' and Param 1048576 gives
		/// "&lt;or&gt;&lt;size&gt;:&lt;:1048576:" followed by the cleaned ParamString.
		/// </summary>
		public override string ToString()
		{
			if (!this.Valid)
				return "";

			string TempData = "";
			if (StartOfNewGroup_Or)
				TempData += "<or>";
			TempData += Method + ":";
			TempData += Operator.ToString() + ":";
			TempData += Param.ToString() + ":";
			// Only the string parameter is cleaned, and LoadCriteria reverses this on the fourth
			// part.
			TempData += RuleSettings.CleanParameterString(ParamString);
			return TempData;
		}


		public bool Valid
		{
			get {
				return (this.Method != "");
			}
		}

		/// <summary>
		/// Setting this marks the numeric parameter as initialized, even when the value is 0.
		/// </summary>
		public ulong Param
		{
			get
			{
				return _Param;
			}
			set
			{
				_Param = value;
				InitializedParam1 = true;
			}
		}

		/// <summary>
		/// Reads ParamString as a second number, for criteria that take two numeric parameters.
		/// Text that does not parse as an unsigned 64-bit value, such as a negative number or
		/// words, gives 0 instead of throwing.
		/// </summary>
		public ulong Param2
		{
			get
			{
				try
				{
					return UInt64.Parse(ParamString);
				}
				catch
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Setting this marks the string parameter as initialized.
		/// </summary>
		public string ParamString
		{
			get
			{
				return _ParamString;
			}
			set
			{
				_ParamString = value;
				InitializedParam2 = true;
			}
		}


		/// <summary>
		/// True once either parameter has been assigned; both are not required.
		/// </summary>
		public virtual bool FullyInitialized
		{
			get
			{
				return (InitializedParam1 || InitializedParam2);
			}
		}


		/// <summary>
		/// Joins the adjective, the operator verb, the formatted parameters and the clauses into
		/// one sentence, choosing its shape by which parameter types are non-null. For a
		/// Criteria_Size with Operator 'B', Param 1024 and ParamString "2048" the English result is
		/// "Icons whose file size is between 1 KB and 2 KB".
		/// </summary>
		public virtual string GetAutoDescription()
		{
			string result = "";
			if (this.CriteriaParam1Type == null && this.CriteriaParam2Type == null)
				result = this.CriteriaAdjective.Trim() + " " + this.CriteraOperatorCurrentToString().Trim();
			else if (this.CriteriaParam2Type == null)
				result = this.CriteriaAdjective.Trim() + " " + this.CriteraOperatorCurrentToString().Trim() + " " + this.ToStringParam1() + " " + this.CriteriaParamJoinClause;
			else if (this.CriteriaParam1Type == null)
				result = this.CriteriaAdjective.Trim() + " " + this.CriteraOperatorCurrentToString().Trim() + " " + this.ToStringParam2(true) + " " + this.CriteriaParamJoinClause;
			else
				result = this.CriteriaAdjective.Trim() + " " + this.CriteraOperatorCurrentToString().Trim() + " " + this.ToStringParam1() + " " + this.CriteriaParamJoinClause + " " + this.ToStringParam2(true) + " " + this.CriteriaParamSuffixClause;
			// Empty pieces leave doubled spaces. Two Replace passes shrink runs of up to four
			// spaces to one before trimming.
			return result.Replace("  ", " ").Replace("  ", " ").Trim();
		}

		/// <summary>
		/// Static field initializers run in textual order, so WordIsNot must stay below WordIs and
		/// WordNot to pick up their localized values.
		/// </summary>
		public static string WordIs = Localization.NSLocalizedString("is");
		public static string WordNot = Localization.NSLocalizedString("not");
		public static string WordIsNot = Criteria.WordIs + " " + Criteria.WordNot;

		/// <summary>
		/// An operator key missing from the verb list gives an empty verb rather than throwing.
		/// </summary>
		private string CriteraOperatorCurrentToString()
		{
			if (this.CriteriaOperatorVerbList.ContainsKey(this.Operator))
				return this.CriteriaOperatorVerbList[this.Operator];
			else
				return "";
		}

		public virtual string CriteriaAdjective
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Each entry is "key|verb": a one-character operator key, a '|', then the localized phrase
		/// shown for that operator.
		/// </summary>
		protected virtual string[] CriteriaOperators // char OperatorKey, string OperatorVerb
		{
			get
			{
				return new string[]{};
			}
		}


		/// <summary>
		/// Rebuilt from CriteriaOperators on every access. Entries that do not split into exactly
		/// two parts are skipped, and only the first character of the key is used. A repeated key
		/// would make Dictionary.Add throw.
		/// </summary>
		public virtual Dictionary<char, string> CriteriaOperatorVerbList // char OperatorKey, string OperatorVerb
		{
			get
			{
				Dictionary<char, string> retVal = new Dictionary<char, string>();

				foreach (string Entry in CriteriaOperators)
				{
					string[] Split = Entry.Split(new char[]{'|'});
					if (Split.Length == 2)
						retVal.Add(Split[0][0], Split[1]);
				}

				return retVal;
			}
		}


		/// <summary>
		/// Suggested values for each parameter, empty unless a subclass overrides them.
		/// </summary>
		public virtual string[] DefaultParams1
		{
			get
			{
				return new string[]{};
			}
		}

		public virtual string[] DefaultParams2
		{
			get
			{
				return new string[]{};
			}
		}

		/// <summary>
		/// Plain decimal text; subclasses override this to add units.
		/// </summary>
		public virtual string ToStringParam1()
		{
			return Param.ToString();
		}

		public virtual string ToStringParam2()
		{
			return ParamString;
		}

		/// <summary>
		/// ForDisplay lets subclasses with string parameters add quotes; the base ignores it.
		/// </summary>
		public virtual string ToStringParam2(bool ForDisplay)
		{
			return this.ToStringParam2();
		}

		/// <summary>
		/// Text that is not an unsigned number stores 0, and the method returns true in every case.
		/// </summary>
		public virtual bool ParseParam1(string value)
		{
			ulong ParseResult = 0;
			UInt64.TryParse(value, out ParseResult);
			Param = ParseResult;
			return true;
		}

		public virtual bool ParseParam2(string value)
		{
			ParamString = value;
			return true;
		}

		public virtual bool Param1Editable
		{
			get
			{
				return true;
			}
		}

		public virtual bool Param2Editable
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Says which parameters a criterion needs and of what type. CriteriaParam1Type and
		/// CriteriaParam2Type map each value to typeof(ulong), typeof(string) or null.
		/// </summary>
		public enum ParamsRequested
		{
			None,
			Param1Only_UInt64,
			Param2Only_String,
			Param1And2_UInt64_String,
			Param1And2_BothInts_UInt64_UInt64
		}
		/// <summary>
		/// Subclasses often base the answer on Operator, so it can change whenever the operator
		/// changes.
		/// </summary>
		public virtual Criteria.ParamsRequested CritiaParamsRequested
		{
			get
			{
				return Criteria.ParamsRequested.None;
			}
		}


		/// <summary>
		/// Null means the first parameter is unused, and GetAutoDescription then leaves it out.
		/// </summary>
		public virtual Type CriteriaParam1Type
		{
			get
			{
				if (this.CritiaParamsRequested == Criteria.ParamsRequested.Param1Only_UInt64)
					return typeof(ulong);
				else if (this.CritiaParamsRequested == Criteria.ParamsRequested.Param2Only_String)
					return null;
				else if (this.CritiaParamsRequested == Criteria.ParamsRequested.Param1And2_UInt64_String)
					return typeof(ulong);
				else if (this.CritiaParamsRequested == Criteria.ParamsRequested.Param1And2_BothInts_UInt64_UInt64)
					return typeof(ulong);
				else
					return null;
			}
		}

		/// <summary>
		/// Word placed after the first parameter, such as "and" in "between X and Y".
		/// </summary>
		public virtual string CriteriaParamJoinClause
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Word placed after the second parameter when both parameters are used.
		/// </summary>
		public virtual string CriteriaParamSuffixClause
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// For two numeric parameters this returns typeof(ulong), although the second value is kept
		/// as text in ParamString and read back through Param2.
		/// </summary>
		public virtual Type CriteriaParam2Type
		{
			get
			{
				if (this.CritiaParamsRequested == Criteria.ParamsRequested.Param1Only_UInt64)
					return null;
				else if (this.CritiaParamsRequested == Criteria.ParamsRequested.Param2Only_String)
					return typeof(string);
				else if (this.CritiaParamsRequested == Criteria.ParamsRequested.Param1And2_UInt64_String)
					return typeof(string);
				else if (this.CritiaParamsRequested == Criteria.ParamsRequested.Param1And2_BothInts_UInt64_UInt64)
					return typeof(ulong);
				else
					return null;
			}
		}


		/// <summary>
		/// Two invalid criteria both serialize to an empty string, so they compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			//Equals is meant to see if its the same object.
			//For this method, we're seeing if the object is composed of the same parameters...
			return (this.ToString() == obj.ToString());
		}


		/// <summary>
		/// No image by default; subclasses may override this.
		/// </summary>
		public virtual Bitmap GetImage()
		{
			return null;
		}
	}



	/// <summary>
	/// Compares the icon's name against the text in ParamString, which the description shows in
	/// quotes.
	/// </summary>
	public class Criteria_Name: Criteria
	{
		public static string CriteriaMethod
		{
			get
			{
				return "<name>";
			}
		}
		public static string CriteriaDesc
		{
			get
			{
				return Localization.NSLocalizedString("By name...");
			}
		}
		public static string CriteriaTitle
		{
			get
			{
				return Localization.NSLocalizedString("The icon's name");
			}
		}

		public override string CriteriaAdjective
		{
			get
			{
				return Localization.NSLocalizedString("Icons whose name");
			}
		}

		/// <summary>
		/// Operator pairs: '=' and '!' mean contains, '[' and '{' mean starts with, and ']' and '}'
		/// mean ends with. The second key of each pair is the negated form.
		/// </summary>
		protected override string[] CriteriaOperators
		{
			get
			{
				return new string[]{
					"=|" + Localization.NSLocalizedString("contains"),
					"!|" + Localization.NSLocalizedString("does not contain"),
					"[|" + Localization.NSLocalizedString("starts with"),
					"{|" + Localization.NSLocalizedString("does not start with"),
					"]|" + Localization.NSLocalizedString("ends with"),
					"}|" + Localization.NSLocalizedString("does not end with")};
			}
		}

		public override Criteria.ParamsRequested CritiaParamsRequested
		{
			get
			{
				return Criteria.ParamsRequested.Param2Only_String;
			}
		}


		/// <summary>
		/// With ForDisplay the value is wrapped in single quotes, e.g. "Icons whose name contains
		/// 'report'".
		/// </summary>
		public override string ToStringParam2(bool ForDisplay)
		{
			if (ForDisplay == false)
				return ToStringParam2();
			else
				return "'" + ToStringParam2() + "'";
		}

		/// <summary>
		/// Defaults to '=' with empty text. Chaining to the internal constructor sets Method, so
		/// the criterion is valid at once.
		/// </summary>
		public Criteria_Name()
			: this('=', 0, "")
		{
		}

		internal Criteria_Name(char Operator, ulong Param, string ParamString)
			: base(CriteriaMethod, Operator, Param, ParamString)
		{
		}
	}




	/// <summary>
	/// Works like Criteria_Name, but compares a link's target text.
	/// </summary>
	public class Criteria_Target : Criteria
	{
		public static string CriteriaMethod
		{
			get
			{
				return "<target>";
			}
		}
		public static string CriteriaDesc
		{
			get
			{
				return Localization.NSLocalizedString("By link target...");
			}
		}
		public static string CriteriaTitle
		{
			get
			{
				return Localization.NSLocalizedString("The link's target");
			}
		}

		public override string CriteriaAdjective
		{
			get
			{
				return Localization.NSLocalizedString("Links whose target");
			}
		}

		protected override string[] CriteriaOperators
		{
			get
			{
				return new string[]{
					"=|" + Localization.NSLocalizedString("contains"),
					"!|" + Localization.NSLocalizedString("does not contain"),
					"[|" + Localization.NSLocalizedString("starts with"),
					"{|" + Localization.NSLocalizedString("does not start with"),
					"]|" + Localization.NSLocalizedString("ends with"),
					"}|" + Localization.NSLocalizedString("does not end with")};
			}
		}

		public override Criteria.ParamsRequested CritiaParamsRequested
		{
			get
			{
				return Criteria.ParamsRequested.Param2Only_String;
			}
		}


		public override string ToStringParam2(bool ForDisplay)
		{
			if (ForDisplay == false)
				return ToStringParam2();
			else
				return "'" + ToStringParam2() + "'";
		}

		public Criteria_Target()
			: this('=', 0, "")
		{
		}

		internal Criteria_Target(char Operator, ulong Param, string ParamString)
			: base(CriteriaMethod, Operator, Param, ParamString)
		{
		}
	}



	/// <summary>
	/// Compares file size in bytes. '&lt;' and '&gt;' use one size in Param. 'B' and 'b' use a
	/// range whose upper end is stored as decimal text in ParamString and read back through Param2.
	/// </summary>
	public class Criteria_Size : Criteria
	{
		public static string CriteriaMethod
		{
			get
			{
				return "<size>";
			}
		}
		public static string CriteriaDesc
		{
			get
			{
				return Localization.NSLocalizedString("By file-size...");
			}
		}
		public static string CriteriaTitle
		{
			get
			{
				return Localization.NSLocalizedString("File size");
			}
		}

		public override string CriteriaAdjective
		{
			get
			{
				return Localization.NSLocalizedString("Icons whose file size");
			}
		}

		protected override string[] CriteriaOperators
		{
			get
			{
				return new string[]{
					"<|" + Criteria.WordIs + " " + Localization.NSLocalizedString("less than"),
					">|" + Criteria.WordIs + " " + Localization.NSLocalizedString("at least"),
					"B|" + Criteria.WordIs + " " + Localization.NSLocalizedString("between"),
					"b|" + Criteria.WordIsNot + " " + Localization.NSLocalizedString("between")};
			}
		}

		public override Criteria.ParamsRequested CritiaParamsRequested
		{
			get
			{
				if (this.Operator == 'B' || this.Operator == 'b')
					return Criteria.ParamsRequested.Param1And2_BothInts_UInt64_UInt64;
				else
					return Criteria.ParamsRequested.Param1Only_UInt64;
			}
		}


		public override string CriteriaParamJoinClause
		{
			get
			{
				if (this.Operator == 'B' || this.Operator == 'b')
					return Localization.NSLocalizedString("and"); // between XX 'and' YY
				else
					return "";
			}
		}
		public override string CriteriaParamSuffixClause
		{
			get
			{
				if (this.Operator == 'B' || this.Operator == 'b')
					return ""; //between XX and YY 'remainder of sentence'
				else
					return ""; //If a suffix is needed, it should be included in the data. Bleh. Kind of ugly this way, but fine.
			}
		}

		/// <summary>
		/// Shared suggestions for both bounds, given as text that ParseParam converts to bytes.
		/// </summary>
		string[] DefaultParams
		{
			get
			{
				return new string[] {"50 KB","1 MB","10 MB","100 MB" };
			}
		}
		public override string[] DefaultParams1
		{
			get
			{
				return this.DefaultParams;
			}
		}
		public override string[] DefaultParams2
		{
			get
			{
				return this.DefaultParams;
			}
		}


		/// <summary>
		/// Index 2 reads Param2, so the second bound comes from ParamString.
		/// </summary>
		private string ToStringParam(int ParamIndex)
		{
			ulong TempParam = this.Param;
			if (ParamIndex == 2)
				TempParam = this.Param2;

			//The size is given in bytes, but should be prettified into kb/mb/gb, etc. before being displayed
			return Bytes2Size(TempParam);
		}


		/// <summary>
		/// Rounds to two decimals, e.g. 1536000 / 1048576 gives 1.46.
		/// </summary>
		private static double DivideAndRound(double bytes, double factor)
		{
			double cal = bytes / factor;
			return Math.Round(cal, 2);
		}
		/// <summary>
		/// Chooses the unit by comparing against 1000 of that unit, not 1024. So 1024000 bytes
		/// shows as 0.98 MB rather than 1000 KB, and 999 bytes shows as "999 Bytes" with group
		/// separators.
		/// </summary>
		private static string Bytes2Size(ulong bytes)
		{

			if (bytes < (uint)SizeConversion.Kilobyte)
				return bytes.ToString("N0") /*comma-separated*/ + " " + Localization.NSLocalizedString("Bytes");
			else if (bytes < (ulong)SizeConversion.Kilobyte * 1000)
				return DivideAndRound(bytes, (ulong)SizeConversion.Kilobyte) + " KB";
			else if (bytes < (ulong)SizeConversion.Megabyte * 1000)
				return DivideAndRound(bytes, (uint)SizeConversion.Megabyte) + " MB";
			else if (bytes < (ulong)SizeConversion.GigaByte * 1000)
				return DivideAndRound(bytes, (uint)SizeConversion.GigaByte) + " GB";
			else
				return DivideAndRound(bytes, (ulong)SizeConversion.TeraByte) + " TB";
		}
		/// <summary>
		/// Binary units. The products up to GigaByte fit in uint, while TeraByte exceeds uint and
		/// is multiplied as ulong.
		/// </summary>
		private enum SizeConversion : ulong
		{
			Factor = (uint)SizeConversion.Kilobyte,		// == 1024
			Kilobyte = 1024,
			Megabyte = (uint)SizeConversion.Kilobyte * (uint)SizeConversion.Kilobyte,		// == 1048576
			GigaByte = (uint)SizeConversion.Megabyte * (uint)SizeConversion.Kilobyte,		// == 1073741824
			TeraByte = (ulong)SizeConversion.GigaByte * (ulong)SizeConversion.Kilobyte,		// == 1099511627776
		}


		
		public override string ToStringParam1()
		{
			return this.ToStringParam(1);
		}

		public override string ToStringParam2()
		{
			return this.ToStringParam(2);
		}




		/// <summary>
		/// Turns text such as "1.5 MB" into bytes. It lower-cases the text, drops '-', strips
		/// letters and '#', '%' and '@', parses the rest as a double, then scales it by the first
		/// unit found. So "1.5 mb" becomes 1.5 * 1048576 = 1572864. Index 1 stores the result in
		/// Param, and index 2 stores its decimal text in ParamString.
		/// </summary>
		private bool ParseParam(string value, int ParamIndex)
		{
			value = value.Trim().ToLower();
			bool TranslationSuccessful = true;
			//Stupid text parsing mode!
			//   Note: if this fails, the Param and ParamString are not modified.

			//Start by extracting the number..
			double ExtractedNumeric = 0;
			try
			{
				// Removing '-' turns a negative entry into its positive value.
				value = value.Replace("-", "");
				// TryParse raises no exception. Text that is not a number leaves 0, and the result
				// still counts as successful.
				double.TryParse((Regex.Replace(value, "[A-Za-z#%@]", "")), out ExtractedNumeric);
			}
			catch (Exception ex)
			{
				TranslationSuccessful = false;
				Trace.WriteLine("ERROR PARSING NUMBER FROM STRING: " + value + " \n " + ex.Message);
			}


			//Now parse the kilobyte/megabyte/etc. and convert..
			try
			{
				// Units are checked in this order, and text with no unit is taken as bytes.
				if (value.Contains("kilobyte") || value.Contains("kb"))
					ExtractedNumeric *= (uint)SizeConversion.Kilobyte;
				else if (value.Contains("megabyte") || value.Contains("mb"))
					ExtractedNumeric *= (uint)SizeConversion.Megabyte;
				else if (value.Contains("gigabyte") || value.Contains("gb"))
					ExtractedNumeric *= (uint)SizeConversion.GigaByte;
				else if (value.Contains("terabyte") || value.Contains("tb"))
					ExtractedNumeric *= (ulong)SizeConversion.TeraByte;
			
				// Rounding to whole bytes here keeps the ulong cast below from dropping a
				// fraction.
				ExtractedNumeric = Math.Round(ExtractedNumeric);
			}
			catch (Exception ex)
			{
				TranslationSuccessful = false;
				Trace.WriteLine("ERROR PARSING NUMBER TO BYTES: " + value + " \n " + ex.Message);
			}

			// When this is false, neither parameter is changed.
			if (TranslationSuccessful)
			{
				if (ParamIndex == 1)
					Param = (ulong)ExtractedNumeric;
				else if (ParamIndex == 2)
					ParamString = ((ulong)ExtractedNumeric).ToString();
			}

			return TranslationSuccessful;
		}

		public override bool ParseParam1(string value)
		{
			return this.ParseParam(value, 1);
		}

		public override bool ParseParam2(string value)
		{
			return this.ParseParam(value, 2);
		}

		/// <summary>
		/// Defaults to '&lt;' with 0 bytes.
		/// </summary>
		public Criteria_Size()
			: this('<', 0, "")
		{
		}

		internal Criteria_Size(char Operator, ulong Param, string ParamString)
			: base(CriteriaMethod, Operator, Param, ParamString)
		{
		}

	}




	/// <summary>
	/// Compares the program that created the file against the executable name in ParamString.
	/// </summary>
	public class Criteria_Program : Criteria
	{
		public static string CriteriaMethod
		{
			get
			{
				return "<program>";
			}
		}
		public static string CriteriaDesc
		{
			get
			{
				return Localization.NSLocalizedString("By creating program...");
			}
		}
		public static string CriteriaTitle
		{
			get
			{
				return Localization.NSLocalizedString("File was created");
			}
		}

		public override string CriteriaAdjective
		{
			get
			{
				return Localization.NSLocalizedString("Icons created");
			}
		}

		protected override string[] CriteriaOperators
		{
			get
			{
				return new string[]{
					"=|" + Localization.NSLocalizedString("by the program"),
					"!|" + Criteria.WordNot + " "+ Localization.NSLocalizedString("by the program")};
			}
		}

		public override Criteria.ParamsRequested CritiaParamsRequested
		{
			get
			{
				return Criteria.ParamsRequested.Param2Only_String;
			}
		}

		/// <summary>
		/// Each entry is a display label, then "|~|", then the executable filename. The last entry
		/// has an empty value, and its label asks for a filename to be entered.
		/// </summary>
		string[] DefaultParams
		{
			get
			{
				return new string[] {
					"Microsoft Outlook|~|outlook.exe",
					"Internet Explorer|~|iexplore.exe",
					"Firefox|~|firefox.exe",
					Localization.NSLocalizedString("Notepad") + "|~|notepad.exe",
					Localization.NSLocalizedString("Other (enter the executable's filename)") + "|~|"
					};
			}
		}
		public override string[] DefaultParams2
		{
			get
			{
				return this.DefaultParams;
			}
		}


		public override string ToStringParam2(bool ForDisplay)
		{
			if (ForDisplay == false)
				return ToStringParam2();
			else
				return "'" + ToStringParam2() + "'";
		}

		public Criteria_Program()
			: this('=', 0, "")
		{
		}

		internal Criteria_Program(char Operator, ulong Param, string ParamString)
			: base(CriteriaMethod, Operator, Param, ParamString)
		{
		}
	}





	/// <summary>
	/// Compares the icon's kind. '=' and '!' test a comma-separated extension list in ParamString,
	/// while the folder, file, program-shortcut and system-icon operators need no parameter.
	/// </summary>
	public class Criteria_Type : Criteria
	{
		public static string CriteriaMethod
		{
			get
			{
				return "<type>";
			}
		}
		public static string CriteriaDesc
		{
			get
			{
				return Localization.NSLocalizedString("By type...");
			}
		}
		public static string CriteriaTitle
		{
			get
			{
				return Localization.NSLocalizedString("The icon's type");
			}
		}

		public override string CriteriaAdjective
		{
			get
			{
				return Localization.NSLocalizedString("Icons whose type");
			}
		}

		/// <summary>
		/// Each entry is a label, then "|~|", then a comma-separated extension list. The last entry
		/// has an empty list.
		/// </summary>
		string[] DefaultParams
		{
			get
			{
				return new string[] {
					Localization.NSLocalizedString("Document") + "|~|docx, doc, pdf, txt, rtf, docm, wps, xls, xlsx, xlsm, ppt, csv, htm, html, xml, mht, mhtml, xps, odt, ott, oth, odm, ods, ots, odp, odg, otp",
					Localization.NSLocalizedString("Image") + "|~|jpg, jpeg, png, bmp, tif, tiff, gif, psd, raw",
					Localization.NSLocalizedString("Music or video") + "|~|mp3, mpg, m3u, m3u8, pls, asx, cda, flac, mid, midi, acc, wma, asf, mp4, m4a, wav, acc, ogg, wpl, mpeg, mpg, avi, mov, wmv, m4v, mkv, asf, mp2",
					Localization.NSLocalizedString("Compressed file") + "|~|zip, rar, iso, 7z",
					Localization.NSLocalizedString("Executable file") + "|~|exe, dll",
					Localization.NSLocalizedString("Shortcut (Link)") + "|~|lnk, url",
					"Microsoft Word " + Localization.NSLocalizedString("Document") + "|~|docx, doc, docm, rtf, wps",
					"Microsoft Excel " + Localization.NSLocalizedString("Document") + "|~|xlsx, xls, xlsm, csv",
					"Adobe Acrobat " + Localization.NSLocalizedString("Document") + "|~|pdf, xps", 
					Localization.NSLocalizedString("Web page file") + "|~|htm, html, mhtml, mht",
					Localization.NSLocalizedString("Text file") + "|~|txt",
					Localization.NSLocalizedString("Audio file") + "|~|mp3, m3u, m3u8, pls, cda, flac, mid, midi, acc, mp4, m4a, wav, acc, ogg, wpl",
					Localization.NSLocalizedString("Video file") + "|~|mpg, mpeg, avi, mov, wmv, asx, wma, asf, m4v, mkv, asf, mp2",
					Localization.NSLocalizedString("Other (enter your own list)") + "|~|"
					};
			}
		}
		public override string[] DefaultParams2
		{
			get
			{
				return this.DefaultParams;
			}
		}

		protected override string[] CriteriaOperators
		{
			get
			{
				return new string[]{
					"=|" + Criteria.WordIs,
					"!|" + Criteria.WordIsNot,
					"D|" + Criteria.WordIs + " " + Localization.NSLocalizedString("a folder"),
					"d|" + Criteria.WordIsNot + " " + Localization.NSLocalizedString("a folder"),
					"F|" + Criteria.WordIs + " " + Localization.NSLocalizedString("a file"),
					"f|" + Criteria.WordIsNot + " " + Localization.NSLocalizedString("a file"),
					"P|" + Criteria.WordIs + " " + Localization.NSLocalizedString("a program shortcut"),
					"p|" + Criteria.WordIsNot + " " + Localization.NSLocalizedString("a program shortcut"),
					"V|" + Criteria.WordIs + " " + Localization.NSLocalizedString("a system icon"),
					"v|" + Criteria.WordIsNot + " " + Localization.NSLocalizedString("a system icon")
				};
			}
		}


		/// <summary>
		/// '~' and '#' also request the string parameter, though they do not appear in
		/// CriteriaOperators.
		/// </summary>
		public override Criteria.ParamsRequested CritiaParamsRequested
		{
			get
			{
				if (this.Operator == '=' || this.Operator == '!' || this.Operator == '~' || this.Operator == '#')
					return Criteria.ParamsRequested.Param2Only_String;
				else
					return Criteria.ParamsRequested.None;
			}
		}


		public override string ToStringParam2(bool ForDisplay)
		{
			if (ForDisplay == false)
				return ToStringParam2();
			else
				return "'" + ToStringParam2() + "'";
		}


		/// <summary>
		/// For '=' and '~' the result is the registry name of the first listed extension, not a
		/// full sentence. With ParamString "docx, doc, pdf" and a registered name "Foo File" it
		/// returns "Foo Files (+2 other types)". Other operators, a first item containing a space,
		/// or a lookup that finds nothing fall back to the base sentence.
		/// </summary>
		public override string GetAutoDescription()
		{
			if (this.Operator != '=' && this.Operator != '~')
			{
				return base.GetAutoDescription();
			}
			else
			{
				// Split always returns at least one element, so Parsed[0] exists. Leading and
				// trailing dots and spaces are trimmed from it.
				string[] Parsed = ParamString.Split(",".ToCharArray());
				string FileType = Parsed[0].Trim(". ".ToCharArray());

				//Only a plain extension can be looked up
				if (FileType.Contains(" "))
					return base.GetAutoDescription();

				string Details = GetNameOfExtension(FileType);

				//If we couldn't determine the actual file type associated with the extension, then just return normal stuff
				if (Details == "")
					return base.GetAutoDescription();

				//Clean and return
				Details = Details.Trim();

				if (Details.ToLower().Contains(" file"))
				{
					// The 's' is appended only while "files" is untranslated, because pluralizing
					// by adding a suffix suits English.
					if (Localization.NSLocalizedString("files") == "files")
						Details += "s";
				}
				else
					Details += " " + Localization.NSLocalizedString("files");

				// Counts the items after the first, so three items give "+2".
				if (Parsed.Length > 1)
					Details += " (+" + (Parsed.Length - 1).ToString() + " " + Localization.NSLocalizedString("other types") + ")";

				return Details;
			}
		}

		public Criteria_Type()
			: this('=', 0, "")
		{
		}

		internal Criteria_Type(char Operator, ulong Param, string ParamString)
			: base(CriteriaMethod, Operator, Param, ParamString)
		{
		}


		/// <summary>
		/// Reads the file-class name from the extension's default value under HKEY_CLASSES_ROOT,
		/// then reads that class's default value as the description. Input that is empty or
		/// contains a space returns an empty string without touching the registry.
		/// </summary>
		public static string GetNameOfExtension(string ext)
		{
			string ret = "";
			ext = ext.Trim(" .".ToCharArray());
			if (ext == "" || ext.Contains(" "))
				return ret;

			try
			{
				// read the name of the file class registered for the extension, then its description
				string name = "";
				// OpenSubKey returns null for a missing key. The GetValue call then throws, and
				// the catch leaves ret empty.
				using (RegistryKey extensionKey = Registry.ClassesRoot.OpenSubKey("." + ext, false))
					name = (string)extensionKey.GetValue("");
				if (name != "")
				{
					using (RegistryKey classKey = Registry.ClassesRoot.OpenSubKey(name, false))
						ret = (string)classKey.GetValue("");
				}
			}
			catch { }

			// GetValue gives null when a key has no default value, so this keeps the result a
			// string.
			if (ret == null)
				ret = "";
			return ret;
		}
	}
}
