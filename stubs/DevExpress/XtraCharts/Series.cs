// Replaces DevExpress.XtraCharts.Series (DevExpress, which cannot be had here): a named list of points drawn by its view (bars or an area).
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public class Series
	{
		private readonly SeriesPointCollection points = new SeriesPointCollection();
		private readonly SeriesViewBase view;

		public Series(string name, ViewType viewType)
		{
			Name = name;
			view = viewType == ViewType.Bar ? (SeriesViewBase)new BarSeriesView() : new AreaSeriesView();
			view.Series = this;
			CrosshairEnabled = DefaultBoolean.Default;
		}

		public string Name { get; set; }

		public DefaultBoolean CrosshairEnabled { get; set; }

		public SeriesPointCollection Points
		{
			get { return points; }
		}

		public SeriesViewBase View
		{
			get { return view; }
		}

		internal ChartControl Owner { get; set; }
	}
}
