/*
 * Defines two numeric criteria: how many minutes ago an icon was last modified, and how many times
 * it was used. Each keeps one bound in Param for '<' and '>', and a second bound as text in
 * ParamString for 'B' and 'b'. Each also supplies the unit words that the base class's description
 * needs.
 */
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

namespace DesktopDockUI.Simulation
{
	/// <summary>
	/// For '&lt;' with Param 30 the description reads "Icons last modified less than 30 minutes
	/// ago". For 'B' with 10 and "60" it reads "Icons last modified between 10 and 60 minutes ago".
	/// </summary>
	public class Criteria_Modified : Criteria
	{
		public static string CriteriaMethod
		{
			get
			{
				return "<modifieddate>";
			}
		}
		public static string CriteriaDesc
		{
			get
			{
				return Localization.NSLocalizedString("By last-modified...");
			}
		}
		public static string CriteriaTitle
		{
			get
			{
				return Localization.NSLocalizedString("Was modified");
			}
		}

		public override string CriteriaAdjective
		{
			get
			{
				return Localization.NSLocalizedString("Icons last modified");
			}
		}


		protected override string[] CriteriaOperators
		{
			get
			{
				return new string[]{
					"<|" + Localization.NSLocalizedString("less than"),
					">|" + Localization.NSLocalizedString("more than"),
					"B|" + Localization.NSLocalizedString("between"),
					"b|" + Localization.NSLocalizedString("outside of")
				};
			}
		}


		/// <summary>
		/// With one bound the unit follows that bound. For a range the unit moves to the suffix
		/// clause so that it follows the second bound.
		/// </summary>
		public override string CriteriaParamJoinClause
		{
			get
			{
				if (this.Operator == '<' || this.Operator == '>')
					return Localization.NSLocalizedString("minutes ago");
				else
					return Localization.NSLocalizedString("and"); // between XX 'and' YY
			}
		}
		public override string CriteriaParamSuffixClause
		{
			get
			{
				if (this.Operator == '<' || this.Operator == '>')
					return ""; // 'minutes ago' is already in the join clause
				else
					return Localization.NSLocalizedString("minutes ago"); //between XX and YY 'minutes ago'
			}
		}

		public override Criteria.ParamsRequested CritiaParamsRequested
		{
			get
			{
				if (this.Operator == '<' || this.Operator == '>')
					return Criteria.ParamsRequested.Param1Only_UInt64;
				else
					return Criteria.ParamsRequested.Param1And2_BothInts_UInt64_UInt64;
			}
		}

		/// <summary>
		/// Chains to the parameterless base constructor, so Method stays empty and Valid is false
		/// until CreateCriteria assigns it. The parameter flags also stay false.
		/// </summary>
		public Criteria_Modified()
		{
			this.Operator = '<';
		}
		internal Criteria_Modified(char Operator, ulong Param, string ParamString)
			: base(CriteriaMethod, Operator, Param, ParamString)
		{
		}
	}








	/// <summary>
	/// For '&lt;' with Param 5 the description reads "Icons used less than 5 times". For 'B' with 2
	/// and "8" it reads "Icons used between 2 and 8 times".
	/// </summary>
	public class Criteria_TimesOpened : Criteria
	{
		public static string CriteriaMethod
		{
			get
			{
				return "<timesopened>";
			}
		}
		public static string CriteriaDesc
		{
			get
			{
				return Localization.NSLocalizedString("By usage count...");
			}
		}
		public static string CriteriaTitle
		{
			get
			{
				return Localization.NSLocalizedString("Icon was used");
			}
		}

		public override string CriteriaAdjective
		{
			get
			{
				return Localization.NSLocalizedString("Icons used");
			}
		}

		protected override string[] CriteriaOperators
		{
			get
			{
				return new string[]{
					"<|" + Localization.NSLocalizedString("less than"),
					">|" + Localization.NSLocalizedString("at least"),
					"B|" + Localization.NSLocalizedString("between"),
					"b|" + Criteria.WordNot + " " + Localization.NSLocalizedString("between")
				};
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
					return Localization.NSLocalizedString("times");
			}
		}
		public override string CriteriaParamSuffixClause
		{
			get
			{
				if (this.Operator == 'B' || this.Operator == 'b')
					return Localization.NSLocalizedString("times"); //between XX and YY 'times'
				else
					return "";
			}
		}
		
		/// <summary>
		/// As with Criteria_Modified, Method is left empty here and is set later by CreateCriteria.
		/// </summary>
		public Criteria_TimesOpened()
		{
			this.Operator = '<';
		}
		internal Criteria_TimesOpened(char Operator, ulong Param, string ParamString)
			: base(CriteriaMethod, Operator, Param, ParamString)
		{
		}
	}

}
