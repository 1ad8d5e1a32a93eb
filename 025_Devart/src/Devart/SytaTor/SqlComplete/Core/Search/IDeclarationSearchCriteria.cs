using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// What a declaration must be to be offered: of one of the kinds, its name starting with the
	/// prefix written.
	/// </summary>
	internal interface IDeclarationSearchCriteria
	{
		BitSet Types { get; }

		string Prefix { get; }
	}
}
