using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Repository.Describe;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// Reads a repository from a server (the "Server" source connection) with the readers its
	/// ReaderProvider chooses for each level. Fill reads the server level; the members of a
	/// model marked with a load-up kind (DbObjectMemberCollection.AddLoadUpType) are read when
	/// they are asked for (LoadMembers), and LoadUp reads a model's content.
	/// Each reader's query runs in its database (the reader's, else the context's),
	/// ExecutionCount times, each run between BeforeFetch and AfterFetch, with Read called for
	/// every row. When the readers are done, every model they added is hung under the model its
	/// Parent reference names (a model of the same kind and name there is replaced).
	/// </summary>
	public class ServerObjectMapper : IServerObjectMapper
	{
		private readonly IIocContainer container;
		private readonly ServerObjectSourceConnection connection;
		private bool prepared;

		public ServerObjectMapper(IIocContainer container, IDbObjectSourceConnection connection)
		{
			this.container = container;
			this.connection = connection as ServerObjectSourceConnection;
			if (this.connection == null)
			{
				throw new ArgumentException("The server mapper reads a server connection.", "connection");
			}
		}

		/// <summary>
		/// A mapper of the connection's provider (its container resolves the ids).
		/// </summary>
		public ServerObjectMapper(IDbObjectSourceConnection connection)
			: this(ServiceManager.GetContainer(((ServerObjectSourceConnection)connection).ConnectionSupport.Provider), connection)
		{
		}

		public IServerReaderProvider ReaderProvider { get; set; }

		private IDataConnectionSupport ConnectionSupport
		{
			get { return connection.ConnectionSupport; }
		}

		public void Fill(IObjectRepository repository, RepositoryOptions options)
		{
			if (!ConnectionSupport.IsOpen)
			{
				ConnectionSupport.Open();
			}
			IDbObjectModel server = ReaderProvider.GetServerModel(new ServerLocation(ConnectionSupport));
			server.UID = container.Resolve<IDbObjectUIDGenerator>().Generate(server, null);
			server.RootUID = server.UID;
			connection.InitialServer = server;
			repository.AddObject(server, true);
			Read(repository, server, null);
		}

		public void LoadMembers(IObjectRepository repository, IDbObjectModel model, DbObjectType type)
		{
			if (!model.Members.IsLoadUpType(type))
			{
				return;
			}
			Read(repository, model, null);
			model.Members.RemoveLoadUpType(type);
		}

		public void LoadUp(IObjectRepository repository, ModelLoadUpInfo info)
		{
			Read(repository, info.Model, info);
		}

		public void Update(IObjectRepository repository, IDbObjectModel model)
		{
			foreach (IDbObjectModel member in model.Members.GetMembers())
			{
				repository.RemoveObject(member);
			}
			model.Members.Clear();
			Read(repository, model, null);
		}

		private void Read(IObjectRepository repository, IDbObjectModel parent, ModelLoadUpInfo info)
		{
			ServerReaderContext context = new ServerReaderContext(parent, ConnectionSupport.ServerInformation, info);
			if (!prepared)
			{
				ReaderProvider.PrepareReaders(ConnectionSupport, context);
				prepared = true;
			}
			ReaderProvider.FillReaders(context);
			try
			{
				foreach (IServerReader reader in context.Readers)
				{
					Run(reader, context);
				}
			}
			catch (OperationCanceledException ex)
			{
				throw new RepositoryException(ex.Message, ex);
			}
			catch (Exception ex) when (!(ex is RepositoryException))
			{
				throw new RepositoryException(ex.Message, ex);
			}
			foreach (IDbObjectModel model in context.Models)
			{
				HangUp(repository, model, parent);
			}
		}

		private void Run(IServerReader reader, ServerReaderContext context)
		{
			while (true)
			{
				reader.BeforeFetch();
				if (reader.ExecutionCount <= 0)
				{
					return;
				}
				string database = reader.Database ?? context.GetDatabaseName() ?? connection.Database;
				string query = reader.GetQuery(database);
				// A reader with no query for this server reads nothing.
				if (string.IsNullOrEmpty(query))
				{
					return;
				}
				QueryHelper.ExecuteReader(ConnectionSupport, query, null, delegate (IDataReader dataReader)
				{
					while (dataReader.Read())
					{
						reader.Read(dataReader);
					}
				}, database);
				reader.AfterFetch();
				reader.ExecutionCount--;
				if (reader.ExecutionCount <= 0)
				{
					return;
				}
			}
		}

		/// <summary>
		/// Hangs the model under the model its Parent reference names (the read's parent when the
		/// reference names none that is known); a model whose owner is not found is left out.
		/// </summary>
		private void HangUp(IObjectRepository repository, IDbObjectModel model, IDbObjectModel readParent)
		{
			IDbObjectModel owner = FindOwner(repository, model.Parent) ?? (model.Parent == null ? readParent : null);
			if (owner == null)
			{
				ServiceManager.TraceException(this, new InvalidOperationException(string.Format("The owner of {0} '{1}' was not found.", model.Type, model.Name)));
				return;
			}
			if (model.Parent == null)
			{
				model.Parent = new DbObjectModels.DbObjectReference { Name = owner.Name, ObjectType = owner.Type };
			}
			model.Parent.Object = owner;
			if (model.Parent.Location == null)
			{
				model.Parent.Location = owner.Location;
			}
			IList<IDbObjectModel> siblings;
			if (owner.Members.TryGetValue(model.Type, out siblings))
			{
				IDbObjectModel same = siblings.FirstOrDefault(m => string.Equals(m.Name, model.Name, StringComparison.OrdinalIgnoreCase));
				if (same != null)
				{
					siblings.Remove(same);
					repository.RemoveObject(same);
				}
			}
			owner.Members.Add(model);
			model.ParentUID = owner.UID;
			model.RootUID = owner.RootUID ?? owner.UID;
			model.UID = container.Resolve<IDbObjectUIDGenerator>().Generate(model, null);
			repository.AddObject(model, model.Type == DbObjectType.Database);
		}

		private static IDbObjectModel FindOwner(IObjectRepository repository, IDbObjectReference reference)
		{
			if (reference == null)
			{
				return null;
			}
			if (reference.ObjectType == DbObjectType.Server)
			{
				return repository.GetRootObjects(DbObjectType.Server).FirstOrDefault();
			}
			return repository.Resolve(reference);
		}
	}
}
