namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// The kind of a SQL Server function.
	/// </summary>
	public enum FunctionCategory
	{
		Scalar,
		Inline,
		Multiline,
		Aggregate
	}
}
