namespace Devart.LicensingService
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// A failed call to the licensing service. The cause is the inner exception: a service fault
    /// (FaultException, whose code names the error), a ProtocolException for an answer that is no
    /// service answer, or an OperationCanceledException when the caller cancelled.
    /// </summary>
    [Serializable]
    internal class LicenseException : Exception
    {
        public LicenseException(Exception innerException)
            : base(innerException != null ? innerException.Message : string.Empty, innerException)
        {
        }

        /// <summary>
        /// The error code of a service fault; null when the cause is no fault.
        /// </summary>
        public FaultCode GetErrorCode()
        {
            FaultException fault = InnerException as FaultException;
            if (fault == null && InnerException is LicenseException)
            {
                return ((LicenseException)InnerException).GetErrorCode();
            }
            return fault != null ? fault.Code : null;
        }
    }
}
