/*
 * Wires the SQL Server Copilot into the shell. ExportModule names the three types the shell takes
 * from this assembly. IocModuleRegistration binds each implementation to its service as a
 * singleton, so every resolve of a service gets one shared instance. SqlServerCopilotModule and
 * the tool window both work against the container for Constants.SqlProviderId. Mark only holds a
 * counter that SomeMethod raises by one.
 */
using Devart.Shell;

namespace Obfuscation
{	
	public class Mark
	{
		internal int counter;
		public void SomeMethod() {
			counter = counter + 1;
		}
	}
}

namespace Devart.SytaTor.Copilot.SqlServer
{
	public class ExportModule : global::Devart.Shell.Integration.Interfaces.IExportModule
	{
		public System.Collections.Generic.IEnumerable<System.Type> GetExports()
		{
			// The registration class, the module and the tool window are the three exported types.
			// A new array is built on each call.
			return new[]
				       {
					       typeof(IocModuleRegistration),
					       typeof(SqlServerCopilotModule),
					       typeof(View.SqlServerCopilotToolWindow)
				       };
		}
	}

	[global::Devart.Shell.IocRegistration]
	internal class IocModuleRegistration : global::Devart.Shell.IIocModuleRegistration
	{
		public void Register(Devart.Shell.IIocContainerBuilder builder)
		{
			// Each pair reads implementation first and service second. Here LicenseManagerModel is
			// registered as itself.
			builder.RegisterSingletone<global::Devart.SytaTor.Copilot.Data.LicenseManagerModel, global::Devart.SytaTor.Copilot.Data.LicenseManagerModel>();
			builder.RegisterSingletone<SqlServerCopilotModel, global::Devart.SytaTor.Copilot.Data.CopilotModel>();
			builder.RegisterSingletone<global::Devart.SytaTor.Copilot.Data.AiAssistantClientFactory, global::Devart.SytaTor.Copilot.Data.AiAssistantClientFactory>();
			// ForeignKeyMetadataProvider resolves ICopilotMetadataProvider from the container, so
			// it receives this single MetadataProvider and its registered keys.
			builder.RegisterSingletone<MetadataProvider, global::Devart.SytaTor.Copilot.Metadata.ICopilotMetadataProvider>();
			builder.RegisterSingletone<CopilotToolsProvider, global::Devart.SytaTor.Copilot.Data.ICopilotToolsProvider>();
			builder.RegisterSingletone<DeclarationFormatter, global::Devart.SytaTor.Copilot.Metadata.IDeclarationFormatter>();
			builder.RegisterSingletone<DbObjectTypeConverter, global::Devart.SytaTor.Copilot.Metadata.IDbObjectTypeConverter>();
			builder.RegisterSingletone<global::Devart.SytaTor.Copilot.Data.Prompts.PromptStorage, global::Devart.SytaTor.Copilot.Data.Prompts.PromptStorage>();
			builder.RegisterSingletone<DefaultNameMapFactory, global::Devart.SytaTor.Copilot.Metadata.IDefaultNameMapFactory>();
			builder.RegisterSingletone<global::Devart.SytaTor.Copilot.Resources.UiResources, global::Devart.SytaTor.Copilot.Resources.IUiResources>();
			builder.RegisterSingletone<global::Devart.SytaTor.Copilot.ViewModel.LinkHandler, global::Devart.SytaTor.Copilot.ViewModel.LinkHandler>();
		}
	}

	/// <summary>
	/// The Module attribute and the COM Guid attribute carry the same identifier.
	/// </summary>
	[Devart.Shell.Module("F5366C60-12D3-428B-A7A6-8C1A3404212F", false)]
	[System.Runtime.InteropServices.Guid("F5366C60-12D3-428B-A7A6-8C1A3404212F")]
	public class SqlServerCopilotModule : global::Devart.SytaTor.Copilot.CopilotModule
	{
		/// <summary>
		/// Gets the container through ServiceManager.GetContainer, while the tool window uses the
		/// Container indexer. Both use the same SqlProviderId.
		/// </summary>
		public SqlServerCopilotModule()
		  : base(global::Devart.Shell.ServiceManager.GetContainer(global::Devart.SytaTor.Constants.SqlProviderId))
		{
		}
	}
}
