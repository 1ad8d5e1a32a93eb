using System;

namespace Devart.Shell
{
	/// <summary>
	/// Argument checks.
	/// </summary>
	public static class Guard
	{
		/// <exception cref="ArgumentNullException">The value is null.</exception>
		public static void ArgumentNotNull(object value, string name)
		{
			if (value == null)
			{
				throw new ArgumentNullException(name);
			}
		}

		/// <exception cref="ArgumentNullException">The value is null.</exception>
		/// <exception cref="ArgumentException">The value is empty.</exception>
		/// <summary>
		/// Throws ArgumentNullException when the value is null.
		/// </summary>
		public static void ArgumentNotNull<T>(T value, string name)
		{
			if (value == null)
			{
				throw new ArgumentNullException(name);
			}
		}

		public static void ArgumentNotNullOrEmpty(string value, string name)
		{
			ArgumentNotNull(value, name);
			if (value.Length == 0)
			{
				throw new ArgumentException("The value must not be empty.", name);
			}
		}
	}
}
