using System;

namespace Devart.Shell
{
	/// <summary>
	/// Helpers for any object.
	/// </summary>
	public static class ObjectExtensions
	{
		/// <summary>
		/// Disposes the object when it is IDisposable; null and other objects are left alone.
		/// </summary>
		public static void TryDispose(this object value)
		{
			IDisposable disposable = value as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		/// <summary>
		/// The function's result for the object when it is a T; defaultValue otherwise.
		/// </summary>
		public static TResult ReturnIfImplements<T, TResult>(this object value, Func<T, TResult> function, TResult defaultValue)
			where T : class
		{
			T implementation = value as T;
			return implementation != null ? function(implementation) : defaultValue;
		}
	}
}
