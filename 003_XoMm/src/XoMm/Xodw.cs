using Devart.SytaTor.CodeAnalysis.SqlServer;

namespace XoMm
{
	/// <summary>
	/// <see cref="DeprecatedObjectRegistry"/> under its obfuscated name.
	/// </summary>
	internal static class Xodw
	{
		/// <summary>
		/// <see cref="DeprecatedObjectRegistry.IsDeprecated"/>: objectType is Table, Procedure or
		/// Function.
		/// </summary>
		internal static bool nodW(string objectType, string name)
		{
			return DeprecatedObjectRegistry.IsDeprecated(objectType, name);
		}
	}
}
