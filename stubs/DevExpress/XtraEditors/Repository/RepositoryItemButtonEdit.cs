// Replaces DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit (DevExpress, which cannot be had here).
using System;

using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private readonly EditorButtonCollection buttons = new EditorButtonCollection();
		private TextEditStyles textEditStyle;

		public RepositoryItemButtonEdit()
		{
			buttons.Changed += delegate { OnChanged(); };
		}

		public EditorButtonCollection Buttons
		{
			get { return buttons; }
		}

		public TextEditStyles TextEditStyle
		{
			get { return textEditStyle; }
			set { textEditStyle = value; OnChanged(); }
		}
	}
}
