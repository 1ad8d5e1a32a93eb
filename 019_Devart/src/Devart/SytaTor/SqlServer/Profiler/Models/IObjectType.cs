namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// A plan element that names an object by database, schema and table (an operator's object,
	/// a column reference).
	/// </summary>
	public interface IObjectType
	{
		string Database { get; }

		string Schema { get; }

		string Table { get; }
	}
}
