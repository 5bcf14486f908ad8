using System.Data.SQLite;
using System.IO;
using SigninService;
using System.Xml;
using System;
using Resources;
using System.Runtime.CompilerServices;

namespace App.Licensing
{
	internal class LicenseStore
	{
		public static SQLiteConnection Connection;

		public static string LicenseText;

		public static int LicenseState;

		public static string Owner;

		public static string LicenseKey;

		public static DateTime LastChecked;

		public static string ActivationCode;

		public static int ProductId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LicenseType GetLicenseType()
		{
			LicenseType result = LicenseType.Trial;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string EncodeText(string value)
		{
			string text = "";
			int num = 0;
			while (num < value.Length)
			{
				char c = char.Parse(value.Substring(num, 1));
				int num2 = (int)c;
				num2 *= 3;
				string text2 = num2.ToString(StringTable.Get(0));
				text += text2;
				num++;
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string DecodeText(string value)
		{
			string text = "";
			string text2 = "";
			int num = 0;
			while (num < value.Length)
			{
				if (num + 3 <= value.Length)
				{
					text2 = value.Substring(num, 3);
					int num2 = int.Parse(text2) / 3;
					text += Convert.ToChar(num2);
				}
				num += 3;
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LoadLicenseFile()
		{
			string text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			if (text.Substring(text.Length - 1) != StringTable.Get(10))
			{
				text += StringTable.Get(10);
			}
			text += StringTable.Get(16);
			if (!File.Exists(text))
			{
				return;
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(text);
				XmlNodeList xmlNodeList = xmlDocument.SelectNodes(StringTable.Get(80));
				foreach (XmlNode xmlNode in xmlNodeList)
				{
					string strA = xmlNode[StringTable.Get(130)].InnerText;
					string text2 = xmlNode[StringTable.Get(140)].InnerText;
					if (strA == StringTable.Get(154))
					{
						LicenseKey = DecodeText(text2);
					}
					if (strA == StringTable.Get(166))
					{
						ActivationCode = DecodeText(text2);
					}
					ProductId = int.Parse(LicenseKey.Substring(30, 3));
				}
			}
			catch (Exception)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static LicenseStore()
		{
			LicenseText = "";
			LicenseState = 0;
			Owner = "";
			LicenseKey = "";
			LastChecked = DateTime.Now;
			ActivationCode = "";
			ProductId = 0;
		}
	}
}
