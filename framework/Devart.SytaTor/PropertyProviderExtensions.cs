namespace Devart.SytaTor
{
	/// <summary>
	/// Typed access to IPropertyProvider values.
	/// </summary>
	public static class PropertyProviderExtensions
	{
		/// <summary>
		/// The value of a property as T; default(T) when the property has no value.
		/// </summary>
		public static T GetProperty<T>(this IPropertyProvider provider, string propertyId, params object[] args)
		{
			object value = provider.GetProperty(propertyId, args);
			return value == null ? default(T) : (T)value;
		}
	}
}
