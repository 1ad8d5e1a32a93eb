using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Devart.Shell
{
	/// <summary>
	/// What a module needs to know of an assembly to find the files and resources that ship
	/// with it: its name, its directory, its revision, and its embedded resources by file name.
	/// </summary>
	public class ExtendedAssemblyInfo
	{
		private readonly Assembly assembly;

		public ExtendedAssemblyInfo(Assembly assembly)
		{
			this.assembly = assembly;
		}

		public Assembly Assembly
		{
			get { return assembly; }
		}

		/// <summary>
		/// The assembly's simple name.
		/// </summary>
		public string RealName
		{
			get { return assembly.GetName().Name; }
		}

		/// <summary>
		/// The directory the assembly was installed in (where it was loaded from, before any shadow
		/// copy).
		/// </summary>
		public string Directory
		{
			get
			{
				Uri codeBase;
				if (Uri.TryCreate(assembly.CodeBase, UriKind.Absolute, out codeBase) && codeBase.IsFile)
				{
					return Path.GetDirectoryName(codeBase.LocalPath);
				}
				return Path.GetDirectoryName(assembly.Location);
			}
		}

		/// <summary>
		/// The revision of the assembly's version; -1 when the version has none (0).
		/// </summary>
		public int Revision
		{
			get
			{
				Version version = assembly.GetName().Version;
				return version != null && version.Revision > 0 ? version.Revision : -1;
			}
		}

		/// <summary>
		/// The embedded resource of the file name (the resource's name ends with it).
		/// </summary>
		/// <exception cref="FileNotFoundException">The assembly holds no such resource.</exception>
		public Stream GetResourceStream(string fileName)
		{
			string name = assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, fileName, StringComparison.OrdinalIgnoreCase) || n.EndsWith("." + fileName, StringComparison.OrdinalIgnoreCase));
			if (name == null)
			{
				throw new FileNotFoundException(string.Format("The assembly {0} holds no resource {1}.", RealName, fileName), fileName);
			}
			return assembly.GetManifestResourceStream(name);
		}
	}
}
