using System;
using System.ComponentModel;
using App.Licensing;

namespace Licensing2
{
	// Gives out the licence that LicenseStore reports (Trial in this build); it makes and reads no key.
	internal class SigninLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new SigninLicense(LicenseStore.GetLicenseType());
		}

		private class SigninLicense : License
		{
			private readonly LicenseType licenseType;

			public SigninLicense(LicenseType licenseType)
			{
				this.licenseType = licenseType;
			}

			public override string LicenseKey
			{
				get { return licenseType.ToString(); }
			}

			public override void Dispose()
			{
			}
		}
	}
}
