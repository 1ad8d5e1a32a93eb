using System.IO;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Writes one element of a documentation page.
	/// </summary>
	internal interface IElementBuilder
	{
		void Build(TextWriter writer);
	}

	/// <summary>
	/// Writes a script; Text is set before each Build.
	/// </summary>
	internal interface IScriptElementBuilder : IElementBuilder
	{
		string Text { get; set; }
	}
}
