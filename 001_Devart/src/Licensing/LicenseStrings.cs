namespace Licensing
{
	/// <summary>
	/// The provider's hidden names: usage-record sections (ayp, ayr, ayt), the data folder (ays),
	/// licence binding keys (ayu..azb), message placeholders (azd..azo), the default hardware ID
	/// (azc) and the licence-file pattern tokens (bab, bac). They are hidden from a reader and
	/// hold no text here.
	/// </summary>
	internal static class LicenseStrings
	{
		internal static readonly string ayp = CryptoHelper.DecryptString(0);
		internal static readonly string ayr = CryptoHelper.DecryptString(0);
		internal static readonly string ays = CryptoHelper.DecryptString(0);
		internal static readonly string ayt = CryptoHelper.DecryptString(0);
		internal static readonly string ayu = CryptoHelper.DecryptString(0);
		internal static readonly string ayv = CryptoHelper.DecryptString(0);
		internal static readonly string ayw = CryptoHelper.DecryptString(0);
		internal static readonly string ayx = CryptoHelper.DecryptString(0);
		internal static readonly string ayy = CryptoHelper.DecryptString(0);
		internal static readonly string ayz = CryptoHelper.DecryptString(0);
		internal static readonly string aza = CryptoHelper.DecryptString(0);
		internal static readonly string azb = CryptoHelper.DecryptString(0);
		internal static readonly string azc = CryptoHelper.DecryptString(0);
		internal static readonly string azd = CryptoHelper.DecryptString(0);
		internal static readonly string aze = CryptoHelper.DecryptString(0);
		internal static readonly string azf = CryptoHelper.DecryptString(0);
		internal static readonly string azg = CryptoHelper.DecryptString(0);
		internal static readonly string azh = CryptoHelper.DecryptString(0);
		internal static readonly string azi = CryptoHelper.DecryptString(0);
		internal static readonly string azj = CryptoHelper.DecryptString(0);
		internal static readonly string azk = CryptoHelper.DecryptString(0);
		internal static readonly string azl = CryptoHelper.DecryptString(0);
		internal static readonly string azm = CryptoHelper.DecryptString(0);
		internal static readonly string azn = CryptoHelper.DecryptString(0);
		internal static readonly string azo = CryptoHelper.DecryptString(0);
		internal static readonly string bab = CryptoHelper.DecryptString(0);
		internal static readonly string bac = CryptoHelper.DecryptString(0);
	}
}
