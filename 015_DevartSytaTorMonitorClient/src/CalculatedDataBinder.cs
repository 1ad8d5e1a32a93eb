using System.Data;
using Devart.SytaTor.Monitor;

namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// CalculatedDataBinder class
	/// </summary>
	public class CalculatedDataBinder : BaseCalculatedDataBinder
	{
		/// <summary>
		/// Gets or sets the left hand operand.
		/// </summary>
		/// <value>The left hand operand.</value>
		public IMetricDataBinder LeftHandOperand { get; set; }

		/// <summary>
		/// Gets or sets the right hand operand.
		/// </summary>
		/// <value>The right hand operand.</value>
		public IMetricDataBinder RightHandOperand { get; set; }

		private MetricDataBinderChain transformer;

		/// <summary>
		/// Begins the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public override void BeginUpdate(IMetricData data)
		{
			// Both operands are fed from the same records through one transformer. Neither may be
			// null.
			transformer = new MetricDataBinderChain(new IMetricDataBinder[] { LeftHandOperand, RightHandOperand });
			transformer.BeginUpdate(data);
			base.BeginUpdate(data);
		}

		/// <summary>
		/// Ends the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public override void EndUpdate(IMetricData data)
		{
			base.EndUpdate(data);
			transformer = null;
		}

		/// <summary>
		/// Updates the data by the specified data record.
		/// </summary>
		/// <param name="record">The data record.</param>
		public override bool Update(IDataRecord record)
		{
			var result = transformer.Update(record);

			// The result is computed only once both operands have their data. Before that, Data
			// keeps its previous value.
			if (result)
				Data = Calculate(LeftHandOperand.Data, RightHandOperand.Data);

			return result;
		}
	}
}
