/*
 * Describes a grid of metric views in which each added view covers a range of cells, and the
 * column and row counts grow to cover every placement. Column and row size constraints are kept in
 * separate lists. Each list is padded with default entries so that any index can be set, and every
 * collection is exposed as a lazy enumeration over the private list.
 */
using System.Collections.Generic;
using System.Drawing;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Monitor.Client
{
	public class LayoutMetricView : MetricView
	{
		private int _columnCount;
		private int _rowCount;
		private readonly List<LayoutItem> _layoutItems = new List<LayoutItem>();
		private readonly List<LayoutConstraint> _columnConstraints = new List<LayoutConstraint>();
		private readonly List<LayoutConstraint> _rowConstraints = new List<LayoutConstraint>();

		public LayoutMetricView(Shell.IEventAggregator events)
			: base(events)
		{
		}

		public LayoutMetricView(LayoutMetricView view)
			: base(view)
		{}

		public IEnumerable<LayoutConstraint> ColumnConstraints
		{
			get
			{
				foreach (LayoutConstraint constraint in _columnConstraints)
					yield return constraint;
			}
		}

		public int ColumnCount
		{
			get { return _columnCount; }
			private set { _columnCount = value; }
		}

		public IEnumerable<LayoutConstraint> RowConstraints
		{
			get
			{
				foreach (LayoutConstraint constraint in _rowConstraints)
					yield return constraint;
			}
		}
		public int RowCount
		{
			get { return _rowCount; }
			private set { _rowCount = value; }
		}

		public IEnumerable<LayoutItem> LayoutViews
		{
			get
			{
				foreach (LayoutItem item in _layoutItems)
					yield return item;
			}
		}

		public void SetColumnConstraint(int col, LayoutConstraintType type, int size = 0)
		{
			// Pads the list so that index col exists. For example, setting col 3 on an empty list
			// adds four default entries, then overwrites the last one.
			while (_columnConstraints.Count <= col)
				_columnConstraints.Add(default(LayoutConstraint));
			// A non-Fixed constraint with size 0 is stored as None, whatever type was requested.
			if (type != LayoutConstraintType.Fixed && size == 0)
				type = LayoutConstraintType.None;
			_columnConstraints[col] = new LayoutConstraint(size, type);
		}

		public void SetRowConstraint(int row, LayoutConstraintType type, int size = 0)
		{
			while (_rowConstraints.Count <= row)
				_rowConstraints.Add(default(LayoutConstraint));
			if (type != LayoutConstraintType.Fixed && size == 0)
				type = LayoutConstraintType.None;
			_rowConstraints[row] = new LayoutConstraint(size, type);
		}

		public void AddView(IMetricView view, int col, int row, int colspan = 1, int rowspan = 1)
		{
			_layoutItems.Add(new LayoutItem(view, col, row, colspan, rowspan));
			// Counts are exclusive ends: a view at col 2 with colspan 2 raises ColumnCount to at
			// least 4, and a smaller placement never lowers it.
			var cols = col + colspan;
			if (cols > ColumnCount)
				ColumnCount = cols;
			var rows = row + rowspan;
			if (rows > RowCount)
				RowCount = rows;
		}

		public override Size MinSize
		{
			get { return new Size(WinUtils.Scale(1080), WinUtils.Scale(500)); }
		}
	}
}
