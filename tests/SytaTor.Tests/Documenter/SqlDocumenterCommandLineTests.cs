using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.SqlServer;
using Devart.SytaTor.Repository;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// The SQL Server add-in's "document" verb (010, SqlDocumenterCommandLine) in the command-line
	/// host, on the SQL Server stand-in (shoptables.standin). The tables are read by the add-in's
	/// TablesReader. The add-in's reader provider, its other readers and its model builders are
	/// not in its build yet, so a small provider reads the databases, schemas and columns and
	/// small builders build the pages; the add-in's own registrations (DocModelUtils, dependencies
	/// builder, connection serializer) are the ones the host made.
	/// </summary>
	[Collection("ServiceManager")]
	public class SqlDocumenterCommandLineTests
	{
		/// <summary>
		/// The databases of the server; in a database its schemas, its tables (the add-in's
		/// TablesReader) and their columns.
		/// </summary>
		private class TablesReaderProvider : IServerReaderProvider
		{
			public IDbObjectModel GetServerModel(ILocation location)
			{
				return new SqlServerModel(location) { Name = "standin" };
			}

			public void PrepareReaders(IDataConnectionSupport connectionSupport, IServerReaderContext context)
			{
			}

			public void FillReaders(IServerReaderContext context)
			{
				if (context.Parent.Type == DbObjectType.Server)
				{
					context.AddReader(new DocumentCommandTests.RowReader("Databases", "SELECT name FROM sys.databases", (c, r) =>
						c.AddModel(new SqlDatabaseModel(new ObjectModelName(c.NameConverter), c.Parent.Location) { Name = r.GetString(0) })));
				}
				else if (context.Parent.Type == DbObjectType.Database)
				{
					context.AddReader(new DocumentCommandTests.RowReader("Schemas", "SELECT name FROM sys.schemas", (c, r) =>
						c.AddModel(new SqlSchemaModel(c.Parent.Location) { Name = r.GetString(0) })));
					context.AddReader(new TablesReader());
					context.AddReader(new DocumentCommandTests.RowReader("Columns", "SELECT s.name AS schema_name, o.name AS table_name, c.name AS column_name, ty.name AS type_name FROM sys.columns c JOIN sys.tables o ON o.object_id = c.object_id JOIN sys.schemas s ON s.schema_id = o.schema_id JOIN sys.types ty ON ty.user_type_id = c.user_type_id", (c, r) =>
					{
						var column = new DocumentCommandTests.ColumnModel(new ObjectModelName(c.NameConverter), c.Parent.Location) { Name = r.GetString(2), DataType = r.GetString(3) };
						var schema = new DbObjectReference { Name = r.GetString(0), ObjectType = DbObjectType.Schema, Parent = new DbObjectReference { Name = c.Parent.Name, ObjectType = DbObjectType.Database } };
						column.Parent = new DbObjectReference { Name = r.GetString(1), ObjectType = DbObjectType.Table, Parent = schema };
						c.AddModel(column);
					}));
				}
			}
		}

		private class SchemaBuilder : IModelBuilder
		{
			public SchemaBuilder(ITextCache cache)
			{
			}

			public IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
			{
				return new DocModel("Schema") { Name = input.Name, Id = input.UID };
			}

			public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
			{
			}
		}

		/// <summary>
		/// A table as DocumentCommandTests builds it, with the filegroup TablesReader read and a
		/// permission granted to "reporting".
		/// </summary>
		private class TableWithPermissionBuilder : IModelBuilder
		{
			private readonly DocumentCommandTests.TableBuilder table;

			public TableWithPermissionBuilder(ITextCache cache)
			{
				table = new DocumentCommandTests.TableBuilder(cache);
			}

			public IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
			{
				var model = (DocModel)table.Build(input, owner, context);
				var storage = ((SqlTableModel)input).Storage;
				model.AddProperty(new IncludableProperty("FileGroup", storage != null ? "filegroup " + storage.Name : null, PresentationType.String, "File Group"));
				var permission = new DocModel("Permission") { Name = "SELECT" };
				permission.AddProperty(new IncludableProperty("Grantee", "reporting", PresentationType.String, "Grantee"));
				model.AddMember(new IncludableProperty(DocModel.PropertyName.Permissions, new IncludableList<IDocModel> { permission }, PresentationType.SubModelArray, true, DocumenterSR.PropertyNamePermissions));
				return model;
			}

			public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
			{
			}
		}

		private static int Run(IIocContainer container, string folder, params string[] options)
		{
			var builder = (IIocContainerBuilder)container;
			builder.Register<TablesReaderProvider, IServerReaderProvider>();
			builder.Register<SchemaBuilder, IModelBuilder>("Schema");
			builder.Register<DocumentCommandTests.ServerBuilder, IModelBuilder>("Server");
			builder.Register<DocumentCommandTests.DatabaseBuilder, IModelBuilder>("Database");
			builder.Register<TableWithPermissionBuilder, IModelBuilder>("Table");
			string dataFile = Path.Combine(folder, "shoptables.standin");
			File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(SqlDocumenterCommandLineTests).Assembly.CodeBase).LocalPath), "Documenter", "shoptables.standin"), dataFile, true);
			lastDataFile = dataFile;
			var args = new List<string> { "/connection:Data Source=standin:" + dataFile, "/database:Shop", "/path:" + folder, "/output:Docs" };
			args.AddRange(options);
			return new SqlDocumenterCommandLine().DoWork(ParsedCommandLine.Parse("document", args));
		}

		private static string lastDataFile;

		private static string TablePage(string folder)
		{
			return File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "Docs"), "Orders.html", SearchOption.AllDirectories).Single());
		}

		[Fact]
		public void DocumentVerbOfTheAddInDocumentsTheTablesAndTheirPermissions()
		{
			DocumenterHost.Run((container, folder) =>
			{
				Assert.Equal("document", typeof(SqlDocumenterCommandLine).GetCustomAttribute<CommandLineProviderAttribute>().Command);
				Assert.IsType<Devart.SytaTor.Documenter.SqlServer.Serialization.SqlServerDocConnectionSerializer>(container.Resolve<Devart.SytaTor.Documenter.Serialization.DocConnectionSerializer>());

				int exitCode = Run(container, folder);

				Assert.Equal(0, exitCode);
				Assert.True(File.Exists(Path.Combine(folder, "Docs", "main.html")));
				string table = TablePage(folder);
				Assert.Contains("customer", table);
				Assert.Contains("reporting", table);
				Assert.Contains("filegroup PRIMARY", table);
				Assert.Contains("FROM sys.tables o WITH(NOLOCK)", string.Join("\n", StandInFiles.ReadLog(lastDataFile)));
			});
		}

		[Fact]
		public void PermissionsFalseLeavesThePermissionsOut()
		{
			DocumenterHost.Run((container, folder) =>
			{
				int exitCode = Run(container, folder, "/permissions:false");

				Assert.Equal(0, exitCode);
				string table = TablePage(folder);
				Assert.Contains("customer", table);
				Assert.DoesNotContain("reporting", table);
			});
		}

		[Fact]
		public void PermissionsValueThatIsNoBooleanIsAUsageError()
		{
			DocumenterHost.Run((container, folder) =>
			{
				Assert.Throws<CommandLineUsageException>(() => Run(container, folder, "/permissions:maybe"));
			});
		}
	}
}
