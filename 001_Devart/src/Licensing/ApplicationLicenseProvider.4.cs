/*
 * Checks a license blob passed in by the caller against fields held in a static cache. The first
 * call reads an embedded resource from an assembly, decrypts it in CBC mode and parses the
 * plaintext into the FieldReader components of LicenseSettings.Licenses. Later calls reuse that
 * cache. The blob is then split into a length-prefixed part and a remainder, and both go with the
 * cache to VerifySignature, whose result is returned; an exception during that step yields false.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using cs;
using p;

namespace Licensing
{
	/// <summary>
	/// A class for providing a license object.
	/// </summary>
	internal partial class ApplicationLicenseProvider : LicenseProvider
	{
		internal partial class LicenseSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsLicenseValid(byte[] c)
			{
				// Loading runs only while the cache is null, and any exception in it is swallowed,
				// so verification still goes ahead with whatever the cache holds, possibly null.
				if(LicenseSettings.Licenses == null)
				{
					try
					{
						BinaryReader binaryReader = new BinaryReader(Type.GetTypeFromHandle(
							TypeHandles.GetTypeHandle(33554592))
							.Assembly.GetManifestResourceStream(CryptoHelper.GetString(6606)));
						binaryReader.BaseStream.Position = 0L;
						byte[] array = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
						byte[] key = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_32_BYTES_LONG___");
						byte[] iv = Encoding.ASCII.GetBytes("IV_PLACEHOLDER__");
						SymmetricAlgorithm symmetricAlgorithm = CryptoHelper.CreateAlgorithm();
						symmetricAlgorithm.Mode = CipherMode.CBC;
						ICryptoTransform transform = symmetricAlgorithm.CreateDecryptor(key, iv);
						MemoryStream memoryStream = new MemoryStream();
						CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
						cryptoStream.Write(array, 0, array.Length);
						// FlushFinalBlock processes the last padded block; without it the final
						// plaintext bytes would be missing from memoryStream.
						cryptoStream.FlushFinalBlock();
						byte[] buffer = memoryStream.ToArray();
						memoryStream.Close();
						cryptoStream.Close();
						binaryReader.Close();
						// The block is assigned before parsing, so a failure in ReadField leaves a
						// partly filled cache that later calls do not reload.
						LicenseSettings.Licenses = new LicenseBlock(1024);
						int num = 0;
						// num is the read offset, and ReadField advances it past each field, so
						// the fields must be read in this order.
						LicenseSettings.Licenses.Component1 = new FieldReader(LicenseSettings.ReadField(ref num, buffer));
						LicenseSettings.Licenses.Component2 = new FieldReader(LicenseSettings.ReadField(ref num, buffer));
						// The six further fields are read only when at least two bytes remain; for
						// example, with a 50-byte buffer and num at 49 they are skipped.
						if(num < buffer.Length - 1)
						{
							LicenseSettings.Licenses.Component3 = new FieldReader(LicenseSettings.ReadField(ref num, buffer));
							LicenseSettings.Licenses.Component4 = new FieldReader(LicenseSettings.ReadField(ref num, buffer));
							LicenseSettings.Licenses.Component5 = new FieldReader(LicenseSettings.ReadField(ref num, buffer));
							LicenseSettings.Licenses.Component6 = new FieldReader(LicenseSettings.ReadField(ref num, buffer));
							LicenseSettings.Licenses.Component7 = new FieldReader(LicenseSettings.ReadField(ref num, buffer));
							LicenseSettings.Licenses.Component8 = new FieldReader(LicenseSettings.ReadField(ref num, buffer));
						}
					}
					catch
					{
					}
				}
				if(c != null)
				{
					try
					{
						MemoryStream memoryStream2 = new MemoryStream(c);
						BinaryReader binaryReader2 = new BinaryReader(memoryStream2);
						memoryStream2.Position = 0L;
						// The blob starts with a little-endian Int32 length n, followed by n key
						// bytes.
						byte[] key2 = 
							binaryReader2.ReadBytes(binaryReader2.ReadInt32());
						// The rest is data: a 100-byte blob with n = 20 gives 100 - 4 - 20 = 76
						// data bytes.
						byte[] data = binaryReader2.ReadBytes((int)(memoryStream2.Length - 4L - (long)key2.Length));
						binaryReader2.Close();
						return ApplicationLicenseProvider.VerifySignature(LicenseSettings.Licenses, data, key2);
					}
					catch
					{
					}
					return false;
				}
				// A null blob is never valid.
				return false;
			}
		}
	}
}
