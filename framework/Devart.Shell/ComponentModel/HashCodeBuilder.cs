namespace Devart.ComponentModel
{
	/// <summary>
	/// Builds a hash code from several values, so that equal values give equal codes.
	/// </summary>
	public static class HashCodeBuilder
	{
		/// <summary>
		/// Combines the hash codes of the values in order; a null value counts as 0.
		/// </summary>
		public static int BuildHashCode(params object[] values)
		{
			unchecked
			{
				int hash = 17;
				if (values != null)
				{
					foreach (object value in values)
					{
						hash = hash * 31 + (value != null ? value.GetHashCode() : 0);
					}
				}
				return hash;
			}
		}
	}
}
