namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// An index: the table it belongs to is its Owner; its key columns are Columns.
	/// </summary>
	internal interface IDbIndex : IDbObject
	{
		IDbObjectCollection Columns { get; }

		bool Unique { get; }
	}
}
