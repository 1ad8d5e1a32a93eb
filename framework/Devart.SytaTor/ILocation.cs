using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// Where an object model comes from: a server, a database or a script.
	/// </summary>
	public interface ILocation
	{
		/// <summary>
		/// The provider of the objects.
		/// </summary>
		Guid Provider { get; }
	}
}
