using System.Security.Cryptography;

namespace p
{
	/// <summary>
	/// The readable names of the protector's helper, as ApplicationLicenseProvider.3.cs calls
	/// them. They point at the one implementation, <see cref="Licensing.CryptoHelper"/>.
	/// </summary>
	internal static class CryptoHelper
	{
		internal static string DecryptString(int index)
		{
			return Licensing.CryptoHelper.DecryptString(index);
		}

		internal static SymmetricAlgorithm CreateSymmetricAlgorithm()
		{
			return Licensing.CryptoHelper.CreateSymmetricAlgorithm();
		}

		internal static byte[] TransformBytes(byte[] data)
		{
			return Licensing.CryptoHelper.TransformBytes(data);
		}
	}
}
