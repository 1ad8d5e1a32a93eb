using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// What a database provider offers: the factory of its SQL documents.
	/// </summary>
	public interface IDatabaseProvider
	{
		Guid SqlDocumentFactoryId { get; }
	}
}
