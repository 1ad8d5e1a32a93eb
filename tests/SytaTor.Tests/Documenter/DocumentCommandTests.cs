using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.ConsoleMode;
using Devart.SytaTor.Repository;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// The documenter's command-line driver (CommandLineProvider over ConsoleDocumentationGenerator
	/// and DocModelLoader) in the command-line host on the SQL Server stand-in: the connection, the
	/// catalog load through the object repository, the database selection and the generation. The
	/// SQL Server readers and builders of the add-in (010) are not built yet, so a small catalog
	/// reader and builders for servers, databases and tables take their place here.
	/// </summary>
	[Collection("ServiceManager")]
	public class DocumentCommandTests
	{
		private class DocumentCommand : CommandLineProvider
		{
			public DocumentCommand()
				: base(Constants.SqlProviderId)
			{
			}

			public override string OperationDescription => "Documents the databases.";
		}

		private static int Run(IIocContainer container, string[] args)
		{
			var builder = (IIocContainerBuilder)container;
			builder.Register<CatalogReaderProvider, IServerReaderProvider>();
			builder.Register<ServerBuilder, IModelBuilder>("Server");
			builder.Register<DatabaseBuilder, IModelBuilder>("Database");
			builder.Register<TableBuilder, IModelBuilder>("Table");
			return new DocumentCommand().DoWork(ParsedCommandLine.Parse("document", args));
		}

		[Fact]
		public void DocumentsTheNamedDatabaseToHtmlFromTheStandIn()
		{
			DocumenterHost.Run((container, folder) =>
			{
				string dataFile = Path.Combine(folder, "shop.standin");
				File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(DocumentCommandTests).Assembly.CodeBase).LocalPath), "Documenter", "shop.standin"), dataFile);

				int exitCode = Run(container, new[] { "/connection:Data Source=standin:" + dataFile, "/database:shop", "/path:" + folder, "/output:Docs", "/title:Shop" });

				Assert.Equal(0, exitCode);
				string docs = Path.Combine(folder, "Docs");
				Assert.True(File.Exists(Path.Combine(docs, "main.html")));
				string table = File.ReadAllText(Path.Combine(docs, "Servers", "standin", "Databases", "Shop", "Tables", "dbo.Orders.html"));
				Assert.Contains("customer", table);
				Assert.Contains("nvarchar", table);
				// master was not named, so it has no page.
				Assert.False(Directory.Exists(Path.Combine(docs, "Servers", "standin", "Databases", "master")));
				string log = string.Join("\n", StandInFiles.ReadLog(dataFile));
				Assert.Contains("FROM sys.databases", log);
				Assert.Contains("FROM sys.tables", log);
			});
		}

		[Fact]
		public void ConnectionThatCannotBeOpenedEndsWithExitCode40()
		{
			DocumenterHost.Run((container, folder) =>
			{
				var ex = Assert.Throws<CommandLineException>(() => Run(container, new[] { "/connection:Data Source=standin:" + Path.Combine(folder, "none.standin"), "/path:" + folder }));

				Assert.Equal(40, ex.ExitCode);
			});
		}

		[Fact]
		public void NoConnectionEndsWithExitCode15()
		{
			DocumenterHost.Run((container, folder) =>
			{
				var ex = Assert.Throws<CommandLineException>(() => Run(container, new[] { "/path:" + folder }));

				Assert.Equal(15, ex.ExitCode);
			});
		}

		/// <summary>
		/// Reads the databases of the server, then the tables and columns of a database.
		/// </summary>
		internal class CatalogReaderProvider : IServerReaderProvider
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
					context.AddReader(new RowReader("Databases", "SELECT name FROM sys.databases", (c, r) =>
						c.AddModel(new SqlDatabaseModel(new ObjectModelName(c.NameConverter), c.Parent.Location) { Name = r.GetString(0) })));
				}
				else if (context.Parent.Type == DbObjectType.Database)
				{
					context.AddReader(new RowReader("Tables", "SELECT s.name AS schema_name, t.name AS table_name FROM sys.tables t JOIN sys.schemas s ON s.schema_id = t.schema_id", (c, r) =>
						c.AddModel(new SqlTableModel(new ObjectModelName(c.NameConverter), c.Parent.Location) { Name = r.GetString(0) + "." + r.GetString(1) })));
					context.AddReader(new RowReader("Columns", "SELECT s.name AS schema_name, o.name AS table_name, c.name AS column_name, ty.name AS type_name, c.is_nullable FROM sys.columns c JOIN sys.tables o ON o.object_id = c.object_id JOIN sys.schemas s ON s.schema_id = o.schema_id JOIN sys.types ty ON ty.user_type_id = c.user_type_id", (c, r) =>
					{
						var column = new ColumnModel(new ObjectModelName(c.NameConverter), c.Parent.Location) { Name = r.GetString(2), DataType = r.GetString(3) };
						column.Parent = new DbObjectReference { Name = r.GetString(0) + "." + r.GetString(1), ObjectType = DbObjectType.Table, Parent = new DbObjectReference { Name = c.Parent.Name, ObjectType = DbObjectType.Database } };
						c.AddModel(column);
					}));
				}
			}
		}

		internal class ColumnModel : DbObjectModel
		{
			public ColumnModel(ObjectModelName name, ILocation location)
				: base(name, DbObjectType.Column, location)
			{
			}

			public string DataType { get; set; }
		}

		internal class RowReader : IServerReader
		{
			private readonly string query;
			private readonly Action<IServerReaderContext, IDataReader> read;

			public RowReader(string name, string query, Action<IServerReaderContext, IDataReader> read)
			{
				Name = name;
				this.query = query;
				this.read = read;
				DependsOn = new List<string>();
			}

			public string Name { get; private set; }

			public IServerReaderContext Context { get; set; }

			public IList<string> DependsOn { get; private set; }

			public string Database
			{
				get { return Context.Parent.Type == DbObjectType.Database ? Context.Parent.Name : null; }
			}

			public int ExecutionCount { get; set; }

			public string GetQuery(string database)
			{
				return query;
			}

			public void BeforeFetch()
			{
				if (ExecutionCount == 0)
					ExecutionCount = 1;
			}

			public void Read(IDataReader reader)
			{
				read(Context, reader);
			}

			public void AfterFetch()
			{
			}
		}

		internal class ServerBuilder : IModelBuilder
		{
			public ServerBuilder(ITextCache cache)
			{
			}

			public IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
			{
				return new DocModel("Server") { Name = input.Name, Id = input.UID };
			}

			public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
			{
			}
		}

		internal class DatabaseBuilder : IModelBuilder
		{
			public DatabaseBuilder(ITextCache cache)
			{
			}

			public IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
			{
				return new DocModel("Database") { Name = input.Name, Id = input.UID };
			}

			public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
			{
			}
		}

		internal class TableBuilder : IModelBuilder
		{
			public TableBuilder(ITextCache cache)
			{
			}

			public IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
			{
				var table = new DocModel("Table") { Name = input.Name, Id = input.UID };
				var columns = new IncludableList<IDocModel>();
				IList<IDbObjectModel> members;
				if (input.Members.TryGetValue(DbObjectType.Column, out members))
				{
					foreach (IDbObjectModel member in members)
					{
						var column = new DocModel("Column") { Name = member.Name, Owner = table };
						column.GetProperty("Name").Visible = true;
						column.AddProperty(new IncludableProperty("DataType", ((ColumnModel)member).DataType, PresentationType.String, "Data Type"));
						columns.Add(column);
					}
				}
				table.AddMember(new IncludableProperty("Columns", columns, PresentationType.Grid, true, DocumenterSR.PropertyNameColumns));
				return table;
			}

			public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
			{
			}
		}
	}
}
