/*
 * Lets WebClient requests share cookies: each HTTP request it creates gets the caller's
 * CookieContainer, so cookies from one response go out on later requests that use the same
 * container.
 */
using System;
using System.Net;
using System.Web;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	public class CookieEnabledWebClient : WebClient
	{
		private CookieContainer m_cookieContainer;

		public CookieContainer CookieContainer
		{
			get { return m_cookieContainer; }
			set { m_cookieContainer = value; }
		}

		public CookieEnabledWebClient(CookieContainer cookieContainer)
		{
			m_cookieContainer = cookieContainer;
		}

		protected override WebRequest GetWebRequest(Uri address)
		{
			WebRequest request = base.GetWebRequest(address);
			HttpWebRequest httpRequest = request as HttpWebRequest;

			// Non-HTTP requests, or a null container, pass through unchanged.
			if (httpRequest != null && m_cookieContainer != null)
			{
				httpRequest.CookieContainer = m_cookieContainer;
			}

			return request;
		}
	}
}
