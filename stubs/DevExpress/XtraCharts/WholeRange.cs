// Replaces DevExpress.XtraCharts.WholeRange (DevExpress, which cannot be had here): the range of values an axis spans: taken from the data while Auto, else the set minimum and maximum.
using System;
using System.Globalization;

namespace DevExpress.XtraCharts
{
	public class WholeRange
	{
		public WholeRange()
		{
			Auto = true;
			AutoSideMargins = true;
		}

		public bool Auto { get; set; }

		public bool AutoSideMargins { get; set; }

		public double SideMarginsValue { get; set; }

		public object MinValue { get; private set; }

		public object MaxValue { get; private set; }

		/// <summary>
		/// Fixes the range; Auto is turned off.
		/// </summary>
		public void SetMinMaxValues(object minValue, object maxValue)
		{
			MinValue = minValue;
			MaxValue = maxValue;
			Auto = false;
		}

		internal bool TryGetFixed(out double min, out double max)
		{
			min = 0;
			max = 0;
			if (Auto || MinValue == null || MaxValue == null)
			{
				return false;
			}
			try
			{
				min = Convert.ToDouble(MinValue, CultureInfo.InvariantCulture);
				max = Convert.ToDouble(MaxValue, CultureInfo.InvariantCulture);
				return max > min;
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
			{
				return false;
			}
		}
	}
}
