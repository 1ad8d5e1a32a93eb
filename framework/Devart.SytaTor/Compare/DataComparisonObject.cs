namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A pair of tables (or views) of a data comparison.
	/// </summary>
	public class DataComparisonObject : IComparisonObject
	{
	}
}
