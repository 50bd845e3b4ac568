/*
 * Holds parser definitions read from XML nodes, keyed by name, and builds Parser objects from
 * them. One shared instance is created on first access to Provider. Callers fill it with
 * AddXmlParserInfo, using Clear to empty it before a reload. They can then build a list for
 * display, look up a parser by name, or detect one from a content URL by matching each
 * definition's signature text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	public class ParserProvider
	{
		#region Singleton
		private static ParserProvider m_parserProvider = null;
		public static ParserProvider Provider
		{
			get
			{
				if (m_parserProvider == null)
				{
					m_parserProvider = new ParserProvider();
				}
				return m_parserProvider;
			}
		}
		#endregion

		private Dictionary<string, ParserInfo> parserInfoDictionary = new Dictionary<string, ParserInfo>();

		protected ParserProvider() { }

		public List<ParserInfo> ParserInfoList(bool showUserContentSites)
		{
			List<ParserInfo> list = new List<ParserInfo>();
			// SortedList orders entries by name; the bracketed entries added below act as group
			// headings, not real parsers.
			SortedList<string, ParserInfo> sortedParsers = new SortedList<string, ParserInfo>(parserInfoDictionary);

			list.Add(new ParserInfo("[By System]", "system"));
			foreach (ParserInfo parserInfo in sortedParsers.Values)
			{
				if (parserInfo.Category == Constants.ParserCategories.SYSTEM)
				{
					list.Add(parserInfo);
				}
			}

			if (showUserContentSites)
			{
				list.Add(new ParserInfo("[By Users]", "user"));
				foreach (ParserInfo parserInfo in sortedParsers.Values)
				{
					if (parserInfo.Category == Constants.ParserCategories.USER)
					{
						list.Add(parserInfo);
					}
				}
			}
			else
			{
				list.Add(new ParserInfo(@"Enable ""Show User Content Sites"" in the Options tab below to see more...", "user"));
			}
			return list;
		}

		public Parser GetParser(string parserName)
		{
			if (parserInfoDictionary.ContainsKey(parserName))
			{
				// Each call returns a new Parser; an unknown name yields null.
				return new Parser(parserInfoDictionary[parserName]);
			}
			else
			{
				return null;
			}
		}

		public Parser GetParser(string parserName, string contentUrl)
		{
			Parser parser = GetParser(parserName);
			parser.SourceLink = contentUrl;
			return parser;
		}

		public Parser DetectParser(string contentUrl)
		{
			// For YouTube URLs the user is asked first. Yes picks the definition whose signature
			// is "youtubehq.com"; No, or no such definition, falls through to the general match.
			if (contentUrl.ToLower().IndexOf("youtube.com") >= 0)
			{
				if (MessageBox.Show("Do you want to try to download the HQ (High Quality) version of video?\nIf you click Yes and error happens (that means there is no HQ version of this video),\nplease download the normal version by trying again and click No instead!",
					"Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					foreach (ParserInfo parserInfo in parserInfoDictionary.Values)
					{
						if (parserInfo.Signature.ToLower() == "youtubehq.com")
						{
							return GetParser(parserInfo.Name, contentUrl);
						}
					}
				}
			}
			foreach (ParserInfo parserInfo in parserInfoDictionary.Values)
			{
				// Case-insensitive substring match; the first matching definition in dictionary
				// enumeration order wins, and null means none matched.
				if (contentUrl.ToLower().IndexOf(parserInfo.Signature.ToLower()) >= 0)
				{
					return GetParser(parserInfo.Name, contentUrl);
				}
			}
			return null;
		}

		public void Clear()
		{
			parserInfoDictionary.Clear();
		}

		public void AddXmlParserInfo(XmlNode xmlNode)
		{
			ParserInfo parserInfo = new ParserInfo(xmlNode.Attributes["name"].Value, xmlNode.Attributes["signature"].Value);
			parserInfo.Category = xmlNode.Attributes["category"].Value;
			parserInfo.ContentSite = xmlNode.Attributes["contentSite"].Value;
			parserInfo.RawCommand = xmlNode.Attributes["rawCommand"].Value;
			// Dictionary.Add throws on a name already present, so a reload needs Clear first; a
			// missing attribute makes its lookup return null and fails on .Value.
			parserInfoDictionary.Add(parserInfo.Name, parserInfo);
		}
	}
}
