/*
 * Shared string helpers: one turns characters that Windows forbids in file names into hyphens, the
 * others test values for null or empty.
 */
using System;
using System.Windows.Forms;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	public class Utilities
	{
		public static string FormatFileName(string fileName)
		{
			// Each of the nine reserved characters becomes a hyphen, so a/b:c becomes a-b-c. A
			// null fileName throws here.
			fileName = fileName.Replace('\\', '-');
			fileName = fileName.Replace('/', '-');
			fileName = fileName.Replace(':', '-');
			fileName = fileName.Replace('*', '-');
			fileName = fileName.Replace('?', '-');
			fileName = fileName.Replace('\"', '-');
			fileName = fileName.Replace('<', '-');
			fileName = fileName.Replace('>', '-');
			fileName = fileName.Replace('|', '-');
			return fileName;
		}
		/// <summary>
		/// An object counts as empty when it is null or its ToString returns an empty string.
		/// </summary>
		public static bool IsNullOrEmpty(object checkObject)
		{
			return !(checkObject != null && checkObject.ToString() != string.Empty);
		}
		public static bool IsNullOrEmpty(string checkString)
		{
			return !(checkString != null && !(checkString == string.Empty));
		}
	}
}
