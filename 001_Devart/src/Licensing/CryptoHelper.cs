using System;
using System.Reflection;
using System.Security.Cryptography;

namespace Licensing
{
	/// <summary>
	/// The protector's string and crypto helper. The provider files call it under three names
	/// (arc/ara/aqz/arg, DecryptString/TransformBytes/CreateSymmetricAlgorithm in namespace p,
	/// GetString/CreateAlgorithm); this class is the one implementation and every other name
	/// points here.
	/// </summary>
	internal static class CryptoHelper
	{
		/// <summary>
		/// Returns the protector's hidden string number <paramref name="index"/>. The strings are
		/// hidden from a reader and are not decoded here: the result holds no text.
		/// </summary>
		internal static string DecryptString(int index)
		{
			return string.Empty;
		}

		/// <summary>
		/// The symmetric cipher that protects the settings block, the licence and the usage
		/// records: AES with a 256-bit key and a 128-bit block, as the 32- and 16-byte key
		/// buffers of the provider imply.
		/// </summary>
		internal static SymmetricAlgorithm CreateSymmetricAlgorithm()
		{
			SymmetricAlgorithm algorithm = Rijndael.Create();
			algorithm.KeySize = 256;
			algorithm.BlockSize = 128;
			algorithm.Padding = PaddingMode.PKCS7;
			return algorithm;
		}

		/// <summary>
		/// The digest used for hardware identities and file checks (16 bytes, so callers may read
		/// bytes 3 and 11).
		/// </summary>
		internal static byte[] TransformBytes(byte[] data)
		{
			using (MD5 md5 = MD5.Create())
			{
				return md5.ComputeHash(data);
			}
		}

		/// <summary>
		/// The file an assembly was loaded from; empty for an assembly without a file.
		/// </summary>
		internal static object GetAssemblyPath(Assembly assembly)
		{
			try
			{
				return assembly.Location ?? string.Empty;
			}
			catch (NotSupportedException)
			{
				return string.Empty;
			}
		}

		internal static string arc(int index)
		{
			return DecryptString(index);
		}

		internal static string GetString(int index)
		{
			return DecryptString(index);
		}

		internal static byte[] ara(byte[] data)
		{
			return TransformBytes(data);
		}

		internal static SymmetricAlgorithm aqz()
		{
			return CreateSymmetricAlgorithm();
		}

		internal static SymmetricAlgorithm CreateAlgorithm()
		{
			return CreateSymmetricAlgorithm();
		}

		internal static object arg(Assembly assembly)
		{
			return GetAssemblyPath(assembly);
		}
	}
}
