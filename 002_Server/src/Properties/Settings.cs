using System.Configuration;

namespace Server.Properties
{
	/// <summary>
	/// The user's settings of the Server program, kept in the user's config file.
	/// </summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		// "True" shows frmSamples at start-up
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public string ShowSamples
		{
			get { return (string)this["ShowSamples"]; }
			set { this["ShowSamples"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string PrintQueue
		{
			get { return (string)this["PrintQueue"]; }
			set { this["PrintQueue"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string PrintServer
		{
			get { return (string)this["PrintServer"]; }
			set { this["PrintServer"] = value; }
		}
	}
}
