/*
 * Supplies the product branding used across the library. One shared instance holds the current
 * edition mode and a ResourceManager over the embedded branding resources. Static members return
 * fixed names, registry key paths, file names and web addresses. Callers reach the instance
 * through getInstance, may switch its mode with setMode and read it back through AppMode, while
 * the image getters look up named objects through the shared ResourceManager. Most members return
 * constants for the standard edition and do not consult the mode; only GetProductName chooses a
 * name from the mode it is given.
 */
namespace VaultLib
{
	public class Brander
	{
        public enum Mode
        {
            VaultStdMode,
            VaultProMode
        };

		/// <summary>
		/// Current edition. It starts as VaultStdMode and changes only through setMode; since there
		/// is a single instance, a change is seen by every caller.
		/// </summary>
		private Mode _mode;


		private System.Resources.ResourceManager resources;



        /// <summary>
        /// Private Constructor
		/// This constructor gets called once to initialize the singleton. 
        /// </summary>
		private Brander()
		{
            _mode = Mode.VaultStdMode;

            // Base name of the embedded resource set, searched in the assembly that contains this
            // code; every image getter reads through this one manager.
            resources = new System.Resources.ResourceManager("VaultLib.Resources.BranderResources", System.Reflection.Assembly.GetExecutingAssembly());
		}


		// this instance is what gets the brander.
		private static readonly Brander instance = new Brander();

		/// <summary>
		/// this is the access point for the singleton.
		/// </summary>
		/// <returns></returns>
		static public Brander getInstance()
		{
			// The static field initializer builds the instance once before first use, so every
			// call returns the same object with the same mode and resources.
			return instance;
		}

        public void setMode(Mode mode)
        {
            // No validation is done: any Mode value, including one cast from an out-of-range
            // integer, is stored as is.
            _mode = mode;
        }

		public Mode AppMode
		{
			get
			{
				return _mode;
			}
		}

		public string productName()
		{
			// Does not read _mode; GetProductName is the member that takes a mode and chooses
			// between the names.
			return "Vault Standard";
		}

		static public string GetProductName(Mode mode)
		{
			// Only VaultProMode picks the professional name; VaultStdMode and any other value fall
			// through to the standard name.
			if (mode == Mode.VaultProMode)
			{
				return "Vault Professional";
			}
			else
			{
				return "Vault Standard";
			}
		}

		static public string CompanyWithProductName
		{
			get
			{
				return "DorlaRen Vault Standard";
			}
		}

		static public string ProductName
		{
			get
			{
				return "Vault Standard";
			}
		}

		static public string ShortProductName
		{
			get
			{
				return "Vault";
			}
		}

		static public string VirtualWorkItemDirName
		{
			get
			{
				return "Vault";
			}
		}

        static public string ProductURL
        {
            get
            {
                return "http://www.vendor.example/vault";
            }
        }

        static public string ProductVersionURL
        {
            get
            {
                // CheckVersion's website lookup reads this as the address of the version XML it
                // downloads.
                return "http://www.vendor.example/vault/std_version.xml";
            }
        }

		public object getSplash()
		{
			// Returns the stored object untyped, so callers must cast it to the image type they
			// expect. The lookup depends on an entry with this exact key existing in the resource
			// set.
			return resources.GetObject("VaultSS.bmp");
		}

		public object getIcon()
		{
			return resources.GetObject("VaultStdIcon");
		}
        public object getIconBitmap16()
        {
            return resources.GetObject("Vicon16.bmp");
        }
        public object getIconBitmap32()
        {
            return resources.GetObject("Vicon32.bmp");
        }
        public object getIconBitmap48()
        {
            return resources.GetObject("Vicon48.bmp");
        }
        public object getIconBitmap128()
        {
            return resources.GetObject("Vicon128.bmp");
        }
        public object getLoginImage()
        {
            return resources.GetObject("Vault-login.bmp");
        }



        static public bool IsVaultPro()
        {
            // These results are constants for the edition built into this class and do not follow
            // setMode or AppMode.
            return (false);
        }

        static public bool IsVaultStd()
        {
            return (true);
        }

		static public string FavIconName
		{
			get
			{
				return "faviconS.ico";
			}
		}

		//
		// Registry keys
		//
		static public string LocalMachineProductRegistryKeyName
		{
			get
			{
				return "Vault Client";
			}
		}

        static public string GetCompanyName()
        {
            return "DorlaRen";
        }

		static public string RegistryLocalMachineSoftwareCompanyClientKey
		{
			get
			{
				// Relative to the LocalMachine hive. The client and server keys share the company
				// folder and differ only in the last segment.
				return @"SOFTWARE\DorlaRen\Vault Client";
			}
		}

		static public string RegistryLocalMachineSoftwareCompanyServerKey
		{
			get
			{
				return @"SOFTWARE\DorlaRen\Vault Server";
			}
		}

		static public string RegistryCurrentUserProductKey
		{
			get
			{
				return "Vault";
			}
		}

		static public string RegistryCurrentUserProductKeyPath
		{
			get
			{
				// Current-user key path; its last segment equals RegistryCurrentUserProductKey.
				return @"Software\DorlaRen\Vault";
			}
		}


		static public string ClientCacheDirectoryName
		{
			get
			{
				return "Vault_1";
			}
		}


		static public string ClientInstallerFileName
		{
			get
			{
				return "VaultClient.msi";
			}
		}
		
        static public string ClientInstallerFileName_X64
		{
			get
			{
				return "VaultClient_x64.msi";
			}
		}

        static public string HtmlHelpFilename
        {
            get
            {
                return "vaulthelp.html";
            }
        }

        static public string BrandingCSS
        {
            get
            {
                return "vaultstdbranding.css";
            }
        }
	}
}
