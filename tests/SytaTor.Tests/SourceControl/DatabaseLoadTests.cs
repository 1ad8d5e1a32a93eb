/*
 * Builds an ObjectRepository over a SQL Server connection whose Data Source names a copied
 * shop.standin file. A ServerObjectMapper fills that repository through a reader provider resolved
 * from the container, and the tests check the model tree and the query log the readers leave.
 * Providers are resolved inside CommandLineRun.Run's after-start callback, where the host has
 * filled ServiceManager.Container. The second test lays an ISourceControlRepository over the
 * filled repository, and the third compares what the two registration keys resolve to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SourceControl;
using Devart.SytaTor.Repository;
using SytaTor.Tests.Data;
using SytaTor.Tests.Shell;
using Xunit;

namespace SytaTor.Tests.SourceControl
{
	/// <summary>
	/// Loading a database for source control: the reader provider the SQL Server plug-in
	/// registers builds its reader tree for the server of the stand-in (shop.standin, SQL Server
	/// 2019), the readers run their catalogue queries, and the repository hangs the models up:
	/// the database with its schemas, users, roles and permissions, tables with columns, views
	/// and procedures.
	/// </summary>
	[Collection("ServiceManager")]
	public class DatabaseLoadTests
	{
		/// <summary>
		/// Runs the command-line host with /? and resolves the keyed provider in the after-start
		/// callback; the captured value stays null if that callback is never reached.
		/// </summary>
		private static IServerReaderProvider ResolveProvider(string key)
		{
			IServerReaderProvider provider = null;
			string output, error;
			CommandLineRun.Run(new[] { "/?" }, out output, out error, host => provider = ServiceManager.Container.Resolve<IServerReaderProvider>(key));
			return provider;
		}

		private static IDbObjectModel Load(IServerReaderProvider provider, string dataFile, out ObjectRepository repository)
		{
			// The standin: prefix in Data Source names the copied data file, and Initial Catalog
			// names Shop, the same database given to ServerObjectSourceConnection below.
			IDataConnectionSupport connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop")).ConnectionSupport;
			repository = new ObjectRepository(new RepositoryOptions(new ServerObjectSourceConnection(connection, "Shop")));
			repository.AddMapper(new ServerObjectMapper(repository.Options.Connection) { ReaderProvider = provider });
			// Fill runs after AddMapper, so the rows come from the provider's readers; Single()
			// then throws unless exactly one Database root was loaded.
			repository.Fill(null);
			return repository.GetRootObjects(DbObjectType.Database).Single();
		}

		private static string[] Names(IDbObjectModel owner, DbObjectType type)
		{
			// Names keep member order, so the assertions check the order the readers produced, not
			// just the set.
			return owner.Members.GetMembersOfType(type).Select(m => m.Name).ToArray();
		}

		[Fact]
		public void LoadingTheDatabaseReadsItsObjectsThroughTheReaderTree()
		{
			// The path of the copy is also what StandInFiles.ReadLog reads later to see the
			// queries sent.
			string dataFile = StandInFiles.Copy("shop.standin", "SourceControl");
			IServerReaderProvider provider = ResolveProvider("SourceControlServerReaderProvider");

			ObjectRepository repository;
			IDbObjectModel database = Load(provider, dataFile, out repository);

			Assert.Equal("Shop", database.Name);
			Assert.Equal(new[] { "dbo", "guest", "Sales" }, Names(database, DbObjectType.Schema));
			Assert.Equal(new[] { "dbo", "guest", "clerk" }, Names(database, DbObjectType.User));
			Assert.Equal(new[] { "db_owner", "auditors" }, Names(database, DbObjectType.DatabaseRole));
			Assert.Equal(new[] { "reporting" }, Names(database, DbObjectType.ApplicationRole));
			// Index 0 is dbo and index 2 is Sales, following the schema order asserted above; a
			// different reader order breaks these lookups.
			IDbObjectModel dbo = database.Members.GetMembersOfType(DbObjectType.Schema)[0];
			IDbObjectModel sales = database.Members.GetMembersOfType(DbObjectType.Schema)[2];
			Assert.Equal(new[] { "Customers" }, Names(dbo, DbObjectType.Table));
			Assert.Equal(new[] { "Orders" }, Names(sales, DbObjectType.Table));
			// Columns of Sales.Orders come back in column order: Id, CustomerId, Total.
			Assert.Equal(new[] { "Id", "CustomerId", "Total" }, Names(sales.Members.GetMembersOfType(DbObjectType.Table)[0], DbObjectType.Column));
			SqlViewModel view = Assert.IsType<SqlViewModel>(dbo.Members.GetMembersOfType(DbObjectType.View).Single());
			Assert.Equal(new[] { "Name" }, Names(view, DbObjectType.Column));
			SqlProcedureModel procedure = Assert.IsType<SqlProcedureModel>(sales.Members.GetMembersOfType(DbObjectType.Procedure).Single());
			Assert.Equal("AddOrder", procedure.Name);
			Assert.True(procedure.AnsiNulls);

			// Permissions belong to the database; grantee and target are the objects read.
			List<SqlPermissionModel> permissions = database.Members.GetMembersOfType(DbObjectType.Permission).Cast<SqlPermissionModel>().ToList();
			// Each permission is flattened to Permission:Grantee:Target:ColumnName; only the
			// UPDATE entry names a column (Total), the others end with the separator.
			Assert.Equal(new[] { "CONNECT:clerk:Shop:", "SELECT:clerk:Customers:", "EXECUTE:auditors:AddOrder:", "UPDATE:clerk:Orders:Total" }, permissions.Select(p => p.Permission + ":" + p.Grantee.Name + ":" + p.Target.Name + ":" + p.ColumnName).ToArray());
			// Assert.Same needs the identical loaded instances: Target.Object of the EXECUTE
			// permission is the procedure model, and of CONNECT the database model itself.
			Assert.Same(procedure, permissions[2].Target.Object);
			Assert.Same(database, permissions[0].Target.Object);
			Assert.Equal("clerk", permissions[1].Grantee.Object.Name);

			// The schema-scoped readers ran in the database the databases reader found.
			string log = string.Join("\n", StandInFiles.ReadLog(dataFile));
			// Fragments of two catalogue queries found in the log of the copied file.
			Assert.Contains("o.name AS table_name", log);
			Assert.Contains("FROM sys.check_constraints", log);
			// Every catalogue query went out formatted: type codes in, #if blocks resolved.
			Assert.DoesNotContain(StandInFiles.ReadLog(dataFile), c => c.Contains("{0}") || c.Contains("#if"));
		}

		[Fact]
		public void SourceControlRepositoryBuildsTheObjectsWithoutSystemOnesAndWithSecurity()
		{
			string dataFile = StandInFiles.Copy("shop.standin", "SourceControl");
			IServerReaderProvider provider = null;
			ISourceControlRepository sourceControl = null;
			// The source-control repository gets this connection and its ServerInformation, while
			// Load builds its own connection to the same file.
			IDataConnectionSupport connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop")).ConnectionSupport;
			ObjectRepository repository = null;
			string output, error;
			// Provider, repository and source-control repository all depend on the host's
			// container, so they are resolved and loaded inside the callback.
			CommandLineRun.Run(new[] { "/?" }, out output, out error, host =>
			{
				provider = ServiceManager.Container.Resolve<IServerReaderProvider>("SourceControlServerReaderProvider");
				Load(provider, dataFile, out repository);
				sourceControl = ServiceManager.Container.Resolve<ISourceControlRepository>(repository, connection, connection.ServerInformation, new SqlDatabase(null, "Shop", connection, null));
			});

			IList<IDbObject> objects = sourceControl.GetObjects(null);

			// Against the first test's model, the dbo and guest schemas, the dbo and guest users
			// and db_owner are gone; the order runs security objects, then dbo's objects, then the
			// Sales schema followed by its own objects.
			Assert.Equal(new[] { "User:clerk", "DatabaseRole:auditors", "ApplicationRole:reporting", "Table:Customers", "View:CustomerNames", "Schema:Sales", "Table:Orders", "Procedure:AddOrder" }, objects.Select(o => o.ObjectType + ":" + o.Name).ToArray());
			// FullName qualifies by schema, giving Sales.AddOrder.
			Assert.Equal("Sales.AddOrder", objects.Last().FullName);
			SqlSchemaObject orders = (SqlSchemaObject)objects.Single(o => o.Name == "Orders");
			Assert.Equal("Shop", ((DbObject)orders).Database.Name);
			// The wrapper keeps its Model, and the model still has the three columns the reader
			// loaded.
			Assert.Equal(3, orders.Model.Members.GetMembersOfType(DbObjectType.Column).Count);
		}

		[Fact]
		public void BothKeysResolveTheSameKindOfProvider()
		{
			IServerReaderProvider sourceControl = ResolveProvider("SourceControlServerReaderProvider");
			IServerReaderProvider server = ResolveProvider("ServerReaderProvider");

			// Each key is resolved in its own host run; only the runtime types are compared, not
			// the instances.
			Assert.Equal(sourceControl.GetType(), server.GetType());
		}
	}
}
