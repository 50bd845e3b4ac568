using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Text.RegularExpressions;
using System.Net;
using System.Collections.Specialized;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	/// <summary>
	/// A Parser instance can extract the flash (media) content from a flash presentation site.
	/// </summary>
	public class Parser
	{
		// members
		#region members

		Dictionary<string, string> m_processVariables;

		private ParserInfo m_parserInfo;
		private string m_parserStatus;
		private string m_sourceLink;
		private string m_resultLink;
		private string m_resultFileName;
		private bool m_useCookieContainer;

		/// <summary>
		/// The usecookie command shares this container with the Downloader. The clearcookie command
		/// replaces it, dropping every earlier cookie.
		/// </summary>
		private CookieContainer m_parserCookieContainer = new CookieContainer();

		// events
		/// <summary>
		/// Event notifying by Parsers status changes.
		/// </summary>
		public event EventHandler<EventArgs<string>> StatusChanged;
		/// <summary>
		/// Event notifying by Parsers errors.
		/// </summary>
		public event EventHandler<EventArgs<Exception>> ErrorHappened;
		/// <summary>
		/// Event notifying by parsing process completion.
		/// </summary>
		public event EventHandler<EventArgs<Parser>> ExecutionCompleted;

		#endregion
		// properties
		#region properties

		/// <summary>
		/// ParserInfo instance that contains information about the parser.
		/// </summary>
		public ParserInfo ParserInfo
		{
			get { return m_parserInfo; }
		}

		/// <summary>
		/// Gets the parsers current status.
		/// </summary>
		public string ParserStatus
		{
			get { return m_parserStatus; }
		}

		/// <summary>
		/// Gets source link.
		/// </summary>
		public string SourceLink
		{
			get { return m_sourceLink; }
			set
			{
				ResetParser();
				m_sourceLink = value;
				// Because the parser is reset first, "source" is always the only variable when a
				// script starts, and scripts read the page address under that name.
				m_processVariables.Add("source", m_sourceLink);
			}
		}

		/// <summary>
		/// Gets generated result link.
		/// </summary>
		public string ResultLink
		{
			get { return m_resultLink; }
		}

		/// <summary>
		/// Gets generated filename.
		/// </summary>
		public string ResultFileName
		{
			// The raw name is kept, and formatting is applied on every read.
			get { return Utilities.FormatFileName(m_resultFileName); }
		}

		/// <summary>
		/// Gets useCookieContainer flag for the Downloader.
		/// </summary>
		public bool UseCookieContainer
		{
			get { return m_useCookieContainer; }
		}

		/// <summary>
		/// CookieContainer instance that contains delicious cookies for the Downloader.
		/// </summary>
		public CookieContainer ParserCookieContainer
		{
			get { return m_parserCookieContainer; }
		}

		#endregion

		// change status
		#region change status

		/// <summary>
		/// Sets status and raises an event.
		/// </summary>
		/// <param name="parserStatus"></param>
		private void ChangeParserStatus(string parserStatus)
		{
			m_parserStatus = parserStatus;
			if (StatusChanged != null)
			{
				// The sender is always null, so handlers must not rely on it.
				StatusChanged(null, new EventArgs<string>(parserStatus));
			}
		}

		#endregion

		// raise events
		#region raise events

		private void RaiseErrorHappened(Exception errorException)
		{
			m_parserStatus = "Error";
			if (ErrorHappened != null)
			{
				ErrorHappened(null, new EventArgs<Exception>(errorException));
			}
		}

		private void RaiseExecutionCompleted(Parser parser)
		{
			// The status is set before the event fires, so handlers already see "Parsed".
			m_parserStatus = "Parsed";
			if (ExecutionCompleted != null)
			{
				ExecutionCompleted(null, new EventArgs<Parser>(parser));
			}
		}

		#endregion

		// contructor
		#region constructor

		/// <summary>
		/// Parser instance constructor.
		/// </summary>
		/// <param name="parserInfo">ParserInfo instance that contains information about the parser.</param>
		public Parser(ParserInfo parserInfo)
		{
			m_parserInfo = parserInfo;
			m_processVariables = new Dictionary<string, string>();
		}

		#endregion
		// methods
		// private methods
		#region private methods

		/// <summary>
		/// Resets the parser.
		/// </summary>
		private void ResetParser()
		{
			m_processVariables.Clear();
			m_parserStatus = String.Empty;
			m_sourceLink = String.Empty;
			m_resultLink = String.Empty;
			m_resultFileName = String.Empty;
		}

		/// <summary>
		/// Executes the "matchgroup" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecuteMatchGroupCommand(string[] parameters)
		{
			// return the value from regex matching
			Regex reg = new Regex(parameters[5], RegexOptions.IgnoreCase);
			// Parameter layout: [1] target variable, [2] input variable, [3] match index, [4]
			// group name, [5] pattern. A missing variable or an out-of-range index throws, and
			// Execute reports it as a parse failure.
			MatchCollection mt = reg.Matches(m_processVariables[parameters[2]]);
			Match m = mt[int.Parse(parameters[3])];
			Group g = m.Groups[parameters[4]];
			if (g.Success)
			{
				m_processVariables[parameters[1]] = g.Value;
			}
			else
			{
                throw new Exception("Regular expression matching failed!");
			}
		}

		/// <summary>
		/// Executes the "matchsearch" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecuteMatchSearchCommand(string[] parameters)
		{
			// return the value from regex matching
			Regex reg = new Regex(parameters[5], RegexOptions.IgnoreCase);
			// Parameter layout: [3] is the group name and [4] is the variable holding the search
			// text. The first non-empty group value whose lowercase form contains that text wins.
			// A failed group aborts the search at once.
			MatchCollection mt = reg.Matches(m_processVariables[parameters[2]]);
			foreach (Match m in mt)
			{
				Group g = m.Groups[parameters[3]];
				if (g.Success)
				{
					if (!Utilities.IsNullOrEmpty(g.Value))
					{
						if (g.Value.ToLower().IndexOf(m_processVariables[parameters[4]]) >= 0)
						{
							m_processVariables[parameters[1]] = g.Value;
							return;
						}
					}
				}
				else
				{
                    throw new Exception("Regular expression matching failed!");
				}
			}
            throw new Exception("Matching search not found!");
		}

		/// <summary>
		/// Executes the "format" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecuteFormatCommand(string[] parameters)
		{
			// formatting string
			List<string> formatParameters = new List<string>();
			// [2] is the format string and [3] onward name the variables for its placeholders. For
			// example, "{0}/{1}#a#b" joins variables a and b with a slash.
			for (int i = 3; i < parameters.Length; i++)
			{
				formatParameters.Add(m_processVariables[parameters[i]]);
			}
			m_processVariables[parameters[1]] = string.Format(parameters[2], formatParameters.ToArray());
		}

		/// <summary>
		/// Executes the "geturl" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecuteGetUrlCommand(string[] parameters)
		{
			// get content from link        
			CookieEnabledWebClient webClient = new CookieEnabledWebClient(m_useCookieContainer ? this.ParserCookieContainer : null);
			UTF8Encoding utfEncoding = new UTF8Encoding();
			// [2] names the variable holding the URL. The response body is always decoded as
			// UTF-8.
			m_processVariables[parameters[1]] = utfEncoding.GetString(webClient.DownloadData(m_processVariables[parameters[2]]));
		}

		/// <summary>
		/// Executes the "posturl" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecutePostUrlCommand(string[] parameters)
		{
			// create query string collection
			NameValueCollection queries = new NameValueCollection();
			int i;
			// Fields from index 3 onward are literal name and value pairs, not variable names.
			for (i = 3; i < parameters.Length; i += 2)
			{
				queries.Add(parameters[i], parameters[i + 1]);
			}

			// get content from link
			CookieEnabledWebClient webClient = new CookieEnabledWebClient(m_useCookieContainer ? this.ParserCookieContainer : null);
			UTF8Encoding utfEncoding = new UTF8Encoding();
			m_processVariables[parameters[1]] = utfEncoding.GetString(webClient.UploadValues(m_processVariables[parameters[2]], queries));
		}

		/// <summary>
		/// Executes the "decodeurl" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecuteDecodeUrlCommand(string[] parameters)
		{
			m_processVariables[parameters[1]] = HttpUtility.UrlDecode(m_processVariables[parameters[2]]);
		}

		/// <summary>
		/// Executes the "decodehtml" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecuteDecodeHtmlCommand(string[] parameters)
		{
			m_processVariables[parameters[1]] = HttpUtility.HtmlDecode(m_processVariables[parameters[2]]);
		}

		/// <summary>
		/// Executes the "concat" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecuteConcatCommand(string[] parameters)
		{
			// concat strings after
			m_processVariables[parameters[1]] = m_processVariables[parameters[1]] + parameters[2];
		}

		/// <summary>
		/// Executes the "preconcat" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecutePreConcatCommand(string[] parameters)
		{
			// concat strings before
			m_processVariables[parameters[1]] = parameters[2] + m_processVariables[parameters[1]];
		}

		/// <summary>
		/// Executes the "returnlink" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecuteReturnLinkCommand(string[] parameters)
		{
			// assign result link
			m_resultLink = m_processVariables[parameters[1]];
		}

		/// <summary>
		/// Executes the "returnfilename" parser command.
		/// </summary>
		/// <param name="parameters">Command parameters.</param>
		private void ExecuteReturnFileNameCommand(string[] parameters)
		{
			// assign result file name
			m_resultFileName = m_processVariables[parameters[1]];
		}

		#endregion
		// public methods
		/// <summary>
		/// Executes the parsing of the site.
		/// </summary>
		public void Execute()
		{
			try
			{
				ChangeParserStatus("[Parsing] Starting up...");

				// Commands run in order, and variables persist between them, so later commands can
				// read earlier results.
				foreach (string command in m_parserInfo.CommandList)
				{
					// split command
					string[] s = command.Split(Constants.ParserSplitters.PARAMETER);

					switch (s[0])
					{
						case Constants.ParserCommands.GETURL:
							ChangeParserStatus("[Parsing] Getting content...");
							ExecuteGetUrlCommand(s);
							break;
						case Constants.ParserCommands.POSTURL:
							ChangeParserStatus("[Parsing] Getting content...");
							ExecutePostUrlCommand(s);
							break;
						case Constants.ParserCommands.MATCHGROUP:
							ChangeParserStatus("[Parsing] Matching groups...");
							ExecuteMatchGroupCommand(s);
							break;
						case Constants.ParserCommands.MATCHSEARCH:
							ChangeParserStatus("[Parsing] Matching groups...");
							ExecuteMatchSearchCommand(s);
							break;
						case Constants.ParserCommands.FORMAT:
							ChangeParserStatus("[Parsing] Formatting...");
							ExecuteFormatCommand(s);
							break;
						case Constants.ParserCommands.DECODEURL:
							ChangeParserStatus("[Parsing] Decoding...");
							ExecuteDecodeUrlCommand(s);
							break;
						case Constants.ParserCommands.DECODEHTML:
							ChangeParserStatus("[Parsing] Decoding...");
							ExecuteDecodeHtmlCommand(s);
							break;
						case Constants.ParserCommands.RETURNLINK:
							ChangeParserStatus("[Parsing] Setting properties...");
							ExecuteReturnLinkCommand(s);
							break;
						case Constants.ParserCommands.RETURNFILENAME:
							ChangeParserStatus("[Parsing] Setting properties...");
							ExecuteReturnFileNameCommand(s);
							break;
						case Constants.ParserCommands.CONCAT:
							ChangeParserStatus("[Parsing] Processing strings...");
							ExecuteConcatCommand(s);
							break;
						case Constants.ParserCommands.PRECONCAT:
							ChangeParserStatus("[Parsing] Processing strings...");
							ExecutePreConcatCommand(s);
							break;
						case Constants.ParserCommands.USECOOKIE:
							// This affects only later geturl and posturl commands and the
							// Downloader.
							m_useCookieContainer = true;
							break;
						case Constants.ParserCommands.CLEARCOOKIE:
							m_parserCookieContainer = new CookieContainer();
							break;
						default:
							// Any unrecognized command ends the script, and no result is reported
							// as completed.
							throw new Exception("Unknown parser command!");
					}
				}

				// This point is reached only when every command has succeeded.
				RaiseExecutionCompleted(this);
			}
			catch (Exception e)
			{
				// The original exception is kept as the inner exception, and its message is shown
				// in the job status.
				RaiseErrorHappened(new Exception("Parsing failed! (" + e.Message + ")", e));
			}
		}
	}
}
