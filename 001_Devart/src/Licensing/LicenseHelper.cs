using System;
using System.Collections;
using System.IO;

namespace Licensing
{
	/// <summary>
	/// The state of the last licence check: its outcome, where the licence came from, and the
	/// evaluation locks and licence properties in force. The provider fills it at the end of
	/// every check; xknI034DBa gives the one instance of the process.
	/// </summary>
	internal class LicenseHelper
	{
		/// <summary>
		/// Set once a full (not silent) check has started in this process.
		/// </summary>
		internal static bool hxHDUZKqAc;

		/// <summary>
		/// Set while GetLicense runs; g3kIH8HdMZ clears it when the check is over.
		/// </summary>
		internal static bool JJWDkjFUAe;

		private static readonly object InstanceLock = new object();

		private static LicenseHelper instance;

		private LicenseMessageKind status = LicenseMessageKind.LicenseNotFound;
		private LicenseMessageKind externalStatus = LicenseMessageKind.LicenseNotFound;
		private LicenseMessageKind fileStatus = LicenseMessageKind.LicenseNotFound;
		private LicenseStorageKind storage = LicenseStorageKind.Inbuilt;
		private readonly Hashtable additionalInfo = new Hashtable();
		private bool evaluationLock;
		private bool executionsLock;
		private int executionsCurrent;
		private bool expirationDateLock;
		private bool expirationDaysLock;
		private int expirationDaysCurrent;
		private bool globalTimeLock;
		private int globalTimeCurrent;
		private bool instancesLock;
		private bool runtimeLock;
		private string licenseType = string.Empty;
		private bool serverValidation;
		private bool hardwareLock;
		private bool hardwareLockCpu;
		private bool hardwareLockDisk;
		private bool hardwareLockMac;
		private bool hardwareLockBoard;
		private bool hardwareLockBios;
		private bool hardwareLockOs;
		private int hardwareTolerance;
		private bool evaluationInLicense;

		internal int Executions { get; set; }

		internal DateTime ExpirationDate { get; set; }

		internal int ExpirationDays { get; set; }

		internal int GlobalTime { get; set; }

		internal int Instances { get; set; }

		internal int Runtime { get; set; }

		internal string LicenseServer { get; set; }

		internal bool FloatingLicense { get; set; }

		internal string HardwareID { get; set; }

		internal static LicenseHelper xknI034DBa()
		{
			lock (InstanceLock)
			{
				if (instance == null)
				{
					instance = new LicenseHelper();
				}
				return instance;
			}
		}

		/// <summary>
		/// Ends a check: GetLicense and InitializeLicenseState call it once the licence is built.
		/// </summary>
		internal static void g3kIH8HdMZ()
		{
			JJWDkjFUAe = false;
		}

		/// <summary>
		/// Marks the check as refused: called before the provider ends the process or returns no
		/// licence, so nothing reads a licence the check did not grant.
		/// </summary>
		internal static void W8qIhWYAQj()
		{
			LicenseHelper helper = xknI034DBa();
			if (helper.status == LicenseMessageKind.Licensed || helper.status == LicenseMessageKind.Valid)
			{
				helper.status = LicenseMessageKind.LicenseNotFound;
			}
			JJWDkjFUAe = false;
		}

		/// <summary>
		/// Keeps the licence a designer found on disk beside the component's assembly, with the
		/// check file the provider reads back (the source file's path and its digest).
		/// </summary>
		internal static void uboIpk2bFE(byte[] licenseData, string sourceFile)
		{
			try
			{
				string hash = ApplicationLicenseProvider.HashToHexString(CryptoHelper.arc(718));
				ApplicationLicenseProvider.WriteAllBytes(ApplicationLicenseProvider.BuildLicenseMessage(hash), licenseData);
				File.WriteAllLines(ApplicationLicenseProvider.BuildErrorMessage(hash), new string[]
				{
					sourceFile,
					Convert.ToBase64String(CryptoHelper.ara(File.ReadAllBytes(sourceFile)))
				});
			}
			catch
			{
			}
		}

		internal void FUYQLQgecS(LicenseStorageKind kind)
		{
			storage = kind;
		}

		internal LicenseStorageKind fKyQuXNt1R()
		{
			return storage;
		}

		internal void TqnQlEZkWX(LicenseMessageKind kind)
		{
			status = kind;
		}

		internal LicenseMessageKind pOGQMFt3Ja()
		{
			return status;
		}

		/// <summary>
		/// The outcome of the search in saved keys and other assemblies' resources.
		/// </summary>
		internal void bVUQ3A8ruY(LicenseMessageKind kind)
		{
			externalStatus = kind;
		}

		/// <summary>
		/// The outcome of the search in licence files on disk.
		/// </summary>
		internal void RZ1Qffm89x(LicenseMessageKind kind)
		{
			fileStatus = kind;
		}

		internal Hashtable IfGaf6Svyc()
		{
			return additionalInfo;
		}

		internal void CwdaNMKQZf(bool value)
		{
			evaluationLock = value;
		}

		internal void hbFaaBK91k(bool value)
		{
			executionsLock = value;
		}

		internal void UZ4acsksmT(int value)
		{
			executionsCurrent = value;
		}

		internal void EhBQeQfGou(bool value)
		{
			expirationDateLock = value;
		}

		internal void Q3aQ0TBoPL(bool value)
		{
			expirationDaysLock = value;
		}

		internal void IKvQVYnygd(int value)
		{
			expirationDaysCurrent = value;
		}

		internal void p0jaAcufqO(bool value)
		{
			globalTimeLock = value;
		}

		internal void fvuaWBrndK(int value)
		{
			globalTimeCurrent = value;
		}

		internal void OpkaUBQ2iF(bool value)
		{
			instancesLock = value;
		}

		internal void pLBa60UFof(bool value)
		{
			runtimeLock = value;
		}

		internal void BW0QZShOH7(string value)
		{
			licenseType = value;
		}

		internal void nw5QwkdcVM(bool value)
		{
			serverValidation = value;
		}

		internal void LGAa4284Zk(bool value)
		{
			hardwareLock = value;
		}

		internal void eXlahkaveb(bool value)
		{
			hardwareLockCpu = value;
		}

		internal void XWeaXkvgq0(bool value)
		{
			hardwareLockDisk = value;
		}

		internal void d5eamxdoLf(bool value)
		{
			hardwareLockMac = value;
		}

		internal void MQ3aPFV8Hu(bool value)
		{
			hardwareLockBoard = value;
		}

		internal void lcNa1evfey(bool value)
		{
			hardwareLockBios = value;
		}

		internal void EFEaocJVn8(bool value)
		{
			hardwareLockOs = value;
		}

		internal void DV1aEEEJ5x(int value)
		{
			hardwareTolerance = value;
		}

		internal void Vg3axRqHUS(bool value)
		{
			evaluationInLicense = value;
		}
	}
}
