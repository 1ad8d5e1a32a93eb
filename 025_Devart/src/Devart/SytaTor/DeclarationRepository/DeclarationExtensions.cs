namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// Checks of declarations' properties.
	/// </summary>
	internal static class DeclarationExtensions
	{
		/// <summary>
		/// True when the property's status is the one given.
		/// </summary>
		public static bool CheckPropertyStatus(this IDeclaration declaration, string propertyId, PropertyStatus status)
		{
			PropertyStatus actual = declaration.Properties.IsPropertySupported(propertyId) ? PropertyStatus.Specified : PropertyStatus.NotSpecified;
			return actual == status;
		}
	}
}
