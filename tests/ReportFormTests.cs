/*
 * Drives the report dialog against handlers that give each new verification image a session cookie
 * of its own. It checks that a wrong code brings a fresh image and that the report goes out only
 * in the session whose code was accepted. The form runs on its own STA thread, and the captured
 * report is checked after that thread has ended.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Web;
using Xunit;
using static ZENVOFEN.Software.AudioVideoRipper.Tests.UserInterface;

namespace ZENVOFEN.Software.AudioVideoRipper.Tests
{
	/// <summary>
	/// The report dialog against a service that gives each image a session of its own.
	/// </summary>
	public class ReportFormTests : IDisposable
	{
		private TestServer m_server = new TestServer();

		public void Dispose()
		{
			m_server.Dispose();
		}

		/// <summary>
		/// The icon tells the dialog whether the service took what it was sent, and the text comes
		/// back as the form's Answer.
		/// </summary>
		private static void Answer(System.Net.HttpListenerContext context, bool accepted)
		{
			TestServer.Write(context, "<message icon=\"" + (accepted ? "information" : "error") + "\">" + (accepted ? "Taken" : "Refused") + "</message>");
		}

		[Fact]
		public void ReportIsSentOnlyOnceTheImagesCodeIsAccepted()
		{
			int images = 0;
			NameValueCollection report = null;
			string reportSession = null;
			m_server["/verify.php"] = c =>
			{
				if (c.Request.QueryString["action"] == "repi")
				{
					// Each image raises the counter and names the session after it: the first
					// image is session "1", and the one fetched after a wrong code is "2".
					c.Response.SetCookie(new System.Net.Cookie("session", (++images).ToString(), "/"));
					using (Bitmap bitmap = new Bitmap(20, 10))
					using (MemoryStream png = new MemoryStream())
					{
						bitmap.Save(png, ImageFormat.Png);
						TestServer.Write(c, png.ToArray());
					}
				}
				else
				{
					// Only "right" sent from the newest image's session is accepted, so a code
					// posted with an older cookie is refused.
					Answer(c, HttpUtility.ParseQueryString(TestServer.ReadBody(c))["code"] == "right" && c.Request.Cookies["session"].Value == images.ToString());
				}
			};
			m_server["/report.php"] = c =>
			{
				report = HttpUtility.ParseQueryString(TestServer.ReadBody(c));
				reportSession = c.Request.Cookies["session"].Value;
				Answer(c, true);
			};

			RunOnOwnThread(() =>
			{
				using (ReportForm form = new ReportForm(m_server.Address, Constants.ReportTypes.SUGGESTSITE, "http://site.example/page", "Please add it"))
				{
					form.Show();
					Assert.NotNull(Find<PictureBox>(form, "m_verificationPictureBox").Image);

					Find<TextBox>(form, "m_codeTextBox").Text = "wrong";
					Find<Button>(form, "m_sendButton").PerformClick();
					Assert.Equal("Refused", form.Answer);
					// Two images by now: one when the form was shown and one more after the
					// refusal. The report handler must not have run yet.
					Assert.Equal(2, images);
					Assert.Null(report);
					Assert.Equal(DialogResult.None, form.DialogResult);

					Find<TextBox>(form, "m_codeTextBox").Text = "right";
					Find<Button>(form, "m_sendButton").PerformClick();
					Assert.Equal(DialogResult.OK, form.DialogResult);
					Assert.Equal("Taken", form.Answer);
				}
			});
			// The report must carry the cookie of the second image, the one whose code was
			// accepted.
			Assert.Equal("2", reportSession);
			Assert.Equal(Constants.ReportTypes.SUGGESTSITE.ToString(), report["type"]);
			Assert.Equal("http://site.example/page", report["url"]);
			Assert.Equal("Please add it", report["comment"]);
		}
	}
}
