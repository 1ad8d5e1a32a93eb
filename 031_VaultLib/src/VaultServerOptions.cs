/*
 * Server-wide settings for logging, working and cache directories, database buffer size, request
 * delays, checkout list expiry, repository filtering and size limits. Most members are stored
 * values; a few properties give another view of one field, such as the numeric log archive code,
 * the log level as text, the buffer size in KB and the delay in seconds. The class is
 * serializable, and two properties are kept out of XML.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Xml.Serialization;
namespace VaultLib
{
    [Serializable]
    public sealed class VaultServerOptions
    {
        #region private class members {
        private int _nLogLevel;
        private bool _bOverWriteLogOnStartup;
        /// <summary>
        /// Path defaults keep %SYSTEMROOT% as literal text; nothing here expands it.
        /// </summary>
        private string _strWorkingDirectory = "%SYSTEMROOT%\\temp";
        private int _nCacheLevel = 1;
        private int _nDataBaseBufferSizeBytes = 262144; //262144 bytes = 256KB
        private string _strLogFilePath = "%SYSTEMROOT%\\temp\\norralin";
        private string _strLogArchive = "Weekly";
        private bool _bLogReverseDNSLookup = true;
        private int _nDelayThreshold = 10;
        private int _nDelayMilliseconds = 30000;
        private string _strMaxRequestLength;
        private string _strSessionTimeout;
        private int _nCheckoutListDaysToExpire = 5;
        /// <summary>
        /// Created once per instance and exposed only through the read-only CheckoutSync property.
        /// </summary>
        private object _checkoutsync = new object();
        private VaultDateTime _dtLastCheckoutDeletion = VaultDate.EmptyDate();
        //File cache
        private uint _nFileCacheDiskSizeMB = 100;//MB
        private string _sFileCacheDirectory = "%SYSTEMROOT%\\Temp\\norralin\\filecache";
        private bool _bFileCacheEnabled;
        private SortedList _slAllowedRepositoryIDs;
        private bool _bStrictCheckoutListFiltering;
        /// <summary>
        /// Same defaults as the repository options: 536870912 bytes (512 × 1024 × 1024) per row and
        /// -1 for file size.
        /// </summary>
        private long _maxDBRowBytes = 536870912;
        private long _maxFileSizeBytes = -1; //Max file size
        private string _activeDirectoryDomains = string.Empty;
        #endregion

        #region Public Members

        public string LogArchive
        {
            get { return _strLogArchive; }
            set { _strLogArchive = value; }
        }

        /// <summary>
        /// Maps the archive name by exact, case-sensitive match: "Never" 0, "Daily" 1, "Weekly" 2,
        /// "Monthly" 4. Any other text, including "weekly" in lower case or null, also yields 0.
        /// </summary>
        public int LogArchiveNumeric
        {
            get
            {
                switch (_strLogArchive)
                {
                    case "Never":
                        return 0;
                    case "Daily":
                        return 1;
                    case "Weekly":
                        return 2;
                    case "Monthly":
                        return 4;
                }

                return 0;
            }
        }

        public string MaxRequestLength
        {
            get { return _strMaxRequestLength; }
            set { _strMaxRequestLength = value; }
        }

        public string SessionTimeOut
        {
            get { return _strSessionTimeout; }
            set { _strSessionTimeout = value; }
        }

        public string WorkingDirectory
        {
            get { return _strWorkingDirectory; }
            set { _strWorkingDirectory = value; }
        }

        public int CacheLevel
        {
            get { return _nCacheLevel; }
            set { _nCacheLevel = value; }
        }

        public int DatabaseBufferSizeBytes
        {
            get { return _nDataBaseBufferSizeBytes; }
            set { _nDataBaseBufferSizeBytes = value; }
        }

        public int DatabaseBufferSizeKB
        {
            // Integer division truncates: the default 262144 bytes gives 256, while 1000 bytes
            // gives 0.
            get { return (_nDataBaseBufferSizeBytes / 1024); }
        }

        public string LogFilePath
        {
            get { return _strLogFilePath; }
            set
            {
                _strLogFilePath = value;
            }
        }
        public string LogLevelString
        {
            // Any non-zero level, not just 1, reads back as "Debug".
            get
            {
                string retstring;
                if (_nLogLevel == 0)
                    retstring = "Quiet";
                else
                    retstring = "Debug";
                return retstring;
            }
            set
            {
                // Only "quiet" in any letter case sets level 0; every other value, null included,
                // sets 1, so "Debug" and "off" both give 1.
                if (String.Compare(value, "quiet", true) == 0)
                {
                    _nLogLevel = 0;
                }
                else
                {
                    _nLogLevel = 1;
                }
            }
        }

        public int LogLevel
        {
            get { return _nLogLevel; }
            set { _nLogLevel = value; }
        }

        public bool OverwriteLogOnStartup
        {
            get { return _bOverWriteLogOnStartup; }
            set { _bOverWriteLogOnStartup = value; }
        }


        public bool LogReverseDNSLookup
        {
            get { return _bLogReverseDNSLookup; }
            set { _bLogReverseDNSLookup = value; }
        }

        public string ActiveDirectoryDomains
        {
            get { return _activeDirectoryDomains; }
            set
            {
                // Null is stored as an empty string and other values are trimmed, so the getter
                // never returns null or surrounding spaces.
                if ( value == null )
                {
                    _activeDirectoryDomains = string.Empty;
                }
                else
                {
                    _activeDirectoryDomains = value.Trim();
                }
            }
        }

        public int DelayThreshold
        {
            get { return _nDelayThreshold; }
            set { _nDelayThreshold = value; }
        }

        public int DelayMillis
        {
            get { return _nDelayMilliseconds; }
            set { _nDelayMilliseconds = value; }

        }
        public int DelaySecs
        {
            // Whole seconds only: 30000 ms reads as 30 and 1500 ms as 1.
            get { return (_nDelayMilliseconds / 1000); }
            // Stored back in milliseconds, so 45 becomes 45000; values above 2147483 exceed the
            // int range when multiplied.
            set { _nDelayMilliseconds = value * 1000; }
        }

        /// <summary>
        /// XmlIgnore keeps this list out of XML output and input, so after XML deserialization it
        /// stays null.
        /// </summary>
        [XmlIgnore]
        public SortedList AllowedRepositoryIDs
        {
            get { return _slAllowedRepositoryIDs; }
            set { _slAllowedRepositoryIDs = value; }
        }


        public int CheckoutListDaysToExpire
        {
            get { return _nCheckoutListDaysToExpire; }
            set { _nCheckoutListDaysToExpire = value; }
        }

        public VaultDateTime LastCheckoutDeletion
        {
            get { return _dtLastCheckoutDeletion; }
            set { _dtLastCheckoutDeletion = value; }

        }

        /// <summary>
        /// With no setter, every caller gets the same object instance, and XmlSerializer skips this
        /// read-only property.
        /// </summary>
        public object CheckoutSync
        {
            get { return _checkoutsync; }
        }

        /// <summary>
        /// Also left out of XML, so it comes back false after XML deserialization.
        /// </summary>
        [XmlIgnore]
        public bool StrictCheckoutListFiltering
        {
            get { return _bStrictCheckoutListFiltering; }
            set { _bStrictCheckoutListFiltering = value; }
        }

        public bool FileCacheEnabled
        {
            get
            {
                return _bFileCacheEnabled;
            }
            set
            {
                _bFileCacheEnabled = value;
            }
        }

        public uint FileCacheDiskSizeMB
        {
            get
            {
                return _nFileCacheDiskSizeMB;
            }
            set
            {
                _nFileCacheDiskSizeMB = value;
            }
        }

        public string FileCacheDirectory
        {
            get
            {
                return _sFileCacheDirectory;
            }
            set
            {
                _sFileCacheDirectory = value;
            }
        }
        #endregion

        #region MaxFileLength
        public long MaxFileLengthBytes
        {
            get
            {
                return _maxFileSizeBytes;
            }
            set
            {
                _maxFileSizeBytes = value;
            }
        }
        #endregion
        #region MaxDBRowLength
        public long MaxDBRowBytes
        {
            get
            {
                return _maxDBRowBytes;
            }
            set
            {
                _maxDBRowBytes = value;
            }
        }
        #endregion

    }
}
