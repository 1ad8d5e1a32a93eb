namespace Devart.SytaTor
{
	/// <summary>
	/// How a find provider compares names and texts with the search pattern.
	/// </summary>
	public class DbObjectFindOptions
	{
		public bool MatchCase { get; set; }

		/// <summary>
		/// True: the whole name must match; false: a part of it.
		/// </summary>
		public bool MatchWholeWord { get; set; }
	}
}
