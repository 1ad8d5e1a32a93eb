namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// sys.columns.generated_always_type: what a system-versioned table generates in the column.
	/// </summary>
	public enum TemporalColumnType
	{
		None = 0,
		AsRowStart = 1,
		AsRowEnd = 2
	}
}
