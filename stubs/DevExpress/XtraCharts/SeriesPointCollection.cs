// Replaces DevExpress.XtraCharts.SeriesPointCollection (DevExpress, which cannot be had here): the points of a series.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
	public class SeriesPointCollection : Collection<SeriesPoint>
	{
	}
}
