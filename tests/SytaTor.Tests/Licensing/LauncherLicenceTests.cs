using System;
using System.ComponentModel;
using System.Reflection;
using Licensing;
using Xunit;

namespace SytaTor.Tests.Licensing
{
	/// <summary>
	/// Both launchers' licence checks, run as the launchers run them, refuse a copy
	/// that has no licence; licence data from nowhere is refused by the protector's own checks.
	/// </summary>
	public class LauncherLicenceTests
	{
		[LicenseProvider(typeof(ApplicationLicenseProvider))]
		private class ProtectedLikeCommandLineProgram
		{
		}

		[Fact]
		public void CommandLineLauncherCheckRefusesWithoutLicence()
		{
			// typeof does not run Launcher.Program's static constructor; Validate runs the same
			// check it runs.
			Type program = Assembly.Load("sytatorsqlcmd").GetType("Launcher.Program", true);
			Assert.Throws<LicenseException>(() => LicenseManager.Validate(program));
			Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(ProtectedLikeCommandLineProgram)));
			Assert.False(LicenseManager.IsValid(typeof(ProtectedLikeCommandLineProgram)));
		}

		[Fact]
		public void GuiLauncherCheckRefusesWithoutLicence()
		{
			Type launcher = Assembly.Load("SytaTor").GetType("Launcher.ShellLauncher", true);
			LicenseException refusal = Assert.Throws<LicenseException>(() => LicenseManager.Validate(launcher));
			Assert.Contains(Devart.SytaTor.Trial.ProductLicense.HardwareId, refusal.Message);
			Assert.False(LicenseManager.IsValid(launcher));
		}

		[Fact]
		public void LicenceDataWithoutTheLicenceKeyIsRefused()
		{
			byte[] data = new byte[64];
			new Random(7).NextBytes(data);
			lock (ApplicationLicenseProvider.SyncLock)
			{
				// Silent check of given licence data, as the activation code runs it.
				License license = new ApplicationLicenseProvider().CreateLicense(null, typeof(ProtectedLikeCommandLineProgram), null, true, true, false, false, "", "", data, true, false, false);
				Assert.Null(license);
			}
			// A block with a length prefix and a "signature" verifies against no key.
			byte[] block = new byte[4 + 16 + 8];
			BitConverter.GetBytes(16).CopyTo(block, 0);
			Assert.False(ApplicationLicenseProvider.LicenseSettings.IsLicenseValid(block));
			Assert.False(ApplicationLicenseProvider.LicenseSettings.IsLicenseValid(null));
		}

		[Fact]
		public void ProviderGrantsNoLicenceWhenAskedWithoutExceptions()
		{
			ApplicationLicenseProvider provider = new ApplicationLicenseProvider();
			Assert.Null(provider.GetLicense(null, typeof(ProtectedLikeCommandLineProgram), null, false));
		}
	}
}
