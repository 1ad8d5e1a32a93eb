namespace Devart.LicensingService
{
    /// <summary>
    /// The state of a licence as the licensing service reports it.
    /// </summary>
    internal enum LisenseStatus
    {
        Valid,
        Invalid,
        Expired,
        Blocked
    }
}
