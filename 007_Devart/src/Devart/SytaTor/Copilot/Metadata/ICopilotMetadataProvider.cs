using Devart.Shell.Common;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Finds the provider registered for a declaration type or combination of types.
	/// </summary>
	public interface ICopilotMetadataProvider
	{
		/// <summary>
		/// Throws KeyNotFoundException when no provider is registered for the key.
		/// </summary>
		IMetadataProvider GetMetadataProvider(BitSet key);
	}
}
