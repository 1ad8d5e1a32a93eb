namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// Why a declaration's data is read again.
	/// </summary>
	internal enum DeclarationUpdateReason
	{
		/// <summary>
		/// A property computed from other declarations is made anew.
		/// </summary>
		DeclarationDataGeneration
	}
}
