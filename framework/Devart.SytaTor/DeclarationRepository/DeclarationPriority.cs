namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// How high a declaration stands in a list of suggestions.
	/// </summary>
	public enum DeclarationPriority
	{
		Normal,

		/// <summary>
		/// The script's own declarations at the place (a CTE, an alias), offered before all others.
		/// </summary>
		Excellent
	}
}
