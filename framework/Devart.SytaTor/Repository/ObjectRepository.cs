/*
 * Holds object models in memory, filled by mappers. Fill runs each added mapper in order, and
 * mappers add models through AddObject, which records every model, marks roots and indexes models
 * that have a UID. Lookups go by UID, or by type, name and owner chain. Member lists marked for
 * later loading are loaded by the member mappers on first request. The Async methods run the same
 * work through Task.Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Devart.Shell;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// A repository in memory.
	/// </summary>
	public class ObjectRepository : IObjectRepository
	{
		private readonly List<IObjectMapper> mappers = new List<IObjectMapper>();
		private readonly List<IDbObjectModel> objects = new List<IDbObjectModel>();
		private readonly List<IDbObjectModel> roots = new List<IDbObjectModel>();
		private readonly Dictionary<string, IDbObjectModel> objectsByUid = new Dictionary<string, IDbObjectModel>(StringComparer.Ordinal);

		public ObjectRepository(RepositoryOptions options)
		{
			Options = options;
		}

		public RepositoryOptions Options { get; private set; }

		public void AddMapper(IObjectMapper mapper)
		{
			mappers.Add(mapper);
		}

		public void Fill(IProgress progress)
		{
			foreach (IObjectMapper mapper in mappers)
			{
				// Cancellation is checked only between mappers, so a mapper that is running
				// finishes first.
				progress?.CancellationToken.ThrowIfCancellationRequested();
				mapper.Fill(this, Options);
			}
		}

		public void AddObject(IDbObjectModel model, bool isRoot)
		{
			objects.Add(model);
			if (isRoot)
			{
				roots.Add(model);
			}
			if (model.UID != null)
			{
				// A later model with the same UID replaces the earlier one in the index, though
				// both stay in the object list.
				objectsByUid[model.UID] = model;
			}
		}

		public IList<IDbObjectModel> GetRootObjects(DbObjectType type)
		{
			return roots.Where(m => m.ObjectType == type).ToList();
		}

		public IDbObjectModel GetObject(string uid)
		{
			IDbObjectModel model;
			return uid != null && objectsByUid.TryGetValue(uid, out model) ? model : null;
		}

		public IDbObjectModel Resolve(IDbObjectReference reference)
		{
			if (reference == null)
			{
				return null;
			}
			// A linear search where the first match wins. Names compare without regard to case,
			// and a reference with no parent matches any owner.
			return objects.FirstOrDefault(m => m.ObjectType == reference.ObjectType && string.Equals(m.Name, reference.Name, StringComparison.OrdinalIgnoreCase) && SameOwner(m.Parent, reference.Parent));
		}

		public Task FillAsync(IProgress progress)
		{
			return Task.Run(() => Fill(progress));
		}

		public void RemoveObject(IDbObjectModel model)
		{
			// Members are removed first, depth-first, so a removed model leaves none of its
			// members behind.
			foreach (IDbObjectModel member in model.Members.GetMembers())
			{
				RemoveObject(member);
			}
			objects.Remove(model);
			roots.Remove(model);
			// The UID entry is removed only if it still points at this model, so removing a
			// replaced duplicate keeps its successor indexed.
			if (model.UID != null && objectsByUid.ContainsKey(model.UID) && objectsByUid[model.UID] == model)
			{
				objectsByUid.Remove(model.UID);
			}
		}

		public IList<IDbObjectModel> GetMembers(IDbObjectReference reference, DbObjectType type)
		{
			IDbObjectModel model = Resolve(reference);
			if (model == null)
			{
				return new List<IDbObjectModel>();
			}
			if (model.Members.IsLoadUpType(type))
			{
				// The mapper list is copied, so a mapper that adds another mapper while loading
				// doesn't break the loop.
				foreach (IObjectMemberMapper mapper in mappers.OfType<IObjectMemberMapper>().ToList())
				{
					mapper.LoadMembers(this, model, type);
				}
				// The mark is cleared after loading, so later calls for the same type don't load
				// again.
				model.Members.RemoveLoadUpType(type);
			}
			IList<IDbObjectModel> members;
			// A copy of the member list is returned; an unknown reference or a type without
			// members gives an empty list.
			return model.Members.TryGetValue(type, out members) ? members.ToList() : new List<IDbObjectModel>();
		}

		public Task<IList<IDbObjectModel>> GetMembersAsync(IDbObjectReference reference, DbObjectType type)
		{
			return Task.Run(() => GetMembers(reference, type));
		}

		public IUpdateResult Update(IDbObjectModel model)
		{
			foreach (IObjectMemberMapper mapper in mappers.OfType<IObjectMemberMapper>().ToList())
			{
				mapper.Update(this, model);
			}
			return new UpdateResult(model);
		}

		public Task<IUpdateResult> UpdateAsync(IDbObjectModel model)
		{
			return Task.Run(() => Update(model));
		}

		public void LoadUp(IList<Describe.ModelLoadUpInfo> infos)
		{
			foreach (Describe.ModelLoadUpInfo info in infos)
			{
				foreach (IObjectMemberMapper mapper in mappers.OfType<IObjectMemberMapper>().ToList())
				{
					mapper.LoadUp(this, info);
				}
			}
		}

		public Task LoadUpAsync(IList<Describe.ModelLoadUpInfo> infos, IProgress progress)
		{
			return Task.Run(() =>
			{
				progress?.CancellationToken.ThrowIfCancellationRequested();
				LoadUp(infos);
			});
		}

		public void Dispose()
		{
			mappers.Clear();
			objects.Clear();
			roots.Clear();
			objectsByUid.Clear();
		}

		private static bool SameOwner(IDbObjectReference modelOwner, IDbObjectReference referenceOwner)
		{
			// Owners are compared name by name up the chain until the reference runs out, so a
			// reference owned by dbo matches any model whose parent is dbo, whatever lies above
			// it.
			if (referenceOwner == null)
			{
				return true;
			}
			if (modelOwner == null)
			{
				return false;
			}
			return string.Equals(modelOwner.Name, referenceOwner.Name, StringComparison.OrdinalIgnoreCase) && SameOwner(modelOwner.Parent, referenceOwner.Parent);
		}
	}
}
