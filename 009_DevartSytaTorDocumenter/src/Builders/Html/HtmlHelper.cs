using System.Text;

namespace Devart.SytaTor.Documenter.Builders.Html
{
	/// <summary>
	/// Element ids of a page.
	/// </summary>
	internal static class HtmlHelper
	{
		/// <summary>
		/// An id made of the model's kind and name, letters, digits, '-' and '_' only.
		/// </summary>
		public static string GetId(IDocModel model)
		{
			var id = new StringBuilder(model.ObjectType);
			id.Append('-');
			foreach (char c in model.Name ?? string.Empty)
				id.Append(char.IsLetterOrDigit(c) || c == '-' || c == '_' ? c : '_');
			return id.ToString();
		}
	}
}
