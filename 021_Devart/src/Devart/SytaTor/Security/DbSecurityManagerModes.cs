namespace Devart.SytaTor.Security
{
	/// <summary>
	/// What the Security Manager's detail area shows.
	/// </summary>
	public enum DbSecurityManagerModes
	{
		None,
		NoSelection,
		Loading,
		Editor,
		Summary,
		MultipleSelection
	}
}
