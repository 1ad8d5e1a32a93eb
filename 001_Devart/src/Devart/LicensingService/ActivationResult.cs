namespace Devart.LicensingService
{
    /// <summary>
    /// The outcome of an online activation call: success, or the error with its kind, its message
    /// for the user and whether trying again may help.
    /// </summary>
    internal class ActivationResult
    {
        public bool Success
        {
            get { return ErrorKind == ActivationErrorKind.None; }
        }

        public ActivationErrorKind ErrorKind { get; set; }

        public string ErrorMessage { get; set; }

        public bool AllowRetry { get; set; }

        public static ActivationResult CreateSccessResult()
        {
            return new ActivationResult() { ErrorKind = ActivationErrorKind.None, ErrorMessage = string.Empty, AllowRetry = false };
        }
    }
}
