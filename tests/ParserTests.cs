/*
 * Runs Parser scripts against a local TestServer and checks what the parser hands back through its
 * events and properties. xUnit builds a new instance for each test and disposes it afterwards, so
 * every test gets its own server. The Execute helper wires the completion and error events to
 * callbacks before it starts the script.
 */
using System;
using System.Net;
using System.Web;
using Xunit;

namespace ZENVOFEN.Software.AudioVideoRipper.Tests
{
	/// <summary>
	/// The script commands of Parser.Execute that the job tests do not run.
	/// </summary>
	public class ParserTests : IDisposable
	{
		private TestServer m_server = new TestServer();

		public void Dispose()
		{
			m_server.Dispose();
		}

		/// <summary>
		/// The tests assert as soon as this returns, so they expect one of the callbacks to have
		/// run by then.
		/// </summary>
		private static Parser Execute(string script, string source, Action<Parser> completed, Action<Exception> failed)
		{
			Parser parser = new Parser(new ParserInfo("Rules", "rules", script));
			parser.SourceLink = source;
			parser.ExecutionCompleted += (sender, e) => completed(e.Value);
			parser.ErrorHappened += (sender, e) => failed(e.Value);
			parser.Execute();
			return parser;
		}

		[Fact]
		public void ScriptPostsSearchesDecodesAndClearsCookies()
		{
			// Two links are served, and only the second holds the posted query. Its %20 must be
			// decoded, and the site put in front, to give "/clip one.bin". The cookie set here is
			// one that clearcookie must remove, leaving the container empty.
			m_server["/search"] = c =>
			{
				string query = HttpUtility.ParseQueryString(TestServer.ReadBody(c))["q"];
				c.Response.SetCookie(new Cookie("session", "1"));
				TestServer.Write(c, "<a href=\"/other.bin\">a</a><a href=\"/" + query + "%20one.bin\">b</a><b>Tom &amp; Jerry</b>");
			};
			string site = m_server.Address.TrimEnd('/');
			string script = "usecookie;posturl#answer#source#q#clip;format#needle#clip" +
				";matchsearch#found#answer#h#needle#href=\"(?<h>[^\"]+)\";decodeurl#found#found;preconcat#found#" + site +
				";matchgroup#name#answer#0#n#<b>(?<n>[^<]+)</b>;decodehtml#name#name;clearcookie;returnlink#found;returnfilename#name";

			Parser result = null;
			Parser parser = Execute(script, m_server.Address + "search", p => result = p, e => { throw e; });

			Assert.Same(parser, result);
			Assert.Equal("Parsed", parser.ParserStatus);
			Assert.Equal(site + "/clip one.bin", parser.ResultLink);
			Assert.Equal("Tom & Jerry", parser.ResultFileName);
			Assert.Equal(0, parser.ParserCookieContainer.Count);
		}

		[Fact]
		public void UnknownCommandFailsTheScript()
		{
			Exception error = null;
			// The first command is valid but the second is unknown, so the script must fail and
			// completion must never be called.
			Parser parser = Execute("format#a#x;fetch#a", "http://127.0.0.1/", p => Assert.Fail("completed"), e => error = e);

			Assert.Equal("Parsing failed! (Unknown parser command!)", error.Message);
			Assert.Equal("Error", parser.ParserStatus);
		}
	}
}
