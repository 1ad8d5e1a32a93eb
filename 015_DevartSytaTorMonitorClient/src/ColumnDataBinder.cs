using System.Data;

namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// ColumnDataBinder class
	/// </summary>
	public class ColumnDataBinder : MetricDataBinder
	{
		/// <summary>
		/// Gets or sets the column.
		/// </summary>
		/// <value>The column.</value>
		public int Column { get; set; }

		/// <summary>
		/// Updates the data by the specified data record.
		/// </summary>
		/// <param name="record">The data record.</param>
		public override bool Update(IDataRecord record)
		{
			// Always reports completion after one record, so a single row satisfies this binder.
			Data = record.GetValue(Column);
			return true;
		}
	}
}
