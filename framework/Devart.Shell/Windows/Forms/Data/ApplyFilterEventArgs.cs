using System;

namespace Devart.Windows.Forms.Data
{
	/// <summary>
	/// The text a <see cref="FilterEdit"/> applies; the handler reports back how many rows there are
	/// and how many pass the filter.
	/// </summary>
	public class ApplyFilterEventArgs : EventArgs
	{
		public ApplyFilterEventArgs(string filterValue)
		{
			FilterValue = filterValue;
		}

		public string FilterValue { get; private set; }

		public int TotalCount { get; set; }

		public int FilteredCount { get; set; }
	}
}
