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
	/// The rules of SqlSchemaSynchronizationOptionGroupController over the
	/// synchronization options, judged against the target of a synchronization between two
	/// stand-in servers.
	/// </summary>
	public class SchemaSynchronizationOptionRulesTests
	{
		private static readonly List<string> directories = new List<string>();

		private static IDataConnectionSupport Connect(string name)
		{
			string directory = Path.Combine(Path.GetTempPath(), "schemasync-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			directories.Add(directory);
			string dataFile = Path.Combine(directory, name);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SchemaCompare", name), dataFile);
			IDataConnectionSupport support = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop")).ConnectionSupport;
			support.Open();
			return support;
		}

		private static IOptionGroupController CreateController()
		{
			Type type = Type.GetType("Devart.SytaTor.Compare.SqlSchemaSynchronizationOptionGroupController, Devart.SytaTor.Compare.UI.SqlServer", true);
			return (IOptionGroupController)Activator.CreateInstance(type);
		}

		[Fact]
		public void RulesFollowTheTargetServerAndTheSynchronizationType()
		{
			IDataConnectionSupport source = Connect("sql2019.standin");
			IDataConnectionSupport target = Connect("sql2000.standin");
			try
			{
				var sync = new SqlSchemaSynchronization
				{
					SourceProvider = new DatabaseMetadataProvider(source),
					TargetProvider = new DatabaseMetadataProvider(target),
					SourceToTargetDirection = true
				};
				IOptionGroupController controller = CreateController();
				IOptionGroup options = new SchemaComparisonOptions();
				options.SetDefaults();
				options.SetValue("SynchronizeType", SynchronizeType.Sql);

				// A SQL Server 2000 target: no assembly files, no table transfer between schemas.
				options.SetValue("SynchronizeAsmViaFiles", true);
				Assert.Equal(false, controller.GetValue(sync, options, "SynchronizeAsmViaFiles"));
				// Keys and certificates are always commented for a live database target.
				options.SetValue("CommentDdlForKeysCertificates", false);
				Assert.Equal(true, controller.GetValue(sync, options, "CommentDdlForKeysCertificates"));
				Assert.False(controller.IsEnabled(sync, options, "CommentDdlForKeysCertificates"));

				// Error handling is offered only outside a single transaction; the isolation level
				// only inside one.
				Assert.False(controller.IsEnabled(sync, options, "AddingErrorHandling"));
				Assert.True(controller.IsEnabled(sync, options, "AddTransactionIsolationLevel"));
				var refresh = new List<string>();
				controller.SetValue(sync, options, "ExecuteAsSingleTransaction", false, refresh);
				Assert.Equal(new[] { "AddingErrorHandling", "AddTransactionIsolationLevel" }, refresh.ToArray());
				Assert.True(controller.IsEnabled(sync, options, "AddingErrorHandling"));
				Assert.False(controller.IsEnabled(sync, options, "AddTransactionIsolationLevel"));

				// Running the script on the target turns the scripting options off.
				options.SetValue("SynchronizeType", SynchronizeType.ExecuteSql);
				options.SetValue("VerifyTableData", true);
				Assert.Equal(false, controller.GetValue(sync, options, "VerifyTableData"));
				Assert.False(controller.IsEnabled(sync, options, "VerifyTableData"));
				Assert.False(controller.IsEnabled(sync, options, "IncludeUseDatabase"));
				// The chosen synchronization type survives a reset to defaults.
				Assert.Equal(SynchronizeType.ExecuteSql, controller.GetDefaultValue(sync, options, "SynchronizeType"));

				// Turning backup off clears what depends on it; on restores their defaults.
				options.SetValue("SynchronizeType", SynchronizeType.Sql);
				options.SetValue("BackupExtension", true);
				controller.OnValueChanging(sync, options, "BackupDatabase", false, refresh);
				Assert.False(options.GetValue<bool>("CreateBackupFolder"));
				Assert.False(options.GetValue<bool>("BackupExtension"));
				controller.OnValueChanging(sync, options, "BackupDatabase", true, refresh);
				Assert.True(options.GetValue<bool>("CreateBackupFolder"));
				// Drop-and-create switches CREATE OR ALTER off.
				options.SetValue("UseCreateOrAlter", true);
				controller.OnValueChanging(sync, options, "DropCreateOnly", true, refresh);
				Assert.False(options.GetValue<bool>("UseCreateOrAlter"));

				// The other direction judges the 2019 source: table transfer is possible there.
				sync.SourceToTargetDirection = false;
				options.SetValue("SynchronizeAsmViaFiles", true);
				Assert.Equal(true, controller.GetValue(sync, options, "SynchronizeAsmViaFiles"));
			}
			finally
			{
				source.Close();
				target.Close();
				foreach (string directory in directories)
				{
					Directory.Delete(directory, true);
				}
				directories.Clear();
			}
		}
	}
}
