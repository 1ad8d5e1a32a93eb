/*
 * Registers the row-counting export wizard as the IWizard named "DataExportWizard". It adds the
 * synchronization file-open factory only when the shell runs inside Visual Studio.
 */
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.Shell.Integration;

namespace Devart.SytaTor.DataExportImport.SqlServer
{
	[IocRegistration(Feature = "DataExportImportModule")]
	internal class IocModuleRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			builder.Register<Commands.ExportRowCountWizard, IWizard>("DataExportWizard");
			if (ServiceManager.Shell.IdeType == IdeType.VisualStudio)
			{
				builder.Register<Commands.SynchronizationFileOpenFactory, ISynchronizationFileOpenFactory>();
			}
		}
	}
}
