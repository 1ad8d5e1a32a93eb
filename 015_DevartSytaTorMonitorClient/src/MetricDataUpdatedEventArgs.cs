using System;

namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// MetricDataUpdatedEventArgs class
	/// </summary>
	public class MetricDataUpdatedEventArgs : EventArgs, IMetricDataUpdatedEventArgs
	{
		/// <summary>
		/// Gets or sets a value indicating whether to overwrite.
		/// </summary>
		/// <value><c>true</c> if overwrite; otherwise, <c>false</c>.</value>
		public bool Overwrite { get; set; }
	}
}
