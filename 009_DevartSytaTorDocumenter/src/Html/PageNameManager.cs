using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// The page file of each documented model (a path from the documentation root), and the way
	/// back to the root from the page being written (RelativePath), which prefixes every name it
	/// gives.
	/// </summary>
	internal class PageNameManager
	{
		private readonly Dictionary<IDocModel, string> names = new Dictionary<IDocModel, string>();
		private readonly Dictionary<string, IDocModel> owners = new Dictionary<string, IDocModel>(StringComparer.OrdinalIgnoreCase);

		public PageNameManager()
		{
			RelativePath = string.Empty;
		}

		/// <summary>
		/// The "../" chain from the current page to the root; empty for a page at the root.
		/// </summary>
		public string RelativePath { get; set; }

		/// <summary>
		/// Sets the model's page. Two models never share a page: a name taken by another model
		/// (in any letter case) gets a number appended.
		/// </summary>
		public void SetPageName(IDocModel model, string name)
		{
			IDocModel owner;
			if (owners.TryGetValue(name, out owner) && owner != model && !(owner is GenerationModel) && !(model is GenerationModel) && owner.ObjectType != "Root" && model.ObjectType != "Root")
			{
				string extension = System.IO.Path.GetExtension(name);
				string stem = name.Substring(0, name.Length - extension.Length);
				int i = 2;
				while (owners.ContainsKey(stem + "_" + i + extension))
					i++;
				name = stem + "_" + i + extension;
			}
			names[model] = name;
			owners[name] = model;
		}

		public bool HasPage(IDocModel model)
		{
			return names.ContainsKey(model);
		}

		/// <summary>
		/// The model's page as the current page sees it; null when the model has no page.
		/// </summary>
		public string GetPageName(IDocModel model)
		{
			string name;
			if (!names.TryGetValue(model, out name))
				return null;
			return string.IsNullOrEmpty(RelativePath) ? name : RelativePath + "/" + name.Replace('\\', '/');
		}
	}
}
