using System.Collections.Generic;
using System.Threading;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A synchronization of schema objects through its strategy.
	/// </summary>
	public interface ISchemaSynchronization : IStorageSynchronization
	{
		ISchemaSynchronizationStrategy SynchronizationStrategy { get; set; }

		/// <summary>
		/// Takes, besides the chosen pairs, the differing pairs they need (by the objects they
		/// name), marked IncludedAsDependency.
		/// </summary>
		void UpdateAdditionalDependencies();

		/// <summary>
		/// The pairs UpdateAdditionalDependencies took.
		/// </summary>
		IList<ISchemaComparisonObject> GetAdditionalDependencies();

		/// <summary>
		/// Synchronizes the taken pairs; returns what the strategy did.
		/// </summary>
		IList<string> Synchronize(CancellationToken cancellationToken);
	}
}
