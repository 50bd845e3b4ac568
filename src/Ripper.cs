using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	/// <summary>
	/// The main window: adds jobs to the job list and sets their trackers going.
	/// </summary>
	public partial class Ripper : Form
	{
		// members
		#region members

		/// <summary>
		/// The trackers of the job list, by their TrackerGuid (the JOBID column).
		/// </summary>
		private Dictionary<string, Tracker> m_trackers = new Dictionary<string, Tracker>();

		/// <summary>
		/// Where the vendor's service answers, ending in '/'.
		/// </summary>
		private string m_serviceAddress;

		#endregion

		// constructor
		#region constructor

		/// <summary>
		/// Opens on the service the ServiceAddress setting names.
		/// </summary>
		public Ripper()
			: this(ConfigurationManager.AppSettings["ServiceAddress"] ?? Constants.ServerAddresses.SERVICE_ADDRESS)
		{
		}

		/// <summary>
		/// Opens on the service at serviceAddress.
		/// </summary>
		/// <param name="serviceAddress">Where the vendor's service answers, ending in '/'.</param>
		public Ripper(string serviceAddress)
		{
			InitializeComponent();
			m_serviceAddress = serviceAddress;
			m_downloadFolderTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			UpdateMenuToolbar(null);
		}

		#endregion

		// service document
		#region service document

		/// <summary>
		/// Reads the parser definitions from the service document and fills Content Sites.
		/// </summary>
		private void Ripper_Shown(object sender, EventArgs e)
		{
			try
			{
				XmlDocument serviceDocument = new XmlDocument();
				serviceDocument.Load(m_serviceAddress);
				ParserProvider.Provider.Clear();
				foreach (XmlNode parserNode in serviceDocument.GetElementsByTagName(Constants.ServerCommands.PARSER))
				{
					ParserProvider.Provider.AddXmlParserInfo(parserNode);
				}
			}
			catch (Exception serviceException)
			{
				MessageBox.Show(this, "The content sites could not be read from the service!" + Environment.NewLine + serviceException.Message,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			FillContentSites();
		}

		private void FillContentSites()
		{
			m_contentSitesListBox.Items.Clear();
			m_contentSitesListBox.Items.AddRange(ParserProvider.Provider.ParserInfoList(m_showUserContentSitesCheckBox.Checked).ToArray());
		}

		private void m_showUserContentSitesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			FillContentSites();
		}

		#endregion

		// jobs
		#region jobs

		private void m_addButton_Click(object sender, EventArgs e)
		{
			Tracker tracker;
			try
			{
				tracker = Tracker.AddNewJob(m_contentUrlTextBox.Text, m_parseCheckBox.Checked, m_downloadCheckBox.Checked);
			}
			catch (Exception jobException)
			{
				MessageBox.Show(this, jobException.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			m_trackers.Add(tracker.TrackerGuid, tracker);
			m_jobListView.Items.Add(tracker.TrackedListItem);
			if (m_parseCheckBox.Checked)
			{
				tracker.ParseSource();
			}
		}

		/// <summary>
		/// The tracker of the selected job, or null with nothing selected.
		/// </summary>
		private Tracker SelectedTracker
		{
			get
			{
				if (m_jobListView.SelectedItems.Count == 0)
				{
					return null;
				}
				return m_trackers[m_jobListView.SelectedItems[0].SubItems[Constants.ListColumns.JOBID].Text];
			}
		}

		private void m_parseToolStripButton_Click(object sender, EventArgs e)
		{
			SelectedTracker.ParseSource();
		}

		private void m_downloadToolStripButton_Click(object sender, EventArgs e)
		{
			SelectedTracker.DownloadLink();
		}

		private void m_stopToolStripButton_Click(object sender, EventArgs e)
		{
			((EventWaitHandle)SelectedTracker.DownloaderCancelEvent).Set();
		}

		private void m_suggestButton_Click(object sender, EventArgs e)
		{
			ShowReportForm(Constants.ReportTypes.SUGGESTSITE, m_contentUrlTextBox.Text, string.Empty);
		}

		private void m_reportErrorToolStripButton_Click(object sender, EventArgs e)
		{
			Tracker tracker = SelectedTracker;
			ShowReportForm(Constants.ReportTypes.REPORTERROR, tracker.TrackedListItem.Text, tracker.ErrorHappened.Message);
		}

		/// <summary>
		/// Opens the report dialog, and shows the service's answer once it has taken the report.
		/// </summary>
		private void ShowReportForm(int reportType, string contentUrl, string comment)
		{
			using (ReportForm reportForm = new ReportForm(m_serviceAddress, reportType, contentUrl, comment))
			{
				if (reportForm.ShowDialog(this) == DialogResult.OK)
				{
					MessageBox.Show(this, reportForm.Answer, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void m_jobListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListViewItem item = m_jobListView.SelectedItems.Count == 0 ? null : m_jobListView.SelectedItems[0];
			UpdateMenuToolbar(item);
			UpdateResultPanel(item);
		}

		#endregion

		// interface updates
		#region interface updates

		/// <summary>
		/// Sets the toolbar buttons from the job's columns; all off when item is null.
		/// </summary>
		public void UpdateMenuToolbar(ListViewItem item)
		{
			string status = item == null ? string.Empty : item.SubItems[Constants.ListColumns.JOBSTATUS].Text;
			bool downloading = status.StartsWith("[Downloading]");
			bool idle = item != null && !downloading && !status.StartsWith("[Parsing]");

			m_parseToolStripButton.Enabled = idle;
			m_downloadToolStripButton.Enabled = idle && item.SubItems[Constants.ListColumns.DOWNLOADURL].Text != string.Empty;
			m_stopToolStripButton.Enabled = downloading;
			m_reportErrorToolStripButton.Enabled = status.StartsWith("[Error]");
		}

		/// <summary>
		/// Shows the job's results; empty when item is null.
		/// </summary>
		public void UpdateResultPanel(ListViewItem item)
		{
			m_statusTextBox.Text = item == null ? string.Empty : item.SubItems[Constants.ListColumns.JOBSTATUS].Text;
			m_fileNameTextBox.Text = item == null ? string.Empty : item.SubItems[Constants.ListColumns.FILENAME].Text;
			m_downloadUrlTextBox.Text = item == null ? string.Empty : item.SubItems[Constants.ListColumns.DOWNLOADURL].Text;
			m_downloadPathTextBox.Text = item == null ? string.Empty : item.SubItems[Constants.ListColumns.DOWNLOADPATH].Text;
			m_fileSizeTextBox.Text = item == null ? string.Empty : item.SubItems[Constants.ListColumns.FILESIZE].Text;
		}

		#endregion

		// options
		#region options

		/// <summary>
		/// Returns the download folder, ending in a directory separator.
		/// </summary>
		public string GetDownloadFolderOption()
		{
			string folder = m_downloadFolderTextBox.Text;
			return folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
		}

		private void m_browseButton_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				folderBrowserDialog.SelectedPath = m_downloadFolderTextBox.Text;
				if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
				{
					m_downloadFolderTextBox.Text = folderBrowserDialog.SelectedPath;
				}
			}
		}

		#endregion
	}
}
