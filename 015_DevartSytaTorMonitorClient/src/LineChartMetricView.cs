/*
 * A line-chart view that holds a chart type, a MaxY value that may be a data binder link, and an
 * error message taken from the bound data. MaxY's raw field is resolved through GetValue when
 * read. When that field is a link, it is returned along with the base property links.
 */
using System.Collections.Generic;

namespace Devart.SytaTor.Monitor.Client
{
	public class LineChartMetricView : MetricView, ILineChartMetricView
	{
		private object _maxY;
		private ChartType _chartType;

		public LineChartMetricView(Shell.IEventAggregator events)
			: base(events)
		{ }

		public LineChartMetricView(LineChartMetricView view)
			: base(view)
		{
			ChartType = view.ChartType;
			// Copies the raw field rather than the value that the MaxY getter resolves.
			_maxY = CopyProperty(view._maxY);
		}

		public ChartType ChartType
		{
			get { return _chartType; }
			set { _chartType = value; }
		}

		private string _error;
		public string ErrorMessage
		{
			get { return _error; }
			private set { _error = value; }
		}

		public object MaxY
		{
			get { return GetValue(_maxY); }
			set { _maxY = value; }
		}

		protected override IEnumerable<IDataBinderGroupItemLink> GetSpecificPropertyLinks()
		{
			IEnumerable<IDataBinderGroupItemLink> baseLinks = base.GetSpecificPropertyLinks();
			if (baseLinks != null)
			{
				foreach (IDataBinderGroupItemLink propLink in baseLinks)
					yield return propLink;
			}

			// A plain MaxY value is not a link, so nothing extra is yielded.
			IDataBinderGroupItemLink link = _maxY as IDataBinderGroupItemLink;
			if (link != null)
				yield return link;
		}

		protected override bool UpdateData(IMetricData metricData)
		{
			bool res = base.UpdateData(metricData);
			if (res)
			{
				var errBinder = InternalData as IErrorDataBinder;
				if (errBinder != null)
				{
					var dataBinder = InternalData as IMetricDataBinder;
					// ErrorMessage is set only when the bound data equals the binder's ErrorValue
					// and the message is non-empty. Otherwise the previous message is kept.
					if (dataBinder != null && Equals(dataBinder.Data, errBinder.ErrorValue) && !string.IsNullOrEmpty(errBinder.ErrorMessage))
					{
						ErrorMessage = errBinder.ErrorMessage;
					}
				}
			}
			return res;
		}
	}
}
