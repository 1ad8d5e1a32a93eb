/*
 * Launches the command-line shell: Main checks the license, then Run starts a CommandLineHost
 * built on the studio product info and disposes it when Start returns. The host adds edition
 * features at initialization and can switch on autotest at start.
 */
using Devart.Shell;
using System;
using System.ComponentModel;
using System.Management;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Devart.SytaTor.Core;
using Devart.SytaTor.Shell;
using Devart.Shell.Integration;
using CommandLine;
using Features;
using Licensing;
using Products;

namespace CommandLine
{
	[Module("011FC400-086D-48E2-A9C1-C015EA7FD660", true)]
	[System.Runtime.InteropServices.Guid("011FC400-086D-48E2-A9C1-C015EA7FD660")]
	class CommandLineHost : CommandLineShell
	{
		public CommandLineHost(ShellInitParameters parameters) : base(parameters)
		{
		}

		protected override void InitializeFeatures(IFeaturesContainer featuresContainer)
		{
			base.InitializeFeatures(featuresContainer);
			// Runs after the base registration, adding on top of it the features chosen by the
			// product's ProductEditionSite string.
			FeatureRegistry.Configure(ProductInfo, featuresContainer);
		}

		protected override void OnStarted()
		{
			var enviroment = System.Diagnostics.Process.GetCurrentProcess().StartInfo.EnvironmentVariables;
			
			// Only the presence of DevartCmd is checked, not its value; AutoTest must also be an
			// available feature.
			if (enviroment.ContainsKey("DevartCmd") && ServiceManager.Features.IsAvailable("AutoTest"))
			{
				// Set before base.OnStarted so the flag is already in place when the base start
				// logic runs.
				ServiceManager.Container.Resolve<IRunnable>("Autotest").IsRunning = true;				
			}
			
			base.OnStarted();
		}
	}
}

namespace Launcher
{
	[LicenseProvider(typeof(ApplicationLicenseProvider))]
	class Program
	{
		static Program()
		{
			LicenseManager.Validate(typeof(Program));
		}

		[STAThread]
		internal static void Main(string[] args)
		{
			LicenseManager.Validate(typeof(Program));
			Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Run()
		{
			// OperationCanceledException is swallowed so cancellation ends the program quietly;
			// any other exception leaves Main.
			try
			{
				using (CommandLineHost host = new CommandLineHost(new ShellInitParameters(new SytaTorStudioProductInfo())))
				{
					host.Start();
				}
			}
			catch (OperationCanceledException)
			{
			}
		}
	}
}
