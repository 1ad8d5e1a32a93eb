using System;

namespace Devart.Shell
{
	/// <summary>
	/// The connection categories (Production, Development, ...) by id.
	/// </summary>
	public interface ICategoryProvider
	{
		/// <summary>
		/// The category of the id; null when there is none.
		/// </summary>
		ICategory GetCategory(Guid id);
	}
}
