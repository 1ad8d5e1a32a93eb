// Replaces DevExpress.XtraCharts.SeriesPoint (DevExpress, which cannot be had here): an argument and its values (the first is drawn).
using System;
using System.Globalization;

namespace DevExpress.XtraCharts
{
	public class SeriesPoint
	{
		private readonly double[] values;

		public SeriesPoint(object argument, params double[] values)
		{
			Argument = argument;
			this.values = values ?? new double[0];
		}

		/// <summary>
		/// Values that are no numbers (null, DBNull) count as 0.
		/// </summary>
		public SeriesPoint(object argument, params object[] values)
		{
			Argument = argument;
			this.values = new double[values != null ? values.Length : 0];
			for (int i = 0; i < this.values.Length; i++)
			{
				this.values[i] = values[i] == null || values[i] is DBNull ? 0d : Convert.ToDouble(values[i], CultureInfo.CurrentCulture);
			}
		}

		public object Argument { get; }

		public double[] Values
		{
			get { return values; }
		}

		internal double NumericalArgument
		{
			get
			{
				try
				{
					return Convert.ToDouble(Argument, CultureInfo.InvariantCulture);
				}
				catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
				{
					return 0d;
				}
			}
		}
	}
}
