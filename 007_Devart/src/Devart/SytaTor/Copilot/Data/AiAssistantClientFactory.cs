using System;
using System.Configuration;

namespace Devart.SytaTor.Copilot.Data
{
	/// <summary>
	/// Makes the client of the assistant service. The service's address is a setting: the
	/// application setting CopilotServiceAddress, else the environment variable
	/// SYTATOR_COPILOT_SERVICE.
	/// </summary>
	public class AiAssistantClientFactory
	{
		public const string AddressSetting = "CopilotServiceAddress";

		public const string AddressVariable = "SYTATOR_COPILOT_SERVICE";

		/// <summary>
		/// The configured address; null when none is set.
		/// </summary>
		public virtual string GetServiceAddress()
		{
			string address = ConfigurationManager.AppSettings[AddressSetting];
			if (string.IsNullOrEmpty(address))
			{
				address = Environment.GetEnvironmentVariable(AddressVariable);
			}
			return string.IsNullOrEmpty(address) ? null : address;
		}

		/// <summary>
		/// Throws InvalidOperationException when no address is set.
		/// </summary>
		public virtual AiAssistantClient CreateClient()
		{
			string address = GetServiceAddress();
			if (address == null)
			{
				throw new InvalidOperationException("The assistant service's address is not set (" + AddressSetting + ").");
			}
			return new AiAssistantClient(new Uri(address));
		}
	}
}
