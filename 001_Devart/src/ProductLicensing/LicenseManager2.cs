/*
 * Activates and updates product licenses through LicenseActivator, turns LicenseExceptions into
 * ActivationResult values, and raises ProductActivated and ProductUpdated for each product
 * handled. When the request's product id names an existing file, that file is read as a JSON list
 * of ProductRecord entries, and every listed product is activated or announced instead of only the
 * given one. During such a batch, failures are dropped except for the entry whose ProductUID
 * matches the base product; that failure is rethrown after the loop. A LicenseException whose
 * inner exception is OperationCanceledException is logged but still ends in a success result.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Devart.LicensingService;
using Devart.Shell;
using Newtonsoft.Json;
using System.ServiceModel;
using System.IO;

namespace ProductLicensing
{
    internal class LicenseManager2 : LicenseServiceBase
    {
        public event EventHandler<ProductUpdatedEventArgs> ProductUpdated;
        public event EventHandler<ProductEventArgs> ProductActivated;

        /// <summary>
        /// The product id is read only when tryDecreaseAvailableSeatNumber is set, so with the flag
        /// off the batch path is never tried. The given product is activated on its own only when
        /// the batch path returns false, meaning the id was empty, not an existing file, or the
        /// file could not be parsed.
        /// </summary>
        public ActivationResult ActivateProduct(LicenseRequest request, IProductInfo product, string sessionId, CancellationToken cancellationToken, bool tryDecreaseAvailableSeatNumber)
        {
            try
            {
                LicenseActivator singleCounter = new LicenseActivator();
                string pid = string.Empty;

                if (tryDecreaseAvailableSeatNumber)
                {
                    pid = request.GetProductId();
                }

                bool countedByProductId = false;

                //Activate all founded products
                if (!string.IsNullOrEmpty(pid) && File.Exists(pid))
                {
                    countedByProductId = TryActivateAllActivatedOnServer(request, pid, product, sessionId, singleCounter, cancellationToken);
                }

                if (!countedByProductId)
                {
                    singleCounter.ActivateVersionSeatNumberForProduct(request, sessionId, product, cancellationToken);
                    // The event is raised only after activation returns normally, so a thrown
                    // LicenseException skips it.
                    ProductActivated?.Invoke(this,
                        new ProductEventArgs(sessionId, product));
                }

            }
            catch (LicenseException exception)
            {
                ServiceManager.TraceException(this, exception);
                // Cancellation is told apart from server failures only by the inner exception
                // type; a cancelled call falls through to the success result below.
                if (!(exception.InnerException is OperationCanceledException))
                    return MakeServiceError(exception, product);
            }
            return ActivationResult.CreateSccessResult();
        }

        /// <summary>
        /// The update of the base product and its event come first, so the file's records are
        /// announced only when that update did not throw. Unlike ActivateProduct, the product id is
        /// read here on every call.
        /// </summary>
        public ActivationResult UpdateProduct(LicenseRequest request, IProductInfo product, string sessionId, string activationCode,
            CancellationToken cancellationToken)
        {
            try
            {
                LicenseActivator singleCounter = new LicenseActivator();
                singleCounter.UpdateProduct(request, product, sessionId, activationCode, cancellationToken);
                ProductUpdated?.Invoke(this,
                    new ProductUpdatedEventArgs(product, activationCode));
                string pid = request.GetProductId();
                if (!string.IsNullOrEmpty(pid) && File.Exists(pid))
                {
                    LoadAllActivatedFromProductId(pid, activationCode);
                }
            }
            catch (LicenseException exception)
            {
                ServiceManager.TraceException(this, exception);
                if (!(exception.InnerException is OperationCanceledException))
                    return MakeServiceError(exception, product);
            }
            return ActivationResult.CreateSccessResult();

        }

        /// <summary>
        /// Each record is raised through ProductUpdated with a third argument of true, reusing the
        /// activation code of the base update. An unreadable file raises nothing, and an empty list
        /// also raises nothing.
        /// </summary>
        private void LoadAllActivatedFromProductId(string fileName, string activationCode)
        {
            List<ProductRecord> activatedProductsFromPid = ReadActivatedProductsWithoutException(fileName);
            if (activatedProductsFromPid == null)
                return;
           foreach (ProductRecord product in activatedProductsFromPid)
           {
               this.ProductUpdated?.Invoke(this, new ProductUpdatedEventArgs(product, activationCode, true));
           }
        }

        /// <summary>
        /// Maps the exception to an ActivationResult by checking the inner ProtocolException first,
        /// then the error code name in a fixed order. Only ProductExpired clears AllowRetry; every
        /// other branch leaves retry allowed.
        /// </summary>
        private static ActivationResult MakeServiceError(LicenseException serviceException, IProductInfo information)
        {
            Exception innerException = serviceException.InnerException;
            ProtocolException protocolException = innerException as ProtocolException;

            bool allowRetry = true;
            string errorString;
            ActivationErrorKind type;

            if (protocolException != null)
            {
                errorString = CmdLibraryStrings.NoProtocolSupportError;
                type = ActivationErrorKind.WCFProtocolError;
            }
            else if (serviceException.GetErrorCode() == null ||
                     serviceException.GetErrorCode().Name == AppActivationServiceErrors.UnspecifiedServerError)
            {
                // A missing error code and UnspecifiedServerError both fall back to the
                // exception's own message.
                errorString = serviceException.Message;
                type = ActivationErrorKind.UncknownProductManagementServerError;
            }
            else if (serviceException.GetErrorCode().Name == AppActivationServiceErrors.ProductExpired)
            {
                errorString = string.Format(CmdLibraryStrings.AgentErrorProductExpired,
                    information.GetString(ProductInfoString.ProductFullName));
                allowRetry = false;
                type = ActivationErrorKind.ProductExpired;
            }
            else if (serviceException.GetErrorCode().Name == AppActivationServiceErrors.NoProductLicences)
            {
                errorString = CmdLibraryStrings.AgentNoProductLicences;
                type = ActivationErrorKind.NoProductLicences;
            }
            else if (serviceException.GetErrorCode().Name == AppActivationServiceErrors.NoAvailableSeats)
            {
                // NoAvailableSeats shows the same message as NoProductLicences, but callers can
                // still tell the two apart through ErrorKind.
                errorString = CmdLibraryStrings.AgentNoProductLicences;
                type = ActivationErrorKind.NoAvailableSeats;
            }
            else if (serviceException.GetErrorCode().Name == AppActivationServiceErrors.ProductVersionIsNotSupported)
            {
                errorString = string.Format(CmdLibraryStrings.AgentErrorUnsopportedVersion, information.Version);
                type = ActivationErrorKind.ProductVersionIsNotSupported;
            }
            else if (serviceException.GetErrorCode().Name == AppActivationServiceErrors.VersionMarkedBroken)
            {
                errorString = CmdLibraryStrings.AgentErrorVersionMarkedBroken;
                type = ActivationErrorKind.VersionMarkedBroken;
            }
            else if (serviceException.GetErrorCode().Name == AppActivationServiceErrors.Timeout)
            {
                errorString = CmdLibraryStrings.ConnectionTimeoutError;
                type = ActivationErrorKind.Timeout;
            }
            else if (serviceException.GetErrorCode().Name == AppActivationServiceErrors.ConnectionError)
            {
                errorString = CmdLibraryStrings.ConnectionErrorMsg2;
                type = ActivationErrorKind.ConnectionError;
            }
            else
            {
                // Unknown codes show their raw name, so a code named X becomes the message "Server
                // Error: X".
                errorString = "Server Error: " + serviceException.GetErrorCode().Name;
                type = ActivationErrorKind.UncknownProductManagementServerError;
            }

            return new ActivationResult() { AllowRetry = allowRetry, ErrorMessage = errorString, ErrorKind = type };
        }

        /// <summary>
        /// Any read or JSON failure is logged at debug level and becomes null. A file holding the
        /// JSON literal null also yields null, so callers treat both cases the same way.
        /// </summary>
        private List<ProductRecord> ReadActivatedProductsWithoutException(string fileName)
        {
            List<ProductRecord> activatedProductsWithoutException = null;
            try
            {
                activatedProductsWithoutException = JsonConvert.DeserializeObject<List<ProductRecord>>(File.ReadAllText(fileName));
            }
            catch (Exception e)
            {
                Logger.Debug(e.Message);
                return null;
            }

            return activatedProductsWithoutException;
        }

        /// <summary>
        /// True when both ProductUID strings are equal ignoring case. For a ProductRecord the UID
        /// is its SiteCode.
        /// </summary>
        private static bool IsUniqueProductVersion(IProductInfo product, IProductInfo presentedProduct)
        {
            return (string.Compare(product.GetString(ProductInfoString.ProductUID), presentedProduct.GetString(ProductInfoString.ProductUID), true) == 0);
        }

        /// <summary>
        /// Returns false only when the file gives no list, which sends the caller to single-product
        /// activation. An empty list returns true, so nothing is activated. ProductActivated is
        /// raised only for entries that activated without throwing.
        /// </summary>
        private bool TryActivateAllActivatedOnServer(LicenseRequest request, string fileName, IProductInfo baseProduct, string sessionId, LicenseActivator singleCounter, CancellationToken cancellationToken)
        {
            List<ProductRecord> activatedProductsFromPid = ReadActivatedProductsWithoutException(fileName);
            if (activatedProductsFromPid == null)
                return false;

            LicenseException serviceErorToRaise = null;

            foreach (ProductRecord product in activatedProductsFromPid)
            {
                try
                {
                    singleCounter.ActivateVersionSeatNumberForProduct(request, sessionId, product, cancellationToken);
                    this.ProductActivated?.Invoke(this, new ProductEventArgs(sessionId, product));
                }
                catch (Exception serviceError)
                {
                    // Every exception type is caught here. Only a failure of the entry matching
                    // the base product is kept, and a later match replaces an earlier one. The
                    // caught exception becomes the InnerException of the new one, so
                    // MakeServiceError inspects the original error.
                    if (IsUniqueProductVersion(baseProduct, product))
                    {
                        //Propagate exception from base product activation
                        serviceErorToRaise = new LicenseException(serviceError);
                    }
                }
            }

            // The kept failure is thrown only after every entry has been tried, so one failing
            // product does not stop the rest.
            if (serviceErorToRaise != null)
                throw serviceErorToRaise;

            return true;
        }

        /// <summary>
        /// The status starts as Valid and stays Valid when GetLicenceStatus throws a
        /// LicenseException. Other exception types still propagate.
        /// </summary>
        public LisenseStatus ValidateLicense(LicenseRequest request, IProductInfo product, string activationCode,
                    string sessionId)
        {
            LicenseActivator singleCounter = new LicenseActivator();
            LisenseStatus status = LisenseStatus.Valid;

            try
            {
                status = singleCounter.GetLicenceStatus(request, product, activationCode, sessionId);
            }
            catch (LicenseException)
            {
            }

            return status;
        }

        /// <summary>
        /// An IProductInfo built from one JSON entry of the product id file. BuildType is always
        /// Release, and the icon and image are always null.
        /// </summary>
        private class ProductRecord : IProductInfo
        {
            public string Name { get; set; }
            public string SiteCode { get; set; }
            public string Version { get; set; }
            public string Edition { get; set; }
            public BuildType BuildType { get { return BuildType.Release; } }
            public System.Drawing.Icon Icon { get { return null; } }

            Version IProductInfo.Version
            {
                get
                {
                    // The string Version is parsed on first use and cached, so "1.2.3" becomes
                    // Version 1.2.3. A null or empty string gives null, and a malformed one throws
                    // from the Version constructor.
                    if(version==null && !string.IsNullOrEmpty(Version))
                    {
                        version = new Version(Version);
                    }
                    return version;
                }
            }
            private System.Version version;
            public string GetString(Devart.Shell.ProductInfoString type)
            {
                if (type == ProductInfoString.Publisher)
                {
                    return "Devart ltd";
                }
                // ProductName and ProductAppInternalName both map to Name.
                if(type == ProductInfoString.ProductName)
                {
                    return Name;
                }
                if (type == ProductInfoString.ProductAppInternalName)
                {
                    return Name;
                }
                if (type == ProductInfoString.ProductUID)
                {
                    return SiteCode;
                }
                if (type == ProductInfoString.Edition)
                {
                    return Edition;
                }
                // Any other requested string type yields an empty string, not null.
                return string.Empty;
            }

            public System.Drawing.Image GetImage(Devart.Shell.ProductImage imageType)
            {
                return null;
            }
        }
    }
}
