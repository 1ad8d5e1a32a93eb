using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Devart.Shell;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// Holds the object models its mappers read (Fill) from the source its options name.
	/// </summary>
	public interface IObjectRepository : IDisposable
	{
		RepositoryOptions Options { get; }

		void AddMapper(IObjectMapper mapper);

		/// <summary>
		/// Runs every mapper; the progress (may be null) can cancel.
		/// </summary>
		void Fill(IProgress progress);

		/// <summary>
		/// Adds a model (a mapper calls this); a root model is one GetRootObjects lists.
		/// </summary>
		void AddObject(IDbObjectModel model, bool isRoot);

		/// <summary>
		/// The root models of the kind, in the order they were added.
		/// </summary>
		IList<IDbObjectModel> GetRootObjects(DbObjectType type);

		/// <summary>
		/// The model with the id, or null.
		/// </summary>
		IDbObjectModel GetObject(string uid);

		/// <summary>
		/// The model a reference names (by kind and names of it and its owners), or null.
		/// </summary>
		IDbObjectModel Resolve(IDbObjectReference reference);

		/// <summary>
		/// Fill on a worker thread.
		/// </summary>
		Task FillAsync(IProgress progress);

		/// <summary>
		/// Takes a model and its members out of the repository.
		/// </summary>
		void RemoveObject(IDbObjectModel model);

		/// <summary>
		/// The members of the kind of the model the reference names, read first when the model
		/// marks them as not read yet; empty when no such model is known.
		/// </summary>
		IList<IDbObjectModel> GetMembers(IDbObjectReference reference, DbObjectType type);

		Task<IList<IDbObjectModel>> GetMembersAsync(IDbObjectReference reference, DbObjectType type);

		/// <summary>
		/// Reads the model's members again.
		/// </summary>
		IUpdateResult Update(IDbObjectModel model);

		Task<IUpdateResult> UpdateAsync(IDbObjectModel model);

		/// <summary>
		/// Reads the content each info names into its model.
		/// </summary>
		void LoadUp(IList<Describe.ModelLoadUpInfo> infos);

		Task LoadUpAsync(IList<Describe.ModelLoadUpInfo> infos, IProgress progress);
	}
}
