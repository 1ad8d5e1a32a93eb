using System.Globalization;

/// <summary>
/// The product library's hidden strings, reached by number. The texts are not shipped in readable
/// form and no decoder is part of the build: every number gives a neutral placeholder that names
/// only the number, never the text. The placeholder is never empty, so callers that search for or
/// replace the string keep working.
/// </summary>
internal static class ResourceStrings
{
	public static string GetString(int index)
	{
		return "[" + index.ToString(CultureInfo.InvariantCulture) + "]";
	}

	/// <summary>
	/// The same lookup under the name the obfuscated callers use.
	/// </summary>
	public static string FvfXmImt52(int index)
	{
		return GetString(index);
	}
}
