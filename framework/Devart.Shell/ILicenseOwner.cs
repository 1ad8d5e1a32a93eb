namespace Devart.Shell
{
	/// <summary>
	/// The holder of the product's licence (ILicenseInfo.Owner); no caller reads more of it.
	/// </summary>
	public interface ILicenseOwner
	{
	}
}
