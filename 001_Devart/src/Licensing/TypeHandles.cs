using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Reflection;

namespace Licensing
{
	/// <summary>
	/// Resolves the metadata tokens the provider passes to Type.GetTypeFromHandle. A token of
	/// table 0x02 names one of the protector's own types in this assembly, a token of table 0x01 a
	/// framework type; each resolves to the type its caller uses it as.
	/// </summary>
	internal static class TypeHandles
	{
		private static readonly Dictionary<int, Type> Types = new Dictionary<int, Type>
		{
			// The provider itself: its licence key is saved under it and its assembly names the
			// licence files (GetSavedLicenseKey, BuildLicenseMessage, GetLicenseDirectory).
			{ 0x0200009F, typeof(ApplicationLicenseProvider) },
			// The settings block: its assembly carries the settings resource (LicenseSettings reads it).
			{ 0x020000A0, typeof(ApplicationLicenseProvider.LicenseSettings) },
			// The protected assembly's licence state: the type InitializeLicenseState licenses and
			// whose assembly the bindings and the application folder refer to.
			{ 0x020000A6, typeof(LicenseHelper) },
			// Cast to ITypeResolutionService by GetLicenseDirectory.
			{ 0x01000195, typeof(ITypeResolutionService) },
			// The assembly attributes a licence may be bound to (MatchesBinding reads each with awo);
			// the one compared by prefix with a wildcard is the version.
			{ 0x010001AE, typeof(AssemblyVersionAttribute) },
			{ 0x01000046, typeof(AssemblyTrademarkAttribute) },
			{ 0x0100000A, typeof(AssemblyTitleAttribute) },
			{ 0x01000016, typeof(AssemblyDescriptionAttribute) },
			{ 0x01000008, typeof(AssemblyConfigurationAttribute) },
			{ 0x01000011, typeof(AssemblyCompanyAttribute) },
			{ 0x0100000F, typeof(AssemblyProductAttribute) },
			{ 0x0100000E, typeof(AssemblyCopyrightAttribute) },
		};

		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			Type type;
			if (!Types.TryGetValue(token, out type))
			{
				throw new TypeLoadException("Unknown type token 0x" + token.ToString("X8"));
			}
			return type.TypeHandle;
		}

		internal static RuntimeTypeHandle e53w34m968awCm9P85taUZe(int token)
		{
			return GetTypeHandle(token);
		}
	}
}
