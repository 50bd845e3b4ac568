using System;
using System.Windows.Forms;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// Must run before any window is created.
			Application.SetCompatibleTextRenderingDefault(false);
			// The application ends when this window closes.
			Application.Run(new Ripper());
		}
	}
}
