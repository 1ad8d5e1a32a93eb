/*
 * Derives machine-bound key strings for licensing, together with helpers for record files,
 * signature checks and WMI reads. ComputeSystemKey picks a hardware identity, adds fixed text and
 * ProductName, and encrypts the result with EncryptToBase64. It then formats the first 16 bytes of
 * the UTF-16 form of that Base64 text into a key with separators. BuildFormattedKey applies the
 * same formatting to a fixed string and, when rs is true, first runs ComputeSystemKey and stores
 * its own result in LastFormattedKey. Most hardware readers cache their result in a static field
 * behind a flag, so their WMI queries run once per process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace Licensing
{
	internal partial class ApplicationLicenseProvider :
		LicenseProvider
	{
		#region Code

		/// <summary>
		/// Encrypts the UTF-16 bytes of s in CBC mode with the fixed key and IV and Base64-encodes
		/// the ciphertext, so a given input always maps to the same string.
		/// </summary>
		internal static string EncryptToBase64(string s)
		{
			byte[] key = new byte[32]; // key placeholder

			byte[] iv = new byte[16]; // IV placeholder
			System.Security.Cryptography.SymmetricAlgorithm symAlgo = p.CryptoHelper.CreateSymmetricAlgorithm();
			symAlgo.Mode = System.Security.Cryptography.CipherMode.CBC;
			System.Security.Cryptography.ICryptoTransform symAlgoEncrypter = symAlgo.CreateEncryptor(key, iv);

			MemoryStream mstream = new MemoryStream();
			System.Security.Cryptography.CryptoStream cstream = new System.Security.Cryptography.CryptoStream(mstream, symAlgoEncrypter, System.Security.Cryptography.CryptoStreamMode.Write);
			byte[] aStr = Encoding.Unicode.GetBytes(s);

			cstream.Write(aStr, 0, aStr.Length);
			// The final block must be flushed before ToArray, or the padded last block is missing
			// from the ciphertext.
			cstream.FlushFinalBlock();
			byte[] encrypted = mstream.ToArray();
			mstream.Close();
			cstream.Close();
			return Convert.ToBase64String(encrypted);
		}

		/// <summary>
		/// With rs true, ComputeSystemKey runs only for its side effects (its return value is
		/// dropped), and a nonempty ProductName is prefixed to the fixed text.
		/// </summary>
		internal static string BuildFormattedKey(bool rs)
		{
			if (rs) ComputeSystemKey();
			string res;
			res = p.CryptoHelper.DecryptString(1616);
			if (rs && ProductName.Length > 0) res = ProductName + res;
			// Every Base64 character is ASCII, so in UTF-16 every second byte is zero; the 16
			// bytes read below therefore reflect only the first 8 Base64 characters, and shorter
			// text would throw IndexOutOfRangeException.
			res = EncryptToBase64(res); byte[] bytes = Encoding.Unicode.GetBytes(res);
			res = "";
			// Each byte is formatted with the DecryptString(1578) format and wrapped in two fixed
			// strings, then a separator is inserted at 9, 14, 19 and 24; each insert shifts later
			// text, so with a one-character separator four characters remain between consecutive
			// separators.
			for (int i = 0; i < 16; i++) res += bytes[i].ToString(p.CryptoHelper.DecryptString(1578)); res = p.CryptoHelper.DecryptString(1700) + res + p.CryptoHelper.DecryptString(1706); res = res.Insert(9, p.CryptoHelper.DecryptString(60)); res = res.Insert(14, p.CryptoHelper.DecryptString(60)); res = res.Insert(19, p.CryptoHelper.DecryptString(60)); res = res.Insert(24, p.CryptoHelper.DecryptString(60)); if (rs) LastFormattedKey = res;
			return res;
		}


		internal static string ComputeSystemKey()
		{
			ComputedSystemKey = "";
			// A CachedSystemId of 29 or more characters is used as is; otherwise readers are tried
			// in turn and only an exception moves to the next, so an empty string returned by
			// ReadProcessorId ends the chain with an empty identity.
			if (CachedSystemId != null && CachedSystemId.Length >= 29) ComputedSystemKey = CachedSystemId; else try { ComputedSystemKey = ReadProcessorId(); } catch { try { ComputedSystemKey = ReadAlternateIdentity(); } catch { try { ComputedSystemKey = ReadDiskSerial(); } catch { ComputedSystemKey = ""; } } }
			ComputedSystemKey += p.CryptoHelper.DecryptString(1712);
			if (ProductName.Length > 0) ComputedSystemKey = ProductName + ComputedSystemKey;
			// Same encryption and formatting as BuildFormattedKey; the result stays in
			// ComputedSystemKey for later callers.
			ComputedSystemKey = EncryptToBase64(ComputedSystemKey); byte[] bytes = Encoding.Unicode.GetBytes(ComputedSystemKey);
			ComputedSystemKey = "";
			for (int i = 0; i < 16; i++) ComputedSystemKey += bytes[i].ToString(p.CryptoHelper.DecryptString(1578)); ComputedSystemKey = p.CryptoHelper.DecryptString(1700) + ComputedSystemKey + p.CryptoHelper.DecryptString(1706); ComputedSystemKey = ComputedSystemKey.Insert(9, p.CryptoHelper.DecryptString(60)); ComputedSystemKey = ComputedSystemKey.Insert(14, p.CryptoHelper.DecryptString(60)); ComputedSystemKey = ComputedSystemKey.Insert(19, p.CryptoHelper.DecryptString(60)); ComputedSystemKey = ComputedSystemKey.Insert(24, p.CryptoHelper.DecryptString(60));
			return ComputedSystemKey;
		}

		/// <summary>
		/// AppPath is passed as the record text and filename as the target path; any exception
		/// yields 0, which also equals a successful write of zero bytes.
		/// </summary>
		internal static uint TryWriteRecord(string filename, string section, string AppPath)
		{
			try
			{
				uint lResult=WriteRecordToFile(AppPath, filename, section);

				return lResult;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Returns an empty string on any failure, including a missing file, because
		/// ReadRecordFromFile throws in that case.
		/// </summary>
		internal static string TryReadRecord(string filename, string pszSection)
		{
			string res="";
			try
			{
				res=ReadRecordFromFile(filename, pszSection);
			}
			catch
			{
			}
			return res;
		}

		/// <summary>
		/// Exceptions from FromXmlString propagate to the caller.
		/// </summary>
		internal static LicenseBlock CreateRsaFromXml(string xml, int cb)
		{
			LicenseBlock rsa = new LicenseBlock(cb);
			rsa.FromXmlString(xml);
			return rsa;
		}

		internal static bool VerifySignature(LicenseBlock rsa, byte[] data, byte[] signature)
		{
			return rsa.VerifyData(data, signature);
		}

		internal static byte[] ReadAllBytes(string fileName)
		{
			byte[] data;
			// Read may return fewer bytes than requested, so the loop keeps reading until the
			// whole file length is filled.
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				int index = 0;
				long fileLength = fs.Length;
				int length = (int)fileLength;
				data = new byte[length];

				while (length > 0)
				{
					int n = fs.Read(data, index, length);
					index += n;
					length -= n;
				}
			}
			return data;
		}

		public static void WriteAllBytes(string fileName, byte[] data)
		{
			// FileMode.Create truncates an existing file; FileShare.Read lets other readers open
			// it during the write.
			using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
			{
				fs.Write(data, 0, data.Length);
			}
		}

		private static string ReadRecordFromFile(string aPath, string sect)
		{
			uint h;
			// Win32 flags: GENERIC_READ, FILE_SHARE_READ and OPEN_EXISTING, so a missing file
			// returns INVALID_HANDLE_VALUE (0xFFFFFFFF) instead of creating one.
			h = CreateFile(aPath + p.CryptoHelper.DecryptString(1796) + sect, 0x80000000, 1, (IntPtr)0, 3, 0, (IntPtr)0);
			if (h != 0xFFFFFFFF)
			{
				uint fl = GetFileSize(h, (IntPtr)0);
				byte[] bb = new byte[fl];
				uint rr = 0;
				ReadFile(h, bb, fl, ref rr, (IntPtr)0);
				CloseHandle(h);
				return Encoding.ASCII.GetString(bb, 0, bb.Length);
			}
			else
			{
				// The thrown message carries only the base path; TryReadRecord swallows it.
				throw new Exception(aPath);
			}
		}

		private static uint WriteRecordToFile(string ssc, string aPath, string sect)
		{
			uint code = 0;
			byte[] aBuf = Encoding.ASCII.GetBytes(ssc);

			uint h = 0;
			// GENERIC_WRITE with CREATE_ALWAYS replaces any existing file; a failed open reaches
			// WriteFile with the invalid handle, which then fails and yields 33.
			h = CreateFile(aPath + p.CryptoHelper.DecryptString(1796) + sect, 0x40000000, 2, (IntPtr)0, 2, 0, (IntPtr)0);
			bool res = WriteFile(h, aBuf, (uint)aBuf.Length, ref code, (IntPtr)0);
			CloseHandle(h);
			if (!res)
			{
				return 33;
			}
			// On success this is the byte count reported by WriteFile.
			return code;
		}

		/// <summary>
		/// Gets a hardware UID.
		/// </summary>
		/// <returns>Returns a hardware UID.</returns>
		private static string ReadDiskSerial()
		{
			string result;

			// DiskSerialResolved is set in finally, so even when both queries fail the lookup is
			// not repeated and later calls return the cached ClientName.
			if (!DiskSerialResolved)
				try
				{
					string letter = string.Empty;
					ManagementObjectSearcher query1 = new ManagementObjectSearcher(p.CryptoHelper.DecryptString(1802));
					ManagementObjectCollection coll = query1.Get();
					foreach (ManagementObject ob in coll.OfType<ManagementObject>())
					{
						if (letter == string.Empty)
						{
							try
							{
								// A null property value makes ToString throw; the catch then moves
								// on to the next object.
								letter = ob[p.CryptoHelper.DecryptString(1884)].ToString();
								if (letter.Length == 0)
									letter = string.Empty;
								else
									break;
							}
							catch
							{
							}
						}
					}

					// Reached only when the search itself did not throw; an empty result here
					// still skips the second class lookup below.
					ClientName = letter;
				}
				catch
				{
					try
					{
						string uid = string.Empty;
						ManagementClass managClass = new ManagementClass(p.CryptoHelper.DecryptString(1910));
						ManagementObjectCollection managCollec = managClass.GetInstances();

						foreach (ManagementObject managObj in managCollec)
						{
							if (uid == string.Empty)
							{
								try
								{
									uid = managObj.Properties[p.CryptoHelper.DecryptString(1884)].Value.ToString();
									if (uid.Length == 0)
										uid = string.Empty;
									else
										break;
								}
								catch
								{
								}
							}
						}

						ClientName = uid;
					}
					catch
					{
						// fail
					}
				}
				finally
				{
					DiskSerialResolved = true;
				}

			if (ClientName == String.Empty)
				ClientName = "";

			result = ClientName;

			return result;
		}

		/// <summary>
		/// Gets a hardware UID.
		/// </summary>
		/// <returns>Returns a hardware UID.</returns>
		private static string ReadProcessorId()
		{
			string result;

			// The flag is set before the query, so a failing WMI read is never retried and later
			// calls return the cached ProcessorIdentity.
			if (!IsServerReachable)
			{
				IsServerReachable = true;

				try
				{
					ManagementObjectCollection managCollec1 = GetWmiInstances(p.CryptoHelper.DecryptString(1944));
					// Concatenates the first readable value of three properties from one class; a
					// missing property contributes an empty string.
					ProcessorIdentity = ReadPropertyValue(managCollec1, p.CryptoHelper.DecryptString(1978)) + ReadPropertyValue(managCollec1, p.CryptoHelper.DecryptString(1996)) + ReadPropertyValue(managCollec1, p.CryptoHelper.DecryptString(2024));
				}
				catch
				{
					// fail
				}

				if (ProcessorIdentity == String.Empty)
					ProcessorIdentity = "";
			}

			result = ProcessorIdentity;

			return result;
		}

		/// <summary>
		/// Gets a network card hardware UID.
		/// </summary>
		/// <returns>Returns a network card hardware UID.</returns>
		private static string ReadBaseBoardSerial()
		{
			string result;

			if (!BaseBoardSerialResolved)
				try
				{
					// The WMI scan below runs only when ReadAdapterIdentity returns an empty
					// string.
					string uid = ReadAdapterIdentity();

					if (uid.Length == 0)
					{
						// initialization variables
						uid = string.Empty;

						ManagementClass managClass = new ManagementClass(p.CryptoHelper.DecryptString(2052));
						ManagementObjectCollection managCollec = managClass.GetInstances();

						foreach (ManagementObject managObj in managCollec)
						{
							if (uid != string.Empty)
								break;

							try
							{
								// An object qualifies only when a boolean property is true and a
								// second property is nonempty; that value is upper-cased and has
								// the DecryptString(1796) text removed.
								if ((managObj[p.CryptoHelper.DecryptString(2122)] != null) && (bool)(managObj[p.CryptoHelper.DecryptString(2122)]) &&
									(managObj[p.CryptoHelper.DecryptString(2144)] != null) && (managObj[p.CryptoHelper.DecryptString(2144)].ToString().Length > 0))
								{
									uid = managObj[p.CryptoHelper.DecryptString(2144)].ToString().ToUpper();
									uid = uid.Replace(p.CryptoHelper.DecryptString(1796), "");
								}
							}
							catch
							{
							}
						}
					}

					ActivationCode = uid;
				}
				catch
				{ // fail
				}
				finally
				{
					BaseBoardSerialResolved = true;
				}

			if (ActivationCode == String.Empty)
				ActivationCode = "";

			result = ActivationCode;

			return result;
		}

		/// <summary>
		/// SeenHashes is filled by ReadMacAddress, so this returns false for every input until that
		/// method has run.
		/// </summary>
		internal static bool ContainsHash(string adr)
		{
			if (SeenHashes.Contains(adr))
				return true;

			return false;
		}

		/// <summary>
		/// Gets a network card hardware UID.
		/// </summary>
		/// <returns>Returns a network card hardware UID.</returns>
		private static string ReadMacAddress()
		{
			string result;

			// IsMachineBound is set after either branch, so the adapter scan runs once and later
			// calls return MacAddressKey.
			if (!IsMachineBound)
			{
				try
				{
					List<string> adapterAddresses = new List<string>();

					ManagementObjectSearcher managSearcher = new ManagementObjectSearcher(p.CryptoHelper.DecryptString(2168));
					foreach (ManagementObject mo in managSearcher.Get())
					{
						// Collects addresses of WMI objects whose one property contains the given
						// text, with the DecryptString(1796) text stripped so they can be compared
						// with raw NIC addresses.
						if ((mo[p.CryptoHelper.DecryptString(2396)].ToString()).Contains(p.CryptoHelper.DecryptString(2422)))
						{
							string uid = mo[p.CryptoHelper.DecryptString(2434)].ToString().Replace(p.CryptoHelper.DecryptString(1796), "");

							adapterAddresses.Add(uid);
						}
					}

					string ip = "";
					int lowestIndex = int.MaxValue;

					string strMacPure = "";
					foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
					{
						if ((nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet) ||
							(nic.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx) ||
							(nic.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT))
						{
							if (nic.Supports(NetworkInterfaceComponent.IPv4))
							{
								string macaddr = nic.GetPhysicalAddress().ToString();

								try
								{
									if ((macaddr != null) && (macaddr.Length > 0))
									{
										strMacPure = "";
										if (macaddr.Length > 0)
										{
											// Splits the hex address into pairs joined by the
											// separator, e.g. "001122334455" gives six pairs; an
											// odd final character is dropped because Length / 2
											// truncates.
											for (int i = 0; i < macaddr.Length / 2; i++)
											{
												if (i > 0)
													strMacPure += p.CryptoHelper.DecryptString(60);
												strMacPure += macaddr.Substring(i * 2, 2);
											}

											byte[] hashBytes = p.CryptoHelper.TransformBytes(Encoding.Unicode.GetBytes(strMacPure));

											// Bytes 3 and 11 of the transformed address form a
											// short hash; a result under 12 bytes or a failing Add
											// is swallowed by the catch.
											string temp = hashBytes[3].ToString(p.CryptoHelper.DecryptString(1578));

											temp += hashBytes[11].ToString(p.CryptoHelper.DecryptString(1578));
											SeenHashes.Add(temp, temp);
										}
									}
								}
								catch
								{
								}

								// Among NICs also reported by WMI, the one with the lowest IPv4
								// interface index wins.
								if (adapterAddresses.Contains(macaddr))
								{
									IPv4InterfaceProperties ipProps = nic.GetIPProperties().GetIPv4Properties();
									if (ipProps != null)
									{
										if (ipProps.Index < lowestIndex)
										{
											// It's the one with the lowest index
											lowestIndex = ipProps.Index;
											ip = macaddr;

										}
									}
								}
							}
						}
					}
					strMacPure = "";
					if (ip.Length > 0)
					{
						for (int i = 0; i < ip.Length / 2; i++)
						{
							if (i > 0)
								strMacPure += p.CryptoHelper.DecryptString(60);
							strMacPure += ip.Substring(i * 2, 2);
						}
						// With no matching NIC, or on any exception, ReadBaseBoardSerial supplies
						// the key instead.
						MacAddressKey = strMacPure;
					}
					else
						MacAddressKey = ReadBaseBoardSerial();
				}
				catch
				{
					// fail
					MacAddressKey = ReadBaseBoardSerial();
				}
				IsMachineBound = true;
			}

			if (MacAddressKey == String.Empty)
				MacAddressKey = "";

			result = MacAddressKey;

			return result;
		}

		/// <summary>
		/// Returns the first object's value; a throwing read resets uid to "" and the next object
		/// is tried, and any class or enumeration failure gives "".
		/// </summary>
		internal static string ReadWmiProperty(string MC, string VAL)
		{
			string uid = "";

			try
			{
				ManagementClass managClass = new ManagementClass(MC);
				ManagementObjectCollection managCollec = managClass.GetInstances();

				foreach (ManagementObject managObj in managCollec)
				{
					if (uid == "")
					{
						try
						{
							uid = managObj[VAL].ToString();

							break;
						}
						catch
						{
							uid = "";
						}
					}
				}
			}
			catch
			{
				uid = "";
			}
			return uid;
		}

		/// <summary>
		/// Same first-readable-value rule as ReadWmiProperty, applied to an already fetched
		/// collection.
		/// </summary>
		internal static string ReadPropertyValue(ManagementObjectCollection mc, string VAL)
		{
			string uid = "";

			try
			{
				foreach (ManagementObject managObj in mc)
				{
					if (uid == "")
					{
						try
						{
							uid = managObj[VAL].ToString();

							break;
						}
						catch
						{
							uid = "";
						}
					}
				}
			}
			catch
			{
				uid = "";
			}
			return uid;
		}

		/// <summary>
		/// Exceptions propagate; ReadProcessorId and ReadBiosIdentity catch them.
		/// </summary>
		internal static ManagementObjectCollection GetWmiInstances(string MC)
		{
			ManagementClass mangnmt = new ManagementClass(MC);
			ManagementObjectCollection mcol = mangnmt.GetInstances();
			return mcol;
		}

		private static string ReadBiosIdentity()
		{
			// The flag is set before querying, so a failure caches an empty BiosIdentity for all
			// later calls.
			if (!BiosIdentityResolved)
			{
				BiosIdentityResolved = true;

				try
				{
					ManagementObjectCollection managCollec1 = GetWmiInstances(p.CryptoHelper.DecryptString(2458));
					BiosIdentity = ReadPropertyValue(managCollec1, p.CryptoHelper.DecryptString(1996)) + ReadPropertyValue(managCollec1, p.CryptoHelper.DecryptString(2482)) + ReadPropertyValue(managCollec1, p.CryptoHelper.DecryptString(2520)) + ReadPropertyValue(managCollec1, p.CryptoHelper.DecryptString(2546));
				}
				catch
				{
					BiosIdentity = "";
				}
			}

			return BiosIdentity;
		}

		#endregion
	}
}
