using System;

namespace Devart.Shell
{
	/// <summary>
	/// A connection category of a provider (e.g. the one a server or database is assigned to);
	/// the category with <see cref="Guid.Empty"/> as its id stands for any connection.
	/// </summary>
	public interface ICategory
	{
		Guid Id { get; }

		string Name { get; }
	}
}
