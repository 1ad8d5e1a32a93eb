using System;
using System.Windows.Forms;
using Devart.SytaTor.SqlComplete.Core.Features.Common;

namespace Devart.SytaTor.SqlComplete.Core.Features.MemberList
{
	/// <summary>
	/// The member list shown under the caret of an editor: Enter, Tab or a double click inserts
	/// the chosen item in place of the part of the name written, Escape closes the list.
	/// </summary>
	internal class MemberListBox : ListBox
	{
		private readonly TextBoxBase editor;

		public MemberListBox(TextBoxBase editor, MemberList memberList)
		{
			this.editor = editor;
			MemberList = memberList;
			IntegralHeight = false;
			Font = editor.Font;
			Width = 320;
			Height = Math.Min(10, Math.Max(1, memberList.Items.Count)) * ItemHeight + 4;
			foreach (MemberListItem item in memberList.Items)
			{
				Items.Add(item);
			}
			if (Items.Count > 0)
			{
				SelectedIndex = 0;
			}
		}

		public MemberList MemberList { get; private set; }

		/// <summary>
		/// Shows the list under the caret, over the editor's other controls, and gives it the
		/// focus.
		/// </summary>
		public void ShowAtCaret()
		{
			CaretPopup.Show(this, editor);
			Focus();
		}

		/// <summary>
		/// Inserts the chosen item in place of the part of the name written and closes the list.
		/// </summary>
		public void Commit()
		{
			var item = SelectedItem as MemberListItem;
			if (item != null)
			{
				editor.Select(MemberList.Start, MemberList.Length);
				editor.SelectedText = item.InsertText;
			}
			Close();
		}

		public void Close()
		{
			editor.Focus();
			CaretPopup.Close(this);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Tab || keyData == Keys.Enter || keyData == Keys.Escape || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
			{
				e.Handled = true;
				Commit();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				Close();
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			Commit();
		}
	}
}
