using System.Collections.Generic;
using System.Threading;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison of the schema objects of two sides given as objects by kind.
	/// </summary>
	public interface ISchemaComparison : IStorageComparison
	{
		/// <summary>
		/// The kinds (IDbObject.ObjectType) the comparison compares.
		/// </summary>
		IList<string> SupportedObjectTypes { get; }

		/// <summary>
		/// Pairs the objects of the two sides by kind, schema and name and compares their
		/// scripts.
		/// </summary>
		IComparisonResult Compare(IDictionary<string, IList<IDbObject>> sourceObjects, IDictionary<string, IList<IDbObject>> targetObjects, CancellationToken cancellationToken);
	}
}
