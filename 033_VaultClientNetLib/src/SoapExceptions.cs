using System;
using System.Web.Services.Protocols;

namespace VaultClientNetLib
{
	/// <summary>
	/// Reads the Vault server's faults: the server puts its status code first in the fault
	/// string, as "1101 : text".
	/// </summary>
	public static class SoapExceptions
	{
		/// <summary>
		/// The status code of a server fault, or -1 when the exception carries none.
		/// </summary>
		public static int GetSoapExceptionStatusCodeInt(Exception e)
		{
			SoapException se = e as SoapException;
			if (se == null || se.Message == null)
			{
				return -1;
			}
			string msg = se.Message.TrimStart();
			int end = 0;
			while (end < msg.Length && char.IsDigit(msg[end]))
			{
				end++;
			}
			int code;
			if (end == 0 || !int.TryParse(msg.Substring(0, end), out code))
			{
				return -1;
			}
			return code;
		}

		/// <summary>
		/// The text of a server fault after its status code; the whole message otherwise.
		/// </summary>
		public static string GetSoapExceptionErrorMessage(Exception e)
		{
			if (e == null)
			{
				return string.Empty;
			}
			string msg = e.Message ?? string.Empty;
			if (GetSoapExceptionStatusCodeInt(e) == -1)
			{
				return msg;
			}
			int colon = msg.IndexOf(':');
			return (colon >= 0) ? msg.Substring(colon + 1).Trim() : msg;
		}

		/// <summary>
		/// A message for the user about a failed call.
		/// </summary>
		public static string GetSoapExceptionMessage(Exception e)
		{
			int code = GetSoapExceptionStatusCodeInt(e);
			if (code == -1)
			{
				return (e != null) ? e.Message : string.Empty;
			}
			return string.Format("{0}: {1}", code, GetSoapExceptionErrorMessage(e));
		}

		/// <summary>
		/// A message for the user about a status code the server returned.
		/// </summary>
		public static string GetSoapExceptionMessage(int statusCode)
		{
			return string.Format("The server returned status {0}.", statusCode);
		}
	}
}
