namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// Makes the name of a new object from the objects it belongs to (an index from its table
	/// and key columns); a service of the SQL Server provider's container.
	/// </summary>
	internal interface IDbObjectNameGenerator
	{
		/// <summary>
		/// siblings: the objects the name must differ from (null: none).
		/// </summary>
		string GenerateName(IDbObject dbObject, IDbObjectCollection siblings, AppendIndexerOptions options);
	}
}
