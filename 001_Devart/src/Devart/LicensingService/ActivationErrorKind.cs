namespace Devart.LicensingService
{
    /// <summary>
    /// Why an online activation failed, as LicenseManager2 sorts the licensing service's errors.
    /// </summary>
    internal enum ActivationErrorKind
    {
        None,
        WCFProtocolError,
        UncknownProductManagementServerError,
        ProductExpired,
        NoProductLicences,
        NoAvailableSeats,
        ProductVersionIsNotSupported,
        VersionMarkedBroken,
        Timeout,
        ConnectionError
    }
}
