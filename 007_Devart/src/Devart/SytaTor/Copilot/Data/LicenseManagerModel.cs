using Devart.SytaTor.Trial;

namespace Devart.SytaTor.Copilot.Data
{
	/// <summary>
	/// Tells whether the copy may use the assistant: only a licensed copy may.
	/// </summary>
	public class LicenseManagerModel
	{
		public virtual bool IsLicensed
		{
			get
			{
				return ProductLicense.Licensed;
			}
		}
	}
}
