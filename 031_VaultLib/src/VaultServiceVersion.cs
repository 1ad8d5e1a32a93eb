/*
 * Version details reported by a service: the abstract base holds a product name and version, and
 * the derived class adds build, runtime, database, operating system and time zone strings.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// XmlInclude lets XmlSerializer accept a VaultServiceVersion wherever the base type is
	/// declared and tag it with its runtime type.
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(VaultServiceVersion))]
	public abstract class VaultServiceVersionBase
	{
		protected string _strVersion;
		/// <summary>
		/// ProductName starts empty while Version and every derived string start null until
		/// assigned.
		/// </summary>
		protected string _strProductName = string.Empty;
	
		public VaultServiceVersionBase()
		{}

		public string ProductName
		{
			get{ return _strProductName; }
			set { _strProductName = value; }
		}

		public string Version
		{
			get{ return _strVersion; }
			set { _strVersion = value; }
		}
	}

	/// <summary>
	/// Only plain get/set properties; no field is computed or checked.
	/// </summary>
	[Serializable()]	
	public class VaultServiceVersion : VaultServiceVersionBase
	{
		protected string _strBuildVersion;
		protected string _strDotNetVersion;
		protected string _strDBMSVersion;
		protected string _strOSVersionCaption;
		protected string _strOSVersionVersion;
		protected string _strOSVersionServicePack;
		protected string _strTimeZone;

		public VaultServiceVersion()
		{}

		public string BuildVersion { get { return _strBuildVersion; } set { _strBuildVersion = value; } }
		public string DotNetVersion { get { return _strDotNetVersion; } set { _strDotNetVersion = value; } }
		public string DBMSVersion { get { return _strDBMSVersion; } set { _strDBMSVersion = value; } }
		public string OSVersionCaption { get { return _strOSVersionCaption; } set { _strOSVersionCaption = value; } }
		public string OSVersionVersion { get { return _strOSVersionVersion; } set { _strOSVersionVersion = value; } }
		public string OSVersionServicePack { get { return _strOSVersionServicePack; } set { _strOSVersionServicePack = value; } }
		public string TimeZone { get { return _strTimeZone; } set { _strTimeZone = value; } }
	}
}
