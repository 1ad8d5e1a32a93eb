/*
 * Builds a text value by passing each child binder's Data, in item order, to string.Format with
 * the Format pattern.
 */
using System.Data;

namespace Devart.SytaTor.Monitor.Client
{
	public class FormattableDataBinder : MetricDataBinderGroup
	{
		private string _format;

		public string Format
		{
			get { return _format; }
			set { _format = value; }
		}

		public override bool Update(IDataRecord record)
		{
			bool res = base.Update(record);
			if (res)
			{
				object[] data = new object[Items.Count];
				for (int i = 0; i < Items.Count; i++)
					data[i] = Items[i].Data;
				// The placeholder {0} takes Items[0].Data, {1} takes Items[1].Data, and so on.
				Data = string.Format(Format, data);
			}
			return res;
		}
	}
}
