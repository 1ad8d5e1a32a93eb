using System;
using System.ComponentModel;
using System.Reflection;

namespace Devart.Shell.Core.Interfaces.Attributes
{
	/// <summary>
	/// A display name taken from a text of a resource class (its static string property named by
	/// the key), e.g. the header of a grid column.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Event)]
	public class ResourceDisplayNameAttribute : DisplayNameAttribute
	{
		private readonly Type resourceType;
		private readonly string resourceKey;

		public ResourceDisplayNameAttribute(Type resourceType, string resourceKey)
		{
			this.resourceType = resourceType;
			this.resourceKey = resourceKey;
		}

		/// <summary>
		/// The resource's text; the key itself when the resource has no such text.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				PropertyInfo property = resourceType != null ? resourceType.GetProperty(resourceKey, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static) : null;
				return property != null && property.PropertyType == typeof(string) ? (string)property.GetValue(null, null) : resourceKey;
			}
		}
	}
}
