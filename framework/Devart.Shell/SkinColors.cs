namespace Devart.Shell
{
	/// <summary>
	/// The skin colours IVisualStyleService.GetColor gives.
	/// </summary>
	public enum SkinColors
	{
		instance_17,
		instance_20,
		instance_22,
		instance_24
	}
}
