using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// The document's choices of sections to include, by section name.
	/// </summary>
	internal class IncludedSectionCollection : IIncludedSection
	{
		private readonly Dictionary<string, bool> choices = new Dictionary<string, bool>(StringComparer.Ordinal);

		public bool? GetIncluded(string sectionName)
		{
			bool included;
			return sectionName != null && choices.TryGetValue(sectionName, out included) ? included : (bool?)null;
		}

		public void SetIncluded(string sectionName, bool included)
		{
			choices[sectionName] = included;
		}
	}
}
