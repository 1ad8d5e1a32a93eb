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

		/// <summary>
		/// Sets a property of a provider whose properties can be set (IPropertyContainer).
		/// </summary>
		/// <exception cref="System.NotSupportedException">The provider's properties cannot be set.</exception>
		public static void SetProperty(this IPropertyProvider provider, string propertyId, object value)
		{
			IPropertyContainer container = provider as IPropertyContainer;
			if (container == null)
			{
				throw new System.NotSupportedException("The properties of " + provider.GetType().Name + " cannot be set.");
			}
			container.SetProperty(propertyId, value);
		}
	}
}
