/*
 * Starts the command-line host with /? before resolving anything, so the container is filled. It
 * then resolves the Generate Scripts editor builder for one set of export parameters. The test
 * checks the attributes the builder offers and the command text it builds, including the extra
 * lines that execute, errorcode and pause add.
 */
using System;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.SchemaTools;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// The command-line editor builder of Generate Scripts, resolved from the
	/// container that the schema-tools module's [IocRegistration] fills.
	/// </summary>
	[Collection("ServiceManager")]
	public class SchemaExportCommandLineTests
	{
		[Fact]
		public void ScriptCommandLineCarriesTheEnabledAttributes()
		{
			using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
			{
				// The help output is swallowed, and Console.Out is restored in finally. ExitCode
				// is set back to 0 so whatever the help run set does not outlive the test.
				TextWriter savedOut = Console.Out;
				Console.SetOut(new StringWriter());
				try
				{
					host.Start(new[] { "/?" });
				}
				finally
				{
					Console.SetOut(savedOut);
					Environment.ExitCode = 0;
				}

				var parameters = new SchemaExportCommandLineParameters { ConnectionString = "Data Source=standin:sales.standin", Database = "Sales", OutputFile = "sales.sql" };
				// The container itself and the parameters are passed to Resolve as arguments.
				SchemaExportCmdEditorBuilder builder = ServiceManager.Container.Resolve<SchemaExportCmdEditorBuilder>(ServiceManager.Container, parameters);
				Assert.Equal("script", builder.MainAttributeName);
				Assert.Equal(new[] { "connection", "database", "outputfile", "execute", "errorcode", "pause" }, builder.EditorModel.Attributes.Select(a => a.Key).ToArray());

				string text = builder.EditorModel.GetCmdText();
				// Only the given parameters appear after the /script switch, each value in quotes.
				// The tool's folder before the executable name is not checked.
				Assert.EndsWith("sytatorsqlcmd.exe\" /script /connection:\"Data Source=standin:sales.standin\" /database:\"Sales\" /outputfile:\"sales.sql\"", text);

				// errorcode is offered only once execute is on; both come after the script path.
				var errorCode = builder.EditorModel.Attributes.Single(a => a.Key == "errorcode");
				// Enabling errorcode alone leaves it unavailable until execute is enabled too.
				errorCode.Enabled = true;
				Assert.False(errorCode.IsAvailable);
				builder.EditorModel.Attributes.Single(a => a.Key == "execute").Enabled = true;
				Assert.True(errorCode.IsAvailable);
				builder.EditorModel.Attributes.Single(a => a.Key == "pause").Enabled = true;
				// With execute, errorcode and pause on, the text is four lines. They are the
				// script call, an /execute call that reads the output file back as its input, an
				// errorlevel exit and pause.
				string[] lines = builder.EditorModel.GetCmdText().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
				Assert.Equal(4, lines.Length);
				Assert.EndsWith("/execute /inputfile:\"sales.sql\"", lines[1]);
				Assert.Equal("if errorlevel 1 exit /b %errorlevel%", lines[2]);
				Assert.Equal("pause", lines[3]);
			}
		}
	}
}
