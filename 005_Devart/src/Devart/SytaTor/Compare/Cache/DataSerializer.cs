using System.Collections.Generic;

namespace Devart.SytaTor.Compare.Cache
{
	/// <summary>
	/// The rows as the comparison holds them, in memory.
	/// </summary>
	public class DataSerializer : IDataSerializer
	{
		public IEnumerable<DataComparisonRow> ReadRows(DataComparisonObject pair)
		{
			return pair.Rows;
		}
	}
}
