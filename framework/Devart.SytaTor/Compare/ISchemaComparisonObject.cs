using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A pair of objects of a schema comparison: the source's and the target's object of one
	/// kind and name (either may be missing), their scripts and whether a synchronization takes
	/// the pair.
	/// </summary>
	public interface ISchemaComparisonObject : IComparisonObject
	{
		string ObjectType { get; }

		string SchemaName { get; }

		string Name { get; }

		ComparisonState State { get; }

		IDbObject SourceObject { get; }

		IDbObject TargetObject { get; }

		string SourceScript { get; }

		string TargetScript { get; }

		/// <summary>
		/// Whether a synchronization takes the pair.
		/// </summary>
		bool Include { get; set; }

		/// <summary>
		/// True for a pair the synchronization takes because a taken pair needs it.
		/// </summary>
		bool IncludedAsDependency { get; set; }
	}
}
