// The vendor's service stand-in: a small working replacement for the service that the program reads its
// parser definitions from and sends its reports to, since that service can't be reached here. It is not the
// vendor's code.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace ZENVOFEN.Software.AudioVideoRipper.VendorService
{
	/// <summary>
	/// Listens on 127.0.0.1:8080 (or the prefix of the first argument) until it is stopped.
	/// </summary>
	class Program
	{
		/// <summary>
		/// The parser store, in the project folder, so an edit shows without a build.
		/// </summary>
		private static readonly string m_storePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../parsers.xml");

		/// <summary>
		/// The reports taken, one line each, beside the program.
		/// </summary>
		private static readonly string m_reportsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reports.txt");

		/// <summary>
		/// Each session's code of its last image, and the sessions whose code was accepted.
		/// </summary>
		private static Dictionary<string, string> m_codes = new Dictionary<string, string>();
		private static HashSet<string> m_verifiedSessions = new HashSet<string>();
		private static Random m_random = new Random();

		static void Main(string[] args)
		{
			string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("Vendor service stand-in on " + prefix);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Answer(context);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.Message);
					context.Response.StatusCode = 500;
				}
				context.Response.Close();
			}
		}

		private static void Answer(HttpListenerContext context)
		{
			switch (Path.GetFileName(context.Request.Url.AbsolutePath))
			{
				case "":
					// The service document: the parser store, read afresh each time.
					Write(context, "text/xml", File.ReadAllBytes(m_storePath));
					break;
				case "verify.php":
					if (context.Request.QueryString["action"] == "repi")
					{
						string code = string.Empty;
						for (int i = 0; i < 5; i++) code += "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[m_random.Next(32)];
						m_codes[Session(context)] = code;
						Write(context, "image/png", CodeImage(code));
					}
					else
					{
						// Each code is good for one try; a wrong one needs a new image.
						string session = Session(context);
						string code;
						bool accepted = m_codes.TryGetValue(session, out code) && code == ReadForm(context)["code"].ToUpper();
						m_codes.Remove(session);
						if (accepted) m_verifiedSessions.Add(session);
						Message(context, accepted, accepted ? "Code accepted." : "Wrong verification code! Please read the new image.");
					}
					break;
				case "report.php":
					if (!m_verifiedSessions.Remove(Session(context)))
					{
						Message(context, false, "Please send the code of the verification image first!");
						break;
					}
					NameValueCollection report = ReadForm(context);
					File.AppendAllText(m_reportsPath, string.Format("{0:u}\t{1}\t{2}\t{3}{4}", DateTime.Now,
						report["type"] == "1" ? "suggest site" : "report error", report["url"], report["comment"].Replace(Environment.NewLine, " "), Environment.NewLine));
					Message(context, true, "Thank you! Your report has been received.");
					break;
				default:
					context.Response.StatusCode = 404;
					break;
			}
		}

		/// <summary>
		/// The session of the request's cookie, or a new one set on the answer.
		/// </summary>
		private static string Session(HttpListenerContext context)
		{
			Cookie cookie = context.Request.Cookies["session"];
			if (cookie != null) return cookie.Value;
			string session = Guid.NewGuid().ToString("N");
			context.Response.SetCookie(new Cookie("session", session, "/"));
			return session;
		}

		private static NameValueCollection ReadForm(HttpListenerContext context)
		{
			using (StreamReader reader = new StreamReader(context.Request.InputStream)) return HttpUtility.ParseQueryString(reader.ReadToEnd());
		}

		private static byte[] CodeImage(string code)
		{
			using (Bitmap bitmap = new Bitmap(120, 40))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			using (Font font = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold))
			using (MemoryStream png = new MemoryStream())
			{
				graphics.Clear(Color.White);
				graphics.DrawString(code, font, Brushes.DarkBlue, 8, 6);
				bitmap.Save(png, ImageFormat.Png);
				return png.ToArray();
			}
		}

		/// <summary>
		/// Answers a message element, whose icon tells whether the service took what it was sent.
		/// </summary>
		private static void Message(HttpListenerContext context, bool accepted, string text)
		{
			Write(context, "text/xml", Encoding.UTF8.GetBytes(string.Format("<message icon=\"{0}\">{1}</message>", accepted ? "information" : "error", text)));
		}

		private static void Write(HttpListenerContext context, string contentType, byte[] body)
		{
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
		}
	}
}
