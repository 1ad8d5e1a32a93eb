using System;
using System.Drawing;
using System.Windows.Forms;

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
			Control host = editor.Parent ?? editor;
			Point caret = editor.GetPositionFromCharIndex(Math.Max(0, Math.Min(editor.SelectionStart, editor.TextLength - 1)));
			Point location = host == editor ? caret : host.PointToClient(editor.PointToScreen(caret));
			Location = new Point(location.X, location.Y + editor.Font.Height + 2);
			host.Controls.Add(this);
			BringToFront();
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
			if (Parent != null)
			{
				Parent.Controls.Remove(this);
			}
			editor.Focus();
			Dispose();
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
