// Replaces DevExpress.XtraCharts.SeriesCollection (DevExpress, which cannot be had here): the series of a chart; adding one links it to the chart.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
	public class SeriesCollection : Collection<Series>
	{
		private readonly ChartControl owner;

		internal SeriesCollection(ChartControl owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, Series item)
		{
			item.Owner = owner;
			base.InsertItem(index, item);
			owner.Invalidate();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Owner = null;
			base.RemoveItem(index);
			owner.Invalidate();
		}

		protected override void ClearItems()
		{
			foreach (Series series in this)
			{
				series.Owner = null;
			}
			base.ClearItems();
			owner.Invalidate();
		}
	}
}
