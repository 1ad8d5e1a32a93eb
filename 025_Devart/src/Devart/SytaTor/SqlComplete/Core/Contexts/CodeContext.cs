using System;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A place in a script; its settings (e.g. "CreateOrAlter", "PlaceKeywordsFirst") are
	/// properties that are false/null until set.
	/// </summary>
	internal class CodeContext : ICodeContext
	{
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.Ordinal);

		public CodeContext(CodeContexts id)
		{
			Id = id;
		}

		public CodeContexts Id { get; private set; }

		public object GetProperty(string propertyId, params object[] args)
		{
			object value;
			return propertyId != null && properties.TryGetValue(propertyId, out value) ? value : null;
		}

		public bool IsPropertySupported(string propertyId)
		{
			return propertyId != null && properties.ContainsKey(propertyId);
		}

		public void SetProperty(string propertyId, object value)
		{
			properties[propertyId] = value;
		}
	}
}
