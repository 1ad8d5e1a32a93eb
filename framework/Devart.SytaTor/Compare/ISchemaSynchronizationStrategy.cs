using System.Collections.Generic;
using System.Threading;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// How a schema synchronization changes its target (runs a script on a database, writes the
	/// scripts of a folder).
	/// </summary>
	public interface ISchemaSynchronizationStrategy
	{
		/// <summary>
		/// Brings the source's object of every pair to the target; returns what was done, one
		/// entry per pair (the script run, the file written).
		/// </summary>
		IList<string> Synchronize(IList<ISchemaComparisonObject> objects, IMetadataProvider targetProvider, IOptionGroup options, CancellationToken cancellationToken);
	}
}
