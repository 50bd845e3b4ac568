/*
 * Shared constants: service endpoints, the command words and separator of parser scripts, license
 * and report kinds, job list column indexes and message icon names. Parser.Execute splits each
 * script command on PARAMETER and dispatches on ParserCommands. Tracker reads and writes job rows
 * through ListColumns.
 */
namespace ZENVOFEN.Software.AudioVideoRipper
{
	/// <summary>
	/// Constants.
	/// </summary>
	public class Constants
	{
		// consts list
		#region consts list

		public const int ThreadSleep = 500;

		#endregion

		// other classes
		#region some other classes

		public class ServerAddresses
		{
			public const string SERVICE_ADDRESS = "http://avd.vendor.example/";
			public const string GET_REPORT_VERIFICATION_IMAGE = "http://avd.vendor.example/verify.php?action=repi";
			public const string SUBMIT_REPORT_VERIFICATION_IMAGE = "http://avd.vendor.example/verify.php?action=reps";
			public const string SUBMIT_REPORT_CONTENT = "http://avd.vendor.example/report.php";
			public const string GET_REGISTRATION_VERIFICATION_IMAGE = "http://avd.vendor.example/verify.php?action=regi";
			public const string SUBMIT_REGISTRATION_VERIFICATION_IMAGE = "http://avd.vendor.example/verify.php?action=regs";
			public const string SUBMIT_REGISTRATION_CONTENT = "http://avd.vendor.example/register.php";
			public const string HOME_PAGE = "http://www.vendor.example";
			public const string REGISTRATION_PAGE = "http://www.vendor.example/registration.htm";
		}
 
		public class ServerCommands
		{
			public const string PARSER = "parser";
			public const string MESSAGE = "message";
			public const string STATUS = "status";
			public const string NAVIGATE = "navigate";
			public const string LICENSE = "license";
		}

		public class ParserCommands
		{
			/// <summary>
			/// Execute throws "Unknown parser command!" when the first piece of a command matches
			/// none of these words.
			/// </summary>
			public const string GETURL = "geturl";
			/// <summary>
			/// Parameters from index 3 on are literal name/value pairs, posted to the URL held in
			/// variable [2].
			/// </summary>
			public const string POSTURL = "posturl";
			/// <summary>
			/// Parameters: [1] target variable, [2] source variable, [3] match index, [4] group
			/// name, [5] pattern.
			/// </summary>
			public const string MATCHGROUP = "matchgroup";
			/// <summary>
			/// Stores the first match whose group [3] contains the value of variable [4], and
			/// throws if none does.
			/// </summary>
			public const string MATCHSEARCH = "matchsearch";
			public const string FORMAT = "format";
			public const string DECODEURL = "decodeurl";
			public const string DECODEHTML = "decodehtml";
			public const string RETURNLINK = "returnlink";
			public const string RETURNFILENAME = "returnfilename";
			public const string CONCAT = "concat";
			public const string PRECONCAT = "preconcat";
			/// <summary>
			/// Makes later geturl and posturl calls, and the download, share the parser's cookie
			/// container. clearcookie swaps in an empty container.
			/// </summary>
			public const string USECOOKIE = "usecookie";
			public const string CLEARCOOKIE = "clearcookie";
		}

		public class ParserSplitters
		{
			public const char COMMAND = ';';
			/// <summary>
			/// Commands are split plainly on this character, so no parameter, pattern included, can
			/// contain '#'.
			/// </summary>
			public const char PARAMETER = '#';
		}

		public class ParserCategories
		{
			public const string SYSTEM = "system";
			public const string USER = "user";
		}

		public class LicenseTypes
		{
			public const string TRIAL = "trial";
			public const string TRIAL_NEW = "trialnew";
			public const string TRIAL_EXPIRED = "trialexpired";
			public const string REGISTERED = "registered";
		}

		public class ReportTypes
		{
			public const int SUGGESTSITE = 1;
			public const int REPORTERROR = 2;
		}

		/// <summary>
		/// AddNewJob gives a row its URL plus eight subitems, so indexes 0 to 8 exist.
		/// </summary>
		public class ListColumns
		{
			public const int CONTENTURL = 0;
			public const int PARSENEEDED = 1;
			public const int DOWNLOADNEEDED = 2;
			public const int JOBSTATUS = 3;
			/// <summary>
			/// Holds whole megabytes from integer division, so 5,500,000 bytes shows as 5 MB.
			/// </summary>
			public const int FILESIZE = 4;
			public const int FILENAME = 5;
			public const int DOWNLOADURL = 6;
			public const int DOWNLOADPATH = 7;
			public const int JOBID = 8;
		}

		public class MessageIcons
		{
			public const string ERROR = "error";
			public const string WARNING = "warning";
			public const string INFORMATION = "information";
		}

		#endregion
	}
}
