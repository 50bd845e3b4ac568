using System;
using System.IO;
using System.Net;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	/// <summary>
	/// The HTTP answer a Downloader reads, asked for from the end of the file's existing bytes so a
	/// download resumes where it stopped.
	/// </summary>
	public class DownloadData
	{
		// members
		#region members

		private HttpWebResponse m_response;
		private Stream m_downloadStream;
		private long m_startPoint;
		private long m_fileSize;
		private bool m_isProgressKnown;
		private string m_downloadState = "Connected";

		#endregion

		// properties
		#region properties

		/// <summary>
		/// The count of bytes the file already holds and the answer does not repeat.
		/// </summary>
		public long StartPoint
		{
			get { return m_startPoint; }
		}

		/// <summary>
		/// The body of the answer, the bytes that follow StartPoint.
		/// </summary>
		public Stream DownloadStream
		{
			get { return m_downloadStream; }
		}

		/// <summary>
		/// True when the answer gave its length, so FileSize is the whole file's size.
		/// </summary>
		public bool IsProgressKnown
		{
			get { return m_isProgressKnown; }
		}

		public long FileSize
		{
			get { return m_fileSize; }
		}

		/// <summary>
		/// "Resuming" when the answer continues the file's bytes, else "Connected".
		/// </summary>
		public string DownloadState
		{
			get { return m_downloadState; }
		}

		#endregion

		// methods
		#region methods

		/// <summary>
		/// Asks for the url, from the end of the file when it already holds bytes.
		/// </summary>
		/// <param name="url">The media link.</param>
		/// <param name="file">The file the Downloader appends to.</param>
		/// <param name="cookieContainer">The parser's cookies, or null.</param>
		public static DownloadData Create(string url, string file, CookieContainer cookieContainer)
		{
			DownloadData data = new DownloadData();
			long existingBytes = File.Exists(file) ? new FileInfo(file).Length : 0;

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			if (cookieContainer != null)
			{
				request.CookieContainer = cookieContainer;
			}
			if (existingBytes > 0)
			{
				request.AddRange(existingBytes);
			}

			try
			{
				data.m_response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e)
			{
				// A range that starts at the file's length is refused only when the file is whole.
				HttpWebResponse response = e.Response as HttpWebResponse;
				if (existingBytes == 0 || response == null || response.StatusCode != HttpStatusCode.RequestedRangeNotSatisfiable)
				{
					throw;
				}
				data.m_response = response;
				data.m_downloadStream = Stream.Null;
				data.m_startPoint = data.m_fileSize = existingBytes;
				data.m_isProgressKnown = true;
				data.m_downloadState = "Resuming";
				return data;
			}

			if (data.m_response.StatusCode == HttpStatusCode.PartialContent)
			{
				data.m_startPoint = existingBytes;
				data.m_downloadState = "Resuming";
			}
			else if (existingBytes > 0)
			{
				// The range was ignored and the whole file comes again, so the old bytes go.
				File.Open(file, FileMode.Truncate).Close();
			}
			data.m_isProgressKnown = data.m_response.ContentLength >= 0;
			data.m_fileSize = data.m_startPoint + data.m_response.ContentLength;
			data.m_downloadStream = data.m_response.GetResponseStream();
			return data;
		}

		/// <summary>
		/// Closes the answer's stream and the answer.
		/// </summary>
		public void Close()
		{
			if (m_downloadStream != null) m_downloadStream.Close();
			if (m_response != null) m_response.Close();
		}

		#endregion
	}
}
