using System;
using System.IO;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SourceControl;
using Xunit;

namespace SytaTor.Tests.SourceControl
{
	/// <summary>
	/// The SQL Server plug-in of source control (024) as the command-line host loads it after a
	/// valid licence: its ExportModule's IoC registration runs under the common SourceControl
	/// feature, and the keyed services resolve from the program's container.
	/// </summary>
	[Collection("ServiceManager")]
	public class SqlSourceControlPluginTests
	{
		private static void RunHost(Action afterStart)
		{
			TextWriter savedOut = Console.Out, savedError = Console.Error;
			Console.SetOut(new StringWriter());
			Console.SetError(new StringWriter());
			try
			{
				using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
				{
					host.Start(new[] { "/?" });
					afterStart();
				}
			}
			finally
			{
				Console.SetOut(savedOut);
				Console.SetError(savedError);
				Environment.ExitCode = 0;
			}
		}

		[Fact]
		public void PluginStartRegistersTheSourceControlServicesWithTheirDefaults()
		{
			ISourceControlOptions options = null;
			ILinksFileNameProvider fileNameProvider = null;
			ISystemObjectRemover remover = null;

			RunHost(() =>
			{
				options = IocContainerExtentions.Resolve<ISourceControlOptions>(ServiceManager.Container);
				fileNameProvider = ServiceManager.Container.Resolve<ILinksFileNameProvider>();
				remover = ServiceManager.Container.Resolve<ISystemObjectRemover>();
			});

			Assert.Equal("sclinks.xml", fileNameProvider.LinksFileName);
			Assert.NotNull(remover);
			// The source-control values lie over the comparison defaults.
			Assert.True(options.SchemaComparisonOptions.GetValue<bool>("QuoteObjectNames"));
			Assert.True(options.SchemaComparisonOptions.GetValue<bool>("IgnoreSignatures"));
			Assert.False(options.SchemaComparisonOptions.GetValue<bool>("IgnorePermissions"));
			Assert.True(options.DataComparisonOptions.GetValue<bool>("DisableForeignKeys"));
			Assert.True(options.DataComparisonOptions.GetValue<bool>("IgnoreTimestampColumns"));
		}

		[Fact]
		public void PluginLoadsInTheGuiHostToo()
		{
			string linksFileName = null;
			LinkStaticDataViewModel page = null;

			global::SytaTor.Tests.Gui.GuiHostRunner.Run(mainWindow =>
			{
				linksFileName = ServiceManager.Container.Resolve<ILinksFileNameProvider>().LinksFileName;
				page = ServiceManager.Container.Resolve<LinkStaticDataViewModel>();
			});

			Assert.Equal("sclinks.xml", linksFileName);
			Assert.NotNull(page);
		}

		[Fact]
		public void SetDefaultsKeepsTheSourceControlValues()
		{
			ISourceControlOptions options = null;
			RunHost(() => options = IocContainerExtentions.Resolve<ISourceControlOptions>(ServiceManager.Container));
			options.SchemaComparisonOptions.SetValue("QuoteObjectNames", false);
			options.DataComparisonOptions.SetValue("DisableDmlTriggers", false);

			options.SetDefaults();

			Assert.True(options.SchemaComparisonOptions.GetValue<bool>("QuoteObjectNames"));
			Assert.True(options.DataComparisonOptions.GetValue<bool>("DisableDmlTriggers"));
		}

		[Fact]
		public void SystemObjectRemoverTakesDboSchemaGuestAndSystemObjects()
		{
			ISystemObjectRemover remover = null;
			RunHost(() => remover = ServiceManager.Container.Resolve<ISystemObjectRemover>());
			Predicate<IDbObject> isSystem = remover.CreateSystemObjectRemover();

			Assert.True(isSystem(new SqlSchema(null, "DBO", "Shop", "dbo", null, null)));
			Assert.True(isSystem(new SqlUser(null, "guest", "Shop", null, null)));
			Assert.True(isSystem(new SqlUser(null, "sys", "Shop", null, null) { IsSystem = true }));
			// "dbo" counts only as a schema; a user of that name stays.
			Assert.False(isSystem(new SqlUser(null, "dbo", "Shop", null, null)));
			Assert.False(isSystem(new SqlSchema(null, "Sales", "Shop", "dbo", null, null)));
		}
	}
}
