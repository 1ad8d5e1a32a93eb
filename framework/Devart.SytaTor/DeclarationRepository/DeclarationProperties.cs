using System;
using System.Collections.Generic;

namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// The properties a declaration carries beside its name and type (e.g. "SourceText", the
	/// statements of a module's source); a property is supported once it is set.
	/// </summary>
	public class DeclarationProperties : IPropertyContainer
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.Ordinal);

		public object GetProperty(string propertyId, params object[] args)
		{
			object value;
			return propertyId != null && values.TryGetValue(propertyId, out value) ? value : null;
		}

		public bool IsPropertySupported(string propertyId)
		{
			return propertyId != null && values.ContainsKey(propertyId);
		}

		public void SetProperty(string propertyId, object value)
		{
			values[propertyId] = value;
		}
	}
}
