/*
 * Implements the sign-in service callback, which can only be used after its license check passes.
 */
using Licensing2;
using System.ComponentModel;

namespace SigninService
{
	[LicenseProvider(typeof(SigninLicenseProvider))]
	public class SigninServiceCallback : ISigninServiceCallback
	{
		static SigninServiceCallback()
		{
			// An invalid license throws here, leaving this type unusable for the rest of the
			// process.
			LicenseManager.Validate(typeof(SigninServiceCallback));
		}

		public void OnServiceStop()
		{
		}
	}
}
