namespace Devart.LicensingService
{
    using System.Diagnostics;

    /// <summary>
    /// The licensing code's diagnostics; they go to the trace.
    /// </summary>
    internal static class Logger
    {
        public static void Debug(string message)
        {
            Trace.WriteLine(message, "Licensing");
        }
    }
}
