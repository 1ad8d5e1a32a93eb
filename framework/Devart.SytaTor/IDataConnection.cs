using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// A named connection; its ConnectionSupport opens it and runs commands.
	/// </summary>
	public interface IDataConnection
	{
		string Name { get; }

		Guid Provider { get; }

		IDataConnectionSupport ConnectionSupport { get; }
	}
}
