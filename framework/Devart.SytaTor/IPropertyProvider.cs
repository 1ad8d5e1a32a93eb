namespace Devart.SytaTor
{
	/// <summary>
	/// Answers named properties and named capabilities.
	/// </summary>
	public interface IPropertyProvider
	{
		/// <summary>
		/// The value of a property, or null for a property it does not know.
		/// </summary>
		object GetProperty(string propertyId, params object[] args);

		/// <summary>
		/// True when the capability is supported.
		/// </summary>
		bool IsPropertySupported(string propertyId);
	}
}
