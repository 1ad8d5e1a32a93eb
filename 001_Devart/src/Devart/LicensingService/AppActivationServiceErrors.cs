namespace Devart.LicensingService
{
    /// <summary>
    /// The error code names the licensing service answers with (LicenseException.GetErrorCode().Name).
    /// ConnectionError and Timeout are set by the client when the service cannot be reached.
    /// </summary>
    internal static class AppActivationServiceErrors
    {
        public const string UnspecifiedServerError = "UnspecifiedServerError";
        public const string ProductExpired = "ProductExpired";
        public const string NoProductLicences = "NoProductLicences";
        public const string NoAvailableSeats = "NoAvailableSeats";
        public const string ProductVersionIsNotSupported = "ProductVersionIsNotSupported";
        public const string VersionMarkedBroken = "VersionMarkedBroken";
        public const string Timeout = "Timeout";
        public const string ConnectionError = "ConnectionError";
    }
}
