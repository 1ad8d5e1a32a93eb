using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
	/// <summary>
	/// The SQL language support SQL Complete gives the editors (ILanguageService): each editor
	/// gets a source that shows the member list on Ctrl+Space.
	/// </summary>
	internal class SqlCompleteLanguageService : ILanguageService
	{
		private readonly IIocContainer container;

		public SqlCompleteLanguageService(IIocContainer container)
		{
			this.container = container;
		}

		public void CreateEditorSource(ICodeEditor editor)
		{
			Guard.ArgumentNotNull(editor, "editor");
			editor.EditorSource = new SqlCompleteEditorSource(container, editor);
		}
	}
}
