using System.Collections.Generic;
using Devart.Shell.Common;

namespace Devart.Shell
{
	/// <summary>
	/// The option group of the text editor's fonts and colours.
	/// </summary>
	public interface IEditorStylesOptionGroup : IOptionGroup
	{
		/// <summary>
		/// The display items by name (the names of the lexer styles).
		/// </summary>
		/// <param name="replaceTabs">True when whitespace is shown as spaces.</param>
		IDictionary<string, ColoredElement> GetStyles(bool replaceTabs);
	}
}
