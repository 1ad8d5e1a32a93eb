using System;

namespace VaultLib
{
	/// <summary>
	/// Date helpers.
	/// </summary>
	public class VaultDate
	{
		/// <summary>
		/// The date that stands for "no date".
		/// </summary>
		public static VaultDateTime EmptyDate()
		{
			return new VaultDateTime(DateTime.MinValue);
		}
	}
}
