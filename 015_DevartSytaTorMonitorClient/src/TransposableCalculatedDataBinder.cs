/*
 * Computes a value from two records: the first record's Column value is kept, then on the next
 * record Calculate combines it with the current value and reports completion.
 */
using System;

namespace Devart.SytaTor.Monitor.Client
{
	public class TransposableCalculatedDataBinder : BaseCalculatedDataBinder
	{
		private IConvertible _prev;
		private int _column;

		public int Column
		{
			get { return _column; }
			set { _column = value; }
		}

		public override void BeginUpdate(Monitor.IMetricData data)
		{
			_prev = null;
		}

		public override bool Update(System.Data.IDataRecord record)
		{
			var cur = (IConvertible)record.GetValue(Column);
			if (_prev != null)
			{
				Data = Calculate(_prev, cur);
				return true;
			}
			_prev = cur;
			return false;
		}
	}
}
