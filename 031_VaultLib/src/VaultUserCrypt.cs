using System;
using System.Security.Cryptography;
using System.Text;

namespace VaultLib
{
	/// <summary>
	/// Password protection for login and password change.
	/// </summary>
	public class VaultUserCrypt
	{
		private VaultUserCrypt()
		{
		}

		/// <summary>
		/// Encrypts a password for the server: the password is encrypted with a new random AES key,
		/// and that key and its IV are encrypted with the server's RSA public key. strEncrypted gets
		/// the password part, strRMKey the key part, both base64.
		/// </summary>
		public static void EncryptPassword(string strPassword, byte[] baExponent, byte[] baModulus, out string strEncrypted, out string strRMKey)
		{
			strEncrypted = null;
			strRMKey = null;
			if ((baExponent == null) || (baModulus == null))
			{
				return;
			}

			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			using (RijndaelManaged aes = new RijndaelManaged())
			{
				RSAParameters rsaParams = new RSAParameters();
				rsaParams.Exponent = baExponent;
				rsaParams.Modulus = baModulus;
				rsa.ImportParameters(rsaParams);

				aes.KeySize = 256;
				aes.GenerateKey();
				aes.GenerateIV();
				byte[] baPassword = Encoding.UTF8.GetBytes(strPassword ?? string.Empty);
				byte[] baCipher;
				using (ICryptoTransform enc = aes.CreateEncryptor())
				{
					baCipher = enc.TransformFinalBlock(baPassword, 0, baPassword.Length);
				}

				byte[] baKeyAndIV = new byte[aes.Key.Length + aes.IV.Length];
				Buffer.BlockCopy(aes.Key, 0, baKeyAndIV, 0, aes.Key.Length);
				Buffer.BlockCopy(aes.IV, 0, baKeyAndIV, aes.Key.Length, aes.IV.Length);

				strEncrypted = Convert.ToBase64String(baCipher);
				strRMKey = Convert.ToBase64String(rsa.Encrypt(baKeyAndIV, false));
			}
		}

		/// <summary>
		/// The salted hash of a password, the login salting it, as base64.
		/// </summary>
		public static string HashPassword(string strLogin, string strPassword)
		{
			using (SHA256 sha = SHA256.Create())
			{
				byte[] data = Encoding.UTF8.GetBytes((strLogin ?? string.Empty).ToLowerInvariant() + ":" + (strPassword ?? string.Empty));
				return Convert.ToBase64String(sha.ComputeHash(data));
			}
		}
	}
}
