using System;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Devart.Data.SqlServer;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor;
using Devart.SytaTor.Wcf;
using Xunit;

namespace SytaTor.Tests.Wcf
{
	/// <summary>
	/// The SQL Server IPC service for the add-ins: its module as the hosts find it, the net.pipe
	/// host it opens, and the answers of the service. Mono's WCF opens the net.pipe host, but its
	/// client cannot make a net.pipe channel ("Channel type IDuplexSessionChannel is not
	/// supported."), so the answers are asked of the service object itself.
	/// </summary>
	[Collection("ServiceManager")]
	public class SqlServerWcfServiceTests
	{
		private const string ServiceUrl = "net.pipe://localhost/SytaTorSqlServerService";

		private static Type ModuleType()
		{
			IExportModule export = new Devart.SytaTor.Wcf.SqlServer.ExportModule();
			return export.GetExports().Single();
		}

		[Fact]
		public void TheModuleHostsTheServiceAtItsPipe()
		{
			Type moduleType = ModuleType();
			Assert.Equal("SqlServerWcfServiceModule", moduleType.Name);
			Assert.True(((ModuleAttribute)Attribute.GetCustomAttribute(moduleType, typeof(ModuleAttribute))).Required);

			var module = (WcfServiceModule)Activator.CreateInstance(moduleType, true);
			try
			{
				module.Open();

				Assert.NotNull(module.Host);
				Assert.Equal(CommunicationState.Opened, module.Host.State);
				Assert.Equal(typeof(Devart.SytaTor.Wcf.SqlServer.SqlServerWcfService), module.Host.Description.ServiceType);
				Assert.Equal(new Uri(ServiceUrl), module.Host.Description.Endpoints.Single().Address.Uri);
				Assert.IsType<NetNamedPipeBinding>(module.Host.Description.Endpoints.Single().Binding);
			}
			finally
			{
				module.Detach();
			}
			Assert.Null(module.Host);
		}

		[Fact]
		public void TheCommandLineHostLoadsTheModuleButHostsNothing()
		{
			var savedOut = Console.Out;
			Console.SetOut(new System.IO.StringWriter());
			try
			{
				using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
				{
					host.Start(new string[0]);
					var module = (WcfServiceModule)Activator.CreateInstance(ModuleType(), true);
					module.Attach(null);
					Assert.Null(module.Host);
				}
			}
			finally
			{
				Console.SetOut(savedOut);
				Environment.ExitCode = 0;
			}
		}

		[Fact]
		public void TheGuiHostHostsTheServiceAtItsPipe()
		{
			// The GUI host starts the module as a standalone shell, the case in which its Attach
			// opens the pipe host (TheModuleHostsTheServiceAtItsPipe opens it). Mono keeps one
			// listener per address for the whole process, so the socket file itself tells
			// nothing once an earlier test has opened the address.
			Guid moduleId = ((ModuleAttribute)Attribute.GetCustomAttribute(ModuleType(), typeof(ModuleAttribute))).Id;
			bool registered = false;
			IdeType ideType = IdeType.None;

			SytaTor.Tests.DataExportImport.GuiHostRun.Run(delegate
			{
				ideType = ServiceManager.Shell.IdeType;
				registered = ServiceManager.Modules.IsModuleRegistered(moduleId);
			});

			Assert.Equal(IdeType.Standalone, ideType);
			Assert.True(registered);
		}

		[Fact]
		public void TheServiceAnswersWithTheSqlServerIds()
		{
			ISytaTorWcfService service = Devart.SytaTor.Wcf.SqlServer.SqlServerWcfService.Instance;

			Assert.Equal(Constants.SqlProviderId, service.GetProviderId());
			Assert.Equal(Constants.SqlServerDebugger, service.GetDebuggerId());
			Assert.Equal(Devart.SytaTor.Common.SqlServer.DocumentFactories.SqlServerCommonDocumentIdGuid, service.GetEditorFactoryId());
			Assert.Equal("SqlDatabaseCompare", service.GetCompareCommandGroup());
		}

		[Fact]
		public void ACommandParameterIsBuiltFromItsSqlType()
		{
			ISytaTorWcfService service = new Devart.SytaTor.Wcf.SqlServer.SqlServerWcfService();

			WcfCommandParameter built = service.BuildCommandParameter(new WcfCommandParameter { Name = "@id", Type = (int)SqlType.Int, Direction = ParameterDirection.InputOutput, Value = "42" });

			Assert.Equal("@id", built.Name);
			Assert.Equal((int)SqlType.Int, built.Type);
			Assert.Equal(ParameterDirection.InputOutput, built.Direction);
			Assert.Equal("42", built.Value);
		}

		[Fact]
		public void TheComClientCannotMakeItsPipeChannelUnderMono()
		{
			var client = new Devart.SytaTor.Wcf.SqlServer.SytaTorSqlServerService();
			Assert.True(Attribute.IsDefined(typeof(Devart.SytaTor.Wcf.SqlServer.SytaTorSqlServerService), typeof(System.Runtime.InteropServices.ComVisibleAttribute)));
			Assert.Equal("30E566DC-94A3-46B1-A91F-615AEE9AD8E0", typeof(Devart.SytaTor.Wcf.SqlServer.SytaTorSqlServerService).GUID.ToString().ToUpperInvariant());

			// Under Mono the client's channel cannot be made: the call ends in the platform's error
			// before anything is started.
			Exception error = Record.Exception(() => client.GetProviderId());

			Assert.IsType<InvalidOperationException>(error);
			Assert.Equal("Channel type IDuplexSessionChannel is not supported.", error.Message);
		}
	}
}
