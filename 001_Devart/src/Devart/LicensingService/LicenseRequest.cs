namespace Devart.LicensingService
{
    /// <summary>
    /// What the user activates with: the licence key, the machine's hardware ID and, when other
    /// products were activated with the same key, the product-id file that lists them (JSON).
    /// </summary>
    internal class LicenseRequest
    {
        public LicenseRequest(string licenseNumber, string hardwareId, string productIdFile)
        {
            this.LicenseNumber = licenseNumber;
            this.HardwareId = hardwareId;
            this.ProductIdFile = productIdFile;
        }

        public string LicenseNumber { get; private set; }

        public string HardwareId { get; private set; }

        public string ProductIdFile { get; private set; }

        /// <summary>
        /// The product-id file; empty when there is none.
        /// </summary>
        public string GetProductId()
        {
            return this.ProductIdFile ?? string.Empty;
        }
    }
}
