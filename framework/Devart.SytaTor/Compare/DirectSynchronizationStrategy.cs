/*
 * Runs the script of the selected pairs directly against the target database and returns the
 * batches that ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Synchronizes a database: the script of the pairs (DROP, CREATE, ALTER in dependency order)
	/// runs batch by batch on the database's connection.
	/// </summary>
	public class DirectSynchronizationStrategy : ISchemaSynchronizationStrategy
	{
		public IList<string> Synchronize(IList<ISchemaComparisonObject> objects, IMetadataProvider targetProvider, IOptionGroup options, CancellationToken cancellationToken)
		{
			DatabaseMetadataProvider database = targetProvider as DatabaseMetadataProvider;
			if (database == null)
			{
				throw new InvalidOperationException("Only a database can be synchronized directly.");
			}
			// Only ObjectsSchemaComparisonObject items contribute, through their Pair; when there
			// are none, an empty list is returned and nothing runs.
			List<SchemaComparisonObject> pairs = objects.OfType<ObjectsSchemaComparisonObject>().Select(o => o.Pair).ToList();
			if (pairs.Count == 0)
			{
				return new List<string>();
			}
			// Cancellation is checked only here, before the script is built, and not between the
			// batches being executed.
			cancellationToken.ThrowIfCancellationRequested();
			SchemaSynchronization synchronization = new SchemaSynchronization
			{
				Objects = pairs,
				TargetProvider = database,
				SourceToTargetDirection = true,
				Options = options
			};
			// The whole script is built first and split into batches; those same batches are both
			// executed and returned.
			IList<string> batches = SchemaSynchronization.GetBatches(synchronization.GetScript());
			synchronization.Execute(batches);
			return batches;
		}
	}
}
