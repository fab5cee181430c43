/*
 * Holds one XML-serialized shortcut entry of an OEM layout (title, target path, arguments, GUID)
 * and decides whether a dock icon points at the same target. Matching compares normalized GUIDs
 * first. If that fails, it compares target path and then arguments, after each goes through one
 * normalization chain: shell genericizing, AdvisorXml.RemoveProgramFiles86, environment expansion,
 * quote trimming, redirect shortening, reduction to last folder plus file name, and lowercasing.
 * Normalized strings are cached per instance.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using DesktopDockUI.Simulation;
using DesktopDockUI.Helpers;


namespace DesktopDockUI.OEMLayouts
{
	[Serializable]
	[XmlRoot("OEMLayout.Shortcut")]
	public class OEMShortcut
	{
		/// <summary>
		/// Backing fields start as empty strings so a shortcut deserialized without these elements
		/// still compares and trims without null checks.
		/// </summary>
		string _OriginalTitle = "";
		string _Path = "";
		string _Arguments = "";
		string _GUID = "";
		
		/// <summary>
		/// Runtime-only position, excluded from XML output.
		/// </summary>
		[XmlIgnore]
		public Point ScreenPosition;

		public string OriginalTitle
    {
			get { return _OriginalTitle; }
			set { _OriginalTitle = value; }
		}

		public string Path
    {
			get { return _Path; }
			set { _Path = value; }
		}

		public string Arguments
    {
			get { return _Arguments; }
			set { _Arguments = value; }
		}


    public string GUID
    {
      get
      {
        return _GUID;
      }
      set
      {
        _GUID = value;
      }
    }
    
    /// <summary>
    /// Removes every " [n]" suffix for n from 0 to 199, e.g. "Mail [2]" becomes "Mail"; " [250]" or
    /// a suffix without the leading space is kept.
    /// </summary>
    public static string TrimNumberPostfix( string Path )
    {
      if ( Path == null || Path == "" ) return "";
      if ( !Path.Contains( "[" ) || !Path.Contains( "]" ) ) return Path;

      for ( int i = 0; i < 200; i++ )
        Path = Path.Replace( " [" + i.ToString() + "]", "" );

      return Path;
    }

    /// <summary>
    /// For " Tools/Mail [3].lnk" the trim gives "Tools/Mail [3].lnk", the slash becomes a
    /// backslash, only "Mail [3].lnk" after it is kept, the postfix goes, and dropping ".lnk"
    /// yields "Mail"; characters not allowed in Windows file names are removed.
    /// </summary>
    [XmlIgnore]
    public string SafeFileName
    {
      get
      {
        string Result = OriginalTitle;
        Result = Result.Trim( " \\//".ToCharArray() );
        Result = Result.Replace( "/", "\\" );
        if ( Result.Contains( "\\" ) ) Result = Result.Substring( Result.LastIndexOf( '\\' ) + 1 );
        Result = TrimNumberPostfix( Result );
        Result = Result.Replace( ":", "" );
        Result = Result.Replace( "<", "" );
        Result = Result.Replace( ">", "" );
        Result = Result.Replace( "|", "" );
        Result = Result.Replace( "?", "" );
        Result = Result.Replace( "*", "" );
        Result = Result.Replace( ":", "" );
        Result = Result.Replace( "\"", "" );
        Result = Result.Replace( ".lnk", "" );
        Result = Result.Replace( ".url", "" );
        return Result;
      }
    }




		public OEMShortcut()
		{
		}

    /// <summary>
    /// Compares Path and Arguments exactly and case-sensitively; title and GUID take no part.
    /// </summary>
    public override bool Equals( object obj )
    {
      if ( !( obj is OEMShortcut ) )
        return false;

      OEMShortcut Other = (OEMShortcut) obj;

      if ( this.Path != Other.Path ) return false;
      if ( this.Arguments != Other.Arguments ) return false;

      return true;
    }

    /// <summary>
    /// A non-empty GUID is uppercased and trimmed of spaces, braces and hyphens at its ends, then
    /// compared with Settings.OEMIconGuid_Get for the icon's name and with the name itself;
    /// otherwise path and arguments decide.
    /// </summary>
    public bool Matches( IconElement Icon )
    {
      if ( GUID != "" )
      {
        string ThisGuid = GUID;
        if ( ThisGuid.ToUpper().Trim( " {}-".ToCharArray() ) == Settings.OEMIconGuid_Get( Icon.Name ).ToUpper().Trim( " {}-".ToCharArray() ) ) return true;
        if ( ThisGuid.ToUpper().Trim( " {}-".ToCharArray() ) == Icon.Name.ToUpper().Trim( " {}-".ToCharArray() ) ) return true;
      }

      return Matches( Path, Arguments, Icon.ResolvedPath, Icon.ResolvedArguments );
    }

    Dictionary<string, string> Matches_ResolvedPaths = new Dictionary<string, string>();
    Dictionary<string, string> Matches_ResolvedArgs = new Dictionary<string, string>();

    /// <summary>
    /// Memoizes each raw path or argument string in Matches_ResolvedPaths, so each distinct string
    /// is normalized once per instance. Lowercasing comes last so the comparisons in Matches ignore
    /// case.
    /// </summary>
    private string Matches_Resolve( string Path )
    {
      string Orig = Path;
      if ( Matches_ResolvedPaths.ContainsKey( Path ) ) return Matches_ResolvedPaths[ Path ];

      Path = DesktopDockUI.Helpers.Shell.Links.GenericizePath( Path );
      Path = AdvisorXml.RemoveProgramFiles86( Path );

      Path = SimplyRedirectUrl( Environment.ExpandEnvironmentVariables( Path ).Trim( " \"".ToCharArray() ) );
      Path = GetPathAndDirectory( Path );
      Path = Path.ToLower();

      Matches_ResolvedPaths[ Orig ] = Path;

      return Path;
    }
    
    /// <summary>
    /// A wizlink.exe target with http arguments is compared by its URL, so wrapped and direct links
    /// to one URL match. Arguments are resolved only once the paths agree.
    /// </summary>
    private bool Matches( string ThisPath, string ThisArgs, string OtherPath, string OtherArgs )
    {
      if (ThisPath.ToLower().Contains("wizlink.exe") && ThisArgs.ToLower().StartsWith("http"))
      {
        ThisPath = ThisArgs;
        ThisArgs = "";
      }

      if (OtherPath.ToLower().Contains("wizlink.exe") && OtherArgs.ToLower().StartsWith("http"))
      {
        OtherPath = OtherArgs;
        OtherArgs = "";
      }
      
      ThisPath = Matches_Resolve( ThisPath );
      OtherPath = Matches_Resolve( OtherPath );
      
      if ( ThisPath != OtherPath ) return false;

      ThisArgs = Matches_Resolve( ThisArgs );
      OtherArgs = Matches_Resolve( OtherArgs );
      
      if ( ThisArgs != OtherArgs ) return false;
         
      return true;
    }

    /// <summary>
    /// Same steps without the cache, except that arguments skip GetPathAndDirectory.
    /// </summary>
    private bool Matches_Old( string ThisPath, string ThisArgs, string OtherPath, string OtherArgs )
    {
      if ( ThisPath.ToLower().Contains( "wizlink.exe" ) && ThisArgs.ToLower().StartsWith( "http" ) )
      {
        ThisPath = ThisArgs;
        ThisArgs = "";
      }

      if ( OtherPath.ToLower().Contains( "wizlink.exe" ) && OtherArgs.ToLower().StartsWith( "http" ) )
      {
        OtherPath = OtherArgs;
        OtherArgs = "";
      }

      ThisPath = DesktopDockUI.Helpers.Shell.Links.GenericizePath( ThisPath );
      ThisArgs = DesktopDockUI.Helpers.Shell.Links.GenericizePath( ThisArgs );
      OtherPath = DesktopDockUI.Helpers.Shell.Links.GenericizePath( OtherPath );
      OtherArgs = DesktopDockUI.Helpers.Shell.Links.GenericizePath( OtherArgs );

      ThisPath = AdvisorXml.RemoveProgramFiles86( ThisPath );
      OtherPath = AdvisorXml.RemoveProgramFiles86( OtherPath );
      ThisArgs = AdvisorXml.RemoveProgramFiles86( ThisArgs );
      OtherArgs = AdvisorXml.RemoveProgramFiles86( OtherArgs );

      ThisPath = SimplyRedirectUrl( Environment.ExpandEnvironmentVariables( ThisPath ).Trim( " \"".ToCharArray() ) );
      OtherPath = SimplyRedirectUrl( Environment.ExpandEnvironmentVariables( OtherPath ).Trim( " \"".ToCharArray() ) );
      ThisPath = GetPathAndDirectory( ThisPath );
      OtherPath = GetPathAndDirectory( OtherPath );

      ThisPath = ThisPath.ToLower();
      OtherPath = OtherPath.ToLower();

      if ( ThisPath != OtherPath ) return false;
      
      ThisPath = SimplyRedirectUrl( Environment.ExpandEnvironmentVariables( ThisArgs ).Trim( " \"".ToCharArray() ) );
      OtherPath = SimplyRedirectUrl( Environment.ExpandEnvironmentVariables( OtherArgs ).Trim( " \"".ToCharArray() ) );
         
      ThisPath = ThisPath.ToLower();
      OtherPath = OtherPath.ToLower();

      if ( ThisPath != OtherPath ) return false;

      return true;
    }

    /// <summary>
    /// Clears the last locale value but keeps its name: "a?x=1&amp;locale=en&amp;y=2" becomes
    /// "a?x=1&amp;locale=&amp;y=2". Both markers are 8 characters, so one length serves both.
    /// </summary>
    public static string RemoveLocaleParam( string Url )
    {
      int Index = Url.LastIndexOf( "&locale=" );
      if ( Index < 0 ) Index = Url.LastIndexOf( "?locale=" );

      if ( Index < 0 )
        return Url;

      int LastIndex = Url.IndexOf( "&", Index + "&locale=".Length );

      if ( LastIndex > Index )
        Url = Url.Substring( 0, Index + "&locale=".Length ) + Url.Substring( LastIndex );
      else
        Url = Url.Substring( 0, Index + "&locale=".Length );

      return Url;
    }

    /// <summary>
    /// "c:\program files\app\run.exe" becomes "app\run.exe" and "c:\run.exe" becomes "run.exe".
    /// Short strings, "::" shell names, URLs and backslash-free strings pass through.
    /// </summary>
    private static string GetPathAndDirectory( string FilePath )
    {
      if ( FilePath.Length < 3 ) return FilePath;
      if ( FilePath.StartsWith( "::" ) ) return FilePath;
      if ( FilePath.Contains( "://" ) && FilePath.IndexOf( "://" ) < 8 ) return FilePath;
      if ( !FilePath.Contains( "\\" ) ) return FilePath;

      string BeginPath = FilePath.Substring( 0, FilePath.LastIndexOf( '\\' ) );
      string FileName = FilePath.Substring( FilePath.LastIndexOf( '\\' ) + 1 );

      if ( !BeginPath.Contains( "\\" ) ) return FileName;

      string LastDir = BeginPath.Substring( BeginPath.LastIndexOf( '\\' ) + 1 );

      return LastDir + "\\" + FileName;
    }

    static string RedirectUrl = "http://redirect.vendor.example/svs/rdr?";

    /// <summary>
    /// Keeps only the s parameter of a redirect link: "?" is treated as "&amp;" to find "&amp;s=",
    /// and the result is RedirectUrl plus "s=" and its value up to the next "&amp;". Links without
    /// s are unchanged.
    /// </summary>
    public static string SimplyRedirectUrl( string LinkPath )
    {
      if ( !LinkPath.ToLower().StartsWith( RedirectUrl ) )
        return LinkPath;

      string Test = LinkPath.Replace( "?", "&" ).ToLower();
      if ( !Test.Contains( "&s=" ) ) return LinkPath;

      string PathResult = RedirectUrl + LinkPath.Substring( Test.IndexOf( "&s=" ) + 1 );

      if ( PathResult.Contains( "&" ) )
        PathResult = PathResult.Substring( 0, PathResult.IndexOf( '&' ) );

      return PathResult;
    }
	}
}
