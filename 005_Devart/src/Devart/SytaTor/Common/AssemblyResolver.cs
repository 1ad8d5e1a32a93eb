using System;
using System.IO;
using System.Reflection;

namespace Devart.SytaTor.Common
{
	/// <summary>
	/// Resolves assemblies that the runtime cannot find beside the program: from the start it
	/// handles AppDomain.AssemblyResolve, until it is disposed. Platform-dependent assemblies are
	/// loaded from the x64 or x86 folder beside this assembly, as the process is 64-bit or not.
	/// </summary>
	public abstract class AssemblyResolver : IDisposable
	{
		private bool disposed;

		protected AssemblyResolver()
		{
			AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
		}

		/// <summary>
		/// The assembly for the request; null here (the request is left to the runtime).
		/// </summary>
		protected virtual Assembly Resolve(ResolveEventArgs args)
		{
			return null;
		}

		/// <summary>
		/// Loads the assembly of the name from the folder of the process's platform; null when the
		/// folder has no such file.
		/// </summary>
		protected Assembly LoadPlatformDependentAssembly(string assemblyName)
		{
			string directory = Path.GetDirectoryName(typeof(AssemblyResolver).Assembly.Location) ?? string.Empty;
			string path = Path.Combine(Path.Combine(directory, Environment.Is64BitProcess ? "x64" : "x86"), assemblyName + ".dll");
			return File.Exists(path) ? Assembly.LoadFrom(path) : null;
		}

		private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			return Resolve(args);
		}

		public void Dispose()
		{
			if (!disposed)
			{
				disposed = true;
				AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
			}
		}
	}
}
