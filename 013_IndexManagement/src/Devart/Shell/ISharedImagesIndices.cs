namespace Devart.Shell
{
	/// <summary>
	/// Ids of shared images of the shell's image repository (ServiceManager.Images).
	/// </summary>
	internal enum ISharedImagesIndices
	{
		Options = 104,
		Export = 121
	}
}
