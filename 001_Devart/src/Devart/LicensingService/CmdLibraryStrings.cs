/*
 * Holds the texts shown when online activation against the licensing service fails, one constant
 * per cause. The two that hold {0} are composite format strings taking one argument: the product
 * in the expired-subscription text and the version number in the unsupported-version text. The
 * others are shown as they are.
 */
namespace Devart.LicensingService
{
    /// <summary>
    /// The messages of online activation errors.
    /// </summary>
    internal static class CmdLibraryStrings
    {
        public const string NoProtocolSupportError = "The licensing service answered in a way this version does not understand.";
        public const string AgentErrorProductExpired = "The subscription of {0} has expired.";
        public const string AgentNoProductLicences = "There are no free licences of the product for this licence key.";
        public const string AgentErrorUnsopportedVersion = "Version {0} of the product cannot be activated with this licence key.";
        public const string AgentErrorVersionMarkedBroken = "This version of the product can no longer be activated; please update it.";
        public const string ConnectionTimeoutError = "The licensing service did not answer in time.";
        public const string ConnectionErrorMsg2 = "The licensing service cannot be reached. Check the connection and try again.";
    }
}
