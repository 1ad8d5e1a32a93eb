namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The synchronization of a SQL Server schema comparison: it makes one side like the other.
	/// </summary>
	public class SqlSchemaSynchronization : SchemaSynchronization
	{
	}
}
