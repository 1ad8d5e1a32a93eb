namespace Devart.LicensingService
{
    using System;

    /// <summary>
    /// Base of the classes that talk to the licensing service. The service's address comes from
    /// the environment variable <see cref="ServiceAddressVariable"/> (e.g.
    /// http://127.0.0.1:8765/); with no address set every call fails as a connection error.
    /// </summary>
    internal abstract class LicenseServiceBase
    {
        /// <summary>
        /// The environment variable that holds the licensing service's base address.
        /// </summary>
        public const string ServiceAddressVariable = "SYTATOR_LICENSING_SERVICE_URL";

        /// <summary>
        /// The configured base address, ending with a slash; null when none is set.
        /// </summary>
        protected static string GetServiceAddress()
        {
            string address = Environment.GetEnvironmentVariable(ServiceAddressVariable);
            if (string.IsNullOrEmpty(address))
            {
                return null;
            }
            return address.EndsWith("/") ? address : address + "/";
        }
    }
}
