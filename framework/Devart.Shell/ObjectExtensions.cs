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
	}
}
