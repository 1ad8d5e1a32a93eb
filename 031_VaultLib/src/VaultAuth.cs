using System;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VaultLib
{
	/// <summary>
	/// SOAP header that carries the session token given at login on every later call.
	/// </summary>
	[XmlRoot(Namespace = "http://www.dorlaren.com/schemas/vault")]
	public class VaultAuth : SoapHeader
	{
		private string _token;
		private string _vaultSessionID;

		public VaultAuth()
		{
		}

		public string Token
		{
			get { return _token; }
			set { _token = value; }
		}

		public string VaultSessionID
		{
			get { return _vaultSessionID; }
			set { _vaultSessionID = value; }
		}
	}
}
