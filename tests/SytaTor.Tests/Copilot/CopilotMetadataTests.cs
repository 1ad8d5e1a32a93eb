/*
 * Starts the Copilot host through CopilotFiles.WithHost and checks the metadata tools against a
 * data file copied for each test. The tests cover the tool list and its order, the Columns tool's
 * output, a trigger's description, object type parsing and the provider table. Each test connects
 * a CopilotContext to its own copy, so the .log file next to it holds only that test's queries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.Data.Chat;
using Devart.SytaTor.Copilot.Metadata;
using Devart.SytaTor.DeclarationRepository;
using Xunit;

namespace SytaTor.Tests.Copilot
{
	/// <summary>
	/// The SQL Server Copilot's metadata tools (007) as the started host registers them, reading
	/// the SQL Server stand-in.
	/// </summary>
	[Collection("ServiceManager")]
	public class CopilotMetadataTests
	{
		[Fact]
		public void ColumnsToolListsTheColumnsOfTheTable()
		{
			string dataFile = CopilotFiles.Copy("copilot.standin");
			CopilotFiles.WithHost(container =>
			{
				var context = new CopilotContext(container, CopilotFiles.Connect(dataFile), null);
				List<ICopilotChatTool> tools = container.Resolve<ICopilotToolsProvider>().GetTools(context).ToList();
				// The names must appear exactly in this order.
				Assert.Equal(new[] { "ObjectsNames", "ObjectDdl", "Columns", "ForeignKeys", "RoutineParameters" }, tools.Select(t => t.Name));

				var parameters = new ParametersMap();
				parameters.Set("objectName", "T");
				parameters.Set("objectType", "Table");
				// InvokeAsync is awaited through Result; the tool takes an object name and type,
				// here table T.
				string columns = tools.Single(t => t.Name == "Columns").InvokeAsync(parameters, CancellationToken.None).Result;

				// Every line ending is turned into \r\n first, so the check holds whatever newline
				// the tool emits.
				Assert.Equal("dbo.T.id\r\ndbo.T.name", columns.Replace("\r\n", "\n").Replace("\n", "\r\n"));
				string log = System.IO.File.ReadAllText(dataFile + ".log");
				// The log shows the tool read sys.columns through the connection rather than
				// answering from elsewhere.
				Assert.Contains("sys.columns", log);
			});
		}

		[Fact]
		public void TriggerIsShownWithItsTable()
		{
			string dataFile = CopilotFiles.Copy("copilot.standin");
			CopilotFiles.WithHost(container =>
			{
				var context = new CopilotContext(container, CopilotFiles.Connect(dataFile), null);
				string triggers = container.Resolve<ICopilotMetadataProvider>().GetMetadataProvider(DeclarationType.Trigger)
					.GetMetadataAsync(context, new ParametersMap(), CancellationToken.None).Result;

				// The trigger provider names each trigger with its schema and the table it is
				// defined on.
				Assert.Equal("dbo.trg on table dbo.T", triggers);
			});
		}

		[Fact]
		public void ObjectTypeNamesAreReadIgnoringCase()
		{
			CopilotFiles.WithHost(container =>
			{
				IDbObjectTypeConverter converter = container.Resolve<IDbObjectTypeConverter>();
				// FromString ignores case, and an unknown string yields Unknown rather than
				// throwing.
				Assert.Equal(DbObjectType.Table, converter.FromString("TABLE"));
				Assert.Equal(DbObjectType.Unknown, converter.FromString("x"));
			});
		}

		[Fact]
		public void EveryToolHasAProvider()
		{
			CopilotFiles.WithHost(container =>
			{
				var provider = container.Resolve<ICopilotMetadataProvider>();
				// 17 declaration types have a provider; Column is not among them, so asking for it
				// throws KeyNotFoundException.
				Assert.Equal(17, ((MetadataProvider)provider).Keys.Count());
				Assert.Throws<KeyNotFoundException>(() => provider.GetMetadataProvider(DeclarationType.Column));
			});
		}
	}
}
