/*
 * Reads hardware identifiers through WMI: a logical disk's volume serial number, the MAC address
 * of a network adapter and the processor ID. The three methods share no state, so they can be
 * called in any order.
 */
using System;
using System.Management;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	public class MachineInfo
	{
		public static string GetVolumeSerial(string strDriveLetter)
		{
			if (Utilities.IsNullOrEmpty(strDriveLetter))
			{
				// A null or empty drive letter falls back to C, giving the object path
				// win32_logicaldisk.deviceid="C:".
				strDriveLetter = "C";
			}
			ManagementObject mo = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
			mo.Get();
			return mo["VolumeSerialNumber"].ToString();
		}

		public static string GetMACAddress()
		{
			ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
			ManagementObjectCollection moc = mc.GetInstances();

			foreach (ManagementObject mo in moc)
			{
				if ((bool)mo["IPEnabled"])
				{
					// The first IP-enabled adapter wins, with colons stripped, so 00:1A:2B becomes
					// 001A2B.
					return mo["MacAddress"].ToString().Replace(":", "");
				}
			}

			return string.Empty;
		}

		public static string GetCPUID()
		{
			ManagementClass mc = new ManagementClass("Win32_Processor");
			ManagementObjectCollection moc = mc.GetInstances();

			foreach (ManagementObject mo in moc)
			{
				return mo.Properties["ProcessorId"].Value.ToString();
			}

			return string.Empty;
		}
	}
}
