/*
 * Builds the documentation model tree in two stages on thread-pool tasks. LoadAsync reads every
 * connection but keeps only each server and its direct members, leaving databases excluded.
 * LoadChildrenAsync later expands models, reusing the repository, mapper and context remembered
 * for them in the loaded map. Each stage builds models through a LoadSession, runs the builders'
 * dependency pass over just that session's models, and applies the project's checked states last
 * so they override the defaults. A failure is reported to the item's progress and to OnException,
 * and it ends only that connection or model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.Documenter.GenerationManager
{
	/// <summary>
	/// Loads the documentation tree: Root[Project] with the cover page and the Servers
	/// collection. Each connection's server and databases are read through the provider's
	/// IServerReaderProvider (the object repository's server mapper runs its readers); the
	/// objects of a database are read when its children are loaded. Every object becomes a
	/// documentation model through the IModelBuilder registered under its DbObjectType name,
	/// grouped per kind into collections; then the builders' BuildDependencies run.
	/// </summary>
	internal class DocModelLoader
	{
		private readonly IIocContainer container;
		private readonly ITextCache textCache;
		/// <summary>
		/// Shared by both stages and never cleared; it maps every model made by BuildModel to its
		/// source object and session, which is how LoadChildren knows how to read more.
		/// </summary>
		private readonly Dictionary<IDocModel, LoadedObject> loaded = new Dictionary<IDocModel, LoadedObject>();

		public DocModelLoader(IIocContainer container, ITextCache textCache)
		{
			this.container = container;
			this.textCache = textCache;
		}

		/// <summary>
		/// Raised for a failure that ends the loading of one connection or database.
		/// </summary>
		public event EventHandler<EventArgs<Exception>> OnException;

		public Task<DocModel> LoadAsync(ConnectionLoadItem[] items, UidStateCollection checkedNodes)
		{
			// Load catches failures per connection, so the task completes with the root even when
			// every connection failed.
			return Task.Run(() => Load(items, checkedNodes));
		}

		public Task LoadChildrenAsync(IDocModel[] models, UidStateCollection checkedNodes, IProgress progress)
		{
			// Models are expanded one after another on a single task with one progress; a failure
			// in one does not stop the next.
			return Task.Run(() =>
			{
				foreach (IDocModel model in models)
					LoadChildren(model, checkedNodes, progress);
			});
		}

		private DocModel Load(ConnectionLoadItem[] items, UidStateCollection checkedNodes)
		{
			var root = new DocModel("Root") { Name = "Project" };
			// The root always has these two entries, even when no server loads, and the Markdown
			// generator looks them up by these names.
			root.AddProperty(new Property("CoverPage", new GenerationModel { Owner = root }, PresentationType.Property, false, "Cover Page"));
			var servers = new DocModelCollection("Servers", "Servers") { Owner = root };
			root.AddMember(new IncludableProperty("Servers", servers, PresentationType.List, false, "Servers"));

			foreach (ConnectionLoadItem item in items)
			{
				IProgress progress = item.Progress;
				progress.StartProgress(string.Format(DocumenterSR.LoadingConnection, item.Connection.Name));
				try
				{
					DocModel server = LoadServer(item.Connection.ConnectionSupport, servers, progress);
					if (server != null)
					{
						servers.Add(server);
						// Checked states are applied after LoadServer, so a state saved in the
						// project overrides the defaults LoadServer set, such as excluded
						// databases.
						ApplyCheckedNodes(server, checkedNodes);
					}
				}
				catch (Exception ex)
				{
					// The failure goes to the item's progress and to OnException, and then the
					// loop moves on to the next connection; FinishProgress runs either way.
					progress.SetMessage(ex);
					RaiseException(ex);
				}
				finally
				{
					progress.FinishProgress();
				}
			}
			return root;
		}

		private DocModel LoadServer(IDataConnectionSupport connectionSupport, DocModelCollection servers, IProgress progress)
		{
			IIocContainer providerContainer = ServiceManager.GetContainer(connectionSupport.Provider);
			var source = new ServerObjectSourceConnection(connectionSupport, null);
			var repository = new ObjectRepository(new RepositoryOptions(source));
			var mapper = new ServerObjectMapper(providerContainer, source) { ReaderProvider = providerContainer.Resolve<IServerReaderProvider>() };
			repository.AddMapper(mapper);
			// The repository is filled before its root objects are queried below.
			repository.Fill(progress);

			// Only the first server root is documented; a connection that yields none, or whose
			// server has no builder, adds nothing to Servers.
			IDbObjectModel serverModel = repository.GetRootObjects(DbObjectType.Server).FirstOrDefault();
			if (serverModel == null)
				return null;
			var context = new BuilderContext(providerContainer, connectionSupport);
			var session = new LoadSession(providerContainer, repository, mapper, context);
			var server = (DocModel)BuildModel(session, serverModel, servers);
			if (server == null)
				return null;
			server.Included = true;
			// deep is false here, so only the server's direct members are built now, and their
			// contents wait for LoadChildren.
			BuildMembers(session, serverModel, server, false);
			BuildDependencies(session);
			// Databases start excluded; the checked states applied by the caller can include them
			// again.
			foreach (DocModel database in session.Built.Where(m => m.ObjectType == "Database").OfType<DocModel>())
				database.Included = false;
			return server;
		}

		private void LoadChildren(IDocModel model, UidStateCollection checkedNodes, IProgress progress)
		{
			LoadedObject source;
			// Only models built by this loader can be expanded; any other model is ignored without
			// a progress entry.
			if (!loaded.TryGetValue(model, out source))
				return;
			progress.StartProgress(string.Format(DocumenterSR.LoadingDatabase, model.Name));
			try
			{
				// The mapper is asked to update the repository for the stored source object before
				// its members are walked.
				source.Session.Mapper.Update(source.Session.Repository, source.Model);
				// The new session shares the original container, repository, mapper and context
				// but starts with empty lists, so the dependency pass below sees only this model
				// and what is built under it. The model is in Built but has no builder entry, so
				// its own BuildDependencies does not run again.
				var session = new LoadSession(source.Session.Container, source.Session.Repository, source.Session.Mapper, source.Session.Context);
				session.Built.Add(model);
				BuildMembers(session, source.Model, (DocModel)model, true);
				BuildDependencies(session);
				// This extra pass is optional and runs only when the provider container registers
				// DependeciesBuilder.
				if (session.Container.IsRegistered<DependeciesBuilder>())
					session.Container.Resolve<DependeciesBuilder>(session.Container).Build(model);
				ApplyCheckedNodes((DocModel)model, checkedNodes);
			}
			catch (Exception ex)
			{
				progress.SetMessage(ex);
				RaiseException(ex);
			}
			finally
			{
				progress.FinishProgress();
			}
		}

		/// <summary>
		/// Builds a collection per kind of the object's members and a model per member; below a
		/// database (deep) the members' own members are built as well.
		/// </summary>
		private void BuildMembers(LoadSession session, IDbObjectModel parent, DocModel parentDoc, bool deep)
		{
			// Kinds are ordered by enum name and members by name ignoring case, so the output
			// order does not follow the repository's order.
			foreach (KeyValuePair<DbObjectType, IList<IDbObjectModel>> group in parent.Members.OrderBy(g => g.Key.ToString()))
			{
				if (group.Value.Count == 0)
					continue;
				// Example: a kind named Table gives a collection with the id "Tables" and, from
				// GetCollectionName, the name "Tables".
				var collection = new DocModelCollection(group.Key + "s", GetCollectionName(group.Key)) { Owner = parentDoc };
				foreach (IDbObjectModel member in group.Value.OrderBy(m => m.Name, StringComparer.OrdinalIgnoreCase))
				{
					IDocModel doc = BuildModel(session, member, collection);
					if (doc == null)
						continue;
					collection.Add(doc);
					// Below a database every level is expanded, except a member that is itself a
					// database, whose contents wait for its own LoadChildren call; a non-DocModel
					// result also stops the descent.
					if (deep && member.Type != DbObjectType.Database && doc is DocModel)
						BuildMembers(session, member, (DocModel)doc, true);
				}
				// A collection is attached only when at least one member produced a model, since
				// builders may return null.
				if (collection.ObjectsCount > 0)
					parentDoc.AddMember(new IncludableProperty(collection.Name, collection, PresentationType.List, false, collection.Name));
			}
		}

		private IDocModel BuildModel(LoadSession session, IDbObjectModel model, IDocModel owner)
		{
			IModelBuilder builder = session.GetBuilder(model.Type, textCache);
			// A kind without a registered builder gives null, and the caller skips the object.
			if (builder == null)
				return null;
			IDocModel doc = builder.Build(model, owner, session.Context);
			if (doc == null)
				return null;
			var docModel = doc as DocModel;
			// An owner set by the builder is kept; only a missing one is filled with the owner
			// passed in.
			if (docModel != null && docModel.Owner == null)
				docModel.Owner = owner;
			session.Add(model.Type, doc, builder);
			// This entry is what makes the model expandable later by LoadChildren.
			loaded[doc] = new LoadedObject(model, session);
			return doc;
		}

		private void BuildDependencies(LoadSession session)
		{
			// Every builder sees all models of the session grouped by kind; a kind that produced
			// nothing reads as an empty sequence rather than a missing key.
			IDictionary<DbObjectType, IEnumerable<IDocModel>> byType = session.GetModelsByType();
			foreach (KeyValuePair<IDocModel, IModelBuilder> item in session.Builders)
			{
				item.Value.BuildDependencies(item.Key, byType);
			}
		}

		/// <summary>
		/// Includes or leaves out the models the project checked or unchecked.
		/// </summary>
		private static void ApplyCheckedNodes(DocModel model, UidStateCollection checkedNodes)
		{
			bool? state = checkedNodes.GetState(UidHelper.CreateUid(model));
			// A null state means the project recorded nothing for this model, so its current
			// Included value stays.
			if (state.HasValue)
				model.Included = state.Value;
			var collection = model as DocModelCollection;
			if (collection != null)
			{
				foreach (DocModel item in collection.OfType<DocModel>())
					ApplyCheckedNodes(item, checkedNodes);
			}
			// The Owner check keeps the walk inside this model's own collections; with no visited
			// set, the walk depends on the models forming a tree.
			foreach (IProperty member in model.Members)
			{
				var child = member.Value as DocModelCollection;
				if (child != null && child.Owner == model)
					ApplyCheckedNodes(child, checkedNodes);
			}
		}

		private static string GetCollectionName(DbObjectType type)
		{
			// Examples: "Assembly" gives "Assemblies", "Alias" gives "Aliases" and "View" gives
			// "Views".
			string name = type.ToString();
			if (name.EndsWith("y"))
				return name.Substring(0, name.Length - 1) + "ies";
			if (name.EndsWith("s"))
				return name + "es";
			return name + "s";
		}

		private void RaiseException(Exception ex)
		{
			// The handler is copied first, so an unsubscribe between the null check and the call
			// cannot leave a null delegate.
			EventHandler<EventArgs<Exception>> handler = OnException;
			if (handler != null)
				handler(this, new EventArgs<Exception>(ex));
		}

		/// <summary>
		/// Remembers a built model's repository object and the session whose repository, mapper and
		/// context can read its members later.
		/// </summary>
		private class LoadedObject
		{
			public LoadedObject(IDbObjectModel model, LoadSession session)
			{
				Model = model;
				Session = session;
			}

			public IDbObjectModel Model { get; private set; }

			public LoadSession Session { get; private set; }
		}

		/// <summary>
		/// The reading of one connection: its repository, the builders found and the models built.
		/// </summary>
		private class LoadSession
		{
			/// <summary>
			/// Null builders are cached too, so a kind without a builder is resolved only once per
			/// session.
			/// </summary>
			private readonly Dictionary<DbObjectType, IModelBuilder> builders = new Dictionary<DbObjectType, IModelBuilder>();
			private readonly Dictionary<DbObjectType, List<IDocModel>> models = new Dictionary<DbObjectType, List<IDocModel>>();

			public LoadSession(IIocContainer container, ObjectRepository repository, ServerObjectMapper mapper, BuilderContext context)
			{
				Container = container;
				Repository = repository;
				Mapper = mapper;
				Context = context;
				Built = new List<IDocModel>();
				Builders = new List<KeyValuePair<IDocModel, IModelBuilder>>();
			}

			public IIocContainer Container { get; private set; }

			public ObjectRepository Repository { get; private set; }

			public ServerObjectMapper Mapper { get; private set; }

			public BuilderContext Context { get; private set; }

			/// <summary>
			/// Every model of the session in build order; LoadServer searches it for databases.
			/// </summary>
			public List<IDocModel> Built { get; private set; }

			/// <summary>
			/// Pairs each model with the builder that made it, in build order; BuildDependencies
			/// walks this list.
			/// </summary>
			public List<KeyValuePair<IDocModel, IModelBuilder>> Builders { get; private set; }

			/// <summary>
			/// The builder registered for the kind; null when the kind is not documented.
			/// </summary>
			public IModelBuilder GetBuilder(DbObjectType type, ITextCache textCache)
			{
				IModelBuilder builder;
				if (builders.TryGetValue(type, out builder))
					return builder;
				try
				{
					// The builder is resolved by the kind's name, with the text cache passed as an
					// extra argument; an InvalidOperationException from the container is taken to
					// mean that no builder is registered.
					builder = Container.Resolve<IModelBuilder>(type.ToString(), textCache);
				}
				catch (InvalidOperationException)
				{
					builder = null;
				}
				builders[type] = builder;
				return builder;
			}

			public void Add(DbObjectType type, IDocModel model, IModelBuilder builder)
			{
				List<IDocModel> list;
				if (!models.TryGetValue(type, out list))
					models[type] = list = new List<IDocModel>();
				list.Add(model);
				// Each model is recorded three ways: by kind, in build order, and with its
				// builder.
				Built.Add(model);
				Builders.Add(new KeyValuePair<IDocModel, IModelBuilder>(model, builder));
			}

			/// <summary>
			/// The built models by kind; a kind that was not read gives an empty list.
			/// </summary>
			public IDictionary<DbObjectType, IEnumerable<IDocModel>> GetModelsByType()
			{
				var result = new ModelsByType();
				foreach (KeyValuePair<DbObjectType, List<IDocModel>> item in models)
					result.Add(item.Key, item.Value);
				return result;
			}
		}

		/// <summary>
		/// Models by kind; the indexer gives an empty list for a kind not present.
		/// </summary>
		private class ModelsByType : IDictionary<DbObjectType, IEnumerable<IDocModel>>
		{
			private readonly Dictionary<DbObjectType, IEnumerable<IDocModel>> items = new Dictionary<DbObjectType, IEnumerable<IDocModel>>();

			public IEnumerable<IDocModel> this[DbObjectType key]
			{
				get
				{
					IEnumerable<IDocModel> value;
					// A missing kind gives an empty sequence instead of a KeyNotFoundException.
					return items.TryGetValue(key, out value) ? value : Enumerable.Empty<IDocModel>();
				}
				set { items[key] = value; }
			}

			public ICollection<DbObjectType> Keys
			{
				get { return items.Keys; }
			}

			public ICollection<IEnumerable<IDocModel>> Values
			{
				get { return items.Values; }
			}

			public int Count
			{
				get { return items.Count; }
			}

			public bool IsReadOnly
			{
				get { return false; }
			}

			public void Add(DbObjectType key, IEnumerable<IDocModel> value)
			{
				items.Add(key, value);
			}

			public void Add(KeyValuePair<DbObjectType, IEnumerable<IDocModel>> item)
			{
				items.Add(item.Key, item.Value);
			}

			public void Clear()
			{
				items.Clear();
			}

			public bool Contains(KeyValuePair<DbObjectType, IEnumerable<IDocModel>> item)
			{
				return ((ICollection<KeyValuePair<DbObjectType, IEnumerable<IDocModel>>>)items).Contains(item);
			}

			public bool ContainsKey(DbObjectType key)
			{
				return items.ContainsKey(key);
			}

			public void CopyTo(KeyValuePair<DbObjectType, IEnumerable<IDocModel>>[] array, int arrayIndex)
			{
				((ICollection<KeyValuePair<DbObjectType, IEnumerable<IDocModel>>>)items).CopyTo(array, arrayIndex);
			}

			public IEnumerator<KeyValuePair<DbObjectType, IEnumerable<IDocModel>>> GetEnumerator()
			{
				return items.GetEnumerator();
			}

			public bool Remove(DbObjectType key)
			{
				return items.Remove(key);
			}

			public bool Remove(KeyValuePair<DbObjectType, IEnumerable<IDocModel>> item)
			{
				return ((ICollection<KeyValuePair<DbObjectType, IEnumerable<IDocModel>>>)items).Remove(item);
			}

			public bool TryGetValue(DbObjectType key, out IEnumerable<IDocModel> value)
			{
				// The out value is never null: an absent kind gives an empty sequence, while the
				// method still returns false.
				value = this[key];
				return items.ContainsKey(key);
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}
}
