using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// Ties the toggles of the preview page (by element id) to the elements they include or leave
	/// out. The page reports a toggled element through SetIncluded.
	/// </summary>
	public class DataBinding
	{
		private readonly Dictionary<string, IIncludable> bindings = new Dictionary<string, IIncludable>(StringComparer.Ordinal);

		/// <summary>
		/// The ids bound, in no particular order.
		/// </summary>
		public IEnumerable<string> Ids
		{
			get { return bindings.Keys; }
		}

		/// <summary>
		/// Binds the element id to the element; a later binding of the same id replaces it.
		/// </summary>
		public void Bind(string id, IIncludable element)
		{
			if (string.IsNullOrEmpty(id) || element == null)
				return;
			bindings[id] = element;
		}

		/// <summary>
		/// The included state of the bound element; null when the id is not bound.
		/// </summary>
		public bool? GetIncluded(string id)
		{
			IIncludable element;
			return id != null && bindings.TryGetValue(id, out element) ? element.Included : (bool?)null;
		}

		/// <summary>
		/// Sets the included state of the bound element; false when the id is not bound.
		/// </summary>
		public bool SetIncluded(string id, bool included)
		{
			IIncludable element;
			if (id == null || !bindings.TryGetValue(id, out element))
				return false;
			element.Included = included;
			return true;
		}

		public void Clear()
		{
			bindings.Clear();
		}
	}
}
