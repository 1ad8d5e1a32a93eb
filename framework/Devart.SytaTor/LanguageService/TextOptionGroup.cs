using System.Collections.Generic;
using System.Drawing;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// The "Text" options: the text editor's colours of each kind of token. The display items are
	/// named as the lexer styles are.
	/// </summary>
	[OptionGroup(Name = "Text")]
	public class TextOptionGroup : OptionGroup, IEditorStylesOptionGroup
	{
		private readonly Dictionary<string, ColoredElement> styles = new Dictionary<string, ColoredElement>();

		public TextOptionGroup()
		{
			for (int i = 0; i < SqlTokenType.Count; i++)
			{
				string name = GetStyleName(i);
				if (!styles.ContainsKey(name))
					styles.Add(name, new TextElement(name, GetDefaultColor(i), Color.Transparent, FontStyle.Regular, ControlType.ForeColor | ControlType.BackgroundColor | ControlType.FontStyle));
			}
		}

		public IDictionary<string, ColoredElement> GetStyles(bool replaceTabs)
		{
			return styles;
		}

		/// <summary>
		/// The name of the lexer style of a token type.
		/// </summary>
		public static string GetStyleName(int tokenType)
		{
			switch (tokenType)
			{
				case SqlTokenType.Comment: return "Comment";
				case SqlTokenType.Number: return "Number";
				case SqlTokenType.Variable: return "Variable";
				case SqlTokenType.QuotedIdentifier: return "QuotedIdentifier";
				case SqlTokenType.Whitespace: return "Whitespace";
				case SqlTokenType.Keyword: return "Keyword";
				case SqlTokenType.Operator: return "Operator";
				case SqlTokenType.Function: return "Function";
				case SqlTokenType.String: return "String";
				case SqlTokenType.AggregateFunction: return "AggregateFunction";
				case SqlTokenType.Identifier: return "Identifier";
				default: return "Style" + tokenType;
			}
		}

		/// <summary>
		/// The default text colour of a token type.
		/// </summary>
		public static Color GetDefaultColor(int tokenType)
		{
			switch (tokenType)
			{
				case SqlTokenType.Comment: return Color.Green;
				case SqlTokenType.Number: return Color.Black;
				case SqlTokenType.Variable: return Color.Purple;
				case SqlTokenType.Keyword: return Color.Blue;
				case SqlTokenType.Operator: return Color.Gray;
				case SqlTokenType.Function: return Color.Fuchsia;
				case SqlTokenType.AggregateFunction: return Color.Fuchsia;
				case SqlTokenType.String: return Color.Red;
				default: return Color.Black;
			}
		}
	}
}
