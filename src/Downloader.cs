/*
 * Streams a URL into a local file in 1 KB chunks and reports through events. Download gets a
 * DownloadData for the URL, reads its stream in a loop and appends each chunk to the file. Before
 * and after every write it polls a caller-supplied WaitHandle so the download can be cancelled.
 * RaiseProgressChanged turns byte counts into whole percents and emits the "Downloaded" stop once
 * current equals target. DownloadEventArgs carries percent, state text and byte counts to
 * handlers.
 */
using System;
using System.Net;
using System.Threading;
using System.IO;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	public class Downloader : IDisposable
	{
		// Download chunk size (1k)
		private const int downloadBlockSize = 1024;

		public delegate void DownloadProgressHandler(object sender, DownloadEventArgs e);
		public event DownloadProgressHandler ProgressChanged;
		public event DownloadProgressHandler StateChanged;
		public event DownloadProgressHandler DownloadStopped;
		
		private int downloadPercent = 0;

		private WaitHandle cancelEvent;

		public void Download(string url, string file, WaitHandle cancelEventNew, CookieContainer cookieContainer)
		{
			DownloadData data = null;
			bool wasCancelled = false;

			downloadPercent = 0;
			try
			{
				cancelEvent = cancelEventNew;  // Save it so we can ask if cancelled.
				if (HasUserCancelled())
				{
					RaiseDownloadStopped("Stopped");
					return;
				}
				data = DownloadData.Create(url, file, cookieContainer);
				RaiseStateChanged(data);
				// This is the main code
				byte[] buffer = new byte[downloadBlockSize];
				int numRead = 0;
				// Counting starts at data.StartPoint rather than zero, so the percent includes
				// bytes already covered by that offset.
				long currentBytes = data.StartPoint;
				while ((numRead = data.DownloadStream.Read(buffer, 0, downloadBlockSize)) > 0)
				{
					if (HasUserCancelled())
					{
						wasCancelled = true;
						break;
					}
					currentBytes += numRead;
					// only show % done if we know the final data size
					if (data.IsProgressKnown)
					{
						RaiseProgressChanged(currentBytes, data.FileSize);
					}
					// A cancel seen by the check below still leaves this chunk written to the
					// file.
					SaveToFile(buffer, numRead, file);
					if (HasUserCancelled())
					{
						wasCancelled = true;
						break;
					}
				}
				if (wasCancelled == true)
				{
					RaiseDownloadStopped("Stopped");
				}
				// indicate finished even when filesize unknown
				if (wasCancelled == false)
				{
					// With no known size, the bytes counted serve as both values, giving 100
					// percent, and that raises "Downloaded" when no progress was reported earlier.
					// If the loop already reported 100, RaiseProgressChanged drops this repeated
					// value.
					long fileSize = data.IsProgressKnown ? data.FileSize : currentBytes;
					RaiseProgressChanged(fileSize, fileSize);
				}
			}
			finally
			{
				if (data != null) data.Close();
			}
		}

		private void SaveToFile(byte[] buffer, int count, string fileName)
		{
			FileStream stream = null;
			try
			{
				// Append mode reopens the file for each chunk, keeping earlier chunks and any
				// content already in the file.
				stream = File.Open(fileName, FileMode.Append, FileAccess.Write);
				stream.Write(buffer, 0, count);
			}
			finally
			{
				if (stream != null) stream.Close();
			}
		}

		private void RaiseStateChanged(DownloadData data)
		{
			if (StateChanged != null) StateChanged(this, new DownloadEventArgs(0, data.DownloadState, 0, data.FileSize));
		}

		private void RaiseDownloadStopped(string state)
		{
			if (DownloadStopped != null) DownloadStopped(this, new DownloadEventArgs(state));
		}

		private void RaiseProgressChanged(long current, long target)
		{
			// Truncates toward zero: 512 of 2048 bytes gives 25 and 2047 of 2048 gives 99, so 100
			// appears only when current equals target.
			int percentDone = (int)(((double)current / (double)target) * 100);
			// Unchanged percents are not raised, which limits events to about one per percent.
			if (percentDone == downloadPercent) return;

			downloadPercent = percentDone;

			if (ProgressChanged != null) ProgressChanged(this, new DownloadEventArgs(percentDone));
			if (current == target) RaiseDownloadStopped("Downloaded");
		}

		private bool HasUserCancelled()
		{
			// WaitOne with a zero timeout polls the handle without blocking; with no handle the
			// download is never treated as cancelled.
			return ((cancelEvent != null) && (cancelEvent.WaitOne(0, false)));
		}

		#region IDisposable Members

		public void Dispose()
		{
			cancelEvent = null;
		}

		#endregion
	}

	public class DownloadEventArgs : EventArgs
	{
		private int m_percent;
		private string m_state;
		private long m_totalBytes;
		private long m_currentBytes;

		public DownloadEventArgs(int percentDone)
		{
			m_percent = percentDone;
		}

		public DownloadEventArgs(string state)
		{
			m_state = state;
		}

		public DownloadEventArgs(int percentDone, string state)
		{
			m_percent = percentDone;
			m_state = state;
		}

		public DownloadEventArgs(int percentDone, string state, long currentBytes, long totalBytes)
		{
			m_percent = percentDone;
			m_state = state;

			m_currentBytes = currentBytes;
			m_totalBytes = totalBytes;
		}

		public int PercentDone
		{
			get { return m_percent; }
		}

		public string DownloadState
		{
			get { return m_state; }
		}

		public long TotalBytes
		{
			get { return m_totalBytes; }
		}

		public long CurrentBytes
		{
			get { return m_currentBytes; }
		}
	}
}
