/*
 * Program entry point: checks the launcher's license through the provider named in its
 * LicenseProvider attribute, then wraps a new ProductInfoService in a ShellHost, starts it, and
 * disposes the host once Start returns.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Devart.Shell;

namespace Launcher
{
	[LicenseProvider(typeof(ShellLicenseProvider))]
	internal class ShellLauncher
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[STAThread]
		private static void Main(string[] e)
		{
			// LicenseManager.Validate throws when the provider grants no license, so Run is only
			// reached after validation succeeds.
			LicenseManager.Validate(typeof(ShellLauncher));
			ShellLauncher.Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Run()
		{
			// A cancellation raised while starting or running the shell ends the program quietly
			// after the host is disposed; any other exception propagates out of Main.
			try
			{
				using (ShellHost shell = new ShellHost(new ShellInitParameters(new ProductInfoService())))
				{
					shell.Start();
				}
			}
			catch (OperationCanceledException)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShellLauncher()
		{
		}
	}
}
