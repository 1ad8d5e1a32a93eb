using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// Gives the saved credentials of a connection (the values its connection string leaves out).
	/// </summary>
	public interface IAuthenticationProvider
	{
		IEnumerable<ICredential> GetCredentials(IDataConnectionSupport connection);
	}
}
