using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using Devart.SytaTor.StringTemplate;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Base of the catalog readers that read the objects of one kind of the context's database:
	/// one run of the query, server version checks for choosing the query, the #if()# template
	/// of the queries, and references to the objects a row names.
	/// </summary>
	internal abstract class ObjectsReaderBase : IServerReader
	{
		private const int Sql2005 = 9000000;
		private const int Sql2008 = 10000000;
		private const int Sql2008R2 = 10500000;
		private const int Sql2012 = 11000000;
		private const int Sql2014 = 12000000;

		private readonly List<string> dependsOn = new List<string>();

		protected ObjectsReaderBase(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public IServerReaderContext Context { get; set; }

		public IList<string> DependsOn
		{
			get { return dependsOn; }
		}

		/// <summary>
		/// The database of the context; null at the server.
		/// </summary>
		public virtual string Database
		{
			get { return Context != null ? Context.GetDatabaseName() : null; }
		}

		public int ExecutionCount { get; set; }

		/// <summary>
		/// Makes the reader run after the reader of the given name.
		/// </summary>
		public void AddDependency(string readerName)
		{
			if (!dependsOn.Contains(readerName))
				dependsOn.Add(readerName);
		}

		/// <summary>
		/// Makes the reader run after the reader of the given name (the older reader
		/// provider's name for AddDependency).
		/// </summary>
		public void SetParent(string readerName)
		{
			AddDependency(readerName);
		}

		public abstract string GetQuery(string contextDB);

		public abstract void Read(IDataReader reader);

		/// <summary>
		/// The query runs once.
		/// </summary>
		public virtual void BeforeFetch()
		{
			if (ExecutionCount == 0)
				ExecutionCount = 1;
		}

		public virtual void AfterFetch()
		{
		}

		/// <summary>
		/// What the server tells of itself (version, edition, supported features).
		/// </summary>
		protected IServerInformation GetServerController()
		{
			return Context.ServerInfo;
		}

		protected bool IsSql2005()
		{
			return ServerVersion >= Sql2005;
		}

		protected bool IsSql2008()
		{
			return ServerVersion >= Sql2008;
		}

		protected bool IsSql2012()
		{
			return ServerVersion >= Sql2012;
		}

		/// <summary>
		/// True on Azure SQL Database.
		/// </summary>
		protected bool IsAzure()
		{
			IServerInformation info = GetServerController();
			return info != null && info.GetProperty<bool>("IsSqlAzure");
		}

		/// <summary>
		/// The "is_azure" value of the query templates.
		/// </summary>
		protected KeyValuePair<string, object> AzureParameter()
		{
			return new KeyValuePair<string, object>("is_azure", IsAzure());
		}

		/// <summary>
		/// The "is_2008" value of the query templates.
		/// </summary>
		protected KeyValuePair<string, object> Sql2008Parameter()
		{
			return new KeyValuePair<string, object>("is_2008", IsSql2008());
		}

		/// <summary>
		/// The "is_2008R2" value of the query templates (10.50 and later).
		/// </summary>
		protected KeyValuePair<string, object> Sql2008R2Parameter()
		{
			return new KeyValuePair<string, object>("is_2008R2", ServerVersion >= Sql2008R2);
		}

		/// <summary>
		/// The "is_2012" value of the query templates.
		/// </summary>
		protected KeyValuePair<string, object> Sql2012Parameter()
		{
			return new KeyValuePair<string, object>("is_2012", IsSql2012());
		}

		/// <summary>
		/// The "is_2014" value of the query templates.
		/// </summary>
		protected KeyValuePair<string, object> Sql2014Parameter()
		{
			return new KeyValuePair<string, object>("is_2014", ServerVersion >= Sql2014);
		}

		/// <summary>
		/// The "is_backup" value of the query templates: a live server is read, not a backup.
		/// </summary>
		protected KeyValuePair<string, object> BackupParameter()
		{
			return new KeyValuePair<string, object>("is_backup", false);
		}

		/// <summary>
		/// Keeps the #if(...)# branches of the query that the parameters select.
		/// </summary>
		protected string ApplyTemplate(string query, params KeyValuePair<string, object>[] parameters)
		{
			return new TemplateProcessor().Format(query, parameters);
		}

		/// <summary>
		/// The location of the models the reader reads: that of the context's parent.
		/// </summary>
		protected ILocation GetModelOwner()
		{
			return Context.Parent.Location;
		}

		/// <summary>
		/// A reference to the object of the given kind that the column names; null when the
		/// column is missing, null or empty.
		/// </summary>
		/// <param name="role">The part the object plays for the model (e.g. "FileStream").</param>
		protected IDbObjectReference GetObjectReference(DbObjectType objectType, string role, IDataReader reader, string column)
		{
			string name = DataUtils.GetValueOrDef<string>(reader, column, null);
			if (string.IsNullOrEmpty(name))
				return null;
			return new DbObjectReference { Name = name, ObjectType = objectType, Parent = DatabaseReference() };
		}

		/// <summary>
		/// A reference by name alone (an object of the member's owner, or one named without schema).
		/// </summary>
		protected IDbObjectReference CreateLocalReference(string name, DbObjectType objectType, DbObjectReferenceType referenceType)
		{
			return new DbObjectReference { Name = name, ObjectType = objectType, ReferenceType = referenceType };
		}

		/// <summary>
		/// A reference to the filegroup or partition scheme of the given name in the context's
		/// database.
		/// </summary>
		protected IDbObjectReference FindStorage(string name, DbObjectType objectType, string schemaName, string databaseName)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			IDbObjectReference database = databaseName != null ? new DbObjectReference { Name = databaseName, ObjectType = DbObjectType.Database } : DatabaseReference();
			IDbObjectReference owner = schemaName != null ? new DbObjectReference { Name = schemaName, ObjectType = DbObjectType.Schema, Parent = database } : database;
			return new DbObjectReference { Name = name, ObjectType = objectType, Parent = owner };
		}

		/// <summary>
		/// Hangs the model under its schema in the context's database (or the given database) and
		/// adds it to the models read.
		/// </summary>
		protected void AddToSchema(IDbObjectModel model, string schemaName, string databaseName)
		{
			IDbObjectReference database = databaseName != null ? new DbObjectReference { Name = databaseName, ObjectType = DbObjectType.Database } : DatabaseReference();
			model.Parent = new DbObjectReference { Name = schemaName, ObjectType = DbObjectType.Schema, Parent = database };
			Context.AddModel(model);
		}

		protected int ServerVersion
		{
			get
			{
				IServerInformation info = GetServerController();
				return info != null ? info.ServerVersionNumber : 0;
			}
		}

		protected IDbObjectReference DatabaseReference()
		{
			string database = Context.GetDatabaseName();
			return database != null ? new DbObjectReference { Name = database, ObjectType = DbObjectType.Database } : null;
		}
	}
}
