using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	/// <summary>
	/// Sends a site suggestion or an error report to the vendor's service, behind the code of its
	/// verification image.
	/// </summary>
	public partial class ReportForm : Form
	{
		// members
		#region members

		/// <summary>
		/// One cookie session for the image, its code and the report, so the service ties them together.
		/// </summary>
		private CookieEnabledWebClient m_webClient = new CookieEnabledWebClient(new CookieContainer());
		private string m_serviceAddress;
		private int m_reportType;

		#endregion

		// constructor
		#region constructor

		/// <param name="serviceAddress">Where the vendor's service answers, ending in '/'.</param>
		/// <param name="reportType">One of Constants.ReportTypes.</param>
		public ReportForm(string serviceAddress, int reportType, string contentUrl, string comment)
		{
			InitializeComponent();
			m_serviceAddress = serviceAddress;
			m_reportType = reportType;
			m_contentUrlTextBox.Text = contentUrl;
			m_commentTextBox.Text = comment;
			Text = reportType == Constants.ReportTypes.SUGGESTSITE ? "Suggest a Content Site" : "Report an Error";
		}

		#endregion

		// properties
		#region properties

		/// <summary>
		/// The service's last answer.
		/// </summary>
		public string Answer
		{
			get { return m_answerLabel.Text; }
		}

		#endregion

		// service
		#region service

		/// <summary>
		/// The service endpoint at the service address this form was given.
		/// </summary>
		private string ServiceEndpoint(string address)
		{
			return m_serviceAddress + address.Substring(Constants.ServerAddresses.SERVICE_ADDRESS.Length);
		}

		private void LoadVerificationImage(object sender, EventArgs e)
		{
			try
			{
				byte[] image = m_webClient.DownloadData(ServiceEndpoint(Constants.ServerAddresses.GET_REPORT_VERIFICATION_IMAGE));
				m_verificationPictureBox.Image = Image.FromStream(new MemoryStream(image));
			}
			catch (Exception imageException)
			{
				m_answerLabel.Text = imageException.Message;
			}
		}

		/// <summary>
		/// Shows the service's answer, a message element; true when its icon is "information".
		/// </summary>
		private bool ShowAnswer(byte[] answer)
		{
			XmlDocument answerDocument = new XmlDocument();
			answerDocument.LoadXml(Encoding.UTF8.GetString(answer));
			XmlElement message = (XmlElement)answerDocument.GetElementsByTagName(Constants.ServerCommands.MESSAGE)[0];
			m_answerLabel.Text = message.InnerText;
			return message.GetAttribute("icon") == Constants.MessageIcons.INFORMATION;
		}

		private void m_sendButton_Click(object sender, EventArgs e)
		{
			try
			{
				NameValueCollection verification = new NameValueCollection();
				verification.Add("code", m_codeTextBox.Text);
				if (!ShowAnswer(m_webClient.UploadValues(ServiceEndpoint(Constants.ServerAddresses.SUBMIT_REPORT_VERIFICATION_IMAGE), verification)))
				{
					m_codeTextBox.Text = string.Empty;
					LoadVerificationImage(sender, e);
					return;
				}
				NameValueCollection report = new NameValueCollection();
				report.Add("type", m_reportType.ToString());
				report.Add("url", m_contentUrlTextBox.Text);
				report.Add("comment", m_commentTextBox.Text);
				if (ShowAnswer(m_webClient.UploadValues(ServiceEndpoint(Constants.ServerAddresses.SUBMIT_REPORT_CONTENT), report)))
				{
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception sendException)
			{
				m_answerLabel.Text = sendException.Message;
			}
		}

		#endregion
	}
}
