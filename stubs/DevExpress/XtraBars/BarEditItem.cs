// Replaces DevExpress.XtraBars.BarEditItem (DevExpress, which cannot be had here): a bar item that
// holds an editor value; setting EditValue raises EditValueChanged, opening the editor ShowingEditor.
using System;

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public class BarEditItem : BarItem
	{
		private object editValue;

		public event EventHandler EditValueChanged;

		public event ItemCancelEventHandler ShowingEditor;

		public RepositoryItem Edit { get; set; }

		public int Width { get; set; }

		public object EditValue
		{
			get { return editValue; }
			set
			{
				if (Equals(editValue, value))
					return;
				editValue = value;
				EventHandler handler = EditValueChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises ShowingEditor as opening the item's editor does; false when a handler cancels.
		/// </summary>
		public bool ShowEditor()
		{
			ItemCancelEventArgs e = new ItemCancelEventArgs(this);
			ItemCancelEventHandler handler = ShowingEditor;
			if (handler != null)
				handler(this, e);
			return !e.Cancel;
		}
	}
}
