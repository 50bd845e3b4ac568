/*
 * Holds the shared test helpers: a TestServer that answers each registered path on a loopback port
 * of its own, and UserInterface helpers that run forms on an STA thread, wait while pumping
 * messages and find controls by name. Parallel test runs are turned off for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms pump their own thread's messages, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZENVOFEN.Software.AudioVideoRipper.Tests
{
	/// <summary>
	/// A HttpListener on a free port of 127.0.0.1 that answers each path with its handler.
	/// </summary>
	public class TestServer : IDisposable
	{
		private HttpListener m_listener = new HttpListener();
		private Dictionary<string, Action<HttpListenerContext>> m_handlers = new Dictionary<string, Action<HttpListenerContext>>();

		public string Address { get; private set; }

		public TestServer()
		{
			// Port 0 lets the system pick a free port, which is read back, released and then given
			// to the HttpListener.
			TcpListener portFinder = new TcpListener(IPAddress.Loopback, 0);
			portFinder.Start();
			Address = "http://127.0.0.1:" + ((IPEndPoint)portFinder.LocalEndpoint).Port + "/";
			portFinder.Stop();
			m_listener.Prefixes.Add(Address);
			m_listener.Start();
			// A background thread, so it cannot keep the test process alive.
			new Thread(Listen) { IsBackground = true }.Start();
		}

		public Action<HttpListenerContext> this[string path]
		{
			// Paths are matched exactly against Url.AbsolutePath, such as "/watch", and setting a
			// path again replaces its handler.
			set { m_handlers[path] = value; }
		}

		private void Listen()
		{
			while (m_listener.IsListening)
			{
				HttpListenerContext context;
				// GetContext throws once Dispose has closed the listener, which ends this loop.
				try { context = m_listener.GetContext(); }
				catch (Exception) { return; }
				// Each request runs on a pool thread, so a handler that is held, like the slow
				// download, does not block other requests.
				ThreadPool.QueueUserWorkItem(delegate
				{
					// A handler that throws gets its response aborted, so the client sees a broken
					// connection rather than a status code.
					try
					{
						Action<HttpListenerContext> handler;
						if (m_handlers.TryGetValue(context.Request.Url.AbsolutePath, out handler)) handler(context);
						else context.Response.StatusCode = 404;
						context.Response.Close();
					}
					catch (Exception) { context.Response.Abort(); }
				});
			}
		}

		public static void Write(HttpListenerContext context, string text)
		{
			Write(context, Encoding.UTF8.GetBytes(text));
		}

		public static void Write(HttpListenerContext context, byte[] bytes)
		{
			// The length is set before writing. The chunked handler therefore writes to the stream
			// itself instead of calling this.
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		public static string ReadBody(HttpListenerContext context)
		{
			using (StreamReader reader = new StreamReader(context.Request.InputStream)) return reader.ReadToEnd();
		}

		public void Dispose()
		{
			m_listener.Close();
		}
	}

	/// <summary>
	/// Runs forms on a thread of their own and pumps its messages while a test waits.
	/// </summary>
	public static class UserInterface
	{
		/// <summary>
		/// WinForms needs an STA thread. An exception on that thread is kept and thrown again on
		/// the caller, wrapped with the same message.
		/// </summary>
		public static void RunOnOwnThread(Action action)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try { action(); }
				catch (Exception e) { failure = e; }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null) throw new Exception(failure.Message, failure);
		}

		public static void WaitFor(Func<bool> condition, string what)
		{
			// Gives up after 30 seconds. DoEvents lets the calling thread's forms handle their
			// queued messages between checks.
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!condition())
			{
				if (DateTime.Now > end) throw new TimeoutException("Waited in vain for " + what);
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches nested controls too. Indexing throws if no control has the name, and the
			// cast throws if it has another type.
			return (T)parent.Controls.Find(name, true)[0];
		}
	}
}
