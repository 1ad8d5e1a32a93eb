/*
 * Manages one client session with the server's SOAP services. InitService builds the service
 * proxies for an access level. Login then negotiates a service version, fetches the server's
 * public key, encrypts the password with it and stores the returned token. InitDragnetService
 * afterwards creates a second service that reuses that token and the session cookie. Connection
 * state lives in instance fields that ResetAll clears together, and an abort flag guarded by a
 * lock lets another thread request cancellation, which TestAbort turns into an exception. Static
 * helpers configure proxies, compute a cached machine identifier and turn certificate and SOAP
 * errors into readable text.
 */
using System;
using System.Text;
using System.Reflection;
using System.Net;
using VaultClientNetLib.ClientService;
using VaultClientNetLib.AdminService;
using VaultClientNetLib.DragnetService;
using VaultLib;
using System.Management;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Security.Cryptography;

namespace VaultClientNetLib
{
	public partial class VaultConnection
	{
        /// <summary>
        /// 524288 bytes is 512 KiB, four times the 131072-byte (128 KiB) transfer chunk below.
        /// </summary>
        public const int _downloadDiskWriteBufferSize = 524288;
        /// <summary>
        /// _downloadBuffer is allocated at exactly this size.
        /// </summary>
        public const int _downloadDiskWriteTransferChunkSize = 131072;
        /// <summary>
        /// Upload reads use the same 128 KiB size as the download transfer chunk.
        /// </summary>
        protected const int _uploadDiskReadBufferSize = 131072;
        private const int _asyncWaitTime = 200;
        /// <summary>
        /// Chooses the version list offered to the server from VaultLib.Brander.IsVaultPro(). Login
        /// sends this list, and on its fallback path it uses the last element as the upper bound of
        /// the candidate versions.
        /// </summary>
        int[] _supportedServiceVersions
        {
            get
            {
                if (VaultLib.Brander.IsVaultPro())
                {
                    return this._vaultProClientSupportedServiceVersions;
                }
                else
                {
                    return this._vaultStdClientSupportedServiceVersions;
                }
            }
        }
        /// <summary>
        /// Single version offered when IsVaultPro() is false; Login's fallback then builds the
        /// candidate list 1..110 from this last element.
        /// </summary>
        private int[] _vaultStdClientSupportedServiceVersions = new int[] { 110 };
        /// <summary>
        /// Single version offered when IsVaultPro() is true; the fallback candidate list then runs
        /// 1..1100.
        /// </summary>
        private int[] _vaultProClientSupportedServiceVersions = new int[] { 1100 };
        /// <summary>
        /// Stays -1 until Login picks the highest version both sides support, so -1 from
        /// ServiceVersion means no version has been negotiated yet.
        /// </summary>
        private int _serviceVersion = -1;
		/// <summary>
		/// Allocated once per connection at the transfer chunk size and reused for every chunk.
		/// </summary>
		private byte[] _downloadBuffer = new byte[_downloadDiskWriteTransferChunkSize];
        /// <summary>
        /// Milliseconds, like the request timeout below; SetTimeouts replaces both.
        /// </summary>
        protected int _downloadTimeout = 60 * 60 * 1000; // 1 hour
        /// <summary>
        /// Copied to each service object's Timeout when InitService or InitDragnetService creates
        /// it, and to existing ones by SetTimeouts.
        /// </summary>
        protected int _servicerequestTimeout = 120 * 60 * 1000; // 2 hours
        /// <summary>
        /// Only a starting value; Login overwrites it from the login URL before InitDragnetService
        /// can read it.
        /// </summary>
        private string _strDragnetServiceBase = "http://localhost/VaultPro";
        /// <summary>
        /// Set once InitDragnetService has attached the token to the new service; cleared by
        /// ResetServices.
        /// </summary>
        private bool _bLoggedIntoDragnet = false;

        /// For detecting that the operation should abort ///
        private object _abortingLock = new object();
        /// <summary>
        /// Read and written only while holding _abortingLock, so Abort on one thread and TestAbort
        /// on a worker thread see a consistent value.
        /// </summary>
        private bool _aborting;

        /// For tracking the server URL the client last tried to connect to.
        public string LastAttemptedConnection = string.Empty;

        /// <summary>
        /// Created by InitService. While it is null, CheckInitialized throws and ValidClientService
        /// is false.
        /// </summary>
        protected VaultClientNetLib.ClientService.VaultService _clientService = null;
        /// <summary>
        /// Non-null only after InitService was called with AccessLevelType.Admin.
        /// </summary>
        protected VaultClientNetLib.AdminService.VaultAdminService _adminService = null;
        /// <summary>
        /// Created only by InitDragnetService, for a connected Client-level session.
        /// </summary>
        protected VaultClientNetLib.DragnetService.DragnetWebService _dragnetService = null;
		protected AccessLevelType _accessLevel;
        protected bool _bConnected;
        protected string _strUserLogin;
        /// <summary>
        /// Set by a successful Login and exposed through Password; ResetLoginInformation clears it.
        /// </summary>
        protected string _strPassword;
        protected string _strURLBase;
		private BugTrackingApp _bugApp;
		/// <summary>
		/// Static, so one value is shared by all connections; the first read of MachineID fills it.
		/// </summary>
		private static string _machineIDString = null;	// Used to identify this machine when requesting compute server resources.

		/// <summary>
		/// Runs on the finalizer thread when the object is collected. If a session is still marked
		/// connected it calls Logout, so the session is ended even without an explicit call.
		/// </summary>
		~VaultConnection()
		{
			if (Connected)
			{
				Logout();
			}
		}

		public AccessLevelType AccessLevel
		{
			get
			{
				return _accessLevel;
			}
		}

        public bool LoggedIntoDragnet
        {
            get { return _bLoggedIntoDragnet; }
        }

		public BugTrackingApp BugApp
		{
			get
			{
				return _bugApp;
			}
			set
			{
				_bugApp = value;
			}
		}

        public int ServiceVersion
        {
            get
            {
                return this._serviceVersion;
            }
        }

        public bool UsingSSL
        {
            get
            {
                if (this.Connected)
                {
                    if (this.URLBase.ToLower().StartsWith("https://"))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Used to signal an attempt to abort the current connection.
        /// </summary>
        public void Abort()
        {
            // Only raises the flag; work stops when the running operation next calls TestAbort.
            lock (this._abortingLock)
            {
                this._aborting = true;
            }
        }

        public bool ValidClientService
        {
            get
            {
                return (this._clientService != null);
            }
        }

        /// <summary>
        /// The order matters. ResetConnection clears the auth values on the service objects while
        /// they still exist, and ResetServices then drops those objects. ResetLoginInformation
        /// copies the URL into LastAttemptedConnection before clearing it.
        /// </summary>
        void ResetAll()
        {
            ResetConnection();
            ResetServices();
            ResetLoginInformation();
        }

        void ResetServices()
        {
            // Client is the level restored here, so AccessLevel reads Client after any reset until
            // InitService stores a new one.
            _accessLevel = AccessLevelType.Client;
            _clientService = null;
            _adminService = null;
            if (_dragnetService != null)
            {
                // A failed logout of the work-item service is ignored, so it never leaves the
                // connection half reset.
                try
                {
                    _dragnetService.Logout();
                }
                catch { }
                _dragnetService = null;
            }
            _bLoggedIntoDragnet = false;
        }

		/// <summary>
		/// Drops only the tokens and the connected flag. The service objects and login details stay
		/// for ResetServices and ResetLoginInformation to clear.
		/// </summary>
		void ResetConnection()
		{
			_bConnected = false;
			if (_clientService != null)
            {
                _clientService.VaultAuthValue = null;
            }
			if (_adminService != null)
            {
                _adminService.VaultAuthValue = null;
            }
            if (_dragnetService != null)
            {
                _dragnetService.VaultAuthValue = null;
            }
		}

        /// <summary>
        /// Use this function to change the MachineID string (Server Name/Domain) passed to compute servers.
        /// Used for testing.
        /// </summary>
        /// <param name="strMachineID"></param>
        public static void SetNewMachineID(string strMachineID)
        {
            // Overwrites the value MachineID returns. Passing null makes the next MachineID read
            // recompute it from the machine and domain.
            _machineIDString = strMachineID;
        }

        public void SetTimeouts(int downloadTimeout, int servicerequestTimeout)
        {
            // The fields are stored first so that services created later pick up the values. Each
            // existing service is then updated in turn, and an exception from any setter is
            // swallowed, leaving the services after it in this list unchanged.
            _downloadTimeout = downloadTimeout;
            _servicerequestTimeout = servicerequestTimeout;
            try
            {
                if (_adminService != null) _adminService.Timeout = servicerequestTimeout;
                if (_clientService != null) _clientService.Timeout = servicerequestTimeout;
                if (_dragnetService != null) _dragnetService.Timeout = servicerequestTimeout;
            }
            catch (Exception)
            {
                // Client doesn't implement say that RequestTimeout property then I don't use it.
            }
        }

		System.Net.ICredentials GetNetworkCredentials()
		{
            // InitService, InitDragnetService and ResetProxy take their server or proxy
            // credentials from here, so those requests authenticate as the process's current
            // security context.
            return CredentialCache.DefaultCredentials;
        }

		void ResetLoginInformation()
		{
            // Saves the URL that is about to be cleared, so the last server tried stays readable
            // after a reset.
            LastAttemptedConnection = _strURLBase;
            _strUserLogin = null;
			_strPassword = null;
			_strURLBase = null;
		}

		void CheckLoggedIn()
		{
			// Guard that throws a localized message while no Login has succeeded.
			if (!_bConnected)
				throw (new System.Exception(Resources.ExceptionStrings.GetString("NotLoggedIn")));
		}

		void CheckInitialized()
		{
			// Checks only that InitService created the client service, not that anyone is logged
			// in; Login relies on it.
			if (_clientService == null)
            {
                throw (new System.Exception(Resources.ExceptionStrings.GetString("ServiceNotInitialized")));
			}
		}

		public DragnetService.DragnetWebService DragnetServiceInstance
		{
			// Null until InitDragnetService runs for a connected Client-level session, and null
			// again after ResetServices.
			get { return this._dragnetService; }
		}

        public bool Connected
		{
			get { return this._bConnected; }
		}

        public string UserLogin
		{
			get { return this._strUserLogin; }
		}

        public string Password
        {
            get { return this._strPassword; }
        }

        public string URLBase
		{
			get { return this._strURLBase; }
		}

        public string DragnetURLBase
        {
            get { return this._strDragnetServiceBase; }
        }

        /// <summary>
        /// This function will use WMI to get the machine ID(machine/domain) of this
        /// machine.  This is the form that Vault Pro needs to use to determine what
        /// resources are available on the given machine and authentication is
        /// available.
        /// </summary>
        public static string MachineID
        {
            get
            {
                // Computed on first read and then cached in the static field. It asks WMI for the
                // Domain of the Win32_ComputerSystem entry named after this machine, and falls
                // back to the user's domain if that lookup throws for any reason. For example,
                // machine BUILD01 in domain Corp.Local gives build01/corp.local.
                if (_machineIDString == null)
                {
                    object objDomain = null;
                    try
                    {
                        ManagementPath path = new ManagementPath();
                        path.Server = Environment.MachineName;
                        path.NamespacePath = @"root\CIMV2";
                        path.RelativePath = @"Win32_ComputerSystem.Name='" + Environment.MachineName + @"'";

                        ManagementObject mo = new ManagementObject(path);
                        objDomain = mo["Domain"];
                    }
                    catch
                    {
                        objDomain = Environment.UserDomainName;
                    }

                    string strDomain = String.Empty;
                    // A null domain adds no slash, so the identifier is just the lower-cased
                    // machine name.
                    if (objDomain != null)
                    {
                        strDomain = "/" + objDomain.ToString().ToLower();
                    }
                    _machineIDString = Environment.MachineName.ToLower() + strDomain;

                }
                return _machineIDString;
            }
        }
        /// <summary>
        /// Get Soap exception message from exception and then return a simple message describing it.
        /// 
        /// This function allows specific soap exception processing of particular messages.  This 
        /// function is guaranteed not to return a value for what GetSoapExceptionMessage would not
        /// have returned.
        /// 
        /// </summary>
        /// <param name="e">Exception return value</param>
        /// <returns>Exception message intended for the user</returns>
        public static string GetSoapExceptionMessage(Exception e)
        {
            return SoapExceptions.GetSoapExceptionMessage(e);
        }

        /// <summary>
        /// Same delegation to SoapExceptions, for callers that already hold a numeric status code.
        /// </summary>
        public static string GetSoapExceptionMessage(int statusCode)
        {
            return SoapExceptions.GetSoapExceptionMessage(statusCode);
        }

        public static int GetSoapExceptionStatusCodeInt(System.Exception e)
        {
            // Login treats -1 from this call as an unknown server error and retries version
            // negotiation with a wider list.
            return SoapExceptions.GetSoapExceptionStatusCodeInt(e);
        }

        public static string GetSoapExceptionErrorMessage(System.Exception e)
        {
            return SoapExceptions.GetSoapExceptionErrorMessage(e);
        }

        public static string GetCertificateProblemMessage(int Problem)
		{
			// Maps the certificate codes in MonikerBindingFlags to text. Most map to the
			// constant's own name and two map to a sentence. Any other value, zero included, gives
			// "Unknown Certificate Problem.".
			string errorMessage = "";
			switch(Problem)
			{
				case MonikerBindingFlags.CertCHAINING:
					errorMessage = "CertCHAINING";
					break;

				case MonikerBindingFlags.CertCN_NO_MATCH:
					errorMessage = "CertCN_NO_MATCH";
					break;

				case MonikerBindingFlags.CertCRITICAL:
					errorMessage = "CertCRITICAL";
					break;

				case MonikerBindingFlags.CertISSUERCHAINING:
					errorMessage = "CertISSUERCHAINING";
					break;

				case MonikerBindingFlags.CertMALFORMED:
					errorMessage = "CertMALFORMED";
					break;

				case MonikerBindingFlags.CertPATHLENCONST:
					errorMessage = "CertPATHLENCONST";
					break;

				case MonikerBindingFlags.CertPURPOSE:
					errorMessage = "CertPURPOSE";
					break;

				case MonikerBindingFlags.CertREVOCATION_FAILURE:
					errorMessage = "CertREVOCATION_FAILURE";
					break;

				case MonikerBindingFlags.CertREVOKED:
					errorMessage = "CertREVOKED";
					break;

				case MonikerBindingFlags.CertROLE:
					errorMessage = "CertROLE";
					break;

				case MonikerBindingFlags.CertUNTRUSTEDCA:
					errorMessage = "CertUNTRUSTEDCA";
					break;

				case MonikerBindingFlags.CertUNTRUSTEDTESTROOT:
					errorMessage = "CertUNTRUSTEDTESTROOT";
					break;

				case MonikerBindingFlags.CertVALIDITYPERIODNESTING:
					errorMessage = "CertVALIDITYPERIODNESTING";
					break;

				case MonikerBindingFlags.CertWRONG_USAGE:
					errorMessage = "CertWRONG_USAGE";
					break;

				case MonikerBindingFlags.CertValidationIssuerUntrusted:
					errorMessage = "The issuer is untrusted.";
					break;

				case MonikerBindingFlags.CertValidationExpired:
					errorMessage = "The certificate has expired.";
					break;

				default:
					errorMessage = "Unknown Certificate Problem.";
					break;
			}
			return errorMessage;
		}

        /// <summary>
        /// Gets an error message string from a X509ChainStatus object.
        /// </summary>
        public static string GetCertificateProblemMessage(X509ChainStatus x509ChainStatus)
        {
            // The builder starts with a newline and each appended line ends with one, so the final
            // trim removes exactly one trailing separator. With a status of NoError only the
            // leading newline is built, and the result is an empty string. For example, Revoked
            // plus NotTimeValid gives a newline, the time sentence, a newline, then the revoked
            // sentence.
            StringBuilder statusMessageBuilder = new StringBuilder();

            // Add a startup newline
            statusMessageBuilder.Append(Environment.NewLine);
            if (x509ChainStatus.Status != X509ChainStatusFlags.NoError)
            {
                // When StatusInformation has text, only that text is used and the flags are not
                // examined. A status whose set flags are none of those tested below also ends up
                // as an empty string.
                if (!String.IsNullOrEmpty(x509ChainStatus.StatusInformation))
                {
                    statusMessageBuilder.AppendLine(x509ChainStatus.StatusInformation);
                }
                else
                {
                    // Each test masks a single flag, so every flag that is set adds its own
                    // sentence, in the order the tests appear.
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.NotTimeValid) ==
                        X509ChainStatusFlags.NotTimeValid)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain is not valid due to an invalid time value, such as a value that indicates an expired certificate.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.NotTimeNested) ==
                        X509ChainStatusFlags.NotTimeNested)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The CA (certificate authority) certificate and the issued certificate have validity periods that are not nested.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.Revoked) ==
                        X509ChainStatusFlags.Revoked)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain is invalid due to a revoked certificate.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.NotSignatureValid) ==
                        X509ChainStatusFlags.NotSignatureValid)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain is invalid due to an invalid certificate signature.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.NotValidForUsage) ==
                        X509ChainStatusFlags.NotValidForUsage)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 key usage is not valid.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.UntrustedRoot) ==
                        X509ChainStatusFlags.UntrustedRoot)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain is invalid due to an untrusted root certificate.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.RevocationStatusUnknown) ==
                        X509ChainStatusFlags.RevocationStatusUnknown)
                    {
                        statusMessageBuilder.AppendFormat(
                            "It is not possible to determine whether the certificate has been revoked.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.Cyclic) ==
                        X509ChainStatusFlags.Cyclic)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain could not be built.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.InvalidExtension) ==
                        X509ChainStatusFlags.InvalidExtension)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain is invalid due to an invalid extension.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.InvalidPolicyConstraints) ==
                        X509ChainStatusFlags.InvalidPolicyConstraints)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain is invalid due to invalid policy constraints.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.InvalidBasicConstraints) ==
                        X509ChainStatusFlags.InvalidBasicConstraints)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain is invalid due to invalid basic constraints.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.InvalidNameConstraints) ==
                        X509ChainStatusFlags.InvalidNameConstraints)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain is invalid due to invalid name constraints.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.HasNotSupportedNameConstraint) ==
                        X509ChainStatusFlags.HasNotSupportedNameConstraint)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The certificate does not have a supported name constant or has a name constant that is unsupported.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.HasNotDefinedNameConstraint) ==
                        X509ChainStatusFlags.HasNotDefinedNameConstraint)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The certificate has an undefined name constant.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.HasNotPermittedNameConstraint) ==
                        X509ChainStatusFlags.HasNotPermittedNameConstraint)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The certificate has an impermissible name constraint.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.HasExcludedNameConstraint) ==
                        X509ChainStatusFlags.HasExcludedNameConstraint)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain is invalid because a certificate has excluded a name constraint.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.PartialChain) ==
                        X509ChainStatusFlags.PartialChain)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The X509 chain could not be built up to the root certificate.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.CtlNotTimeValid) ==
                        X509ChainStatusFlags.CtlNotTimeValid)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The certificate trust list (CTL) is not valid because of an invalid time value, such as one that indicates that the CTL has expired.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.CtlNotSignatureValid) ==
                        X509ChainStatusFlags.CtlNotSignatureValid)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The certificate trust list (CTL) contains an invalid signature.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.CtlNotValidForUsage) ==
                        X509ChainStatusFlags.CtlNotValidForUsage)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The certificate trust list (CTL) is not valid for this use.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.OfflineRevocation) ==
                        X509ChainStatusFlags.OfflineRevocation)
                    {
                        statusMessageBuilder.AppendFormat(
                            "The online certificate revocation list (CRL) the X509 chain relies on is currently offline.{0}",
                            Environment.NewLine);
                    }
                    if ((x509ChainStatus.Status & X509ChainStatusFlags.NoIssuanceChainPolicy) ==
                        X509ChainStatusFlags.NoIssuanceChainPolicy)
                    {
                        statusMessageBuilder.AppendFormat(
                            "There is no certificate policy extension in the certificate.{0}",
                            Environment.NewLine);
                    }
                }
            }
            // Remove the last newline
            statusMessageBuilder.Length -= Environment.NewLine.Length;
            return statusMessageBuilder.ToString();
        }

        public void InitDragnetService()
        {
            // Does nothing until Login has succeeded, and below it acts only at Client access
            // level.
            if (!this._bConnected)
                return;

            // Logging happens only when the "connection" log class is enabled; strReport also
            // serves as the flag for the closing message.
            string strReport = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strReport = System.Reflection.MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strReport);
            }

            if (_accessLevel == AccessLevelType.Client)
            {
                // Any earlier instance is logged out first, with errors ignored, so calling this
                // again replaces the service instead of adding a second one.
                if (_dragnetService != null)
                {
                    try
                    {
                        _dragnetService.Logout();
                    }
                    catch { }
                    _dragnetService = null;
                    _bLoggedIntoDragnet = false;
                }
                // A new, empty container means the client service's cookies are not shared
                // automatically; the token and the session ID are copied over explicitly below.
                CookieContainer cookieContainer = new CookieContainer();
                _dragnetService = new VaultClientNetLib.DragnetService.DragnetWebService();
                _dragnetService.Proxy = this._clientService.Proxy;
                _dragnetService.CookieContainer = cookieContainer;
                // The base comes from the login URL, rewritten by Login, plus the service file
                // name.
                _dragnetService.Url = _strDragnetServiceBase + "/DragnetWebService.asmx";

                System.Uri baseUri = new System.Uri(_strDragnetServiceBase);
                // Keeps only the scheme, host and port with a trailing slash and drops the virtual
                // directory, so the cookie below applies to every path on the host. Uri.Port
                // supplies the scheme's default port when none was written, so the port always
                // appears.
                System.Uri authUri = new System.Uri(baseUri.Scheme + System.Uri.SchemeDelimiter + baseUri.Host
                    + ":" + baseUri.Port + "/");

                // Map the already existing _authHdr to the service directory for Vault and Vault Pro (the virtual web directory)
                if (_dragnetService.CookieContainer.GetCookies(authUri)["_authHdr"] == null)
                {
                    // Path "/" and the bare host let this token cookie match both the main service
                    // directory and the work-item directory.
                    _dragnetService.CookieContainer.Add(new Cookie("_authHdr", this._clientService.VaultAuthValue.Token, "/", authUri.Host));
                }

                try
                {
                    // Wrapped so that a service type rejecting the property does not stop
                    // initialisation.
                    _dragnetService.Credentials = this.GetNetworkCredentials();
                }
                catch (Exception)
                {
                    // Client doesn't implement this property then I don't use it.
                }
                if (this._dragnetService != null)
                {
                    this._dragnetService.Timeout = _servicerequestTimeout;
                    this._dragnetService.VaultAuthValue = this._clientService.VaultAuthValue;
                    // Needs the client service's cookie container to already hold an
                    // ASP.NET_SessionId cookie for this host. Its value is copied into the auth
                    // header that the work-item service sends.
                    this._dragnetService.VaultAuthValue.VaultSessionID = _clientService.CookieContainer.GetCookies(authUri)["ASP.NET_SessionId"].Value;
                    this._bLoggedIntoDragnet = true;
                }
            }
            if (strReport != null)
            {
                SimpleLogger.Log.WriteLine("connection", "{0} finished.", strReport);
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // Name:        SetRequestProxy
        // Purpose:     This function sets the proxy server and information
        //              for an http object (derived from the
        //              SoapHttpClientProtocol).  
        /////////////////////////////////////////////////////////////////////////
        public static void SetRequestProxy(System.Web.Services.Protocols.SoapHttpClientProtocol httpReq, int nProxySetting, string strProxyManualServer, string strProxyManualPort)
        {
            // A null request object is ignored and any exception while configuring is swallowed,
            // so this method does not throw.
            if (httpReq != null)
            {
                try
                {
                    // Setting 0 and any value above 2 both select the system default proxy, and 1
                    // selects a manual proxy. A setting of 2, or any negative value, falls to the
                    // last branch and gets an empty WebProxy with no address, so requests go
                    // direct.
                    if (nProxySetting == MonikerBindingFlags.BIND_USECONNECTIONSETTINGS || nProxySetting > MonikerBindingFlags.BIND_NOPROXY)
                    {
                        httpReq.Proxy = WebRequest.DefaultWebProxy;
                    }
                    else if (nProxySetting == MonikerBindingFlags.BIND_USEMANUPROXY)
                    {
                        // A null manual server leaves the request's current proxy as it was.
                        if (strProxyManualServer != null)
                        {
                            string strServerSubString = strProxyManualServer.ToUpper();
                            if (!strServerSubString.StartsWith("HTTP:/") && !strServerSubString.StartsWith("HTTPS:/"))
                            {
                                strProxyManualServer = "http://" + strProxyManualServer;
                            }
                            if (!string.IsNullOrEmpty(strProxyManualPort))
                            {
                                strProxyManualServer = strProxyManualServer + ":" + strProxyManualPort;
                            }
                            httpReq.Proxy = new System.Net.WebProxy(strProxyManualServer);
                        }
                    }
                    else
                    {
                        httpReq.Proxy = new System.Net.WebProxy();
                    }
                    // Default credentials are filled in only when the chosen proxy has none, so
                    // credentials already on a proxy are kept.
                    if ((httpReq.Proxy != null) && (httpReq.Proxy.Credentials == null))
                    {
                        httpReq.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public void ResetProxy(int proxySetting, string proxyManServer, string proxyManPort)
        {
            // Uses the same setting codes as SetRequestProxy but applies only to the client
            // service. Here the scheme test is case-sensitive, an empty port adds nothing, and the
            // proxy credentials are always replaced with the process defaults. Every exception is
            // swallowed, including the one raised when InitService has not yet created the client
            // service.
            try
            {
                if (proxySetting == MonikerBindingFlags.BIND_USECONNECTIONSETTINGS || proxySetting > MonikerBindingFlags.BIND_NOPROXY)
                {
                    _clientService.Proxy = WebRequest.DefaultWebProxy;
                }
                else if (proxySetting == MonikerBindingFlags.BIND_USEMANUPROXY)
                {
                    if (!proxyManServer.StartsWith("http://") && !proxyManServer.StartsWith("https://"))
                    {
                        proxyManServer = "http://" + proxyManServer;
                    }
                    if (proxyManPort != string.Empty)
                    {
                        proxyManServer = proxyManServer + ":" + proxyManPort;
                    }
                    WebProxy proxy = new WebProxy(proxyManServer);
                    _clientService.Proxy = proxy;
                }
                else
                {
                    _clientService.Proxy = new System.Net.WebProxy();
                }
                _clientService.Proxy.Credentials = this.GetNetworkCredentials();

            }
            catch
            {
            }
        }

        public NetworkCredential AssignProxyCredentials(string strProxyUser, string strProxyPassword, string strProxyDomain)
        {
            NetworkCredential creds = null;

            SoapHttpClientProtocol currentService = null;
            // Only Client and Admin levels pick a service. At PluginWebService level
            // currentService stays null and the method returns null.
            switch (_accessLevel)
            {
                case AccessLevelType.Client:
                    currentService = _clientService;
                    break;
                case AccessLevelType.Admin:
                    currentService = _adminService;
                    break;
            }

            // Credentials are set only when the service exists, has a proxy and the user name is
            // non-empty. The domain is used only when given. The returned object is the same
            // instance placed on the proxy.
            if ((currentService != null) && (currentService.Proxy != null) && !string.IsNullOrEmpty(strProxyUser))
            {
                if (String.IsNullOrEmpty(strProxyDomain))
                {
                    creds = new NetworkCredential(strProxyUser, strProxyPassword);
                }
                else
                {
                    creds = new NetworkCredential(strProxyUser, strProxyPassword, strProxyDomain);
                }
                currentService.Proxy.Credentials = creds;
            }

            return creds;
        }

        public void InitService(AccessLevelType accessLevel)
		{
            // Must run before Login, which checks that the client service exists. ResetAll runs
            // first, so re-initialising drops any current session, token and login details before
            // the new access level is stored.
            string strReport = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strReport = System.Reflection.MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strReport);
            }

			ResetAll();
			this._accessLevel = accessLevel;
			// One container is shared by the client and admin services, so cookies the server sets
			// through either one are sent by both.
			CookieContainer cookieContainer = new CookieContainer();
			this._clientService = new VaultClientNetLib.ClientService.VaultService();
			this._clientService.CookieContainer = cookieContainer;
            try
            {
                _clientService.Credentials = this.GetNetworkCredentials();
                // The proxy may be null here; in that case credentials are set only on the service
                // itself.
                if (_clientService.Proxy != null)
                {
                    _clientService.Proxy.Credentials = this.GetNetworkCredentials();
                }
            }
            catch
            {
                // Client doesn't implement this property then I don't use it.
            }
			if (accessLevel == AccessLevelType.Admin)
			{
				this._adminService = new VaultClientNetLib.AdminService.VaultAdminService();
				this._adminService.CookieContainer = cookieContainer;
                try
                {
                    _adminService.Credentials = this.GetNetworkCredentials();
                }
                catch (Exception)
                {
                    // Client doesn't implement this property then I don't use it.
                }
			}
            _clientService.Timeout = _servicerequestTimeout;
            // The admin service exists only at Admin level, hence the null check.
            if (_adminService != null) _adminService.Timeout = _servicerequestTimeout;

            if (strReport != null)
            {
                SimpleLogger.Log.WriteLine("connection", "{0} finished.", strReport);
            }
		}

        /// <summary>
        /// Let the server know that it is OK to process requests. 
        /// </summary>
        public void ClearAbortState()
        {
            // Only clears the local flag under the lock; nothing is sent to the server. It
            // discards an Abort that no TestAbort has consumed yet.
            lock (this._abortingLock)
            {
                this._aborting = false;
            }
        }

        /// <summary>
        /// Test to see if an abort signal has been sent and abort what is going on 
        /// if it has.  This method is generally used internally and it is not expected
        /// to be called in normal circumstances.
        /// </summary>
        public void TestAbort()
        {
            lock (this._abortingLock)
            {
                if ((this._aborting == true))
                {
                    // Cleared before throwing, so one Abort produces exactly one
                    // ConnectionAbortException, and later TestAbort calls pass until Abort is
                    // called again.
                    this._aborting = false;
                    throw new ConnectionAbortException();
                }
            }
        }

        /// <summary>
        /// Indicates whether an abort has been signaled against this connection. 
        /// It will return true after a call to the Abort method has been signaled 
        /// and before the abort state is cleared by ClearAbortState or TestAbort.
        /// </summary>
        /// <returns></returns>
        public bool CheckAbortState()
        {
            bool isAborting = false;
            lock (this._abortingLock)
            {
                // The copied value is a snapshot; another thread may call Abort or TestAbort as
                // soon as the lock is released.
                isAborting = this._aborting;
            }
            return isAborting;
        }

		public Int32 Login(string strURLBase, string strUserLogin, string strPassword)
		{
			// Requires InitService and no current login. It sets the endpoint URLs, negotiates the
			// service version, fetches the public key as modulus and exponent, encrypts the
			// password with it, logs in and stores the token. The returned value is the client
			// service's login result; at Admin level it stays 0 because the admin call's result is
			// not captured.
			string strReport = null;
			if (SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strReport = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection", "{0} started.", strReport);
			}

			CheckInitialized();
			// Read before any server contact, since its first read may query WMI; the value is
			// sent with whichever login call runs below.
			string strMachineID = MachineID;
			Int32 newLoginResult = 0;

            if (this._bConnected == true)
            {
                throw (new System.Exception(Resources.ExceptionStrings.GetString("AlreadyLoggedIn")));
            }

            // Stored before any server contact, so after a failed login URLBase still returns the
            // attempted URL while Connected stays false.
            this._strURLBase = strURLBase;
			switch (this._accessLevel)
			{
				case AccessLevelType.Admin:
					// At Admin level both the admin and the client service URLs are set; every
					// other level sets only the client one.
					this._adminService.Url = this._strURLBase + "/VaultAdminService.asmx";
					break;
			}
			this._clientService.Url = this._strURLBase + "/VaultService.asmx";
            // The work-item base is the login base with each "VaultService" replaced by
            // Brander.VirtualWorkItemDirName; a base without that text is used unchanged.
            this._strDragnetServiceBase = _strURLBase.Replace("VaultService", VaultLib.Brander.VirtualWorkItemDirName);
            
            //check supported service versions
            int[] serviceVersions = null;

            // The current timeout is saved so that the 90000 ms (90 second) limit below applies
            // only to the version check. It is restored after success and in each of the three
            // catch blocks.
            int defaultClientTimeout = _clientService.Timeout;
            try
            {
                // Temporarily set a shorter timeout
                _clientService.Timeout = 90000;
                try
                {
                    serviceVersions = _clientService.ValidateServiceVersions(this._supportedServiceVersions);
                }
                catch (Exception e)
                {
                    // Only -1, an unknown server error, triggers the wider retry; any other code
                    // is rethrown unchanged to the outer handlers.
                    int iResult = SoapExceptions.GetSoapExceptionStatusCodeInt(e);
                    if (iResult == -1)
                    { //an unknow server error occurred -- could be because the server doesn't know of our +
                        //supported service versions...so we will try to figure out what versions the server supports 
                        //based on it's error message
                        bool allSupported = true;
                        // Builds every version from 1 up to the last offered one. For the list
                        // {110} the array has 110 entries, and the loop fills index i-1 with i,
                        // giving 1, 2, ..., 110.
                        int[] newSupportedServiceVersions = new int[this._supportedServiceVersions[this._supportedServiceVersions.Length - 1]];
                        for (int i = newSupportedServiceVersions.Length; i > 0; i--)
                        {
                            newSupportedServiceVersions[i - 1] = i;
                        }
                        int[] serviceVersionTest = null;
                        serviceVersionTest = _clientService.ValidateServiceVersions(newSupportedServiceVersions);
                        // allSupported stays true only when none of the versions the server
                        // returned is in this client's own list. That case fails with code 1021;
                        // otherwise the server's answer becomes the negotiated list.
                        foreach (int t in serviceVersionTest)
                        {
                            foreach (int s in this._supportedServiceVersions)
                            {
                                if (t == s)
                                {
                                    allSupported = false;
                                    break;
                                }
                            }
                        }
                        if (allSupported == true)
                        {
                            throw new System.Exception(string.Format("{0}: {1}", 1021, Resources.ExceptionStrings.GetString("FailServiceVersionNotSupported")));
                        }
                        //if we get here then the server supports a version that we support
                        //so continue on...
                        serviceVersions = serviceVersionTest;
                    }
                    else
                    {
                        throw;
                    }
                }
                _clientService.Timeout = defaultClientTimeout;
            }
            catch (WebException wex)
            {
                _clientService.Timeout = defaultClientTimeout;
                VaultLib.SimpleLogger.Log.WriteLine_Urgent(wex);
                // A proxy authentication status gets its own 1022 message with the original
                // exception attached; every other WebException is reported as no server at the
                // URL.
                if (wex != null && wex.Response != null && ((HttpWebResponse)wex.Response).StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                {
                    throw new System.Exception(string.Format("{0}: {1}", 1022, Resources.ExceptionStrings.GetString("ProxyAuthenticationRequired")), wex);
                }
                else
                {
                    throw new System.Exception(String.Format(Resources.ExceptionStrings.GetString("NoServerAtURL"), this._strURLBase) + "  Web Exception: " + wex.Message);
                }
            }
            catch (InvalidOperationException ioex)
            {
                _clientService.Timeout = defaultClientTimeout;
                throw new System.Exception(String.Format(Resources.ExceptionStrings.GetString("NoServerAtURL"), this._strURLBase) + "  Web Exception: " + ioex.Message);
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                _clientService.Timeout = defaultClientTimeout;
                throw;
            }
            // A null reply, even without an exception, stops the login here with a request to
            // retry.
            if (serviceVersions == null)
            {
                throw new System.Exception("The server did not return its list of supported versions.  Please retry your login attempt.");
            }
            //determine the service version we will use (typically the highest mutually supported version)
            this._serviceVersion = Misc.GetHighestSupportedVersion(serviceVersions, this._supportedServiceVersions);

            // First we need to get the public key from the server.  We need this to encrypt the password
            // that we are going to send to the server.
            byte[] baExponent = null;
            byte[] baModulus = null;
            try
            {
                switch (this._accessLevel)
                {
                    case AccessLevelType.Admin:
                        // The admin service takes over the client service's proxy, so it uses the
                        // proxy that InitService and ResetProxy configured.
                        _adminService.Proxy = _clientService.Proxy;
                        _adminService.GetPublicKey(ref baModulus, ref baExponent);
                        break;
                    case AccessLevelType.Client:
                        _clientService.GetPublicKey(ref baModulus, ref baExponent);
                        break;
                    case AccessLevelType.PluginWebService:
                        _clientService.GetPublicKey(ref baModulus, ref baExponent);
                        break;
                }
            }
            catch (WebException wex)
            {
                throw new System.Exception(String.Format(Resources.ExceptionStrings.GetString("NoServerAtURL"), this._strURLBase) + "  Web Exception: " + wex.Message);
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                throw;
            }
            // Both key parts must have come back; if either is missing the login stops before the
            // password is used.
            if (baExponent == null || baModulus == null)
            { throw new System.Exception("Could not get public key from server"); }

            string strEncryptedPassword = null;
            string strPositionVector = null;
            // Yields the encrypted password and a second string, and Login passes both to the
            // server; a null encrypted password aborts the login.
            VaultLib.VaultUserCrypt.EncryptPassword(strPassword, baExponent, baModulus, out strEncryptedPassword, out strPositionVector);
            if (strEncryptedPassword == null) { throw new System.Exception("Could not encrypt password."); }

            string strAuthToken = null;
            try
            {
                switch (this._accessLevel)
                {
                    case AccessLevelType.Admin:
                        this._adminService.Login(strMachineID, false, strUserLogin, strEncryptedPassword, strPositionVector, ref strAuthToken);
                        break;
                    case AccessLevelType.Client:
                        // Client and PluginWebService levels both log in through the client
                        // service, and only these cases assign newLoginResult.
                        newLoginResult = this._clientService.Login(strMachineID, false, strUserLogin, strEncryptedPassword, strPositionVector, out strAuthToken);
                        break;
                    case AccessLevelType.PluginWebService:
                        newLoginResult = this._clientService.Login(strMachineID, false, strUserLogin, strEncryptedPassword, strPositionVector, out strAuthToken);
                        break;
                }
            }
            catch (WebException wex)
            {
                throw new System.Exception(String.Format(Resources.ExceptionStrings.GetString("NoServerAtURL"), this._strURLBase) + "  Web Exception: " + wex.Message);
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                throw;
            }
            // Connected state is set only after the server login call returns without error, so
            // any earlier exception leaves the connection logged out.
            this._bConnected = true;
            this._strUserLogin = strUserLogin;
            this._strPassword = strPassword;
            switch (this._accessLevel)
            {
                case AccessLevelType.Admin:
                    this._adminService.VaultAuthValue = new VaultLib.VaultAuth();
                    this._adminService.VaultAuthValue.Token = strAuthToken;
                    break;
            }
            // The client service gets the token at every level, Admin included, so client-service
            // calls and InitDragnetService can reuse it.
            this._clientService.VaultAuthValue = new VaultLib.VaultAuth();
            this._clientService.VaultAuthValue.Token = strAuthToken;

            if (strReport != null)
			{
				SimpleLogger.Log.WriteLine("connection", "{0} finished.", strReport);
			}
			return newLoginResult;
		}
	}

    /// <summary>
    /// Integer codes shared by the proxy helpers and the certificate message lookup in
    /// VaultConnection.
    /// </summary>
    public static class MonikerBindingFlags
    {
        /// <summary>
        /// Proxy modes read by SetRequestProxy and ResetProxy: 0 is the system default proxy, 1 a
        /// manual server and port, 2 no proxy. Values above 2 are treated like 0.
        /// </summary>
        public const int BIND_USECONNECTIONSETTINGS = 0;
        public const int BIND_USEMANUPROXY = 1;
        public const int BIND_NOPROXY = 2;

        /// <summary>
        /// The Cert codes below are matched by GetCertificateProblemMessage(int); each must stay
        /// distinct for its switch to compile.
        /// </summary>
        public const int CertCHAINING = -2146762486;
        public const int CertCN_NO_MATCH = -2146762481;
        public const int CertCRITICAL = -2146762491;
        public const int CertISSUERCHAINING = -2146762489;
        public const int CertMALFORMED = -2146762488;
        public const int CertPATHLENCONST = -2146762492;
        public const int CertPURPOSE = -2146762490;
        public const int CertREVOCATION_FAILURE = -2146762482;
        public const int CertREVOKED = -2146762484;
        public const int CertROLE = -2146762493;
        public const int CertUNTRUSTEDCA = -2146762478;
        public const int CertUNTRUSTEDTESTROOT = -2146762483;
        public const int CertVALIDITYPERIODNESTING = -2146762494;
        public const int CertWRONG_USAGE = -2146762480;
        public const int CertValidationExpired = -2146762495;
        public const int CertValidationIssuerUntrusted = -2146762487;
    }
}
