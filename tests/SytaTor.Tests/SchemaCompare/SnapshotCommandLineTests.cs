using System;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// The snapshot command-line builder of Schema Compare (A's
	/// SnapshotCmdEditorBuilderImpl with SnapshotCmdEditorModelImpl). 005's IoC registration is not
	/// in the build yet, so the test registers the two classes in a comparison container as its
	/// lines 41-42 do.
	/// </summary>
	public class SnapshotCommandLineTests
	{
		private static SnapshotCmdEditorBuilder CreateBuilder(SnapshotCommandLineParameters parameters)
		{
			var assembly = System.Reflection.Assembly.Load("Devart.SytaTor.Compare.UI.SqlServer");
			Type builderType = assembly.GetType("App.SqlCompare.SnapshotCmdEditorBuilderImpl", true);
			Type modelType = assembly.GetType("App.SqlCompare.SnapshotCmdEditorModelImpl", true);
			var container = new IocContainer();
			var register = typeof(IocContainer).GetMethods().Single(m => m.Name == "Register" && m.GetParameters().Length == 0);
			register.MakeGenericMethod(builderType, typeof(SnapshotCmdEditorBuilder)).Invoke(container, null);
			register.MakeGenericMethod(modelType, typeof(SnapshotCmdEditorModel)).Invoke(container, null);
			return container.Resolve<SnapshotCmdEditorBuilder>(container, parameters);
		}

		[Fact]
		public void DecryptIsThirdAndCompressAndDecryptAreAlwaysWritten()
		{
			var parameters = new SnapshotCommandLineParameters { ConnectionString = "Data Source=standin:sales.standin", Database = "Sales", SnapshotFile = "sales.snap", NeedDecrypt = true };
			SnapshotCmdEditorBuilder builder = CreateBuilder(parameters);

			Assert.Equal("snapshot", builder.MainAttributeName);
			Assert.Equal(new[] { "connection", "database", "decrypt", "file", "compress" }, builder.EditorModel.Attributes.Select(a => a.Key).ToArray());
			Assert.Equal("Decrypt encrypted objects", builder.EditorModel.Attributes[2].Name);
			Assert.True(builder.EditorModel.Attributes[2].Enabled);
			Assert.Null(builder.EditorModel.Attributes[2].ValueModel);

			// The command line follows the order the attributes were made in (decrypt last).
			string text = builder.EditorModel.GetCmdText();
			Assert.EndsWith("sytatorsqlcmd.exe\" /snapshot /connection:\"Data Source=standin:sales.standin\" /database:\"Sales\" /file:\"sales.snap\" /compress:\"No\" /decrypt:\"Yes\"", text);

			// Switching the two off still writes them, now with No, and stores the choice.
			builder.EditorModel.Attributes[2].Enabled = false;
			builder.EditorModel.Attributes.Single(a => a.Key == "compress").Enabled = true;
			Assert.EndsWith("/file:\"sales.snap\" /compress:\"Yes\" /decrypt:\"No\"", builder.EditorModel.GetCmdText());
			Assert.False(parameters.NeedDecrypt);
			Assert.True(parameters.NeedCompress);
		}
	}
}
