using System.Collections.Generic;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A documentation node that groups models of one kind (its name, e.g. "Tables", names the
	/// kind).
	/// </summary>
	public interface IDocModelCollection : IDocModel, IEnumerable<IDocModel>
	{
		int ObjectsCount { get; }
	}
}
