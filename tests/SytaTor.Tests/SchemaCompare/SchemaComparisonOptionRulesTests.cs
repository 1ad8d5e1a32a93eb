using System;
using System.Collections.Generic;
using System.IO;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// The rules of SqlSchemaComparisonOptionGroupController over the schema
	/// comparison options of a comparison between two stand-in servers, and the
	/// SynchronizationEditorType option of the compare document groups.
	/// </summary>
	public class SchemaComparisonOptionRulesTests
	{
		private static IDataConnectionSupport Connect(string directory, string name)
		{
			string dataFile = Path.Combine(directory, name);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SchemaCompare", name), dataFile);
			IDataConnectionSupport support = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop")).ConnectionSupport;
			support.Open();
			return support;
		}

		private static object Create(string typeName)
		{
			Type type = Type.GetType(typeName + ", Devart.SytaTor.Compare.UI.SqlServer", true);
			return Activator.CreateInstance(type, true);
		}

		[Fact]
		public void CascadesAndDataVerificationFollowTheOptionsAndTheTargetServer()
		{
			string directory = Path.Combine(Path.GetTempPath(), "schemacompare-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			IDataConnectionSupport server2019 = Connect(directory, "sql2019.standin");
			IDataConnectionSupport server2000 = Connect(directory, "sql2000.standin");
			try
			{
				var controller = (IOptionGroupController)Create("Devart.SytaTor.Compare.SqlSchemaComparisonOptionGroupController");
				var comparison = new SqlSchemaComparison { SourceProvider = new DatabaseMetadataProvider(server2019), TargetProvider = new DatabaseMetadataProvider(server2000) };
				IOptionGroup options = new SchemaComparisonOptions();
				var refresh = new List<string>();

				// IgnorePermissions carries IgnoreUserPermissions both ways and disables it while set.
				controller.SetValue(comparison, options, "IgnorePermissions", true, refresh);
				Assert.True(options.GetValue<bool>("IgnorePermissions"));
				Assert.True(options.GetValue<bool>("IgnoreUserPermissions"));
				Assert.False(controller.IsEnabled(comparison, options, "IgnoreUserPermissions"));
				controller.SetValue(comparison, options, "IgnorePermissions", false, refresh);
				Assert.False(options.GetValue<bool>("IgnoreUserPermissions"));
				Assert.True(controller.IsEnabled(comparison, options, "IgnoreUserPermissions"));

				// A child that follows its parent one way only keeps its value when the parent turns back.
				controller.SetValue(comparison, options, "IgnoreTableDMLTriggers", true, refresh);
				Assert.True(options.GetValue<bool>("IgnoreDMLTriggerState"));
				controller.SetValue(comparison, options, "IgnoreTableDMLTriggers", false, refresh);
				Assert.True(options.GetValue<bool>("IgnoreDMLTriggerState"));
				Assert.Equal(new[] { "IgnoreUserPermissions", "IgnoreUserPermissions", "IgnoreDMLTriggerState", "IgnoreDMLTriggerState" }, refresh.ToArray());

				// A SQL Server 2000 target (8.0) cannot verify table data: off, disabled, default false.
				options.SetValue("VerifyTableData", true);
				Assert.Equal(false, controller.GetValue(comparison, options, "VerifyTableData"));
				Assert.Equal(false, controller.GetDefaultValue(comparison, options, "VerifyTableData"));
				Assert.False(controller.IsEnabled(comparison, options, "VerifyTableData"));

				// A SQL Server 2019 target can.
				comparison.TargetProvider = new DatabaseMetadataProvider(server2019);
				Assert.Equal(true, controller.GetValue(comparison, options, "VerifyTableData"));
				Assert.True(controller.IsEnabled(comparison, options, "VerifyTableData"));

				// A non-boolean value is refused by the cast the controller makes.
				Assert.Throws<InvalidCastException>(() => controller.SetValue(comparison, options, "IgnoreCase", "yes", refresh));
			}
			finally
			{
				server2019.Close();
				server2000.Close();
				Directory.Delete(directory, true);
			}
		}

		[Fact]
		public void CompareDocumentGroupsStoreTheSynchronizationEditor()
		{
			var schemaGroup = (IOptionGroup)Create("Devart.SytaTor.SqlSchemaCompareDocumentOptionGroup");
			var dataGroup = (IOptionGroup)Create("Devart.SytaTor.SqlDataCompareDocumentOptionGroup");

			Assert.True(schemaGroup.IsOptionSupported("SynchronizationEditorType"));
			Assert.Equal(EditorType.Internal, schemaGroup.GetValue<EditorType>("SynchronizationEditorType"));
			schemaGroup.SetValue("SynchronizationEditorType", EditorType.MSSMS19);
			Assert.Equal(EditorType.MSSMS19, schemaGroup.GetValue<EditorType>("SynchronizationEditorType"));
			// The two groups are apart: the data group keeps its own choice.
			Assert.Equal(EditorType.Internal, dataGroup.GetValue<EditorType>("SynchronizationEditorType"));
		}
	}
}
