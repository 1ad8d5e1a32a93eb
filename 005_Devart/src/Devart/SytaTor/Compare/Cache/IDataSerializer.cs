using System.Collections.Generic;

namespace Devart.SytaTor.Compare.Cache
{
	/// <summary>
	/// Reads the compared rows of a table pair from where the comparison keeps them.
	/// </summary>
	public interface IDataSerializer
	{
		IEnumerable<DataComparisonRow> ReadRows(DataComparisonObject pair);
	}
}
