using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	/// <summary>
	/// A tracker represents a (media) content job and helps to keep track a parser and a downloader work.
	/// </summary>
	public class Tracker
	{
		// delegates
		#region delegates

		private delegate System.Windows.Forms.DialogResult ShowMessageBoxDelegate(
			string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);

		/// <summary>
		/// These delegates let each method re-enter itself on the UI thread through Control.Invoke,
		/// so their signatures must match the methods they wrap.
		/// </summary>
		private delegate void GenerateNewDownloadPathDelegate();

		private delegate void SetJobStatusDelegate(string jobStatus, bool sleep);

		private delegate void ExecutionCompletedDelegate(object sender, EventArgs<Parser> e);

		private delegate void StateChangedDelegate(object sender, DownloadEventArgs e);

		#endregion

		// members
		#region members

		private Parser m_trackedParser;
		private ListViewItem m_trackedListItem;
		/// <summary>
		/// A new Guid is created for every tracker and written into the JOBID column, so a list row
		/// can be matched back to its tracker.
		/// </summary>
		private string m_trackerGuid = Guid.NewGuid().ToString();
		private Exception m_errorHappened;

		/// <summary>
		/// This stays null until DownloadLink runs, and each call to DownloadLink closes it and
		/// replaces it with a new event. It is passed to the Downloader as its cancel signal.
		/// </summary>
		private WaitHandle m_downloaderCancelEvent; // "Cancel"

		#endregion

		// properties
		#region properties

		/// <summary>
		/// Parser instance represented by this tracker.
		/// </summary>
		public Parser TrackedParser
		{
			get { return m_trackedParser; }
		}

		/// <summary>
		/// The ListViewItem instance represented by this tracker.
		/// </summary>
		public ListViewItem TrackedListItem
		{
			get { return m_trackedListItem; }
		}

		/// <summary>
		/// If an error happened during parsing/downlaoding etc this will contain an exception instance for information.
		/// </summary>
		public Exception ErrorHappened
		{
			get { return m_errorHappened; }
		}

		/// <summary>
		/// If a downloader has been started this contains a WaitHandle (of the downloader thread) for a cancel signal.
		/// </summary>
		public WaitHandle DownloaderCancelEvent
		{
			get { return m_downloaderCancelEvent; }
		}

		/// <summary>
		/// A unique ID for this tracker, assigned at creation of the instance.
		/// </summary>
		public string TrackerGuid
		{
			get { return m_trackerGuid; }
		}

		#endregion

		// constructor
		#region constructor

		/// <summary>
		/// Constructor for a Tracker instance.
		/// </summary>
		/// <param name="trackedParser">The Parser instance to be tracked.</param>
		/// <param name="trackedListItem">The ListViewItem instance to be tracked.</param>
		public Tracker(Parser trackedParser, ListViewItem trackedListItem)
		{
			m_trackedListItem = trackedListItem;
			m_trackedParser = trackedParser;
			// The item must already have nine subitems, so that JOBID (8) exists, which is what
			// AddNewJob builds.
			m_trackedListItem.SubItems[Constants.ListColumns.JOBID].Text = m_trackerGuid;
			// The parser raises these events on a thread pool thread, so every handler below
			// marshals to the UI thread before it touches the list item.
			m_trackedParser.StatusChanged += new EventHandler<EventArgs<string>>(m_trackedParser_StatusChanged);
			m_trackedParser.ErrorHappened += new EventHandler<EventArgs<Exception>>(m_trackedParser_ErrorHappened);
			m_trackedParser.ExecutionCompleted += new EventHandler<EventArgs<Parser>>(m_trackedParser_ExecutionCompleted);
		}

		#endregion

		// static methods
		#region static methods

		/// <summary>
		/// Returns a new Tracker instance with Parser and ListViewItem instances created and set.
		/// </summary>
		/// <param name="contentUrl">The flash presentation URL (eg. http://www.youtube.com/watch?v=id).</param>
		/// <param name="parseNeeded">Set to true if manual parsing needed.</param>
		/// <param name="downloadNeeded">Set to true if downloader is needed.</param>
		/// <returns>A tracker instance with Parser and ListViewItem instances created and set.</returns>
		public static Tracker AddNewJob(string contentUrl, bool parseNeeded, bool downloadNeeded)
		{
			// A null result means no parser matches this address, so the job is refused with an
			// exception instead of being added.
			Parser parser = ParserProvider.Provider.DetectParser(contentUrl);
			if (parser != null)
			{
				// The order must match Constants.ListColumns 1 to 8. Together with the URL text at
				// index 0, this gives nine subitems, so JOBID (8) exists.
				string[] items =
				{
					parseNeeded ? "P" : String.Empty,
					downloadNeeded ? "D" : String.Empty,
					"Ready",
					String.Empty,
					String.Empty,
					String.Empty,
					String.Empty,
					String.Empty
				};

				ListViewItem listViewItem = new ListViewItem(contentUrl);
				listViewItem.SubItems.AddRange(items);

				return new Tracker(parser, listViewItem);
			}
			else
			{
                throw new Exception("Wrong Content URL or Content URL not supported!" + Environment.NewLine + "Please check the Content URL or click the Suggest button to request download support for this content site!");
			}
		}

		#endregion

		// set status on listview item
		#region set status on listview item

		/// <summary>
		/// Sets the status column of the linked list view item.
		/// </summary>
		/// <param name="jobStatus">The new text to set.</param>
		/// <param name="sleep">True to sleep for a small amount of time after update.</param>
		public void SetJobStatus(string jobStatus, bool sleep)
		{
			if (m_trackedListItem.ListView.InvokeRequired)
			{
				// Invoke is synchronous, so the worker waits for the UI update. The sleep then
				// runs on the worker thread, which slows the worker without freezing the UI.
				m_trackedListItem.ListView.Invoke(new SetJobStatusDelegate(SetJobStatus), jobStatus, sleep);
				if (sleep)
				{
					Thread.Sleep(Constants.ThreadSleep);
				}
			}
			else
			{
				m_trackedListItem.SubItems[Constants.ListColumns.JOBSTATUS].Text = jobStatus;
				UpdateInterfaceIfNeeded();
			}
		}

		#endregion

		// update gui if this item is selected
		#region update gui if this item is selected

		/// <summary>
		/// Calls the result panel and toolstrip update methods if this item is the selected one.
		/// </summary>
		private void UpdateInterfaceIfNeeded()
		{
			// The toolbar and result panel are refreshed only when this job's row is currently
			// selected.
			foreach (ListViewItem item in m_trackedListItem.ListView.SelectedItems)
			{
				if (item == m_trackedListItem)
				{
					Ripper ripper = m_trackedListItem.ListView.FindForm() as Ripper;
					if (ripper != null)
					{
						ripper.UpdateMenuToolbar(item);
						ripper.UpdateResultPanel(item);
					}
				}
			}
		}

		#endregion

		// parse flow
		#region parse flow

		/// <summary>
		/// Starts the parsing of the source site in a new thread.
		/// </summary>
		public void ParseSource()
		{
			SetJobStatus("[Parsing] Queuing...", false);
			// The tracker itself is passed as the state object, and ExcuteParser casts it back.
			ThreadPool.QueueUserWorkItem(new WaitCallback(ExcuteParser), this);
		}

		/// <summary>
		/// Thread callback method to parse source site (and download link if flag is set).
		/// </summary>
		/// <param name="trackerObject">Instance of a Tracker.</param>
		private void ExcuteParser(object trackerObject)
		{
			((Tracker)trackerObject).TrackedParser.Execute();
		}

		/// <summary>
		/// Event handler for ParserExecutionCompleted event. This method handles marshaling between ThreadPool (Parser) threads and UI thread.
		/// </summary>
		void m_trackedParser_ExecutionCompleted(object sender, EventArgs<Parser> e)
		{
			if (m_trackedListItem.ListView.InvokeRequired)
			{
				// The UI thread fills the result columns first. The download check then runs back
				// on the worker thread, so DownloadLink reads the DOWNLOADURL just set. If the
				// event was raised on the UI thread, no download starts automatically.
				m_trackedListItem.ListView.Invoke(new ExecutionCompletedDelegate(m_trackedParser_ExecutionCompleted), sender, e);
				if (m_trackedListItem.SubItems[Constants.ListColumns.DOWNLOADNEEDED].Text == "D")
				{
					DownloadLink();
				}
			}
			else
			{
				m_trackedListItem.SubItems[Constants.ListColumns.JOBSTATUS].Text = "Parsed";
				m_trackedListItem.SubItems[Constants.ListColumns.DOWNLOADURL].Text = e.Value.ResultLink;
				m_trackedListItem.SubItems[Constants.ListColumns.FILENAME].Text = e.Value.ResultFileName;
				// The folder option is joined to the file name by plain string concatenation, so
				// it must already end with a path separator.
				m_trackedListItem.SubItems[Constants.ListColumns.DOWNLOADPATH].Text = ((Ripper)m_trackedListItem.ListView.FindForm()).GetDownloadFolderOption() + e.Value.ResultFileName;
				UpdateInterfaceIfNeeded();
			}
		}

		/// <summary>
		/// Event handler for Parsers StatusChanged events. This method sets status on ListViewItem and signals invoking requirements.
		/// </summary>
		void m_trackedParser_StatusChanged(object sender, EventArgs<string> e)
		{
			// Sleep is true here, so every parser status change holds the parser thread for
			// Constants.ThreadSleep (500 ms).
			SetJobStatus(e.Value, true);
		}

		// error happened
		/// <summary>
		/// Event handler for Parsers ErrorHappened events.
		/// </summary>
		void m_trackedParser_ErrorHappened(object sender, EventArgs<Exception> e)
		{
			SetJobStatus("[Error] " + e.Value.Message, false);
			m_errorHappened = e.Value;
		}

		#endregion

		// downloader flow
		#region downloader flow

		/// <summary>
		/// Start the job of downloading a media content. Downloader run in its own thread.
		/// </summary>
		public void DownloadLink()
		{
			SetJobStatus("[Downloading] Queuing...", false);
			// Creating the event before queuing means ExecuteDownloader always receives a non-null
			// cancel handle.
			if (m_downloaderCancelEvent != null) m_downloaderCancelEvent.Close();
			m_downloaderCancelEvent = new AutoResetEvent(false);
			ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteDownloader), this);
		}

		public void GenerateNewDownloadPath()
		{
			if (m_trackedListItem.ListView.InvokeRequired)
			{
				m_trackedListItem.ListView.Invoke(new GenerateNewDownloadPathDelegate(GenerateNewDownloadPath));
			}
			else
			{
				string directory = ((Ripper)m_trackedListItem.ListView.FindForm()).GetDownloadFolderOption();
				string oldFileName = m_trackedListItem.SubItems[Constants.ListColumns.FILENAME].Text;

				string newName = Path.GetFileNameWithoutExtension(oldFileName);
				string extension = Path.GetExtension(oldFileName);
				string newFileName;

				// Numbering starts at 1 and is added to the current name. For example, "clip.mp4"
				// gives "clip 1.mp4", or "clip 2.mp4" if that exists. A name already numbered
				// gains another number: "clip 1.mp4" gives "clip 1 1.mp4".
				int i = 0;
				do
				{
					i++;
					newFileName = String.Format("{0} {1}{2}", newName, i, extension);
				} while (File.Exists(directory + newFileName));

				m_trackedListItem.SubItems[Constants.ListColumns.FILENAME].Text = newFileName;
				m_trackedListItem.SubItems[Constants.ListColumns.DOWNLOADPATH].Text = directory + newFileName;
				UpdateInterfaceIfNeeded();
			}
		}

		private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			if (m_trackedListItem.ListView.InvokeRequired)
			{
				// Invoke returns object, so the dialog result is cast back. The box is owned by
				// the form, so it stays modal to the main window.
				return (DialogResult)m_trackedListItem.ListView.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), text, caption, buttons, icon, defaultButton);
			}
			else
			{
				return MessageBox.Show(m_trackedListItem.ListView.FindForm(), text, caption, buttons, icon, defaultButton);
			}
		}

		/// <summary>
		/// Execute downloading process. The download process will run in its own thread.
		/// </summary>
		/// <param name="trackerObject">Tracker instance that represents an item from the job list.</param>
		public void ExecuteDownloader(object trackerObject)
		{
			try
			{
				SetJobStatus("[Downloading] Starting up...", false);
				Tracker tracker = (Tracker)trackerObject;

				using (Downloader downloader = new Downloader())
				{
					downloader.ProgressChanged += new Downloader.DownloadProgressHandler(downloader_ProgressChanged);
					downloader.StateChanged += new Downloader.DownloadProgressHandler(downloader_StateChanged);
					downloader.DownloadStopped += new Downloader.DownloadProgressHandler(downloader_DownloadStopped);

                    // The dialog is shown only when the target file exists. The default button is
                    // No, so accepting the default picks a new numbered name, while Yes keeps the
                    // path so the download resumes into that file.
                    if (File.Exists(m_trackedListItem.SubItems[Constants.ListColumns.DOWNLOADPATH].Text) &&
                            ShowMessageBox(String.Format("Save file exists!\n{0}\nResume download to that file?", 
                            Path.GetFileName(m_trackedListItem.SubItems[Constants.ListColumns.DOWNLOADPATH].Text)), "Warning", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        GenerateNewDownloadPath();
                    }

                    // The download runs synchronously on this pool thread. The using block
                    // disposes the Downloader when it finishes or throws.
                    downloader.Download(
						tracker.m_trackedListItem.SubItems[Constants.ListColumns.DOWNLOADURL].Text,
						tracker.m_trackedListItem.SubItems[Constants.ListColumns.DOWNLOADPATH].Text,
						m_downloaderCancelEvent,
						tracker.TrackedParser.UseCookieContainer ? tracker.TrackedParser.ParserCookieContainer : null);
				}
			}
			catch (Exception downlaodException)
			{
                // The failure is recorded in the status column and ErrorHappened instead of being
                // rethrown, because an exception escaping a thread pool callback would end the
                // process.
                SetJobStatus("[Error] " + downlaodException.Message, false);
				m_errorHappened = downlaodException;
			}
		}

		/// <summary>
		/// Event handler for the ProgressChanged event from the Downloader (download thread).
		/// </summary>
		void downloader_ProgressChanged(object sender, DownloadEventArgs e)
		{
			SetJobStatus(
                    String.Format("[Downloading] {0}%...",
					e.PercentDone),
					false);
		}

		/// <summary>
		/// Event handler for the StateChanged event from the Downloader (download thread).
		/// </summary>
		void downloader_StateChanged(object sender, DownloadEventArgs e)
		{
			if (m_trackedListItem.ListView.InvokeRequired)
			{
				m_trackedListItem.ListView.Invoke(new StateChangedDelegate(downloader_StateChanged), sender, e);
			}
			else
			{
                m_trackedListItem.SubItems[Constants.ListColumns.JOBSTATUS].Text = string.Format("[Downloading] {0}...", e.DownloadState);
                // Bytes are converted to whole megabytes, truncating. For example, 5,767,168 bytes
                // shows "5 MB", and anything under 1 MB shows "0 MB".
                m_trackedListItem.SubItems[Constants.ListColumns.FILESIZE].Text = ((int)(e.TotalBytes / 1024 / 1024)).ToString() + " MB";
				UpdateInterfaceIfNeeded();
			}
		}

		/// <summary>
		/// Event handler for the DownloadStopped event from the Downloader (download thread).
		/// </summary>
		void downloader_DownloadStopped(object sender, DownloadEventArgs e)
		{
			SetJobStatus(e.DownloadState, false);
		}

		#endregion
	}
}
