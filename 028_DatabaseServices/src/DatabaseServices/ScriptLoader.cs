/*
 * Loads SQL scripts and a version-support manifest from embedded resources. Scripts come from a
 * separate resources assembly beside this one, which is loaded on first use. The manifest
 * SupportData.xml comes from this assembly and is parsed once into a VersionManifest. Install and
 * header scripts are built in memory streams rewound to the start, and the caller disposes every
 * returned stream.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using System;
using System.IO;

namespace DatabaseServices
{ 
	static class ScriptLoader
	{
		static ScriptLoader()
		{
			assemblyInfo = AssemblyUtils.GetInfo(typeof(ScriptLoader).Assembly);
		}

		public static Version FrameworkVersion
		{
			get
			{
				return GetVersions().FrameworkVersion;
			}
		}

		public static bool SupportsVersion(Version version)
		{
			// An exact match with the framework version passes even when no manifest range covers
			// it.
			if (FrameworkVersion == version)
			{
				return true;
			}
			return GetVersions().ContainsVersion(version);
		}

		public static bool IsClrOptionSupported(IDataConnectionSupport project)
		{
			if (project == null)
			{
				return false;
			}
			// When server details are missing or incomplete and the connection is closed, the
			// connection is opened and closed again before the check. An already open project gets
			// no such attempt.
			if (project.ServerInformation == null || project.ServerInformation.ServerVersionNumber <= 0 || string.IsNullOrEmpty(project.ServerInformation.ServerVersion))
			{
				if (!project.IsOpen)
				{
					try
					{
						project.Open();
					}
					finally
					{
						// The finally block closes the connection even if Open throws; that
						// exception still propagates to the caller.
						project.Close();
					}
				}
			}
			return project.ServerInformation != null && ((IPropertyProvider)project.ServerInformation).IsPropertySupported("SupportsClrOption");
		}
		public static Stream BuildInstallScript(bool isEnabled, int versionNum)
		{
			MemoryStream memoryStream = new MemoryStream();
			// The scripts are appended in the order they run: SetClrEnabled, then AlterTrustworthy
			// when versionNum is at or above 14000000, then tSQLt.sql in every case.
			if (!isEnabled)
			{
				using (Stream stream = LoadResource(ResAssembly, "SetClrEnabled.sql"))
				{
					stream.CopyTo(memoryStream);
				}
				if (versionNum >= 14000000)
				{
					using (Stream stream = LoadResource(ResAssembly, "AlterTrustworthy.sql"))
					{
						stream.CopyTo(memoryStream);
					}
				}
			}
			using (Stream stream = LoadResource(ResAssembly, "tSQLt.sql"))
			{
				stream.CopyTo(memoryStream);
			}
			// Rewound so that the caller reads from the beginning.
			memoryStream.Position = 0;
			return memoryStream;
		}

		public static Stream BuildExampleHeader(string database, bool azure)
		{
			string header = string.Empty;
			string resourceName = (azure ? "ExampleHeaderAzure.sql" : "ExampleHeader.sql");
			using (Stream stream = LoadResource(ResAssembly, resourceName))
			{
				// The database name replaces {0}. Any literal braces in the template must be
				// doubled, or string.Format throws FormatException.
				header = string.Format(new StreamReader(stream).ReadToEnd(), database);
			}
			MemoryStream memoryStream = new MemoryStream();
			// GetBytes writes no byte-order mark, so the stream holds bare UTF-8.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(header);
			memoryStream.Write(bytes, 0, bytes.Length);
			memoryStream.Position = 0;
			return memoryStream;
		}

		public static Stream GetExampleScript(string database)
		{
			return LoadResource(ResAssembly, "Example.sql");
		}
				
		public static Stream GetUninstallScript()
		{
			return LoadResource(ResAssembly, "Uninstall.sql");
		}

		private static Stream LoadSupportData()
		{
			return LoadResource(assemblyInfo, "SupportData.xml");
		}

		private static ExtendedAssemblyInfo ResAssembly
		{
			get
			{
				if (resAssembly == null)
				{
					// Example: RealName "Svc" with Revision 3 loads "Svc.Resources.r3.dll", and
					// Revision -1 loads "Svc.Resources.dll", both from the directory of this
					// assembly.
					resAssembly = AssemblyUtils.GetInfo(System.Reflection.Assembly.LoadFile(Path.Combine(assemblyInfo.Directory, string.Format("{0}.Resources{1}.dll", assemblyInfo.RealName, (assemblyInfo.Revision == -1 ? string.Empty : ".r" + assemblyInfo.Revision)))));
				}
				return resAssembly;
			}
		}

		private static VersionManifest GetVersions()
		{
			if (Ranges == null)
			{
				Ranges = new VersionManifest();
				Ranges.Load(LoadSupportData());
			}
			return Ranges;
		}

		private static Stream LoadResource(ExtendedAssemblyInfo asm, string resourceName)
		{
			return asm.GetResourceStream(resourceName);
		}

		private static VersionManifest Ranges;

		private static ExtendedAssemblyInfo assemblyInfo;

		private static ExtendedAssemblyInfo resAssembly;
	}
}
