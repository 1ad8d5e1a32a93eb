using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Devart.SytaTor.Trial;

namespace Launcher
{
	/// <summary>
	/// The GUI launcher's licence check (ShellLauncher's [LicenseProvider]). It grants a licence
	/// only while the trial layer reports one in force; an unlicensed copy is refused with a
	/// LicenseException (or no licence when the caller asks for no exceptions), evaluation or
	/// not.
	/// </summary>
	internal class ShellLicenseProvider : LicenseProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (ProductLicense.Licensed)
			{
				return new ShellLicense(ProductLicense.HardwareId);
			}
			if (allowExceptions)
			{
				throw new LicenseException(type, instance, string.Format("No valid licence is in force on this machine (hardware ID {0}); {1} cannot start.", ProductLicense.HardwareId, type.Assembly.GetName().Name));
			}
			return null;
		}

		/// <summary>
		/// The licence granted for this machine; its key is the machine's hardware ID.
		/// </summary>
		private sealed class ShellLicense : License
		{
			private readonly string key;

			public ShellLicense(string key)
			{
				this.key = key;
			}

			public override string LicenseKey
			{
				get
				{
					return key;
				}
			}

			public override void Dispose()
			{
			}
		}
	}
}
