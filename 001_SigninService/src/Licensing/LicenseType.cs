namespace App.Licensing
{
	internal enum LicenseType
	{
		Trial,
		Licensed
	}
}
