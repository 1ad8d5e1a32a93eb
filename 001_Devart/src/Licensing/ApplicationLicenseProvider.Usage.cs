using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using YG1SQsDW5cY8WOsMVQ;

namespace Licensing
{
	/// <summary>
	/// The provider's usage records, hardware identity, activation and message helpers that the
	/// other parts call.
	/// </summary>
	internal partial class ApplicationLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Hex digits kept per hardware component in a hardware ID.
		/// </summary>
		private const int HardwarePartLength = 8;

		/// <summary>
		/// Starts a check from a clean state: the outcome is the given one until the check finds
		/// otherwise, and nothing of an earlier check's licence is left.
		/// </summary>
		private static void avz(bool licensed)
		{
			LicenseHelper helper = LicenseHelper.xknI034DBa();
			helper.TqnQlEZkWX(licensed ? LicenseMessageKind.Licensed : LicenseMessageKind.LicenseNotFound);
			helper.bVUQ3A8ruY(LicenseMessageKind.LicenseNotFound);
			helper.RZ1Qffm89x(LicenseMessageKind.LicenseNotFound);
			helper.FUYQLQgecS(LicenseStorageKind.Inbuilt);
			helper.IfGaf6Svyc().Clear();
		}

		/// <summary>
		/// Reads the usage record kept in the temporary folder (section, or the current system
		/// key when none) and keeps it when it is newer than <paramref name="state"/>.
		/// </summary>
		internal static void awc(ref UsageState state, string section, bool decrypt)
		{
			string text = TryReadRecord(BuildTempFileName(LastFormattedKey), section ?? LastFormattedKey);
			KeepNewer(ref state, DecodeUsage(text, KeyBytes, IvBytes, decrypt));
		}

		/// <summary>
		/// Reads the usage record kept with the licensed type's assembly file.
		/// </summary>
		internal static void awe(ref UsageState state, Type type, string section)
		{
			string text = TryReadRecord(CryptoHelper.arg(type.Assembly).ToString(), section ?? LastFormattedKey);
			KeepNewer(ref state, DecodeUsage(text, KeyBytes, IvBytes, true));
		}

		/// <summary>
		/// Reads the usage record kept in the common application data folder.
		/// </summary>
		internal static void awj(ref UsageState state, string section, bool decrypt)
		{
			string text = "";
			try
			{
				string fileName = GetCommonRecordFile(section);
				if (File.Exists(fileName))
				{
					text = File.ReadAllText(fileName, Encoding.ASCII);
				}
			}
			catch
			{
			}
			KeepNewer(ref state, DecodeUsage(text, KeyBytes, IvBytes, decrypt));
		}

		/// <summary>
		/// Writes the usage record to the temporary folder and, with <paramref name="all"/>, to
		/// the assembly file and the common application data folder too.
		/// </summary>
		internal static void awl(ref UsageState state, Type type, bool all, string section)
		{
			WriteUsage(state, type, all, section, KeyBytes, IvBytes);
		}

		/// <summary>
		/// Writes the usage record to every store with the given key; the lock timers call it.
		/// </summary>
		internal static void StoreUsage(UsageState state, Type type, byte[] key, byte[] iv)
		{
			WriteUsage(state, type, true, null, key, iv);
		}

		private static void WriteUsage(UsageState state, Type type, bool all, string section, byte[] key, byte[] iv)
		{
			if (state == null)
				return;
			string text;
			try
			{
				text = Convert.ToBase64String(Transform(state.ToBytes(), key, iv, true));
			}
			catch
			{
				return;
			}
			string name = section ?? LastFormattedKey;
			TryWriteRecord(BuildTempFileName(LastFormattedKey), name, text);
			if (!all)
				return;
			if (type != null)
				TryWriteRecord(CryptoHelper.arg(type.Assembly).ToString(), name, text);
			try
			{
				string fileName = GetCommonRecordFile(section);
				Directory.CreateDirectory(Path.GetDirectoryName(fileName));
				File.WriteAllText(fileName, text, Encoding.ASCII);
			}
			catch
			{
			}
		}

		private static string GetCommonRecordFile(string section)
		{
			string directory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LicenseStrings.ays;
			return Path.Combine(directory, LastFormattedKey + section);
		}

		private static UsageState DecodeUsage(string text, byte[] key, byte[] iv, bool decrypt)
		{
			if (string.IsNullOrEmpty(text))
				return null;
			try
			{
				byte[] data = Convert.FromBase64String(text);
				return UsageState.FromBytes(decrypt ? Transform(data, key, iv, false) : data);
			}
			catch
			{
				return null;
			}
		}

		private static void KeepNewer(ref UsageState state, UsageState loaded)
		{
			if (loaded != null && (state == null || loaded.baj > state.baj))
				state = loaded;
		}

		private static byte[] Transform(byte[] data, byte[] key, byte[] iv, bool encrypt)
		{
			SymmetricAlgorithm algorithm = CryptoHelper.aqz();
			algorithm.Mode = CipherMode.CBC;
			ICryptoTransform transform = encrypt ? algorithm.CreateEncryptor(key, iv) : algorithm.CreateDecryptor(key, iv);
			using (MemoryStream output = new MemoryStream())
			using (CryptoStream cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write))
			{
				cryptoStream.Write(data, 0, data.Length);
				cryptoStream.FlushFinalBlock();
				return output.ToArray();
			}
		}

		/// <summary>
		/// The hardware ID of this machine: for each component asked for (processor, disk,
		/// network adapter, board, BIOS, operating system) the first hex digits of its digest, in
		/// that order; a component not asked for counts as zeros.
		/// </summary>
		internal static string awy(bool cpu, bool disk, bool mac, bool board, bool bios, bool os)
		{
			StringBuilder id = new StringBuilder();
			id.Append(cpu ? HardwarePart(ReadProcessorId) : new string('0', HardwarePartLength));
			id.Append(disk ? HardwarePart(ReadDiskSerial) : new string('0', HardwarePartLength));
			id.Append(mac ? HardwarePart(ReadMacAddress) : new string('0', HardwarePartLength));
			id.Append(board ? HardwarePart(ReadBaseBoardSerial) : new string('0', HardwarePartLength));
			id.Append(bios ? HardwarePart(ReadBiosIdentity) : new string('0', HardwarePartLength));
			id.Append(os ? HardwarePart(ReadAlternateIdentity) : new string('0', HardwarePartLength));
			return id.ToString();
		}

		private static string HardwarePart(Func<string> read)
		{
			string value;
			try
			{
				value = read() ?? "";
			}
			catch
			{
				value = "";
			}
			byte[] digest = CryptoHelper.ara(Encoding.Unicode.GetBytes(value));
			StringBuilder part = new StringBuilder();
			for (int index = 0; part.Length < HardwarePartLength; index++)
				part.Append(digest[index].ToString("X2"));
			return part.ToString();
		}

		/// <summary>
		/// Compares the hardware ID a licence is bound to with this machine, component by
		/// component for the components the licence locks. Each flag is set for a component that
		/// differs; the licence holds while no more than <paramref name="tolerance"/> differ.
		/// </summary>
		private static bool awb(int tolerance, LicenseSettings candidate, ref bool cpu, ref bool disk, ref bool mac, ref bool board, ref bool bios, ref bool os)
		{
			string current = awy(candidate.bbk, candidate.bbl, candidate.bbj, candidate.bbr, candidate.bbn, candidate.bbm);
			string bound = candidate.bbx ?? "";
			int mismatches = 0;
			cpu = candidate.bbk && PartDiffers(current, bound, 0, ref mismatches);
			disk = candidate.bbl && PartDiffers(current, bound, 1, ref mismatches);
			mac = candidate.bbj && PartDiffers(current, bound, 2, ref mismatches);
			board = candidate.bbr && PartDiffers(current, bound, 3, ref mismatches);
			bios = candidate.bbn && PartDiffers(current, bound, 4, ref mismatches);
			os = candidate.bbm && PartDiffers(current, bound, 5, ref mismatches);
			return mismatches <= tolerance;
		}

		private static bool PartDiffers(string current, string bound, int part, ref int mismatches)
		{
			int start = part * HardwarePartLength;
			bool differs = bound.Length < start + HardwarePartLength || string.Compare(current, start, bound, start, HardwarePartLength, StringComparison.OrdinalIgnoreCase) != 0;
			if (differs)
				mismatches++;
			return differs;
		}

		/// <summary>
		/// Checks the offline activation of a licence: the activation answer stored for the
		/// licence data must decrypt with the key and name this machine's hardware ID.
		/// </summary>
		private bool avv(byte[] key, byte[] iv, byte[] payload, LicenseSettings candidate, LicenseSettings baseSettings, ref LicenseMessageKind kind, bool silent)
		{
			try
			{
				string section = Convert.ToBase64String(CryptoHelper.ara(payload));
				string stored = TryReadRecord(BuildTempFileName(LastFormattedKey), section);
				if (stored.Length > 0)
				{
					byte[] answer = Transform(Convert.FromBase64String(stored), key, iv, false);
					string text = Encoding.Unicode.GetString(answer, 0, answer.Length);
					if (text.IndexOf(awy(candidate.bbk, candidate.bbl, candidate.bbj, candidate.bbr, candidate.bbn, candidate.bbm), StringComparison.OrdinalIgnoreCase) >= 0)
						return true;
				}
			}
			catch
			{
			}
			kind = LicenseMessageKind.NotActivated;
			if (!silent)
				ShowMessage(baseSettings.bdh);
			return false;
		}

		/// <summary>
		/// Activates a floating licence at the licence server the licence names: the server must
		/// answer this machine's hardware ID with a block signed by the licence key.
		/// </summary>
		private bool avx(byte[] key, byte[] iv, LicenseSettings candidate, LicenseSettings baseSettings, ref LicenseMessageKind kind, bool silent, bool markFloating, out string message, SecurityMode security, IWebProxy proxy)
		{
			message = "";
			try
			{
				if (security != SecurityMode.None && !candidate.bbu.StartsWith(Uri.UriSchemeHttps + Uri.SchemeDelimiter, StringComparison.OrdinalIgnoreCase))
					throw new InvalidOperationException("The licence server needs a secure address.");
				LicenseServerClient client = new LicenseServerClient(candidate.bbu);
				client.Proxy = proxy;
				byte[] request = Encoding.Unicode.GetBytes(awy(true, true, true, true, true, true));
				byte[] answer = Transform(client.beg(request), key, iv, false);
				if (baseSettings.bdv(answer))
				{
					if (markFloating)
						LicenseHelper.xknI034DBa().FloatingLicense = true;
					return true;
				}
			}
			catch (Exception exception)
			{
				message = exception.Message;
			}
			kind = LicenseMessageKind.ServerValidationFailed;
			if (!silent && message.Length > 0)
				ShowMessage(message);
			return false;
		}

		/// <summary>
		/// The text of one assembly attribute a licence may be bound to; the version for
		/// AssemblyVersionAttribute, which is kept in the assembly name.
		/// </summary>
		private static string awo(Assembly assembly, Type attributeType)
		{
			if (attributeType == typeof(AssemblyVersionAttribute))
				return assembly.GetName().Version.ToString();
			object[] attributes = assembly.GetCustomAttributes(attributeType, false);
			if (attributes.Length == 0)
				return "";
			foreach (PropertyInfo property in attributeType.GetProperties())
			{
				if (property.DeclaringType == attributeType && property.PropertyType == typeof(string))
					return (string)property.GetValue(attributes[0], null) ?? "";
			}
			return "";
		}

		/// <summary>
		/// The file of the process's main module.
		/// </summary>
		private static string awq()
		{
			try
			{
				StringBuilder fileName = new StringBuilder(260);
				if (GetModuleFileName(IntPtr.Zero, fileName, fileName.Capacity) > 0)
					return fileName.ToString();
			}
			catch
			{
			}
			try
			{
				return Process.GetCurrentProcess().MainModule.FileName;
			}
			catch
			{
			}
			Assembly entry = Assembly.GetEntryAssembly();
			return entry != null ? entry.Location : "";
		}

		/// <summary>
		/// Shows one of the settings' messages to the user; where no window can be shown it goes
		/// to the error output.
		/// </summary>
		internal static void ShowMessage(string text)
		{
			try
			{
				MessageBox.Show(text, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			catch
			{
				try
				{
					Console.Error.WriteLine(text);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The address of the first network adapter the IP helper lists, as upper-case hex.
		/// </summary>
		private static string ReadAdapterIdentity()
		{
			long length = 0;
			GetAdaptersInfo(IntPtr.Zero, ref length);
			if (length <= 0)
				return "";
			IntPtr buffer = Marshal.AllocHGlobal((int)length);
			try
			{
				if (GetAdaptersInfo(buffer, ref length) != 0)
					return "";
				// IP_ADAPTER_INFO: Next, ComboIndex, AdapterName[260], Description[132],
				// AddressLength, Address[8].
				int addressLengthOffset = IntPtr.Size + 4 + 260 + 132;
				int addressLength = Marshal.ReadInt32(buffer, addressLengthOffset);
				StringBuilder address = new StringBuilder();
				for (int index = 0; index < addressLength && index < 8; index++)
					address.Append(Marshal.ReadByte(buffer, addressLengthOffset + 4 + index).ToString("X2"));
				return address.ToString();
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
		}

		/// <summary>
		/// An identity that needs no WMI: the machine name and the operating system version.
		/// </summary>
		private static string ReadAlternateIdentity()
		{
			return Environment.MachineName + Environment.OSVersion.VersionString;
		}

		/// <summary>
		/// Ends the evaluation from a lock timer, the way a check does when a lock has expired; the
		/// message is built only when it is shown.
		/// </summary>
		internal static void ExpireEvaluation(LicenseSettings settings, bool showMessage, Func<string> buildMessage)
		{
			new ApplicationLicenseProvider().RejectOnExpiry(settings, showMessage, buildMessage);
		}

		/// <summary>
		/// Looks for a licence again without ending the process when there is none.
		/// </summary>
		internal static bool RecheckLicense()
		{
			lock (SyncLock)
			{
				try
				{
					return new ApplicationLicenseProvider().CreateLicense(null, ResolveType(33554598), null, true, false, false, false, "", "", null, true, false, false) != null;
				}
				catch
				{
					return false;
				}
			}
		}
	}
}
