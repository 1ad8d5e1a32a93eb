namespace Devart.LicensingService
{
    using System;
    using Devart.Shell;

    /// <summary>
    /// A product was updated with an activation code, directly or as one of the products listed
    /// in the product-id file.
    /// </summary>
    internal class ProductUpdatedEventArgs : EventArgs
    {
        public ProductUpdatedEventArgs(IProductInfo product, string activationCode)
            : this(product, activationCode, false)
        {
        }

        public ProductUpdatedEventArgs(IProductInfo product, string activationCode, bool fromProductId)
        {
            this.Product = product;
            this.ActivationCode = activationCode;
            this.FromProductId = fromProductId;
        }

        public IProductInfo Product { get; private set; }

        public string ActivationCode { get; private set; }

        public bool FromProductId { get; private set; }
    }
}
