namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// Whether a property of a declaration has a value.
	/// </summary>
	public enum PropertyStatus
	{
		NotSpecified,

		Specified
	}
}
