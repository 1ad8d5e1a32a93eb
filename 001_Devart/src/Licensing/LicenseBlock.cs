using System.Security.Cryptography;
using cs;

namespace Licensing
{
	/// <summary>
	/// The RSA key that signs licences. The settings block gives its parts (modulus and exponent,
	/// then optionally P, Q, DP, DQ, InverseQ and D), or FromXmlString reads a whole key; the work
	/// is RSACryptoServiceProvider's.
	/// </summary>
	internal class LicenseBlock
	{
		private readonly RSACryptoServiceProvider rsa;

		private bool loaded;

		internal FieldReader Component1;
		internal FieldReader Component2;
		internal FieldReader Component3;
		internal FieldReader Component4;
		internal FieldReader Component5;
		internal FieldReader Component6;
		internal FieldReader Component7;
		internal FieldReader Component8;

		internal LicenseBlock(int keySize)
		{
			rsa = new RSACryptoServiceProvider(keySize);
		}

		internal void FromXmlString(string xml)
		{
			rsa.FromXmlString(xml);
			loaded = true;
		}

		/// <summary>
		/// Checks an SHA-1 signature of the data. A block without a key verifies nothing.
		/// </summary>
		internal bool VerifyData(byte[] data, byte[] signature)
		{
			if (!loaded)
			{
				if (Component1 == null || Component2 == null)
				{
					return false;
				}
				RSAParameters parameters = new RSAParameters();
				parameters.Modulus = Component1.GetBytes();
				parameters.Exponent = Component2.GetBytes();
				if (Component3 != null)
				{
					parameters.P = Component3.GetBytes();
					parameters.Q = Component4.GetBytes();
					parameters.DP = Component5.GetBytes();
					parameters.DQ = Component6.GetBytes();
					parameters.InverseQ = Component7.GetBytes();
					parameters.D = Component8.GetBytes();
				}
				rsa.ImportParameters(parameters);
				loaded = true;
			}
			using (SHA1 sha1 = SHA1.Create())
			{
				return rsa.VerifyData(data, sha1, signature);
			}
		}
	}
}
