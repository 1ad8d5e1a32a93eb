using System.Collections.Generic;

namespace VaultClientNetLib.Resources
{
	/// <summary>
	/// Texts of the exceptions the connection throws, by name.
	/// </summary>
	public static class ExceptionStrings
	{
		private static readonly Dictionary<string, string> _strings = new Dictionary<string, string>
		{
			{ "AlreadyLoggedIn", "Already logged in." },
			{ "AuthError", "The server refused the session: log in again." },
			{ "DBError", "The server could not complete the request." },
			{ "ErrorCreatingPingThread", "Could not start the keep-alive thread." },
			{ "FailServiceVersionNotSupported", "The server supports none of the client's service versions." },
			{ "InvalidParameters", "Invalid parameters for {0}." },
			{ "InvalidResults", "The server returned invalid results for {0}." },
			{ "NoMoreServerAtURL", "The server at {0} no longer answers." },
			{ "NoServerAtURL", "No Vault server answers at {0}." },
			{ "NotLoggedIn", "Not logged in." },
			{ "ProxyAuthenticationRequired", "The proxy server requires authentication." },
			{ "ServiceNotInitialized", "The service has not been initialised." },
			{ "StreamReadError", "Error reading the download stream." },
		};

		/// <summary>
		/// The text of the named exception; the name itself when it has none.
		/// </summary>
		public static string GetString(string name)
		{
			string text;
			return _strings.TryGetValue(name, out text) ? text : name;
		}
	}
}
