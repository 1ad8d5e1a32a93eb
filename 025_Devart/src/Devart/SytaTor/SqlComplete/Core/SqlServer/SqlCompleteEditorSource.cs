using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.SqlComplete.Core.Features.MemberList;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
	/// <summary>
	/// The source SQL Complete attaches to an editor: Ctrl+Space shows the member list of the
	/// caret's place when the editor is a SQL document on a connection.
	/// </summary>
	internal class SqlCompleteEditorSource : IEditorSource
	{
		private readonly IIocContainer container;

		private readonly ICodeEditor editor;

		public SqlCompleteEditorSource(IIocContainer container, ICodeEditor editor)
		{
			this.container = container;
			this.editor = editor;
			var control = editor as Control;
			if (control != null)
			{
				control.KeyDown += OnKeyDown;
			}
		}

		public string Moniker { get; set; }

		/// <summary>
		/// Shows the member list at the caret; null (and nothing shown) where the editor has no
		/// connection or the place looks no name up.
		/// </summary>
		public MemberList ShowMemberList()
		{
			var textBox = editor as TextBoxBase;
			var document = editor as ISqlDocument;
			if (textBox == null || document == null || document.Connection == null)
			{
				return null;
			}
			var options = ServiceManager.Options != null ? ServiceManager.Options.GetOptionGroup("SqlCompleteOptions") as SqlServerCompleteOptionGroup : null;
			MemberList memberList = new MemberListProvider(container).GetMemberList(textBox.Text, textBox.SelectionStart, document.Connection.ConnectionSupport, document.Database, options != null && options.IncludeDefaultSchema);
			if (memberList != null)
			{
				new MemberListBox(textBox, memberList).ShowAtCaret();
			}
			return memberList;
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.Space)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				ShowMemberList();
			}
		}
	}
}
