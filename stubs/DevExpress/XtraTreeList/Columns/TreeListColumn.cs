// Replaces DevExpress.XtraTreeList.Columns.TreeListColumn (DevExpress, which cannot be had here):
// a column of a tree list; the nodes keep one value per column.
using System.ComponentModel;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumn : Component
	{
		private readonly TreeListOptionsColumn optionsColumn = new TreeListOptionsColumn();
		private string caption;
		private int visibleIndex = -1;

		public string Name { get; set; }

		public string FieldName { get; set; }

		public string Caption
		{
			get { return string.IsNullOrEmpty(caption) ? FieldName : caption; }
			set { caption = value; }
		}

		public bool Visible
		{
			get { return visibleIndex >= 0; }
			set
			{
				if (value == Visible)
					return;
				visibleIndex = value ? 0 : -1;
			}
		}

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set { visibleIndex = value < 0 ? -1 : value; }
		}

		public int Width { get; set; }

		/// <summary>
		/// How the column's values are formatted.
		/// </summary>
		public DevExpress.Utils.FormatInfo Format { get; } = new DevExpress.Utils.FormatInfo();

		/// <summary>
		/// The hint of the column's header.
		/// </summary>
		public string ToolTip { get; set; }

		public int MinWidth { get; set; }

		public TreeListOptionsColumn OptionsColumn
		{
			get { return optionsColumn; }
		}

		/// <summary>
		/// The position of the column in its tree list's Columns.
		/// </summary>
		public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }

		public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();

		public int AbsoluteIndex
		{
			get { return TreeList != null ? TreeList.Columns.IndexOf(this) : -1; }
		}

		public TreeList TreeList { get; internal set; }
	}
}
