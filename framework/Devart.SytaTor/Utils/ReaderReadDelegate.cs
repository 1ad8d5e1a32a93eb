using System.Data;

namespace Devart.SytaTor.Utils
{
	/// <summary>
	/// Reads the rows of a query that QueryHelper runs.
	/// </summary>
	public delegate void ReaderReadDelegate(IDataReader reader);
}
