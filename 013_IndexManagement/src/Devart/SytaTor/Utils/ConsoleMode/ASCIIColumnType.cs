namespace Devart.SytaTor.Utils.ConsoleMode
{
	/// <summary>
	/// How the width of an ASCIITable column is found.
	/// </summary>
	internal enum ASCIIColumnType
	{
		/// <summary>
		/// As wide as its widest value.
		/// </summary>
		Auto,
		/// <summary>
		/// Value percent of the width that the Auto columns leave.
		/// </summary>
		Percentage
	}
}
