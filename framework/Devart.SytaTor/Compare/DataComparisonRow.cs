namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A row of a data comparison: the source's and the target's values (null for the side that
	/// lacks the row), in the order of the pair's Columns.
	/// </summary>
	public class DataComparisonRow
	{
		public DataComparisonRow(object[] sourceValues, object[] targetValues, ComparisonState state)
		{
			SourceValues = sourceValues;
			TargetValues = targetValues;
			State = state;
		}

		public object[] SourceValues { get; private set; }

		public object[] TargetValues { get; private set; }

		public ComparisonState State { get; private set; }
	}
}
