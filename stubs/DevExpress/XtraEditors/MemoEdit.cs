// Replaces DevExpress.XtraEditors.MemoEdit (DevExpress, which cannot be had here): a multi-line text editor.
using System.ComponentModel;

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class MemoEdit : TextEdit
	{
		public MemoEdit()
		{
			Multiline = true;
			AcceptsReturn = true;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMemoEdit Properties
		{
			get { return (RepositoryItemMemoEdit)base.Properties; }
		}

		/// <summary>
		/// A drawing hint of DevExpress; the text box draws the same way either way.
		/// </summary>
		public bool UseOptimizedRendering { get; set; }

		protected override RepositoryItemTextEdit CreateProperties()
		{
			return new RepositoryItemMemoEdit();
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			RepositoryItemMemoEdit memoProperties = Properties;
			if (memoProperties != null)
				ScrollBars = memoProperties.ScrollBars;
		}
	}
}
