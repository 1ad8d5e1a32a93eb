using System;
using Devart.Shell;
using Devart.SytaTor;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// The GUI host loads the compare plug-in through its ExportModule: the schema compare
	/// module adds New Schema Comparison, the .scomp and .snap factories are found by their ids,
	/// and the option group controllers resolve by name from the container of the SQL Server
	/// comparison service.
	/// </summary>
	[Collection("ServiceManager")]
	public class CompareGuiTests
	{
		[Fact]
		public void HostLoadsTheComparePlugIn()
		{
			Gui.GuiHostRunner.Run(mainWindow =>
			{
				Assert.True(ServiceManager.Modules.IsModuleRegistered(new Guid("886ACAD4-CF4C-406F-A8D7-4485F196A0C6")));
				Assert.NotNull(ServiceManager.Commands.FindCommand("NewSchemaComparison", "SqlDatabaseCompare"));
				Assert.Equal("SchemaComparerDocumentFactory", ServiceManager.Documents.GetFactory(new Guid("F9BF897A-E1FF-47E1-A623-50A0420846A6")).GetType().Name);
				Assert.Equal("SnapshotDocumentFactory", ServiceManager.Documents.GetFactory(new Guid("F9BF897A-E1FF-47E1-A623-50A0420846A7")).GetType().Name);

				IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
				Assert.Equal("SqlSchemaComparisonOptionGroupController", container.Resolve<IOptionGroupController>("SchemaComparisonOptionGroupController").GetType().Name);
				Assert.Equal("SqlSchemaSynchronizationOptionGroupController", container.Resolve<IOptionGroupController>("SchemaSynchronizationOptionGroupController").GetType().Name);
			});
		}
	}
}
