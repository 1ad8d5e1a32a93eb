/*
 * Sends three licensing operations as JSON POSTs and turns every failure into a LicenseException.
 * Each public method builds the common body with CreateRequest, adds its own fields, and passes it
 * to Call. Call appends the operation name to the service address, sends the body, and either
 * returns the answer text or throws. Activation and update only check that the answer parses as a
 * licence; the status query maps the answer's Status field to an enum value.
 */
namespace Devart.LicensingService
{
    using System;
    using System.IO;
    using System.Net;
    using System.ServiceModel;
    using System.Text;
    using System.Threading;
    using Devart.Shell;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using ProductLicensing;

    /// <summary>
    /// The calls to the licensing service: each posts a JSON request to the operation's address
    /// below the service address (activate, update, status) and reads the JSON answer. A service
    /// fault ({"ErrorCode": ..., "Message": ...} with an error status), an answer that is no
    /// service answer, a failed connection, a timeout or a cancellation is thrown as a
    /// LicenseException whose inner exception tells which.
    /// </summary>
    internal class LicenseActivator : LicenseServiceBase
    {
        /// <summary>
        /// Thirty seconds, used both for getting a response and for each read or write on the
        /// request and response streams.
        /// </summary>
        private const int TimeoutMilliseconds = 30000;

        /// <summary>
        /// Activates the product's version on the licence key, taking one seat.
        /// </summary>
        public void ActivateVersionSeatNumberForProduct(LicenseRequest request, string sessionId, IProductInfo product, CancellationToken cancellationToken)
        {
            JObject body = CreateRequest(request, product, sessionId);
            string answer = Call("activate", body, cancellationToken);
            ReadLicense(answer);
        }

        /// <summary>
        /// Updates the product's activation with the activation code the user was given.
        /// </summary>
        public void UpdateProduct(LicenseRequest request, IProductInfo product, string sessionId, string activationCode, CancellationToken cancellationToken)
        {
            JObject body = CreateRequest(request, product, sessionId);
            body["ActivationCode"] = activationCode;
            string answer = Call("update", body, cancellationToken);
            ReadLicense(answer);
        }

        /// <summary>
        /// The state of the licence the service holds for this key, machine and product.
        /// </summary>
        public LisenseStatus GetLicenceStatus(LicenseRequest request, IProductInfo product, string activationCode, string sessionId)
        {
            JObject body = CreateRequest(request, product, sessionId);
            body["ActivationCode"] = activationCode;
            // Passes CancellationToken.None, so this query cannot be cancelled; it ends only with
            // an answer, a failure or the 30-second timeout.
            string answer = Call("status", body, CancellationToken.None);
            try
            {
                string status = (string)JObject.Parse(answer)["Status"];
                // The name is matched ignoring case, so a Status that differs from a member name
                // only in letter case still matches it.
                return (LisenseStatus)Enum.Parse(typeof(LisenseStatus), status, true);
            }
            catch (Exception exception)
            {
                // Any failure, from text that is not JSON to a missing or unknown status, becomes
                // a protocol error.
                throw new LicenseException(new ProtocolException("The licence status answer cannot be read: " + exception.Message, exception));
            }
        }

        private static JObject CreateRequest(LicenseRequest request, IProductInfo product, string sessionId)
        {
            // The version comes from the LicenseStatusRequest built from the product; the edition
            // is set on it afterwards from the product's Edition string.
            LicenseStatusRequest statusRequest = new LicenseStatusRequest(product, request.LicenseNumber, request.HardwareId);
            statusRequest.Edition = product.GetString(ProductInfoString.Edition);
            JObject body = new JObject();
            body["LicenseNumber"] = statusRequest.LicenseNumber;
            body["HardwareId"] = statusRequest.HardwareId;
            body["Product"] = statusRequest.Product;
            body["Edition"] = statusRequest.Edition;
            body["Version"] = statusRequest.Version.ToString();
            body["SessionId"] = sessionId;
            return body;
        }

        private static void ReadLicense(string answer)
        {
            ProductLicense license;
            try
            {
                // The parsed licence is only checked, not kept, so callers learn of success only
                // because no exception is thrown.
                license = ProductLicense.FromJson(answer);
            }
            catch (JsonException exception)
            {
                throw new LicenseException(new ProtocolException("The activation answer cannot be read: " + exception.Message, exception));
            }
            if (license == null)
            {
                throw new LicenseException(new ProtocolException("The activation answer holds no licence."));
            }
        }

        private static string Call(string operation, JObject body, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                throw new LicenseException(new OperationCanceledException(cancellationToken));
            }
            string address = GetServiceAddress();
            // With no address, no request is made and the failure is reported as a connection
            // error.
            if (address == null)
            {
                throw Fault(AppActivationServiceErrors.ConnectionError, "No licensing service address is set (environment variable " + ServiceAddressVariable + ").");
            }
            // The operation name is appended with no separator added, so the service address must
            // already end with the separator the operation follows.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address + operation);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = TimeoutMilliseconds;
            request.ReadWriteTimeout = TimeoutMilliseconds;
            // Cancelling aborts the request, which makes the blocked call throw a WebException.
            // Disposing the registration stops a later cancel from aborting a finished request.
            using (cancellationToken.Register(request.Abort))
            {
                try
                {
                    byte[] data = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
                    // Must be set before the request stream is opened and must match the bytes
                    // written; the UTF-8 bytes carry no byte-order mark.
                    request.ContentLength = data.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                    using (WebResponse response = request.GetResponse())
                    {
                        return ReadBody(response);
                    }
                }
                catch (WebException exception)
                {
                    // Checked first because an abort caused by cancellation also arrives as a
                    // WebException and would otherwise count as a connection error.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        throw new LicenseException(new OperationCanceledException(cancellationToken));
                    }
                    if (exception.Status == WebExceptionStatus.Timeout)
                    {
                        throw Fault(AppActivationServiceErrors.Timeout, exception.Message);
                    }
                    // An HTTP error status still carries a response; its body is read for the
                    // service's fault before the response is disposed.
                    if (exception.Response != null)
                    {
                        using (WebResponse response = exception.Response)
                        {
                            throw ReadFault(ReadBody(response), exception);
                        }
                    }
                    // Anything else, such as a refused connection or a failed name lookup, counts
                    // as a connection error.
                    throw Fault(AppActivationServiceErrors.ConnectionError, exception.Message);
                }
            }
        }

        private static string ReadBody(WebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// The service's refusal: its error code and message, or a protocol error when the answer
        /// is no fault of the service.
        /// </summary>
        private static LicenseException ReadFault(string answer, WebException exception)
        {
            try
            {
                // Only a JSON object with a non-empty ErrorCode is a service fault; if its Message
                // is missing, the code is used in its place.
                JObject fault = JObject.Parse(answer);
                string code = (string)fault["ErrorCode"];
                if (!string.IsNullOrEmpty(code))
                {
                    return Fault(code, (string)fault["Message"] ?? code);
                }
            }
            catch (JsonException)
            {
            }
            // A body that is not JSON, or that has no ErrorCode or an empty one, becomes a
            // protocol error with the HTTP failure's message.
            return new LicenseException(new ProtocolException(exception.Message, exception));
        }

        /// <summary>
        /// Callers find the code and message in the FaultException that is the LicenseException's
        /// inner exception.
        /// </summary>
        private static LicenseException Fault(string code, string message)
        {
            return new LicenseException(new FaultException(new FaultReason(message), new FaultCode(code)));
        }
    }
}
