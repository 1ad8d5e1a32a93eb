using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// The authentication provider of connections whose credentials are all in their connection
	/// string: no credentials are saved apart from it, so none are given.
	/// </summary>
	public class SavedCredentialsProvider : IAuthenticationProvider
	{
		public IEnumerable<ICredential> GetCredentials(IDataConnectionSupport connection)
		{
			return new ICredential[0];
		}
	}
}
