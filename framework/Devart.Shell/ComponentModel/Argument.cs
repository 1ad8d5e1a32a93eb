using System;

namespace Devart.ComponentModel
{
	/// <summary>
	/// Checks of method arguments.
	/// </summary>
	public static class Argument
	{
		/// <summary>
		/// Returns the value, so that a checked argument can be assigned at once.
		/// </summary>
		/// <exception cref="ArgumentNullException">value is null.</exception>
		public static T VerifyNotNull<T>(T value, string name)
		{
			if (value == null)
			{
				throw new ArgumentNullException(name);
			}
			return value;
		}
	}
}
