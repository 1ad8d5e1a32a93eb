/*
 * Supplies licenses to the .NET component licensing system by running one CreateLicense pass under
 * SyncLock and then calling LicenseHelper.g3kIH8HdMZ under the same lock. GetLicense guards
 * against reentry with the static IsLicensing flag and returns a PendingLicense while a pass is in
 * progress. InitializeLicenseState starts the same pass without a caller-supplied context. The
 * class also builds file paths and messages near the component assembly, hex-encodes text hashes,
 * and keeps a small xorshift random generator. That generator needs SeedRandom first, because an
 * all-zero state stays zero under the xorshift step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Licensing
{
	[DesignTimeVisible(false)]
	internal partial class ApplicationLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// GetLicense compares this with GetExpectedToken's result, and it uses the
		/// background-worker path only when the two differ and the context is not design time.
		/// </summary>
		private const int ExpectedToken = 1718264361;

		/// <summary>
		/// Equal to 1/2^31, so a 31-bit value from 0 to 2^31-1 scales into [0, 1); for example,
		/// 2^30 * Inv2Pow31 = 0.5.
		/// </summary>
		private const double Inv2Pow31 = 4.656612873077393e-10;

		/// <summary>
		/// Equal to 1/2^32; it scales a full unsigned 32-bit state word into [0, 1) when a range
		/// span does not fit in an int.
		/// </summary>
		private const double Inv2Pow32 = 2.3283064365386963e-10;

		/// <summary>
		/// SeedB, SeedC and SeedD are the fixed starting values SeedRandom gives the second to
		/// fourth state words.
		/// </summary>
		private const uint SeedB = 842502087u;

		private const uint SeedC = 3579807591u;

		private const uint SeedD = 273326509u;

		private const uint Bit30 = 1073741824u;

		private const uint SignBit = 2147483648u;

		private const uint FlagOne = 1u;

		private const uint FlagTwo = 2u;

		private const uint ModeOne = 1u;

		private const uint ModeTwo = 2u;

		private const uint ModeThree = 3u;

		private const uint ModeFour = 4u;

		/// <summary>
		/// Serializes every CreateLicense pass and the LicenseHelper call that follows it, whether
		/// the pass runs from GetLicense, the background worker or InitializeLicenseState.
		/// </summary>
		internal static object SyncLock;

		internal static object StateLock;

		private static SortedList ResourceTable;

		private static SortedList ResourceNames;

		/// <summary>
		/// Set when GetLicense begins a pass, so that nested or repeated calls get a PendingLicense
		/// instead of starting another pass.
		/// </summary>
		private static bool IsLicensing;

		private static bool IsInitialized;

		internal static byte[] Payload;

		/// <summary>
		/// RngStateA to RngStateD form the xorshift state; each step shifts them down one slot and
		/// puts the new value in RngStateD.
		/// </summary>
		private uint RngStateA;

		private uint RngStateB;

		private uint RngStateC;

		private uint RngStateD;

		private uint RngStateE;

		internal static byte[] KeyBytes;

		internal static byte[] IvBytes;

		internal static string ProductName;

		internal static string ProductVersion;

		private static System.Timers.Timer CheckTimer;

		private static DateTime LastCheckTime;

		private static byte[] CachedLicenseData;

		private static bool HasCachedLicense;

		private static string LicenseOwner;

		private static string LicenseKey;

		private static string LicenseEmail;

		private static string CachedSystemId;

		private static bool IsValid;

		private static bool IsTrial;

		private static object DriveLock;

		private static bool IsRegistered;

		private static bool IsExpired;

		private static List<DriveInfo> Drives;

		internal static bool IsOnline;

		internal static int RetryCount;

		internal static LicenseSettings CurrentStatus;

		private static string PendingPath;

		internal static string LastFormattedKey;

		internal static string ComputedSystemKey;

		private static string ClientName;

		private static bool DiskSerialResolved;

		private static string ProcessorIdentity;

		private static bool IsServerReachable;

		private static string ActivationCode;

		private static bool BaseBoardSerialResolved;

		private static string MacAddressKey;

		private static bool IsMachineBound;

		private static Hashtable SeenHashes;

		private static string BiosIdentity;

		private static bool BiosIdentityResolved;

		private static string HostName;

		private static bool IsHostTrusted;

		private static string SerialNumber;

		private static bool IsSerialValid;

		private static Hashtable LicenseCache;

		private static string ExpiryText;

		private static bool IsExpiryChecked;

		private static string ReleaseChannel;

		private static bool IsChannelSet;

		[DllImport("user32.dll", EntryPoint = "EnableWindow")]
		internal static extern bool EnableWindow(IntPtr hWnd, bool enable);

		[DllImport("kernel32.dll", EntryPoint = "GetModuleFileName", SetLastError = true)]
		public static extern uint GetModuleFileName([In] IntPtr module, [Out] StringBuilder fileName, [In] [MarshalAs(UnmanagedType.U4)] int size);

		[DllImport("kernel32.dll", EntryPoint = "TerminateProcess", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool TerminateProcess(IntPtr process, int exitCode);

		[DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern IntPtr GetCurrentProcess();

		/// <summary>
		/// These file functions take and return handles as uint; CreateFileHandle binds the same
		/// CreateFile entry point but returns an IntPtr.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetFileSize", SetLastError = true)]
		private static extern uint GetFileSize(uint file, IntPtr fileSizeHigh);

		[DllImport("kernel32", EntryPoint = "ReadFile", SetLastError = true)]
		private static extern uint ReadFile(uint file, byte[] buffer, uint bytesToRead, ref uint bytesRead, IntPtr overlapped);

		[DllImport("kernel32", EntryPoint = "CreateFile", SetLastError = true)]
		private static extern uint CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

		[DllImport("kernel32.dll", EntryPoint = "CreateFile")]
		private static extern IntPtr CreateFileHandle(string fileName, uint desiredAccess, int shareMode, IntPtr securityAttributes, int creationDisposition, int flagsAndAttributes, IntPtr templateFile);

		[DllImport("kernel32.dll", EntryPoint = "WriteFile", SetLastError = true)]
		private static extern bool WriteFile(uint file, byte[] buffer, uint bytesToWrite, ref uint bytesWritten, IntPtr overlapped);

		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
		private static extern bool CloseHandle(uint handle);

		[DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo", CharSet = CharSet.Ansi)]
		internal static extern int GetAdaptersInfo(IntPtr adapterInfo, ref long bufferLength);

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ApplicationLicenseProvider()
		{
			SyncLock = new object();
			StateLock = new object();
			ResourceTable = new SortedList();
			ResourceNames = new SortedList();
			IsLicensing = false;
			IsInitialized = false;
			Payload = new byte[0];
			KeyBytes = new byte[32];
			IvBytes = new byte[16];
			ProductName = "";
			ProductVersion = "";
			CachedLicenseData = new byte[0];
			HasCachedLicense = false;
			LicenseOwner = string.Empty;
			LicenseKey = string.Empty;
			LicenseEmail = string.Empty;
			CachedSystemId = string.Empty;
			IsValid = false;
			IsTrial = false;
			DriveLock = new object();
			IsRegistered = false;
			IsExpired = false;
			Drives = new List<DriveInfo>();
			IsOnline = false;
			RetryCount = -1;
			CurrentStatus = null;
			PendingPath = null;
			LastFormattedKey = "";
			ComputedSystemKey = "";
			ClientName = "";
			DiskSerialResolved = false;
			ProcessorIdentity = "";
			IsServerReachable = false;
			ActivationCode = "";
			BaseBoardSerialResolved = false;
			MacAddressKey = "";
			IsMachineBound = false;
			SeenHashes = new Hashtable();
			BiosIdentity = "";
			BiosIdentityResolved = false;
			HostName = "";
			IsHostTrusted = false;
			SerialNumber = "";
			IsSerialValid = false;
			LicenseCache = new Hashtable();
			ExpiryText = "";
			IsExpiryChecked = false;
			ReleaseChannel = "";
			IsChannelSet = false;
		}

		private static int GetExpectedToken()
		{
			return ExpectedToken;
		}

		/// <summary>
		/// Unpacks the four-element array that GetLicense builds, in the order context, type,
		/// instance, allowExceptions, and stores the pass's License in e.Result.
		/// </summary>
		private void OnLicenseWorkDoWork(object sender, DoWorkEventArgs e)
		{
			object[] args = (object[])e.Argument;
			LicenseContext context = args[0] as LicenseContext;
			Type type = args[1] as Type;
			object instance = args[2];
			bool allowExceptions = (bool)args[3];
			lock (SyncLock)
			{
				e.Result = CreateLicense(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
			}
		}

		/// <summary>
		/// Runs the same follow-up call as the synchronous path, under SyncLock, once the worker's
		/// pass has finished.
		/// </summary>
		private void OnLicenseWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			lock (SyncLock)
			{
				LicenseHelper.g3kIH8HdMZ();
			}
		}

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			LicenseHelper.JJWDkjFUAe = true;
			if (IsLicensing)
			{
				return new PendingLicense(this, "");
			}
			IsLicensing = true;
			bool runAsync = true;
			// A design-time context always takes the synchronous path.
			if (context != null && context.UsageMode == LicenseUsageMode.Designtime)
			{
				runAsync = false;
			}
			if (GetExpectedToken() != ExpectedToken && runAsync)
			{
				BackgroundWorker worker = new BackgroundWorker();
				worker.DoWork += new DoWorkEventHandler(OnLicenseWorkDoWork);
				worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnLicenseWorkCompleted);
				worker.RunWorkerAsync(new object[] { context, type, instance, allowExceptions });
				return new PendingLicense(this, "");
			}
			// The synchronous path clears IsLicensing after the pass, so a later call runs a fresh
			// pass instead of getting a PendingLicense.
			License license = CreateLicense(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
			IsLicensing = false;
			LicenseHelper.g3kIH8HdMZ();
			return license;
		}

		/// <summary>
		/// Sets IsInitialized before taking the lock, so any later call returns at once, even while
		/// the first pass is still running; it passes true as both instance and allowExceptions.
		/// </summary>
		internal static void InitializeLicenseState()
		{
			if (!IsInitialized)
			{
				IsInitialized = true;
				lock (SyncLock)
				{
					new ApplicationLicenseProvider().CreateLicense(null, Type.GetTypeFromHandle(TypeHandles.e53w34m968awCm9P85taUZe(33554598)), true, true, false, false, false, "", "", null, false, false, false);
					LicenseHelper.g3kIH8HdMZ();
				}
			}
		}

		/// <summary>
		/// Formats the directory and the assembly name joined with the given name, using format
		/// string arc(0); BuildTempFileName uses the same format with the temp path in place of the
		/// directory.
		/// </summary>
		internal static string BuildLicenseMessage(string name)
		{
			string directory = GetLicenseDirectory(LicenseManager.CurrentContext);
			return string.Format(CryptoHelper.arc(0), directory, Type.GetTypeFromHandle(TypeHandles.e53w34m968awCm9P85taUZe(33554591)).Assembly.GetName().Name + CryptoHelper.arc(26) + name);
		}

		/// <summary>
		/// Differs from BuildLicenseMessage only in its format string, arc(32).
		/// </summary>
		internal static string BuildErrorMessage(string name)
		{
			string directory = GetLicenseDirectory(LicenseManager.CurrentContext);
			return string.Format(CryptoHelper.arc(32), directory, Type.GetTypeFromHandle(TypeHandles.e53w34m968awCm9P85taUZe(33554591)).Assembly.GetName().Name + CryptoHelper.arc(26) + name);
		}

		internal static string BuildTempFileName(string name)
		{
			return string.Format(CryptoHelper.arc(0), Path.GetTempPath(), Type.GetTypeFromHandle(TypeHandles.e53w34m968awCm9P85taUZe(33554591)).Assembly.GetName().Name + CryptoHelper.arc(26) + name);
		}

		/// <summary>
		/// Null or empty text gives an empty string. Otherwise the text is encoded with
		/// Encoding.Default, so the hash depends on the platform's default encoding, and it is
		/// hashed by CryptoHelper.ara. Every arc(60) string is then removed from BitConverter's
		/// hyphen-separated hex pairs.
		/// </summary>
		internal static string HashToHexString(string text)
		{
			if (text == null || text.Length == 0)
			{
				return string.Empty;
			}
			byte[] bytes = Encoding.Default.GetBytes(text);
			byte[] hash = CryptoHelper.ara(bytes);
			return BitConverter.ToString(hash).Replace(CryptoHelper.arc(60), "");
		}

		/// <summary>
		/// First asks the context's type-resolution service for the assembly's path. If there is no
		/// context, no service or no path, it falls back to the assembly location.
		/// </summary>
		internal static string GetLicenseDirectory(LicenseContext context)
		{
			string directory = null;
			if (context != null)
			{
				ITypeResolutionService resolver = (ITypeResolutionService)context.GetService(Type.GetTypeFromHandle(TypeHandles.e53w34m968awCm9P85taUZe(16777621)));
				if (resolver != null)
				{
					directory = Path.GetDirectoryName(resolver.GetPathOfAssembly(Type.GetTypeFromHandle(TypeHandles.e53w34m968awCm9P85taUZe(33554591)).Assembly.GetName()));
				}
			}
			if (directory != null)
			{
				return directory;
			}
			directory = Type.GetTypeFromHandle(TypeHandles.e53w34m968awCm9P85taUZe(33554591)).Assembly.CodeBase;
			// If CodeBase starts with the arc(66) prefix, every occurrence of that prefix is
			// removed. Otherwise the module's file path is used instead.
			if (directory.StartsWith(CryptoHelper.arc(66)))
			{
				directory = directory.Replace(CryptoHelper.arc(66), "");
			}
			else
			{
				directory = Type.GetTypeFromHandle(TypeHandles.e53w34m968awCm9P85taUZe(33554591)).Module.FullyQualifiedName;
			}
			return Path.GetDirectoryName(directory);
		}

		/// <summary>
		/// Only the first state word depends on the seed and the other three are fixed, so the same
		/// seed always reproduces the same sequence.
		/// </summary>
		internal void SeedRandom(int seed)
		{
			RngStateA = (uint)seed;
			RngStateB = SeedB;
			RngStateC = SeedC;
			RngStateD = SeedD;
		}

		/// <summary>
		/// One xorshift step, masked to 31 bits. A result of int.MaxValue is drawn again
		/// recursively, so values lie in 0 to 2^31-2.
		/// </summary>
		internal int NextRandomInt()
		{
			uint t = RngStateA ^ RngStateA << 11;
			RngStateA = RngStateB;
			RngStateB = RngStateC;
			RngStateC = RngStateD;
			RngStateD = RngStateD ^ RngStateD >> 19 ^ (t ^ t >> 8);
			uint value = RngStateD & 2147483647u;
			if (value == 2147483647u)
			{
				return NextRandomInt();
			}
			return (int)value;
		}

		/// <summary>
		/// A negative max throws. The result is floor(masked / 2^31 * max) and lies in [0, max),
		/// and max 0 always gives 0; for example, masked 2^30 with max 10 gives 5.
		/// </summary>
		internal int NextRandomScaled(int max)
		{
			if (max < 0)
			{
				throw new Exception(CryptoHelper.arc(86) + max.ToString() + CryptoHelper.arc(112));
			}
			uint t = RngStateA ^ RngStateA << 11;
			RngStateA = RngStateB;
			RngStateB = RngStateC;
			RngStateC = RngStateD;
			RngStateD = RngStateD ^ RngStateD >> 19 ^ (t ^ t >> 8);
			return (int)(Inv2Pow31 * (int.MaxValue & (int)RngStateD) * max);
		}

		/// <summary>
		/// Clamps any result outside [min, max] to max.
		/// </summary>
		internal int NextRandomRange(int min, int max)
		{
			int value = NextRandomInRange(min, max);
			if (value < min || value > max)
			{
				return max;
			}
			return value;
		}

		/// <summary>
		/// If min is greater than max, it throws. If max - min overflows int, range comes out
		/// negative and the long difference is scaled by the full 32-bit word instead. For example,
		/// with min int.MinValue, max int.MaxValue and RngStateD 2^31, the scale is 0.5 * (2^32-1),
		/// truncated to 2147483647, which gives -1. In the normal case, min 5, max 15 and masked
		/// 2^30 give 10.
		/// </summary>
		private int NextRandomInRange(int min, int max)
		{
			if (min > max)
			{
				throw new Exception(CryptoHelper.arc(164));
			}
			uint t = RngStateA ^ RngStateA << 11;
			RngStateA = RngStateB;
			RngStateB = RngStateC;
			RngStateC = RngStateD;
			int range = max - min;
			RngStateD = RngStateD ^ RngStateD >> 19 ^ (t ^ t >> 8);
			if (range < 0)
			{
				return min + (int)(Inv2Pow32 * RngStateD * ((long)max - (long)min));
			}
			return min + (int)(Inv2Pow31 * (int.MaxValue & (int)RngStateD) * range);
		}

		/// <summary>
		/// Returns a double in [0, 1) with 31 bits of resolution, from the same step as the other
		/// generators.
		/// </summary>
		internal double NextRandomDouble()
		{
			uint t = RngStateA ^ RngStateA << 11;
			RngStateA = RngStateB;
			RngStateB = RngStateC;
			RngStateC = RngStateD;
			RngStateD = RngStateD ^ RngStateD >> 19 ^ (t ^ t >> 8);
			return Inv2Pow31 * (int.MaxValue & (int)RngStateD);
		}
	}
}
