using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.SqlComplete.Core.Features.Common;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
using Devart.SytaTor.SqlComplete.Core.Features.Highlight;
using Devart.SytaTor.SqlComplete.Core.Features.MemberList;
using Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo;
using Devart.SytaTor.SqlComplete.Core.Features.SmartTag;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
	/// <summary>
	/// The source SQL Complete attaches to an editor: Ctrl+Space shows the member list of the
	/// caret's place when the editor is a SQL document on a connection; "(" typed after the name of
	/// a routine shows its parameter info (until ")" or Escape); the caret on a block keyword
	/// highlights the block's keywords; the caret at the end of a routine's name in an ALTER header
	/// shows the smart tag that puts the routine's script there.
	/// </summary>
	internal class SqlCompleteEditorSource : IEditorSource
	{
		private readonly IIocContainer container;

		private readonly ICodeEditor editor;

		private readonly List<HighlightMark> highlightMarks = new List<HighlightMark>();

		private ParameterInfoTip parameterInfo;

		private SmartTagButton smartTag;

		public SqlCompleteEditorSource(IIocContainer container, ICodeEditor editor)
		{
			this.container = container;
			this.editor = editor;
			var control = editor as Control;
			if (control != null)
			{
				control.KeyDown += OnKeyDown;
				control.KeyPress += OnKeyPress;
				control.TextChanged += delegate { ClearHighlight(); };
			}
			editor.KeyUp += delegate { OnCaretMoved(); };
			editor.MouseAction += delegate { OnCaretMoved(); };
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

		/// <summary>
		/// Shows the parameter info of the routine whose name ends at the caret; null (and nothing
		/// shown) where the editor has no connection or no routine is named there.
		/// </summary>
		public string ShowParameterInfo()
		{
			CaretPopup.Close(parameterInfo);
			parameterInfo = null;
			var textBox = editor as TextBoxBase;
			var document = editor as ISqlDocument;
			if (textBox == null || document == null || document.Connection == null)
			{
				return null;
			}
			string text = new ParameterInfoProvider(container).GetParameterInfo(textBox.Text, textBox.SelectionStart, document.Connection.ConnectionSupport, document.Database);
			if (text != null)
			{
				parameterInfo = new ParameterInfoTip(textBox, text);
				CaretPopup.Show(parameterInfo, textBox);
			}
			return text;
		}

		/// <summary>
		/// Highlights the parts of the block whose keyword stands at the caret; the texts of the
		/// parts highlighted (none where no block keyword stands there).
		/// </summary>
		public IList<string> HighlightBlock()
		{
			ClearHighlight();
			var textBox = editor as TextBoxBase;
			if (textBox == null)
			{
				return new List<string>();
			}
			var syntaxSchema = container.Resolve<SyntaxSchemaWrapper>();
			var lexer = new SqlLexer(textBox.Text, true);
			var tokens = new List<SqlToken>();
			var offsets = new List<int>();
			while (lexer.NextToken())
			{
				tokens.Add(lexer.CurrentToken);
				offsets.Add(lexer.TextSource.GetOffset(lexer.CurrentToken.Start));
			}
			int caret = textBox.SelectionStart;
			int index = Enumerable.Range(0, tokens.Count).Where(i => offsets[i] <= caret && caret <= offsets[i] + tokens[i].Text.Length).DefaultIfEmpty(-1).First();
			foreach (int part in index < 0 ? new List<int>() : container.Resolve<IHighlightBlocksContainer>().FindBlock(tokens.Select(syntaxSchema.GetTokenType).ToList(), index))
			{
				highlightMarks.Add(new HighlightMark(textBox, offsets[part], tokens[part].Text));
			}
			return highlightMarks.Select(m => m.Text).ToList();
		}

		/// <summary>
		/// Shows the smart tag of the caret; null (and nothing shown) where the editor has no
		/// connection or no tag stands there.
		/// </summary>
		public CompletionResult ShowSmartTag()
		{
			CaretPopup.Close(smartTag);
			smartTag = null;
			var textBox = editor as TextBoxBase;
			var document = editor as ISqlDocument;
			if (textBox == null || document == null || document.Connection == null)
			{
				return null;
			}
			int headerStart;
			CompletionResult script = new SmartTagProvider(container).GetSmartTag(textBox.Text, textBox.SelectionStart, document.Connection.ConnectionSupport, document.Database, out headerStart);
			if (script != null)
			{
				smartTag = new SmartTagButton(textBox, headerStart, textBox.SelectionStart - headerStart, script);
				CaretPopup.Show(smartTag, textBox);
			}
			return script;
		}

		private void ClearHighlight()
		{
			foreach (HighlightMark mark in highlightMarks)
			{
				CaretPopup.Close(mark);
			}
			highlightMarks.Clear();
		}

		private void OnCaretMoved()
		{
			HighlightBlock();
			ShowSmartTag();
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.Space)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				ShowMemberList();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				CaretPopup.Close(parameterInfo);
				parameterInfo = null;
			}
		}

		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '(')
			{
				ShowParameterInfo();
			}
			else if (e.KeyChar == ')')
			{
				CaretPopup.Close(parameterInfo);
				parameterInfo = null;
			}
		}
	}
}
