using System.IO;
using System.Web.UI;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// A page of written documentation: Build writes it whole.
	/// </summary>
	internal abstract class PageTemplateBase
	{
		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = SharedHtmlTextWriter.Create(textWriter))
			{
				Write(writer);
			}
		}

		protected abstract void Write(HtmlTextWriter writer);
	}
}
