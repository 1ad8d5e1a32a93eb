// Replaces DevExpress.XtraEditors.Repository.RepositoryItemTextEdit (DevExpress, which cannot be had here).
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemTextEdit : RepositoryItem
	{
		private string nullValuePrompt;
		private bool nullValuePromptShowForEmptyValue;
		private int maxLength;
		private BorderStyles borderStyle;
		private string nullText;

		/// <summary>
		/// Raised by an editor of this item (a grid cell) whose value the user changed.
		/// </summary>
		public event System.EventHandler EditValueChanged;

		public bool AutoHeight { get; set; } = true;

		internal void RaiseEditValueChanged(object editor)
		{
			System.EventHandler handler = EditValueChanged;
			if (handler != null)
				handler(editor, System.EventArgs.Empty);
			RaiseItemEditValueChanged(editor);
		}

		public string NullValuePrompt
		{
			get { return nullValuePrompt; }
			set { nullValuePrompt = value; OnChanged(); }
		}

		public bool NullValuePromptShowForEmptyValue
		{
			get { return nullValuePromptShowForEmptyValue; }
			set { nullValuePromptShowForEmptyValue = value; OnChanged(); }
		}

		public int MaxLength
		{
			get { return maxLength; }
			set { maxLength = value; OnChanged(); }
		}

		public BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; OnChanged(); }
		}

		/// <summary>
		/// The text shown while the edit value is null.
		/// </summary>
		public string NullText
		{
			get { return nullText; }
			set { nullText = value; OnChanged(); }
		}
	}
}
