/*
 * Wraps the given assembly in a new ExtendedAssemblyInfo on every call.
 */
using System.Reflection;

namespace Devart.Shell.Common.Utils
{
	public static class AssemblyUtils
	{
		public static ExtendedAssemblyInfo GetInfo(Assembly assembly)
		{
			return new ExtendedAssemblyInfo(assembly);
		}
	}
}
