using System;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// Lets another control scroll along with a grid view: the view reports its rows
	/// (OnVScroll) and the attached control follows the Scroll event.
	/// </summary>
	public class GridViewScroller
	{
		/// <summary>
		/// The number of rows the view reported last.
		/// </summary>
		public int RowCount { get; private set; }

		public event EventHandler Scroll;

		public void OnVScroll(int rowCount)
		{
			RowCount = rowCount;
			EventHandler handler = Scroll;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
