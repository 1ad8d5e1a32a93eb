using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
	/// <summary>
	/// Writes the name of a declaration as completion inserts it; the caret goes after it.
	/// </summary>
	internal class NameGenerator
	{
		public virtual CompletionResult Generate(IDeclaration declaration, GenerationSettings settings)
		{
			string text = declaration.Name;
			if (settings != null && settings.Qualification == QualificationType.Qualified && declaration.Parent != null)
				text = declaration.Parent.Name + "." + text;
			return new CompletionResult(text, text.Length);
		}
	}
}
