// The vendor's service stand-in: a small working replacement for the service that the program reads its
// parser definitions from, since that service can't be reached here. It is not the vendor's code.
using System;
using System.IO;
using System.Net;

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
				default:
					context.Response.StatusCode = 404;
					break;
			}
		}

		private static void Write(HttpListenerContext context, string contentType, byte[] body)
		{
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
		}
	}
}
