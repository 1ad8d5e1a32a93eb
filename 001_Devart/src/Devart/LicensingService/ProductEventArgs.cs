namespace Devart.LicensingService
{
    using System;
    using Devart.Shell;

    /// <summary>
    /// A product was activated in the given session.
    /// </summary>
    internal class ProductEventArgs : EventArgs
    {
        public ProductEventArgs(string sessionId, IProductInfo product)
        {
            this.SessionId = sessionId;
            this.Product = product;
        }

        public string SessionId { get; private set; }

        public IProductInfo Product { get; private set; }
    }
}
