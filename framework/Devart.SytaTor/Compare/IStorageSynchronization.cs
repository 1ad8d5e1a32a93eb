using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A synchronization of the target of a comparison with its source.
	/// </summary>
	public interface IStorageSynchronization : IStorageRoutine
	{
		bool UpdateStatusBar { get; set; }

		/// <summary>
		/// Takes the comparison's result and the sides: the source's objects are brought to the
		/// target.
		/// </summary>
		void Initialize(IComparisonResult result, IOptionGroup options, IMetadataProvider sourceProvider, IMetadataProvider targetProvider);

		/// <summary>
		/// The objects the source's objects may need (null: none are looked for).
		/// </summary>
		IList<IDbObject> SourceDependencies { get; set; }

		/// <summary>
		/// The objects of the target that may need the synchronized ones (null: none).
		/// </summary>
		IList<IDbObject> TargetDependencies { get; set; }
	}
}
