using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// What a SQL Search run looks for: the text, the mode, the databases and the object types.
	/// </summary>
	public class DbObjectFindParameters
	{
		public DbObjectFindParameters(string pattern, ObjectSearchMode searchMode, IList<string> databases, IList<string> objectTypes)
		{
			Pattern = pattern ?? string.Empty;
			SearchMode = searchMode;
			Databases = databases ?? new List<string>();
			ObjectTypes = objectTypes ?? new List<string>();
		}

		/// <summary>
		/// The text to find; * (or %) stands for any text, ? (or _) for one character.
		/// </summary>
		public string Pattern { get; private set; }

		/// <summary>
		/// The window's mode or the provider's (see ObjectSearchModes.GetProviderMode).
		/// </summary>
		public ObjectSearchMode SearchMode { get; private set; }

		public IList<string> Databases { get; private set; }

		public IList<string> ObjectTypes { get; private set; }

		public bool MatchCase { get; set; }

		/// <summary>
		/// True: the whole name (or text) must match the pattern; false: a part of it.
		/// </summary>
		public bool MatchWholeWord { get; set; }
	}
}
