using System;
using System.Reflection;

namespace Devart.SytaTor.Common.Extensions
{
	/// <summary>
	/// Helpers over assembly resolve requests.
	/// </summary>
	public static class ResolveEventArgsExtensions
	{
		/// <summary>
		/// The simple name of the assembly asked for ("Devart.SqlBackupReader" of a full name).
		/// </summary>
		public static string GetAssemblyName(this ResolveEventArgs args)
		{
			return new AssemblyName(args.Name).Name;
		}
	}
}
