using System;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The keywords a place leaves out of its list because its declarations stand for them.
	/// </summary>
	[Flags]
	internal enum KeywordFilter
	{
		None = 0,

		/// <summary>
		/// Function names are offered as built-in function declarations, not as keywords.
		/// </summary>
		ExcludeFunction = 1
	}
}
