// Replaces DevExpress.XtraBars.Bars (DevExpress, which cannot be had here): the bars of a bar manager.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
	public class Bars : Collection<Bar>
	{
		private readonly BarManager manager;

		internal Bars(BarManager manager)
		{
			this.manager = manager;
		}

		public void AddRange(Bar[] newBars)
		{
			foreach (Bar bar in newBars)
				Add(bar);
		}

		protected override void InsertItem(int index, Bar item)
		{
			base.InsertItem(index, item);
			item.Manager = manager;
			item.OnManagerChanged();
			manager.PlaceBar(item);
		}
	}
}
