using System.Collections.Generic;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// A set of declarations a name may be looked up in (a database's catalogue).
	/// </summary>
	internal interface IScope
	{
		IEnumerable<IDeclaration> Declarations { get; }
	}
}
