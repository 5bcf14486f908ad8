using System;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace Server.License
{
	/// <summary>
	/// The licence state of this machine.
	/// </summary>
	public static class Status
	{
		/// <summary>
		/// The machine's activation code: an MD5 digest (hex) of the machine parts the flags pick.
		/// </summary>
		public static string GetActivationCode(bool blnProcessor, bool blnDisk, bool blnNetwork, bool blnMachineName)
		{
			string strID = "";
			if (blnProcessor)
			{
				strID += GetWmiValue("SELECT ProcessorId FROM Win32_Processor", "ProcessorId");
			}
			if (blnDisk)
			{
				strID += GetWmiValue("SELECT VolumeSerialNumber FROM Win32_LogicalDisk WHERE DeviceID='" + Environment.GetFolderPath(Environment.SpecialFolder.System).Substring(0, 2) + "'", "VolumeSerialNumber");
			}
			if (blnNetwork)
			{
				NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
				strID += nic == null ? "" : nic.GetPhysicalAddress().ToString();
			}
			if (blnMachineName)
			{
				strID += Environment.MachineName;
			}

			using (MD5 md5 = MD5.Create())
			{
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(strID)).Select(b => b.ToString("X2")));
			}
		}

		private static string GetWmiValue(string strQuery, string strProperty)
		{
			using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(strQuery))
			{
				foreach (ManagementObject mo in searcher.Get())
				{
					return Convert.ToString(mo[strProperty]);
				}
			}
			return "";
		}
	}
}
