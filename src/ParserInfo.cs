/*
 * Holds one parser entry: a name, a signature, a category, a content site and a raw command string
 * that is split into a command list. Both constructors assign RawCommand, which rebuilds the list,
 * so CommandList is never null after construction. Entries whose signature is "system" or "user"
 * count as not real and display as their bare name.
 */
using System;
using System.Collections.Generic;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	public class ParserInfo
	{
		private string m_name;
		private string m_signature;
		private string m_category;
		private string m_contentSite;
		private string m_rawCommand;
		private List<string> m_commandList;
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}
		public string Signature
		{
			get
			{
				return m_signature;
			}
			set
			{
				m_signature = value;
			}
		}
		public string Category
		{
			get
			{
				return m_category;
			}
			set
			{
				m_category = value;
			}
		}
		public string ContentSite
		{
			get
			{
				return m_contentSite;
			}
			set
			{
				m_contentSite = value;
			}
		}
		public string RawCommand
		{
			get
			{
				return m_rawCommand;
			}
			set
			{
				m_rawCommand = value;
				ParseRawCommand(m_rawCommand);
			}
		}
		public List<string> CommandList
		{
			get
			{
				return m_commandList;
			}
		}
		public bool IsRealParserInfo
		{
			get
			{
				return !(m_signature == "system" || m_signature == "user");
			}
		}
		public ParserInfo(string name, string signature)
		{
			m_name = name;
			m_signature = signature;
			RawCommand = string.Empty;
		}
		public ParserInfo(string name, string signature, string rawCommand)
		{
			m_name = name;
			m_signature = signature;
			RawCommand = rawCommand;
		}
		/// <summary>
		/// The same list object is cleared and refilled rather than replaced, so a reference taken
		/// earlier from CommandList sees the new contents. A null or empty raw command leaves the
		/// list empty.
		/// </summary>
		private void ParseRawCommand(string rawCommand)
		{
			if (m_commandList == null)
			{
				m_commandList = new List<string>();
			}
			else
			{
				m_commandList.Clear();
			}
			if (!Utilities.IsNullOrEmpty(rawCommand))
			{
				m_commandList.AddRange(rawCommand.Split(Constants.ParserSplitters.COMMAND));
			}
		}
		public override string ToString()
		{
			if (!IsRealParserInfo)
			{
				return m_name;
			}
			// The name Foo with content site Bar gives "     Foo (Bar)". A content site that was
			// never set prints as empty parentheses.
			return string.Format("     {0} ({1})", m_name, m_contentSite);
		}
	}
}
