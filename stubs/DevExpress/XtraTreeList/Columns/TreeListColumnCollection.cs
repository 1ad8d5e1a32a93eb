// Replaces DevExpress.XtraTreeList.Columns.TreeListColumnCollection (DevExpress, which cannot be had here).
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
		private readonly TreeList treeList;

		internal TreeListColumnCollection(TreeList treeList)
		{
			this.treeList = treeList;
		}

		/// <summary>
		/// The column with the given field name, or null.
		/// </summary>
		public TreeListColumn this[string fieldName]
		{
			get
			{
				foreach (TreeListColumn column in this)
				{
					if (string.Equals(column.FieldName, fieldName, StringComparison.Ordinal))
						return column;
				}
				return null;
			}
		}

		public void AddRange(TreeListColumn[] columns)
		{
			foreach (TreeListColumn column in columns)
				Add(column);
		}

		public TreeListColumn Add()
		{
			TreeListColumn column = new TreeListColumn();
			Add(column);
			return column;
		}

		protected override void InsertItem(int index, TreeListColumn item)
		{
			item.TreeList = treeList;
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			this[index].TreeList = null;
			base.RemoveItem(index);
		}
	}
}
