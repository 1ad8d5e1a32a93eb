using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// Base of the providers' source-control repositories: it holds the repository the models
	/// were read into, the linked database and the provider's services the subclass builds the
	/// objects with (name converter, model-to-object transformer, system-object checker).
	/// </summary>
	public abstract class SourceControlRepository : ISourceControlRepository
	{
		protected readonly IIocContainer container;
		protected readonly ISchemaObjectNameConverter nameConverter;
		protected readonly IDbObjectTransformer dbObjectTransformer;
		protected readonly ISystemObjectChecker systemObjectChecker;

		protected SourceControlRepository(IObjectRepository repository, IServerInformation serverInformation, IDatabase database, IIocContainer container)
			: this(repository, serverInformation, database != null ? database.Name : null, container)
		{
			Database = database;
		}

		/// <summary>
		/// A repository of the named database (null: every database read) with the services of
		/// the SQL Server provider.
		/// </summary>
		protected SourceControlRepository(IObjectRepository repository, IServerInformation serverInformation, string databaseName)
			: this(repository, serverInformation, databaseName, ServiceManager.GetContainer(Constants.SqlProviderId))
		{
		}

		private SourceControlRepository(IObjectRepository repository, IServerInformation serverInformation, string databaseName, IIocContainer container)
		{
			Repository = repository;
			ServerInformation = serverInformation;
			DatabaseName = databaseName;
			this.container = container ?? ServiceManager.Container;
			nameConverter = this.container.Resolve<ISchemaObjectNameConverter>();
			dbObjectTransformer = this.container.Resolve<IDbObjectTransformer>();
			systemObjectChecker = this.container.IsRegistered<ISystemObjectChecker>() ? this.container.Resolve<ISystemObjectChecker>() : new SystemFlagChecker();
		}

		public IObjectRepository Repository { get; private set; }

		public IServerInformation ServerInformation { get; private set; }

		public IDatabase Database { get; private set; }

		public string DatabaseName { get; private set; }

		public IList<IDbObject> GetObjects(ITextCache textCache)
		{
			return GetDbObjects(textCache);
		}

		/// <summary>
		/// The objects of the database; the default builds them without a text cache.
		/// </summary>
		protected virtual IList<IDbObject> GetDbObjects(ITextCache textCache)
		{
			return GetDbObjects();
		}

		protected virtual IList<IDbObject> GetDbObjects()
		{
			return new List<IDbObject>();
		}

		/// <summary>
		/// Without a checker of the provider's, the objects the server flags as its own are left
		/// out.
		/// </summary>
		private sealed class SystemFlagChecker : ISystemObjectChecker
		{
			public bool IsSystemObject(IDbObject dbObject)
			{
				return dbObject != null && dbObject.IsSystem;
			}
		}
	}
}
