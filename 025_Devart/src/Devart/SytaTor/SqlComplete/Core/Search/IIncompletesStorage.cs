using System.Collections.Generic;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// The declarations read so far (their members and properties may still be missing) and the
	/// updates queued for them.
	/// </summary>
	internal interface IIncompletesStorage : IScope
	{
		/// <summary>
		/// The declarations of the kinds with the name (compared without case) whose owner is the
		/// one given; any owner for null.
		/// </summary>
		IList<IDeclaration> Find(BitSet types, string name, IDeclaration owner);

		/// <summary>
		/// Queues an update of a declaration's data.
		/// </summary>
		void AddUpdateInfo(DeclarationUpdateInfo updateInfo);
	}
}
