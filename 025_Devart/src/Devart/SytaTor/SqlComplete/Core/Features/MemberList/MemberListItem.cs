using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Features.MemberList
{
	/// <summary>
	/// One line of the member list: the declaration, the text shown and the text inserted.
	/// </summary>
	internal class MemberListItem
	{
		public MemberListItem(IDeclaration declaration, string text, string insertText)
		{
			Declaration = declaration;
			Text = text;
			InsertText = insertText;
		}

		public IDeclaration Declaration { get; private set; }

		public string Text { get; private set; }

		public string InsertText { get; private set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
