using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// Resolves what a declaration refers to (a synonym's target) among the declarations read.
	/// </summary>
	internal interface IDeclarationResolver
	{
		/// <summary>
		/// True when the declaration is resolved; force resolves a resolved one again.
		/// </summary>
		bool Resolve(IDeclaration declaration, IDefaultNameMap defaultOwners, IIncompletesStorage loader, bool force = false);
	}
}
