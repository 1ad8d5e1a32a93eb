namespace Licensing
{
	/// <summary>
	/// Where the licence in force was found: none beyond the built-in settings, a licence file on
	/// disk, or a saved key / licence resource of another assembly.
	/// </summary>
	internal enum LicenseStorageKind
	{
		Inbuilt,
		HDD,
		ExternalAssembly
	}
}
