/*
 * Runs the main window and the Downloader against a TestServer that plays the service, a content
 * site and its media. The service document lists two parsers with the same script, one in the
 * system category and one in the user category, which the content-site list shows in separate
 * groups. The media path refuses any request without the cookie that the watch page sets, so a
 * finished download shows the parser's cookies went along. Other paths serve a download held
 * part-way, a range-aware one, one that ignores ranges and one with no length.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static ZENVOFEN.Software.AudioVideoRipper.Tests.UserInterface;

namespace ZENVOFEN.Software.AudioVideoRipper.Tests
{
	/// <summary>
	/// The jobs of the main window, against a service, a content site and its media served here.
	/// </summary>
	public class RipperTests : IDisposable
	{
		/// <summary>
		/// The first group keeps the scheme and host with its port. Joined with the root-relative
		/// href, it gives a full link such as the server address plus media/clip.bin.
		/// </summary>
		private const string SCRIPT = "usecookie;geturl#page#source;matchgroup#base#source#0#b#^(?<b>http://[^/]+)" +
			";matchgroup#path#page#0#p#href=\"(?<p>[^\"]+)\";matchgroup#title#page#0#t#<title>(?<t>[^<]+)</title>" +
			";format#link#{0}{1}#base#path;concat#title#.bin;returnlink#link;returnfilename#title";

		private TestServer m_server = new TestServer();
		private string m_folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		/// <summary>
		/// 3000 bytes in a repeating pattern rather than zeros, so bytes written at the wrong
		/// offset fail the comparison.
		/// </summary>
		private byte[] m_media = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
		/// <summary>
		/// Holds the slow download after its first block until the stop test sets it. Dispose sets
		/// it too, so a handler still waiting can end.
		/// </summary>
		private ManualResetEvent m_release = new ManualResetEvent(false);

		public RipperTests()
		{
			Directory.CreateDirectory(m_folder);
			m_server["/"] = c => TestServer.Write(c, new XElement("service",
				Parser("Sample", "/watch", "system", SCRIPT), Parser("Shared", "/listen", "user", SCRIPT)).ToString());
			m_server["/watch"] = c =>
			{
				c.Response.SetCookie(new Cookie("visit", "1", "/"));
				TestServer.Write(c, "<html><title>Clip: One</title><a href=\"/media/clip.bin\">clip</a></html>");
			};
			m_server["/media/clip.bin"] = c =>
			{
				if (c.Request.Cookies["visit"] == null) c.Response.StatusCode = 403;
				else TestServer.Write(c, m_media);
			};
			m_server["/slow/watch"] = c => TestServer.Write(c, "<title>Slow</title><a href=\"/slow/clip.bin\">clip</a>");
			m_server["/slow/clip.bin"] = c =>
			{
				// Announces 100000 bytes but sends only 2048 at first, which is about 2%. It then
				// waits for the release, or 30 seconds, before sending the remaining 97952.
				c.Response.ContentLength64 = 100000;
				c.Response.OutputStream.Write(m_media, 0, 2048);
				c.Response.OutputStream.Flush();
				m_release.WaitOne(30000);
				c.Response.OutputStream.Write(new byte[97952], 0, 97952);
			};
			// Honours a Range from its start, as a resuming download asks it.
			m_server["/ranged.bin"] = c =>
			{
				string range = c.Request.Headers["Range"];
				// A header such as "bytes=1000-" loses its six-character prefix and its trailing
				// dash, leaving 1000.
				int from = range == null ? 0 : int.Parse(range.Substring(6).TrimEnd('-'));
				// A file that already holds all 3000 bytes asks from 3000 and gets 416, and the
				// download must still end as Downloaded.
				if (from >= m_media.Length)
				{
					c.Response.StatusCode = 416;
					return;
				}
				if (range != null) c.Response.StatusCode = 206;
				TestServer.Write(c, m_media.Skip(from).ToArray());
			};
			m_server["/plain.bin"] = c => TestServer.Write(c, m_media);
			// Chunked, so the answer gives no length.
			m_server["/unsized.bin"] = c =>
			{
				// With SendChunked set and ContentLength64 never set, the client cannot know the
				// total.
				c.Response.SendChunked = true;
				c.Response.OutputStream.Write(m_media, 0, m_media.Length);
			};
		}

		/// <summary>
		/// contentSite comes from the lowercased name: "Sample" gives "sample.example", as the
		/// sites list shows.
		/// </summary>
		private static XElement Parser(string name, string signature, string category, string script)
		{
			return new XElement("parser", new XAttribute("name", name), new XAttribute("signature", signature),
				new XAttribute("category", category), new XAttribute("contentSite", name.ToLower() + ".example"), new XAttribute("rawCommand", script));
		}

		public void Dispose()
		{
			// Releasing first lets a slow handler that is still waiting finish before the server
			// and the folder go away.
			m_release.Set();
			m_server.Dispose();
			Directory.Delete(m_folder, true);
		}

		/// <summary>
		/// The sites are filled in after Show returns, so this pumps messages until they appear. It
		/// then points downloads at the test's own temporary folder.
		/// </summary>
		private Ripper OpenRipper()
		{
			Ripper ripper = new Ripper(m_server.Address);
			ripper.Show();
			WaitFor(() => Find<ListBox>(ripper, "m_contentSitesListBox").Items.Count > 0, "Content Sites");
			Find<TextBox>(ripper, "m_downloadFolderTextBox").Text = m_folder;
			return ripper;
		}

		private ListViewItem AddJob(Ripper ripper, string path)
		{
			Find<TextBox>(ripper, "m_contentUrlTextBox").Text = m_server.Address + path;
			Find<Button>(ripper, "m_addButton").PerformClick();
			// Items[0] is the new job only because each test adds just one.
			ListViewItem item = Find<ListView>(ripper, "m_jobListView").Items[0];
			item.Selected = true;
			return item;
		}

		private static ToolStripItem Tool(Ripper ripper, string name)
		{
			return Find<ToolStrip>(ripper, "m_toolStrip").Items[name];
		}

		private static string Column(ListViewItem item, int column)
		{
			return item.SubItems[column].Text;
		}

		[Fact]
		public void StartReadsTheServiceDocumentIntoContentSites()
		{
			RunOnOwnThread(() =>
			{
				using (Ripper ripper = OpenRipper())
				{
					ListBox sites = Find<ListBox>(ripper, "m_contentSitesListBox");
					Func<string[]> shown = () => sites.Items.Cast<object>().Select(site => site.ToString()).ToArray();
					Assert.Equal(new[] { "[By System]", "     Sample (sample.example)",
						"Enable \"Show User Content Sites\" in the Options tab below to see more..." }, shown());

					Find<CheckBox>(ripper, "m_showUserContentSitesCheckBox").Checked = true;
					Assert.Equal(new[] { "[By System]", "     Sample (sample.example)", "[By Users]", "     Shared (shared.example)" }, shown());
					// No parser signature matches this path, so adding it must throw.
					Assert.Throws<Exception>(() => Tracker.AddNewJob(m_server.Address + "elsewhere", true, true));
				}
			});
		}

		[Fact]
		public void AddedJobIsParsedAndDownloadedWithTheParsersCookies()
		{
			RunOnOwnThread(() =>
			{
				using (Ripper ripper = OpenRipper())
				{
					ListViewItem item = AddJob(ripper, "watch");
					Assert.Equal("P", Column(item, Constants.ListColumns.PARSENEEDED));
					Assert.False(Tool(ripper, "m_parseToolStripButton").Enabled);
					// Waits for either ending, so that a failure shows its error status in the
					// next assertion instead of as a timeout.
					WaitFor(() => Column(item, Constants.ListColumns.JOBSTATUS) == "Downloaded" || Column(item, Constants.ListColumns.JOBSTATUS).StartsWith("[Error]"), "the job's end");
					Assert.Equal("Downloaded", Column(item, Constants.ListColumns.JOBSTATUS));

					// The title "Clip: One" gives "Clip- One.bin": the colon is replaced in the
					// file name, and ".bin" came from the script.
					string file = Path.Combine(m_folder, "Clip- One.bin");
					Assert.Equal("Clip- One.bin", Column(item, Constants.ListColumns.FILENAME));
					Assert.Equal(m_server.Address + "media/clip.bin", Column(item, Constants.ListColumns.DOWNLOADURL));
					Assert.Equal(file, Column(item, Constants.ListColumns.DOWNLOADPATH));
					// 3000 bytes is shown as "0 MB".
					Assert.Equal("0 MB", Column(item, Constants.ListColumns.FILESIZE));
					Assert.Equal(file, Find<TextBox>(ripper, "m_downloadPathTextBox").Text);
					Assert.True(Tool(ripper, "m_downloadToolStripButton").Enabled);
					Assert.False(Tool(ripper, "m_stopToolStripButton").Enabled);
					// The last block is written just after the status says so.
					WaitFor(() => new FileInfo(file).Length == m_media.Length, "the whole file");
					Assert.Equal(m_media, File.ReadAllBytes(file));
				}
			});
		}

		[Fact]
		public void StopEndsTheDownload()
		{
			RunOnOwnThread(() =>
			{
				using (Ripper ripper = OpenRipper())
				{
					ListViewItem item = AddJob(ripper, "slow/watch");
					WaitFor(() => Column(item, Constants.ListColumns.JOBSTATUS) == "[Downloading] 2%...", "the first blocks");
					Assert.True(Tool(ripper, "m_stopToolStripButton").Enabled);
					// Stop is pressed while the server still holds the rest back. Releasing it
					// afterwards lets the handler end, and the file must stay shorter than the
					// 100000 bytes announced.
					Tool(ripper, "m_stopToolStripButton").PerformClick();
					m_release.Set();
					WaitFor(() => Column(item, Constants.ListColumns.JOBSTATUS) == "Stopped", "Stopped");
					Assert.True(new FileInfo(Path.Combine(m_folder, "Slow.bin")).Length < 100000);
				}
			});
		}

		/// <summary>
		/// A ranged server resumes from 1000. The plain server ignores Range, so the download
		/// reports Connected and must rewrite the file instead of appending the first bytes again.
		/// A file already holding all 3000 bytes meets a 416 yet must still report Resuming, a
		/// total of 3000 and Downloaded.
		/// </summary>
		[Theory]
		[InlineData("ranged.bin", 1000, "Resuming")]
		[InlineData("plain.bin", 1000, "Connected")]
		[InlineData("ranged.bin", 3000, "Resuming")]
		public void DownloadResumesTheFile(string path, int bytesHeld, string state)
		{
			string file = Path.Combine(m_folder, path);
			File.WriteAllBytes(file, m_media.Take(bytesHeld).ToArray());
			string stoppedState = null;
			DownloadEventArgs stateArgs = null;
			using (Downloader downloader = new Downloader())
			{
				downloader.StateChanged += (sender, e) => stateArgs = e;
				downloader.DownloadStopped += (sender, e) => stoppedState = e.DownloadState;
				// The assertions follow directly, so Download is expected to run to its end on
				// this thread.
				downloader.Download(m_server.Address + path, file, new AutoResetEvent(false), null);
			}
			Assert.Equal(state, stateArgs.DownloadState);
			Assert.Equal(m_media.Length, stateArgs.TotalBytes);
			Assert.Equal("Downloaded", stoppedState);
			Assert.Equal(m_media, File.ReadAllBytes(file));
		}

		[Fact]
		public void DownloadOfUnknownLengthEndsDownloaded()
		{
			string file = Path.Combine(m_folder, "unsized.bin");
			string stoppedState = null;
			int percent = 0;
			using (Downloader downloader = new Downloader())
			{
				downloader.ProgressChanged += (sender, e) => percent = e.PercentDone;
				downloader.DownloadStopped += (sender, e) => stoppedState = e.DownloadState;
				downloader.Download(m_server.Address + "unsized.bin", file, new AutoResetEvent(false), null);
			}
			// Even with no known length, the last progress reported must be 100.
			Assert.Equal(100, percent);
			Assert.Equal("Downloaded", stoppedState);
			Assert.Equal(m_media, File.ReadAllBytes(file));
		}
	}
}
